/*
 * Keeps the application's settings in memory and persists them as attributes of one
 * "Configuration" element in Cfg.xml under BrareNexGlobalSettings.ConfigPath. Load reads each
 * attribute in its own try block, so a missing or malformed value leaves that setting as it was.
 * Save writes the settings back, plus a ChartCfg child holding the default chart configuration,
 * which Load finds again by its marker Symbol. Passwords pass through Protect and Unprotect, which
 * use Windows DPAPI for the current user. ResetData arms the reconnect countdown that
 * IsReconnectRequired advances on every read. HardDrive is a plain holder for three strings.
 */
using System;
using System.IO;
using System.Xml;
using System.Management;
using System.Globalization;
using System.Text;
using System.Security.Cryptography;
using System.ComponentModel;
using BrareNex.DataFeed;

namespace BrareNex
{
    public partial class Config : IConfig
    {
        private bool bLoadDesktopOnStartUP;
        private bool bLoadDesktopPrevious;
        private bool bLoadDesktopDefault;
        private bool bReconnectOnDisconnection;
        private bool bConnectOnStartup;
        private bool bUseProxy;
        private bool bProxyNeedAuth;
        private bool bRememberProxySettings;
        private bool doNotShowGettingStarted;
        private string sUserAccountInfo = "";
        private string sUserAccountStatus = "";
        /// <summary>
        /// A public field with no property wrapper. Load and Save move it through Cfg.xml as its
        /// integer value.
        /// </summary>
        public Crownwood.DotNetMagic.Controls.DisplayTabModes DisplayTabMode = Crownwood.DotNetMagic.Controls.DisplayTabModes.ShowAll;

        /// <summary>
        /// Each member has an explicit number. AccountState starts as Disconnected.
        /// </summary>
        public enum EAccountState
        {
            OK = 0,
            Error = 1,
            Disconnecting = 2,
            Disconnected = 3,
            NeedToDisconnect = 4,
        }

        public string UserAccountInfo
        {
            get { return sUserAccountInfo; }
            set { sUserAccountInfo = value; }
        }

        public string UserAccountStatus
        {
            get { return sUserAccountStatus; }
            set { sUserAccountStatus = value; }
        }

        /// <summary>
        /// The PEO properties are assigned here because a DefaultValue attribute does not set a
        /// value by itself. The assignments match the defaults that Load restores when those
        /// attributes are unreadable.
        /// </summary>
        public Config()
        {
            // wcfgDefault's field initializer has already run, so DefaultWcfg is not null here.
            // Load uses this marker Symbol to pick the default chart element out of Cfg.xml.
            DefaultWcfg.Symbol = "~BrareNexDefConfig~";
            DefaultWcfg.TickerTag = "~All~";
            PEOConfirmOnExit = true;
            PEOConfirmDesktopSave = true;
            PEORewriteDesktopNoConfirmation = true;
            PEODesktopSaveMode = DesktopSaveMode.AlwaysSave;
        }

        /// <summary>
        /// Replaced as a whole object by Load when a matching chart element is found, so outside
        /// references to the old instance go stale.
        /// </summary>
        WinChartConfig wcfgDefault = new WinChartConfig();

        public WinChartConfig DefaultWcfg
        {
            get { return wcfgDefault; }
            set { wcfgDefault = value; }
        }

        /// <summary>
        /// These settings are copied into the two countdown counters below only by ResetData.
        /// </summary>
        uint iReconnectInterval = 30;
        uint iReconnectTries = 5;

        /// <summary>
        /// Countdown state consumed by IsReconnectRequired. It starts equal to the field defaults,
        /// not to values read by Load.
        /// </summary>
        uint iReconnectIntervalCounter = 30;
        uint iReconnectTrysCounter = 5;

        public EAccountState AccountState = EAccountState.Disconnected;
        public string AccountIssueMessage = "";

        string sProxyNameIP = "";
        /// <summary>
        /// Kept when Cfg.xml has no readable iProxyPort attribute.
        /// </summary>
        int iProxyPort = 8080;
        string sProxyUserName = "";
        string sProxyPassword = "";
        string sProxyUserDomain = "";
    
        bool bHolesDetect = true;
        bool bHolesAutoFix = true;
        bool bHolesWarningMessage = true;


        #region PEO
        [DefaultValue(true)]
        public bool PEOConfirmOnExit { get; set; }

        [DefaultValue(true)]
        public bool PEOConfirmDesktopSave { get; set; }

        [DefaultValue(false)]
        public bool PEOConfirmDesktopName { get; set; }

        [DefaultValue(true)]
        public bool PEORewriteDesktopNoConfirmation { get; set; }

        [DefaultValue(DesktopSaveMode.AlwaysSave)]
        public DesktopSaveMode PEODesktopSaveMode { get; set; }

        #endregion

        /// <summary>
        /// A missing or unreadable file ends in the outer catch, and every setting keeps its
        /// constructor or initializer value.
        /// </summary>
        public void Load()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Cfg.xml"));
                // The cast needs the document's first child node to be an element. Otherwise the
                // outer catch ends the load before any attribute is read.
                XmlElement xeGlobal = (XmlElement)doc.ChildNodes[0];
                // GetAttribute returns an empty string for an absent attribute, and bool.Parse
                // throws on it, so the field keeps its current value. bool.Parse ignores case, so
                // Save's "True"/"False" read back correctly.
                try { bLoadDesktopOnStartUP = bool.Parse(xeGlobal.GetAttribute("bLoadDesktopOnStartUP")); }
                catch (Exception) { } //don't care

                try { bLoadDesktopPrevious = bool.Parse(xeGlobal.GetAttribute("bLoadDesktopPrevious")); }
                catch (Exception) { } //don't care

                try { bLoadDesktopDefault = bool.Parse(xeGlobal.GetAttribute("bLoadDesktopDefault")); }
                catch (Exception) { } //don't care

                try { bReconnectOnDisconnection = bool.Parse(xeGlobal.GetAttribute("bReconnectOnDisconnection")); }
                catch (Exception) { } //don't care

                // Numbers are parsed with InvariantCulture to match Save. A negative or too-large
                // value throws, and the previous value is kept.
                try { iReconnectInterval = uint.Parse(xeGlobal.GetAttribute("iRInterval"), CultureInfo.InvariantCulture); }
                catch (Exception) { } //don't care

                try { iReconnectTries = uint.Parse(xeGlobal.GetAttribute("iRTrys"), CultureInfo.InvariantCulture); }
                catch (Exception) { } //don't care

                try { bDownloadAllDays = bool.Parse(xeGlobal.GetAttribute("bDownloadAllDays")); }
                catch (Exception) { } //don't care

                try { iDADDays = uint.Parse(xeGlobal.GetAttribute("iDADDays"), CultureInfo.InvariantCulture); }
                catch (Exception) { } //don't care

                try { iDADMinutes = uint.Parse(xeGlobal.GetAttribute("iDADMinutes"), CultureInfo.InvariantCulture); }
                catch (Exception) { } //don't care

                try { iDADTicks = uint.Parse(xeGlobal.GetAttribute("iDADTicks"), CultureInfo.InvariantCulture); }
                catch (Exception) { } //don't care

                try { bConnectOnStartup = bool.Parse(xeGlobal.GetAttribute("_bConnectOnStartUP")); }
                catch (Exception) { } //don't care

                // String attributes do not throw when absent, so a missing attribute sets the
                // field to an empty string rather than keeping the old value.
                try { sUserName = xeGlobal.GetAttribute("_sUserName"); }
                catch (Exception) { } //don't care

                // Unprotect returns its input unchanged if decryption fails. A file copied from
                // another user or machine therefore yields the Base64 ciphertext as the password.
                try { sUserPassword = Unprotect(xeGlobal.GetAttribute("_sPassword")); }
                catch (Exception) { } //don't care

                try { bUseProxy = bool.Parse(xeGlobal.GetAttribute("bUseProxy")); }
                catch (Exception) { } //don't care

                try { bRememberProxySettings = bool.Parse(xeGlobal.GetAttribute("bRememberProxySettings")); }
                catch (Exception) { } //don't care

                try { sProxyNameIP = xeGlobal.GetAttribute("sProxyNameIP"); }
                catch (Exception) { } //don't care

                try { iProxyPort = int.Parse(xeGlobal.GetAttribute("iProxyPort"), CultureInfo.InvariantCulture); }
                catch (Exception) { } //don't care

                try { sProxyUserName = xeGlobal.GetAttribute("sProxyUsername"); }
                catch (Exception) { } //don't care

                try { sProxyPassword = Unprotect(xeGlobal.GetAttribute("sProxyPassword")); }
                catch (Exception) { } //don't care

                try { bProxyNeedAuth = bool.Parse(xeGlobal.GetAttribute("bProxyNeedAuth")); }
                catch (Exception) { } //don't care

                try { sProxyUserDomain = xeGlobal.GetAttribute("sProxyUserDomain"); }
                catch (Exception) { } //don't care

                try { bHolesDetect = bool.Parse(xeGlobal.GetAttribute("bHolesDetect")); }
                catch (Exception) { } //don't care

                try { bHolesAutoFix = bool.Parse(xeGlobal.GetAttribute("bHolesAutofix")); }
                catch (Exception) { } //don't care

                try { bHolesWarningMessage = bool.Parse(xeGlobal.GetAttribute("bHolesWarningMessage")); }
                catch (Exception) { } //don't care

                // Parsed with the current culture, unlike the other numbers. The cast accepts any
                // integer, even one that is not a defined member.
                try { DisplayTabMode = (Crownwood.DotNetMagic.Controls.DisplayTabModes)int.Parse(xeGlobal.GetAttribute("DisplayTabMode")); }
                catch (Exception) { } //don't care

                try { bRemoteHost = bool.Parse(xeGlobal.GetAttribute("bRemoteHost")); } catch (Exception) { } // don't care
                try { sRemoteHost = xeGlobal.GetAttribute("sRemoteHost"); } catch (Exception) { } //don't care
                try { iRemotePort = int.Parse(xeGlobal.GetAttribute("iRemotePort")); }
                catch (Exception ) { } //don't care

                #region PEO
                // Unlike the settings above, each PEO setting falls back to its declared default
                // on failure instead of keeping its current value.
                try { PEOConfirmOnExit = bool.Parse(xeGlobal.GetAttribute("PEOConfirmOnExit")); } catch { PEOConfirmOnExit = true; }
                try { PEOConfirmDesktopSave = bool.Parse(xeGlobal.GetAttribute("PEOConfirmDesktopSave")); } catch { PEOConfirmDesktopSave = true; }
                try { PEOConfirmDesktopName = bool.Parse(xeGlobal.GetAttribute("PEOConfirmDesktopName")); } catch { PEOConfirmDesktopName = false; }
                try { PEORewriteDesktopNoConfirmation = bool.Parse(xeGlobal.GetAttribute("PEORewriteDesktopNoConfirmation")); } catch { PEORewriteDesktopNoConfirmation = true; }
                try { PEODesktopSaveMode = (DesktopSaveMode)int.Parse(xeGlobal.GetAttribute("PEODesktopSaveMode")); } catch { PEODesktopSaveMode = DesktopSaveMode.AlwaysSave; }
                #endregion

                // Only element children are considered; text and comment nodes are skipped. Any
                // element whose Symbol is not the marker is loaded and then discarded. If several
                // match, the last one wins.
                for (int i = 0; i < xeGlobal.ChildNodes.Count; i++)
                {
                    if (xeGlobal.ChildNodes[i] is XmlElement)
                    {
                        WinChartConfig wcfgTmp = new WinChartConfig();
                        wcfgTmp.Load((XmlElement)xeGlobal.ChildNodes[i]);
                        if (wcfgTmp.Symbol == "~BrareNexDefConfig~")
                        {
                            // The formulas are reset after loading, so whatever the element stored
                            // for DefaultFormulas is replaced.
                            wcfgTmp.DefaultFormulas = WinChartConfig.ChartDefaultFormulas; // by default MAIN formula is displayed
                            DefaultWcfg = wcfgTmp;
                        }
                    }
                }

                // Read after the chart loop. An exception from WinChartConfig.Load reaches the
                // outer catch, and then this flag is never read.
                try { doNotShowGettingStarted = bool.Parse(xeGlobal.GetAttribute("doNotShowGettingStarted")); }
                catch { doNotShowGettingStarted = false; }
            }
            catch { }

        }

        /// <summary>
        /// Builds a new document each time, so attributes Load does not know are dropped. Any
        /// failure is swallowed silently.
        /// </summary>
        public void Save()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement xeGlobal = doc.CreateElement("Configuration");
                doc.AppendChild(xeGlobal);

                // bool.ToString writes "True" or "False", which bool.Parse in Load accepts.
                xeGlobal.SetAttribute("bLoadDesktopOnStartUP", bLoadDesktopOnStartUP.ToString());
                xeGlobal.SetAttribute("bLoadDesktopPrevious", bLoadDesktopPrevious.ToString());
                xeGlobal.SetAttribute("bLoadDesktopDefault", bLoadDesktopDefault.ToString());
                xeGlobal.SetAttribute("bReconnectOnDisconnection", bReconnectOnDisconnection.ToString());
                xeGlobal.SetAttribute("iRInterval", iReconnectInterval.ToString(CultureInfo.InvariantCulture));
                xeGlobal.SetAttribute("iRTrys", iReconnectTries.ToString(CultureInfo.InvariantCulture));
                xeGlobal.SetAttribute("bDownloadAllDays", bDownloadAllDays.ToString());
                xeGlobal.SetAttribute("iDADDays", iDADDays.ToString(CultureInfo.InvariantCulture));
                xeGlobal.SetAttribute("iDADMinutes", iDADMinutes.ToString(CultureInfo.InvariantCulture));
                xeGlobal.SetAttribute("iDADTicks", iDADTicks.ToString(CultureInfo.InvariantCulture));
                xeGlobal.SetAttribute("_bConnectOnStartUP", bConnectOnStartup.ToString());
                xeGlobal.SetAttribute("_sUserName", sUserName);
                // A null password makes GetBytes throw, and the catch below then drops the whole
                // save, so no file is written.
                xeGlobal.SetAttribute("_sPassword", Protect(sUserPassword));
                xeGlobal.SetAttribute("bUseProxy", bUseProxy.ToString());
                xeGlobal.SetAttribute("bRememberProxySettings", bRememberProxySettings.ToString());
                xeGlobal.SetAttribute("sProxyNameIP", sProxyNameIP);
                xeGlobal.SetAttribute("iProxyPort", iProxyPort.ToString(CultureInfo.InvariantCulture));
                xeGlobal.SetAttribute("sProxyUsername", sProxyUserName);
                xeGlobal.SetAttribute("sProxyPassword", Protect(sProxyPassword));
                xeGlobal.SetAttribute("bProxyNeedAuth", bProxyNeedAuth.ToString());
                xeGlobal.SetAttribute("sProxyUserDomain", sProxyUserDomain);
                xeGlobal.SetAttribute("bHolesDetect", bHolesDetect.ToString());
                xeGlobal.SetAttribute("bHolesAutofix", bHolesAutoFix.ToString());
                xeGlobal.SetAttribute("bHolesWarningMessage", bHolesWarningMessage.ToString());

                // Enums are stored as their integer values, matching the int casts in Load.
                xeGlobal.SetAttribute("DisplayTabMode", ((int)DisplayTabMode).ToString());

                xeGlobal.SetAttribute("bRemoteHost", bRemoteHost.ToString());
                xeGlobal.SetAttribute("sRemoteHost", sRemoteHost);
                xeGlobal.SetAttribute("iRemotePort", iRemotePort.ToString());

                #region PEO
                xeGlobal.SetAttribute("PEOConfirmOnExit", PEOConfirmOnExit.ToString());
                xeGlobal.SetAttribute("PEOConfirmDesktopSave", PEOConfirmDesktopSave.ToString());
                xeGlobal.SetAttribute("PEOConfirmDesktopName", PEOConfirmDesktopName.ToString());
                xeGlobal.SetAttribute("PEORewriteDesktopNoConfirmation", PEORewriteDesktopNoConfirmation.ToString());
                xeGlobal.SetAttribute("PEODesktopSaveMode", ((int)PEODesktopSaveMode).ToString());
                #endregion

                // Load treats any element child as a chart configuration, so this child is found
                // there again by its Symbol.
                XmlElement xeConfig = doc.CreateElement("ChartCfg");
                xeGlobal.AppendChild(xeConfig);

                DefaultWcfg.Save(xeConfig);                

                doc.Save(Path.Combine(BrareNexGlobalSettings.ConfigPath, "Cfg.xml"));
            }
            catch { }

        }

        /// <summary>
        /// Passwords are kept in Cfg.xml encrypted for the current user of this machine.
        /// </summary>
        static string Protect(string s)
        {
            // No extra entropy is passed, so any process running as the same Windows user can
            // decrypt the value. The output is Base64 so that it fits in an XML attribute.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(s), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// A value that does not decrypt is taken as written, so a Cfg.xml saved with a plain
        /// password is still read.
        /// </summary>
        static string Unprotect(string s)
        {
            // Any failure returns the input as it is: bad Base64, data protected for another user,
            // or corrupt bytes.
            try { return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(s), null, DataProtectionScope.CurrentUser)); }
            catch (Exception) { return s; }
        }

        public bool LoadDesktopOnStartUP
        {
            get { return this.bLoadDesktopOnStartUP; }
            set { this.bLoadDesktopOnStartUP = value; }
        }

        public bool LoadDesktopPrevious
        {
            get { return this.bLoadDesktopPrevious;}
            set { this.bLoadDesktopPrevious = value; }
        }

        public bool LoadDesktopDefault
        {
            get { return this.bLoadDesktopDefault; }
            set { this.bLoadDesktopDefault = value; }
        }

        public bool ReconnectOnDisconnection
        {
            get { return this.bReconnectOnDisconnection; }
            set { this.bReconnectOnDisconnection = value; }
        }

        public uint ReconnectInterval
        {
            get { return this.iReconnectInterval; }
            set { this.iReconnectInterval = value; }
        }

        public uint ReconnectTries
        {
            get { return this.iReconnectTries; }
            set { this.iReconnectTries = value; }
        }

        /// <summary>
        /// Must run after Load or after changing ReconnectInterval or ReconnectTries. Until then,
        /// the counters keep their previous or initial values.
        /// </summary>
        public void ResetData()
        {
            this.iReconnectIntervalCounter = this.iReconnectInterval;
            this.iReconnectTrysCounter = this.iReconnectTries;
        }

        /// <summary>
        /// Reading this property changes state, so it must be read once per tick. For example, with
        /// interval 30 and tries 5 after ResetData, reads 1 to 30 count the interval down to 0 and
        /// return false. Read 31 returns true, sets the interval back to 30 and leaves 4 tries.
        /// After five true results it returns false until ResetData runs again.
        /// </summary>
        public bool IsReconnectRequired
        {
            get
            {
                // Checking for zero before any decrement keeps both unsigned counters from
                // wrapping around.
                if (this.iReconnectTrysCounter == 0)
                    return false;

                // With ReconnectInterval at 0, every read returns true until the tries run out.
                if (this.iReconnectIntervalCounter == 0)
                {
                    this.iReconnectIntervalCounter = this.iReconnectInterval;
                    this.iReconnectTrysCounter--;
                    return true;   
                }
                else
                    this.iReconnectIntervalCounter--;

                return false;
            }
        }

        public bool ConnectOnStartup
        {
            get { return this.bConnectOnStartup; }
            set { this.bConnectOnStartup = value; }
        }

        public bool UseProxy
        {
            get { return bUseProxy; }
            set { bUseProxy = value; }
        }

        public bool ProxyNeedAuth
        {
            get { return bProxyNeedAuth; }
            set { bProxyNeedAuth = value; }
        }

        public bool RememberProxySettings
        {
            get { return bRememberProxySettings; }
            set { bRememberProxySettings = value; }
        }

        public string ProxyNameIP
        {
            get { return sProxyNameIP; }
            set { sProxyNameIP = value; }
        }

        public int ProxyPort
        {
            get { return iProxyPort; }
            set { iProxyPort = value; }
        }

        public string ProxyUserName
        {
            get { return sProxyUserName; }
            set { sProxyUserName = value; }
        }

        public string ProxyPassword
        {
            get { return sProxyPassword; }
            set { sProxyPassword = value; }
        }

        public string ProxyUserDomain
        {
            get { return sProxyUserDomain; }
            set { sProxyUserDomain = value; }
        }

        /// <summary>
        /// Loaded from and saved to Cfg.xml; the default is true.
        /// </summary>
        public bool HolesDetect { 
            get { return bHolesDetect; } 
            set { bHolesDetect = value; }
        }

        public bool HolesAutoFix
        {
            get { return bHolesAutoFix; }
            set { bHolesAutoFix = value; }
        }

        public bool HolesWarningMessage
        {
            get { return bHolesWarningMessage; }
            set { bHolesWarningMessage = value; }
        }

        /// <summary>
        /// Load reads this flag, falling back to false if the attribute is unreadable.
        /// </summary>
        public bool DoNotShowGettingStarted
        {
            get { return doNotShowGettingStarted; }
            set { doNotShowGettingStarted = value; }
        }

    }

    /// <summary>
    /// Has no logic: each property just stores and returns its string, which stays null until it is
    /// set.
    /// </summary>
    internal class HardDrive
    {
        private string model;
        private string type;
        private string serialNo;

        public string Model
        {
            get { return model; }
            set { model = value; }
        }
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string SerialNo
        {
            get 
            {
                return serialNo; 
            }
            set { serialNo = value; }
        }
    }
}
