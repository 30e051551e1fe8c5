// Plain stand-in for the sign-in web service client BrareNex.com.brarenex.AuthService (a generated
// web-reference proxy, not in the sources). It calls no server and answers from the stand-ins'
// data folder (ServiceData.Folder: the BRARENEX_SERVICE_DATA environment variable, else ServiceData
// beside the program). Any non-empty user name and password sign in to a trial account that is not
// paid for; its one service hands out the stand-in feeder plug-ins (BrareNex.Feeders.dll, built
// beside this assembly) and the trigger files (*.trigger) of the data folder.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using BrareNex.DataFeed;

namespace BrareNex.com.brarenex
{
    public class WTSMessage
    {
        public string Message;
        public int Code;
    }

    public class AuthService
    {
        public const string Refused = "Sign-in refused: enter a user name and a password.";
        const string FeedService = "1";
        static readonly string[] FeederTags = { "IQFEEDER", "IBFEEDER", "WTFEEDER", "OTFEEDER" };

        public int Timeout { get; set; }
        public IWebProxy Proxy { get; set; }
        public ICredentials Credentials { get; set; }

        static bool Accepted(string user, string password)
        {
            return !string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(password);
        }

        public WTSMessage[] GetServiceMessages(string version) { return new WTSMessage[0]; }

        // Non-empty text is the refusal FrmLogin shows.
        public string CheckUser(string user, string password) { return Accepted(user, password) ? "" : Refused; }

        // The session id the program keeps as AppGenId.
        public string LogIn(string user, string password) { return Accepted(user, password) ? Guid.NewGuid().ToString() : ""; }

        // "NA": no paid subscription, so the program shows its trial notice.
        public string CheckForTrialAccount(string user, string password) { return Accepted(user, password) ? "NA" : Refused; }

        public string GetAccountInfo(string user, string password)
        {
            return Accepted(user, password) ? "User: " + user + "\r\nAccount: trial, not paid\r\nService: market data from " + ServiceData.Folder : Refused;
        }

        // Pairs of service id and name.
        public object[] GetAvailableServices(string user, string password)
        {
            return Accepted(user, password) ? new object[] { FeedService, "Market data" } : null;
        }

        /// <summary>
        /// One file per feeder tag, its ID the tag, for program versions 0.0.0 up to this program's.
        /// </summary>
        public bool GetServiceData(string user, string password, string id, ref string result)
        {
            if (!Accepted(user, password) || id != FeedService)
            {
                result = Refused;
                return false;
            }
            string[] v = Application.ProductVersion.Split('.');
            string high = v[0] + "." + (v.Length > 1 ? v[1] : "0") + "." + (v.Length > 2 ? v[2] : "0");
            StringBuilder sb = new StringBuilder("<Option>");
            foreach (string tag in FeederTags)
                sb.Append("<File ID=\"" + tag + "\" action=\"I\" tag=\"" + tag + "\" LowVersion=\"0.0.0\" HighVersion=\"" + high + "\" priority=\"1\"/>");
            result = sb.Append("</Option>").ToString();
            return true;
        }

        public byte[] GetFile(string user, string password, string id, ref string message)
        {
            if (!Accepted(user, password) || Array.IndexOf(FeederTags, id) < 0)
            {
                message = Accepted(user, password) ? "No file " + id : Refused;
                return null;
            }
            return File.ReadAllBytes(typeof(ServiceData).Assembly.Location);
        }

        static string[] TriggerFiles()
        {
            if (!Directory.Exists(ServiceData.Folder))
                return new string[0];
            string[] files = Directory.GetFiles(ServiceData.Folder, "*.trigger");
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        static Guid TriggerID(string file)
        {
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Path.GetFileName(file))));
        }

        public Guid[] GetTriggerIDs(string user, string password)
        {
            if (!Accepted(user, password))
                throw new WebException(Refused);
            string[] files = TriggerFiles();
            Guid[] ids = new Guid[files.Length];
            for (int i = 0; i < files.Length; i++)
                ids[i] = TriggerID(files[i]);
            return ids;
        }

        /// <summary>
        /// The trigger file, hex-encoded. Its SYMBOLS line, which the program's reader skips, gives
        /// the ticker name and its IQ, IB, WT and OT symbols; without one the ticker is the file name.
        /// </summary>
        public string GetTrigger(string user, string password, Guid id, ref string session,
            ref string periodType, ref string periodPeriod, ref string triggerType, ref string periodDays)
        {
            if (!Accepted(user, password))
                throw new WebException(Refused);
            foreach (string file in TriggerFiles())
            {
                if (TriggerID(file) != id)
                    continue;
                string[] names = { Path.GetFileNameWithoutExtension(file), "", "", "", "" };
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split(',');
                    if (f[0].Trim().ToUpperInvariant() == "SYMBOLS")
                        for (int i = 1; i < f.Length && i <= names.Length; i++)
                            names[i - 1] = f[i].Trim();
                }
                session = names[0];
                periodType = names[1];
                periodPeriod = names[2];
                triggerType = names[3];
                periodDays = names[4];
                return BitConverter.ToString(File.ReadAllBytes(file)).Replace("-", "");
            }
            return "";
        }

        // The issue report is dropped: nothing is sent.
        public void PushIssueMessage(string name, string email, string phone, string company, string subject,
            string system, string message, byte[] file, string fileName)
        {
        }
    }
}
