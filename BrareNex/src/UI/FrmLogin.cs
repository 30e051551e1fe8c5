/*
 * Runs the login dialog. It fills its credential fields from the shared MainForm.AppConfig and
 * runs the whole sign-in sequence against the remote AuthService on a BackgroundWorker. Connect
 * locks the inputs and starts the worker. DoWork then sets up the proxy, shows server messages,
 * checks the credentials, downloads each service's file list, hands matching files to
 * SymbolDataManager and loads triggers. Code on the worker thread changes controls only through
 * the Message, Progress, PushConnectionMessage and EnableControls helpers, which marshal with
 * Invoke when needed. When the worker finishes, the form closes if bAllowWindowsClose was set, or
 * otherwise unlocks for another try. Field and checkbox handlers write every edit straight back to
 * AppConfig.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using Crownwood.DotNetMagic.Controls;
using BrareNex;
using BrareNex.DataFeed;
using BrareNex.UI;
using System.IO;
using System.Linq;

namespace BrareNex.UI
{
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// Handlers are wired inside InitializeComponent, so setting these controls afterwards
        /// fires TextChanged/CheckedChanged. Those handlers write the same values back to
        /// AppConfig. The proxy checkbox is not set here and starts unchecked.
        /// </summary>
        public FrmLogin()
        {
            InitializeComponent();
            _tbLogin.Text = MainForm.AppConfig.UserName;
            _tbPassword.Text = MainForm.AppConfig.UserPassword;
            _cbConnectOnStartUp.Checked = MainForm.AppConfig.ConnectOnStartup;
            // Besides enabling the inputs, this switches the Connect button to "Disconnect" when
            // MainForm already reports a live connection.
            EnableControls = true;
        }

        /// <summary>
        /// Set to true after a fully successful login, or when a close is requested while the
        /// worker runs. RunWorkerCompleted reads it to decide whether to close the form.
        /// FrmLogin_Shown resets it each time the form is shown.
        /// </summary>
        bool bAllowWindowsClose = false;

        #region ConnectOnStartUp property
        /// <summary>
        /// Set by the caller before showing the form, separate from AppConfig.ConnectOnStartup.
        /// Login_FormClosing clears it, so the auto-connect in FrmLogin_Shown happens at most once
        /// per request.
        /// </summary>
        bool bConnectOnStartUp = false;
        public bool ConnectOnStartUp
        {
            get { return bConnectOnStartUp; }
            set { bConnectOnStartUp = value; }
        }
        #endregion

        #region Connecting property
        // flag indicating that login process is active
        bool bConnecting = false;
        /// <summary>
        /// Reports the worker's IsBusy state rather than the bConnecting field.
        /// </summary>
        public bool Connecting { get { return _bgwProcessor.IsBusy; } }
        #endregion

        #region EnableControls property
        /// <summary>
        /// Write-only. It can be set from the worker thread, so it hops to the UI thread with a
        /// blocking Invoke when InvokeRequired is true.
        /// </summary>
        public bool EnableControls
        {
            #region set
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new VoidHandler(() =>
                    {
                        EnableControlsProc(value);
                    }));
                }
                else
                {
                    EnableControlsProc(value);
                }
            }
            #endregion
        }
        #endregion

        #region EnableControlsProc method
        /// <summary>
        /// Passing true cannot unlock the inputs while the worker is still busy, because the
        /// request is combined with !Connecting. The progress label and bar always take the
        /// opposite state to the inputs.
        /// </summary>
        void EnableControlsProc(bool bEnable)
        {
            bEnable = bEnable && !Connecting;
            _lbLogin.Enabled = _tbLogin.Enabled = bEnable;
            _lbPassword.Enabled = _tbPassword.Enabled = bEnable;
            _lbProgress.Enabled = _progress.Enabled = !bEnable;
            // Once connected, the Connect button stays usable as "Disconnect" whatever bEnable is,
            // so the user can always drop the connection.
            if (MainForm.Instance.IsConnected)
            {
                _btConnect.Enabled = true;
                _btConnect.Text = "Disconnect";
            }
            else
            {
                _btConnect.Enabled = bEnable;
            }
            // Cancel is re-enabled on every call, which undoes the disabling done by
            // _btCancel_Click and Login_FormClosing.
            _btCancel.Enabled = true;
            _cbUseProxy.Enabled = bEnable;
            // The proxy button needs both the general enable state and a checked "Use proxy
            // server" box.
            _btProxy.Enabled = bEnable && _cbUseProxy.Checked;
        }
        #endregion

        #region _btConnect_Click handler
        /// <summary>
        /// When already connected, this does not disconnect by itself. It records NeedToDisconnect
        /// in AppConfig.AccountState and closes the dialog. Otherwise it starts a login.
        /// </summary>
        void _btConnect_Click(object sender, EventArgs e)
        {
            if (MainForm.Instance.IsConnected)
            {
                MainForm.AppConfig.AccountState = BrareNex.Config.EAccountState.NeedToDisconnect;
                Close();
                return;
            }

            Connect();
        }
        #endregion

        // perform login operation
        #region Connect
        public void Connect()
        {
            // Called from the Connect button, the Enter key and FrmLogin_Shown. The inputs are
            // locked before the worker starts so the credentials cannot change mid-login.
            // RunWorkerAsync throws InvalidOperationException if the worker is already busy.
            EnableControls = false;
            _bgwProcessor.RunWorkerAsync();
        }
        #endregion

        #region _bgwProcessor_RunWorkerCompleted handler
        /// <summary>
        /// Raised after DoWork returns, including every early return and the caught-exception path.
        /// The form closes only if login fully succeeded or a close was requested, and only while
        /// it is still visible. Otherwise the inputs are unlocked and the status label is restored.
        /// </summary>
        void _bgwProcessor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bConnecting = false;
            if (bAllowWindowsClose && this.Visible)
            {
                this.Close();
            }
            else
            {
                EnableControls = true;
                this.Message = "Connection progress...";
            }
        }
        #endregion

        #region properties
        #region Message
        /// <summary>
        /// Write-only status-label setter, safe to call from either thread because it marshals with
        /// Invoke when needed.
        /// </summary>
        string Message
        {
            #region set
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new VoidHandler(()=>{ _lbProgress.Text = value; }));
                }
                else
                {
                    _lbProgress.Text = value;
                }
            }
            #endregion
        }
        #endregion

        #region PushConnectionMessage method
        /// <summary>
        /// Appends text as given, with no newline added. Callers put in their own "\r\n". Messages
        /// without one, such as "Getting list of services...", are finished on the same line by a
        /// later "OK!\r\n".
        /// </summary>
        void PushConnectionMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VoidHandler(() => 
                {
                    _rbLog.AppendText(message);
                    _rbLog.ScrollToCaret();
                }));
            }
            else
            {
                _rbLog.AppendText(message);
                _rbLog.ScrollToCaret();
            }
        }
        #endregion

        #region Progress
        /// <summary>
        /// Sets the bar directly instead of using the worker's ReportProgress. The designer leaves
        /// the bar at its default 0–100 range, and ProgressBar.Value throws
        /// ArgumentOutOfRangeException outside that range.
        /// </summary>
        int Progress
        {
            #region set
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new VoidHandler(()=>{ _progress.Value = value; }));
                }
                else
                {
                    _progress.Value = value;
                }
            }
            #endregion
        }
        #endregion
        #endregion

        #region _bgwProcessor_DoWork handler
        /// <summary>
        /// Runs on a thread-pool thread, so every control access goes through the marshalling
        /// helpers or Invoke. Any return before the end leaves MainForm.Instance.IsConnected
        /// untouched. Exceptions after the service is created fall to the outer catch at the
        /// bottom.
        /// </summary>
        void _bgwProcessor_DoWork(object sender, DoWorkEventArgs e)
        {
            bConnecting = true;
            // Progress budget: 10 once the login succeeds, 60 shared across the services, and 30
            // shared across the triggers, so 10 + 60 + 30 = 100.
            int nProgressMin = 10;
            int nProgressService = 60;
            int nProgressTrigger = 30;
            this.Progress = 0;

            BrareNex.com.brarenex.AuthService service = null;
            PushConnectionMessage("Establish connection...\r\n");
            try
            {
                // Creating the web-service client is guarded on its own. A failure here is logged
                // and shown in a message box, and the worker ends without loading fallback
                // feeders.
                service = new BrareNex.com.brarenex.AuthService();
            }
            catch (System.Exception exc)
            {
                PushConnectionMessage(exc.Message + "\r\n");
                // The branch is chosen at run time. From the worker, InvokeRequired is true and
                // the box is shown on the UI thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new VoidHandler(() =>
                    {
                        MessageBox.Show(this, exc.Message, "Connection...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }));
                }
                else
                {
                    MessageBox.Show(this, exc.Message, "Connection...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return;
            }
            // Web-service timeout in milliseconds, so 60 seconds for each remote call.
            service.Timeout = 60000;
            try
            {
                #region Try login
                string sAuthRes = "";
                #region Proxy
                Config cfg = MainForm.AppConfig;
                if (!cfg.UseProxy)
                {
                    // Without a proxy, the system default proxy is used, and the service is given
                    // the current user's default credentials.
                    service.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    service.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }
                else
                {
                    // If proxy settings are not remembered, the proxy dialog is shown on the UI
                    // thread. Invoke blocks this thread until the dialog closes, so the settings
                    // read just below are the ones just entered.
                    if (!cfg.RememberProxySettings)
                        this.Invoke(new VoidHandler(() => { _btProxy_Click(null, null); }));

                    // With authentication, the address is built as "host:port" with local bypass
                    // off and no bypass list. A domain is added to the NetworkCredential only when
                    // ProxyUserDomain is non-empty.
                    if (cfg.ProxyNeedAuth)
                    {
                        service.Proxy = new System.Net.WebProxy(cfg.ProxyNameIP + ":" + cfg.ProxyPort, false, null,
                            cfg.ProxyUserDomain == "" ? new System.Net.NetworkCredential(cfg.ProxyUserName, cfg.ProxyPassword) :
                            new System.Net.NetworkCredential(cfg.ProxyUserName, cfg.ProxyPassword, cfg.ProxyUserDomain));
                    }
                    else
                    {
                        service.Proxy = new System.Net.WebProxy(cfg.ProxyNameIP, cfg.ProxyPort);
                    }
                }
                #endregion

                #region Server messages
                this.Message = "Checking application version...";
                try
                {
                    // The server receives the running application's version and may return notices
                    // to show before the login.
                    BrareNex.com.brarenex.WTSMessage[] messages = service.GetServiceMessages(Application.ProductVersion);
                    #region Push server messages
                    // Each notice is shown modally on the UI thread. Code 0 shows the information
                    // icon, 1 the error icon, and anything else the warning icon. Because Invoke
                    // is synchronous, the lambda reads the current i. Any code 1 notice stops the
                    // login, but only after all notices have been shown.
                    if ((messages != null) && (messages.Length > 0))
                    {
                        bool bError = false;
                        for (int i = 0; i < messages.Length; i++)
                        {
                            this.Invoke(new VoidHandler(()=>
                            {
                                MessageBox.Show(this, messages[i].Message, "BrareNex server message...", MessageBoxButtons.OK, 
                                    messages[i].Code == 0 ? MessageBoxIcon.Information : messages[i].Code == 1 ? MessageBoxIcon.Error : MessageBoxIcon.Warning);
                                bError |= messages[i].Code == 1;                                
                            }));
                        }
                        if (bError)
                        {
                            PushConnectionMessage("Unable to proceed login operation!\r\n");
                            return;
                        }
                    }
                    #endregion
                }
                catch (System.Net.WebException exc)
                {
                    // Passes network failures on to the outer catch, which logs the message and
                    // loads fallback feeders.
                    throw exc;
                }
                #endregion

                #region Login
                this.Message = "Login...";
                sAuthRes = "";
                try
                {
                    // An empty result from CheckUser is treated as success. Any other text is
                    // taken as the error to show the user, on the else branch further down.
                    sAuthRes = service.CheckUser(_tbLogin.Text, _tbPassword.Text);
                }
                catch (System.Net.WebException exc)
                {
                    throw exc;
                }

                // LogIn is called whatever CheckUser returned, and its result is stored as
                // AppConfig.AppGenId.
                MainForm.AppConfig.AppGenId = service.LogIn(_tbLogin.Text, _tbPassword.Text);
                #endregion
 
                #region Get available service list
                // Cancellation is cooperative. _btCancel_Click and Login_FormClosing only set
                // CancellationPending, and it is acted on at checkpoints like this one. Returning
                // here ends the work without changing IsConnected.
                if (this._bgwProcessor.CancellationPending)
                {
                    return;
                }

                // Shows the CheckUser error text. It is used on the failure branch when
                // marshalling to the UI thread is needed.
                VoidHandler proc = () => 
                    {
                        MessageBox.Show(this, sAuthRes, "Connection...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    };
                if (sAuthRes == "")
                {
                    // The credentials are saved only after the server accepted them. Account
                    // status and info are then fetched with those saved values.
                    MainForm.AppConfig.UserName = _tbLogin.Text;
                    MainForm.AppConfig.UserPassword = _tbPassword.Text;
                    MainForm.AppConfig.UserAccountStatus = service.CheckForTrialAccount(MainForm.AppConfig.UserName, MainForm.AppConfig.UserPassword);
                    MainForm.AppConfig.UserAccountInfo = service.GetAccountInfo(MainForm.AppConfig.UserName, MainForm.AppConfig.UserPassword);
                    MainForm.AppConfig.AccountState = BrareNex.Config.EAccountState.OK;

                    this.Progress = nProgressMin;

                    this.Message = "Getting list of services...";
                    PushConnectionMessage("Getting list of services...");


                    // The array is read as flat pairs: the even index holds the service identifier
                    // and the odd index its display name. For example, [id0, "A", id1, "B"] gives
                    // n = 2 and the log line "A, B". With an odd length, the last element is
                    // ignored.
                    Object[] services = service.GetAvailableServices(_tbLogin.Text, _tbPassword.Text);

                    if (_bgwProcessor.CancellationPending)
                    {
                        return;
                    }

                    if (services != null)
                    {
                        PushConnectionMessage("OK!\r\n");
                        List<string> infoItems = new List<string>();
                        for (int i = 0; i < services.Length / 2; i++)
                        {
                            infoItems.Add(services[i * 2 + 1].ToString());
                        }
                        string s = infoItems.Count == 0 ? "<NONE>" : string.Join(", ", infoItems.ToArray());
                        PushConnectionMessage("Available services : " + (s != "" ? s : "NONE") + "\r\n");


                        #region Parse application version
                        string[] sParams = Application.ProductVersion.Split(new char[1] { '.' });
                        int iApplicationVersion0 = -1, iApplicationVersion1 = -1, iApplicationVersion2 = -1;
                        try
                        {
                            if (sParams.Length>0) iApplicationVersion0 = int.Parse(sParams[0]);
                            if (sParams.Length>1) iApplicationVersion1 = int.Parse(sParams[1]);
                            if (sParams.Length>2) iApplicationVersion2 = int.Parse(sParams[2]);
                            if (sParams.Length>3) int.Parse(sParams[3]);
                        }
                        catch { }

                        #endregion

                        #region Push all possible (even not to be used) services
                        // Every service in the list is requested in turn. Which of its files are
                        // used is decided by the version window and tag rules below.
                        for (int i = 0, n = services.Length / 2; i < n; i++)
                        {
                            if (this._bgwProcessor.CancellationPending)
                            {
                                return;
                            }

                            this.Message = "Loading '" + services[i * 2 + 1] + "' service data...";
                            PushConnectionMessage("Loading '" + services[i * 2 + 1] + "' service data...");

                            // Passed by ref. On success it receives the service's XML, and it is
                            // reused later to receive GetFile's error text.
                            string serviceResult = "";
                            // give to process only available file from range
                            List<ServiceFileDescriptor> lCandidats = new List<ServiceFileDescriptor>();

                            // The service's identifier (even slot) is sent. When the call returns
                            // false, the service is logged as "Failed" and the loop moves on
                            // without advancing the progress bar.
                            if (service.GetServiceData(_tbLogin.Text, _tbPassword.Text,
                                services[2 * i].ToString(), ref serviceResult))
                            {
                                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                                // Setting XmlResolver to null stops the parser from resolving any
                                // external DTDs or entities in the XML.
                                doc.XmlResolver = null;
                                doc.LoadXml(serviceResult);
                                // Keyed by the file's tag, so at most one file per tag survives
                                // for this service.
                                var htStageTables = new Hashtable();
                                // Selects the File elements directly under a root Option element.
                                System.Xml.XmlNodeList fileNodes = doc.SelectNodes("Option/File");
                                for (int fileIndex = 0; fileIndex < fileNodes.Count; fileIndex++)
                                {
                                    var descriptor = new ServiceFileDescriptor();
                                    if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("ID"))
                                        descriptor.sID = (fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("ID");
                                    if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("action"))
                                        descriptor.sAction = (fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("action");

                                    #region Lower version
                                    if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("LowVersion"))
                                    {
                                        string sLowVersion = (fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("LowVersion");
                                        // Only the parts present are assigned. For example, "1.4"
                                        // sets iLowVersion0 = 1 and iLowVersion1 = 4 and leaves
                                        // iLowVersion2 as the descriptor already had it. A
                                        // non-numeric part throws to the outer catch, which ends
                                        // the whole login.
                                        if (sLowVersion.Trim() != "")
                                        {
                                            string[] sParts = sLowVersion.Trim().Split(new char[1] { '.' });
                                            if (sParts.Length > 0)
                                                descriptor.iLowVersion0 = int.Parse(sParts[0]);
                                            if (sParts.Length > 1)
                                                descriptor.iLowVersion1 = int.Parse(sParts[1]);
                                            if (sParts.Length > 2)
                                                descriptor.iLowVersion2 = int.Parse(sParts[2]);
                                        }
                                    }
                                    #endregion

                                    #region Higher version
                                    if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("HighVersion"))
                                    {
                                        string sHighVersion = (fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("HighVersion");
                                        if (sHighVersion.Trim() != "")
                                        {
                                            // Same parsing as LowVersion, applied to the upper
                                            // bound.
                                            string[] sParts = sHighVersion.Trim().Split(new char[1] { '.' });
                                            if (sParts.Length > 0)
                                                descriptor.iHighVersion0 = int.Parse(sParts[0]);
                                            if (sParts.Length > 1)
                                                descriptor.iHighVersion1 = int.Parse(sParts[1]);
                                            if (sParts.Length > 2)
                                                descriptor.iHighVersion2 = int.Parse(sParts[2]);
                                        }
                                    }
                                    #endregion

                                    #region Tag
                                    if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("tag"))
                                        descriptor.sTag = (fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("tag");
                                    #endregion

                                    #region Custom1
                                    if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("Custom1"))
                                        descriptor.sCustom1 = (fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("Custom1");
                                    #endregion

                                    #region Tag
                                    if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("tag"))
                                        descriptor.sTag = (fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("tag");
                                    #endregion

                                    #region Priority
                                    // A missing priority leaves the descriptor's value unchanged,
                                    // while an unparsable one is forced to 0.
                                    try
                                    {
                                        if ((fileNodes[fileIndex] as System.Xml.XmlElement).HasAttribute("priority"))
                                            descriptor.iPriority = int.Parse((fileNodes[fileIndex] as System.Xml.XmlElement).GetAttribute("priority"));
                                    }
                                    catch { descriptor.iPriority = 0; }
                                    #endregion

                                    // A file is kept only when CompareVersions(app, low) >= 0 and
                                    // CompareVersions(app, high) <= 0, meaning the running version
                                    // falls inside the file's window.
                                    if (ServiceFileDescriptor.CompareVersions(
                                        iApplicationVersion0, iApplicationVersion1, iApplicationVersion2,
                                        descriptor.iLowVersion0, descriptor.iLowVersion1, descriptor.iLowVersion2) >= 0)
                                        if (ServiceFileDescriptor.CompareVersions(
                                            iApplicationVersion0, iApplicationVersion1, iApplicationVersion2,
                                            descriptor.iHighVersion0, descriptor.iHighVersion1, descriptor.iHighVersion2) <= 0)
                                        {
                                            // Untagged files are all kept. For a tag, the file
                                            // with the greater or equal low version replaces the
                                            // stored one, so on a tie the later file in the XML
                                            // wins.
                                            if (!string.IsNullOrEmpty(descriptor.sTag))
                                            {
                                                if (htStageTables.ContainsKey(descriptor.sTag))
                                                {
                                                    ServiceFileDescriptor serviceFileDescriptorSaved = htStageTables[descriptor.sTag] as ServiceFileDescriptor;
                                                    if (ServiceFileDescriptor.CompareVersions(
                                                        descriptor.iLowVersion0, descriptor.iLowVersion1, descriptor.iLowVersion2,
                                                        serviceFileDescriptorSaved.iLowVersion0, serviceFileDescriptorSaved.iLowVersion1, serviceFileDescriptorSaved.iLowVersion2) >= 0)
                                                        htStageTables[descriptor.sTag] = descriptor;
                                                }
                                                else
                                                    htStageTables[descriptor.sTag] = descriptor;
                                            }
                                            else
                                                lCandidats.Add(descriptor);
                                        }
                                }

                                // Hashtable enumeration order is unspecified, so the processing
                                // order comes only from the Sort call below.
                                foreach (ServiceFileDescriptor descriptor in htStageTables.Values)
                                    lCandidats.Add(descriptor);

                                htStageTables.Clear();
                                #region Sort candidats
                                // The order is whatever ServiceFileDescriptor.Compare defines, and
                                // it decides the order in which files are downloaded and handed
                                // over.
                                lCandidats.Sort(ServiceFileDescriptor.Compare);
                                #endregion

                                #region Process sorted candidats
                                for (int iIndex = 0; iIndex < lCandidats.Count;++iIndex )
                                {
                                    ServiceFileDescriptor serviceFile = lCandidats[iIndex];


                                    // Each file is downloaded by its ID. A null result puts the
                                    // server's error text into serviceResult.
                                    byte[] result = service.GetFile(_tbLogin.Text, _tbPassword.Text, serviceFile.sID, ref serviceResult);
                                    if (result != null)
                                    {
                                        #region Authentication successful
                                        // Only action "I" with one of these tags is acted on;
                                        // other files are downloaded and dropped.
                                        switch (serviceFile.sAction)
                                        {
                                            case "I":
                                                switch (serviceFile.sTag)
                                                {
                                                    case "WTFEEDER":
                                                        #region WT service initialization

                                                        // Tag matching in this switch is case-sensitive. A
                                                        // file is passed to its feeder check only when both
                                                        // the action and the tag match exactly.
                                                        SymbolDataManager.Instance.CheckWTFeederStream(result);

                                                        #endregion
                                                        break;
                                                    case "IQFEEDER":
                                                        #region IQ feeder initialization
                                                        SymbolDataManager.Instance.CheckIQFeederStream(result);
                                                        #endregion
                                                        break;
                                                    case "IBFEEDER":
                                                        #region IB feeder initialization
                                                        SymbolDataManager.Instance.CheckIBFeederStream(result);
                                                        #endregion
                                                        break;
                                                    case "OTFEEDER":
                                                        #region OT feeder initialization
                                                        SymbolDataManager.Instance.CheckOTFeederStream(result);
                                                        #endregion
                                                        break;
                                                }
                                                break;
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region Authentication failed
                                        // A single failed download ends the whole login here. The
                                        // remaining files, services and triggers are skipped, and
                                        // IsConnected is not set.
                                        PushConnectionMessage("\r\n" + serviceResult + "\r\n");
                                        return;
                                        #endregion
                                    }
                                }
                                #endregion

                                #region Clear candidates
                                lCandidats.Clear();
                                #endregion

                                // Integer division spreads the 60 points evenly across the
                                // services. With n = 3, the bar reads 30 after the first service
                                // and 70 after the last. With n = 7, the first service gives 10 +
                                // 60/7 = 18.
                                this.Progress = nProgressMin + (i + 1) * nProgressService / n;
                                PushConnectionMessage("OK!\r\n");
                            }
                            else
                            {
                                #region Authentication failed
                                PushConnectionMessage("Failed\r\n");
                                #endregion
                            }
                        }
                        #endregion
                    #endregion

                        #region Load triggers
                        // Existing triggers are cleared before the server's set is loaded, so only
                        // the freshly downloaded triggers remain.
                        SymbolDataManager.Instance.Triggers.Clear();
                        Guid[]  lTriggerIDs = service.GetTriggerIDs(_tbLogin.Text, _tbPassword.Text);
                        bool bNeedToRebind = false;
                        // A null array from GetTriggerIDs would throw into the outer catch. An
                        // empty array skips the loop, and the bar then jumps to 100 below.
                        for (int i = 0; i < lTriggerIDs.Length; ++i)
                        {
                            if (_bgwProcessor.CancellationPending)
                            {
                                return;
                            }

                            PushConnectionMessage("Loading tigger data...");

                            string session = "", period_type = "", period_period = "", trigger_type = "", period_days = "";
                            // The returned string is the trigger payload, converted by
                            // Tools.ToBinary. The five ref outputs are joined with ';' in a fixed
                            // order, for example "s;pt;pp;tt;pd". An empty payload is skipped but
                            // still logged as OK.
                            string sAuthRes2 = service.GetTrigger(_tbLogin.Text, _tbPassword.Text,
                                lTriggerIDs[i], ref session, ref period_type,
                                ref period_period, ref trigger_type, ref period_days);
                            if (!string.IsNullOrEmpty(sAuthRes2))
                            {
                                SymbolDataManager.Instance.LoadTCPTRADETrigger(
                                    Tools.ToBinary(sAuthRes2),
                                    session + ";" + period_type + ";" + period_period + ";" + trigger_type + ";" + period_days);
                                bNeedToRebind = true;
                            }

                            // Adds the trigger share after the first 70 points. With 4 triggers,
                            // the first gives 10 + 60 + 30/4 = 77 and the fourth gives 100.
                            this.Progress = nProgressMin + nProgressService + (i + 1) * nProgressTrigger / lTriggerIDs.Length;

                            PushConnectionMessage(session + " - OK!\r\n");
                        }
                        #endregion

                        // The success path passes false, while the catch below passes true.
                        SymbolDataManager.Instance.LoadFeeders(false);
                        this.Progress = 100;
                        if (bNeedToRebind)
                        {
                            // Rebinding happens only when at least one trigger payload was
                            // actually loaded.
                            SimpleDataManager.StRebind();
                        }
                        // Lets RunWorkerCompleted close the dialog once this method returns.
                        bAllowWindowsClose = true;
                        FrmAbout.AuthenticationMessage = "AUTHENTICATED(username:" + _tbLogin.Text + ")";
                        FrmAbout.AuthenticationMessageColor = Color.Green;

                        // A status of "NA" brings up the trial-account prompt on the UI thread.
                        // Choosing Yes opens the account-info dialog. Invoke blocks this thread
                        // until both dialogs close.
                        if (MainForm.AppConfig.UserAccountStatus == "NA")
                        {
                            VoidHandler proc2 = () =>
                                {
                                    if (new MessageBoxTrialAccount().ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        new FrmAccountInfo().ShowDialog(this);
                                    }
                                };

                            this.Invoke(proc2);
                        }
                    }
                }
                else
                {
                    // CheckUser returned error text, so it is shown to the user. No services or
                    // triggers are loaded on this path.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(proc);
                    }
                    else
                    {
                        MessageBox.Show(this, sAuthRes, "Connection...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                #endregion

                // Reached only when no step returned early. It is true exactly when CheckUser
                // returned an empty string.
                MainForm.Instance.IsConnected = (sAuthRes == "");

            }
            catch (System.Exception exc)
            {
                #region On error load simple data manager and display message
                // Any exception from proxy setup onward lands here. The fallback feeders are
                // loaded and the message is logged, while IsConnected is left unchanged.
                SymbolDataManager.Instance.LoadFeeders(true);
                PushConnectionMessage(exc.Message + "\r\n");
                #endregion
            }
        }
        #endregion

        #region _btCancel_Click handler
        /// <summary>
        /// While the worker runs, this only asks it to stop. The actual stop happens at DoWork's
        /// next CancellationPending check. The button is disabled so the request is not repeated,
        /// and EnableControlsProc re-enables it later. When idle, it closes the dialog.
        /// </summary>
        void _btCancel_Click(object sender, EventArgs e)
        {
            if (_bgwProcessor.IsBusy)
            {
                _bgwProcessor.CancelAsync();
                _btCancel.Enabled = false;
                this.Message = "Pending to cancel...";
            }
            else
            {
                this.Close();
            }
        }
        #endregion

        #region _btProxy_Click handler
        /// <summary>
        /// Also called from DoWork through Invoke when proxy settings are not remembered. The
        /// dialog is pre-filled from AppConfig, and every value is copied back after ShowDialog
        /// returns, whichever way the dialog was closed.
        /// </summary>
        void _btProxy_Click(object sender, EventArgs e)
        {
            FrmProxySettings fps = new FrmProxySettings();
            fps.ProxyNameIP = MainForm.AppConfig.ProxyNameIP;
            fps.ProxyPort = MainForm.AppConfig.ProxyPort;
            fps.UsePassword = MainForm.AppConfig.ProxyNeedAuth;
            fps.Username = MainForm.AppConfig.ProxyUserName;
            fps.Password = MainForm.AppConfig.ProxyPassword;
            fps.UserDomain = MainForm.AppConfig.ProxyUserDomain;
            fps.RememberOptions = MainForm.AppConfig.RememberProxySettings;
            fps.ShowDialog(this);

            MainForm.AppConfig.ProxyNameIP = fps.ProxyNameIP;
            MainForm.AppConfig.ProxyPort = fps.ProxyPort;
            MainForm.AppConfig.ProxyNeedAuth = fps.UsePassword;
            MainForm.AppConfig.ProxyUserName = fps.Username;
            MainForm.AppConfig.ProxyPassword = fps.Password;
            MainForm.AppConfig.ProxyUserDomain = fps.UserDomain;
            MainForm.AppConfig.RememberProxySettings = fps.RememberOptions;
        }
        #endregion

        #region _cbUseProxy_CheckedChanged handler
        /// <summary>
        /// UseProxy is read by DoWork on the next login, so this toggle takes effect without any
        /// other step.
        /// </summary>
        void _cbUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            _btProxy.Enabled = _cbUseProxy.Checked;
            MainForm.AppConfig.UseProxy = _cbUseProxy.Checked;
        }
        #endregion

        #region Login_FormClosing handler
        /// <summary>
        /// A close requested during login is refused and turned into a cancel request.
        /// bAllowWindowsClose makes RunWorkerCompleted close the form once the worker stops. The
        /// steps after this block run even when the close was refused.
        /// </summary>
        void Login_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bgwProcessor.IsBusy)
            {
                _bgwProcessor.CancelAsync();
                _btCancel.Enabled = false;
                this.Message = "Pending to cancel...";
                bAllowWindowsClose = true;
                e.Cancel = true;
            }

            // Clears the one-shot auto-connect request so showing the form again does not
            // reconnect by itself.
            ConnectOnStartUp = false;

            // When proxy settings are not remembered, they are wiped. The next login with a proxy
            // will open the proxy dialog again, as DoWork does for that case.
            if ( ! MainForm.AppConfig.RememberProxySettings)
            {
                MainForm.AppConfig.ProxyNameIP = "";
                MainForm.AppConfig.ProxyPort = 0;
                MainForm.AppConfig.ProxyNeedAuth = false;
                MainForm.AppConfig.ProxyUserName = "";
                MainForm.AppConfig.ProxyPassword = "";
                MainForm.AppConfig.ProxyUserDomain = "";
            }
        }
        #endregion

        #region _cbConnectOnStartUp_CheckedChanged handler
        /// <summary>
        /// Writes through at once, so the setting is saved in AppConfig even if the user never
        /// connects.
        /// </summary>
        void _cbConnectOnStartUp_CheckedChanged(object sender, EventArgs e)
        {
            MainForm.AppConfig.ConnectOnStartup = _cbConnectOnStartUp.Checked;
        }
        #endregion

        #region _tbLogin_TextChanged handler
        /// <summary>
        /// Writes through on every keystroke, before any login succeeds. The login path also saves
        /// the name again after the server accepts it.
        /// </summary>
        void _tbLogin_TextChanged(object sender, EventArgs e)
        {
            MainForm.AppConfig.UserName = _tbLogin.Text;
        }
        #endregion

        #region _tbPassword_TextChanged handler
        /// <summary>
        /// Same write-through as the login name, applied to the password.
        /// </summary>
        void _tbPassword_TextChanged(object sender, EventArgs e)
        {
            MainForm.AppConfig.UserPassword = _tbPassword.Text;
        }
        #endregion

        #region Login_KeyDown handler
        /// <summary>
        /// KeyPreview is on for this form, so these keys reach here before the focused control.
        /// Each key works only while its button is enabled, which mirrors clicking it.
        /// </summary>
        void Login_KeyDown(object sender, KeyEventArgs e)
        {
            #region Close on Esc key pressed
            if (e.KeyCode == Keys.Escape && _btCancel.Enabled)
            {
                _btCancel_Click(_btCancel, null);
                e.Handled = true;
                return;
            }
            #endregion

            #region Connect if press Enter
            if (e.KeyCode == Keys.Return && _btConnect.Enabled)
            {
                _btConnect_Click(_btConnect, null);
                e.Handled = true;
            }
            #endregion
        }
        #endregion

        #region FrmLogin_Shown handler
        /// <summary>
        /// Auto-connects only when the caller set ConnectOnStartUp, no login is already running,
        /// and the login field is not blank. The close flag is reset first so a leftover true
        /// cannot close the freshly shown form.
        /// </summary>
        void FrmLogin_Shown(object sender, EventArgs e)
        {
            bAllowWindowsClose = false;
            if (!Connecting && ConnectOnStartUp && _tbLogin.Text.Trim() != "")
            {
                Connect();
            }
        }
        #endregion
    }
}
