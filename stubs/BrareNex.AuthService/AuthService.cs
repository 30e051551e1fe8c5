// Plain stand-in for the sign-in web service client BrareNex.com.brarenex.AuthService (a generated
// web-reference proxy, not in the sources). It calls no server: every call answers as a refused
// sign-in, so the program stays offline with its DummyFeeders.
using System;
using System.Net;

namespace BrareNex.com.brarenex
{
    public class WTSMessage
    {
        public string Message;
        public int Code;
    }

    public class AuthService
    {
        public const string Refused = "Sign-in refused: no BrareNex sign-in service is available.";

        public int Timeout { get; set; }
        public IWebProxy Proxy { get; set; }
        public ICredentials Credentials { get; set; }

        public WTSMessage[] GetServiceMessages(string version) { return new WTSMessage[0]; }

        // Non-empty text is the refusal FrmLogin shows.
        public string CheckUser(string user, string password) { return Refused; }
        public string LogIn(string user, string password) { return ""; }
        public string CheckForTrialAccount(string user, string password) { return Refused; }
        public string GetAccountInfo(string user, string password) { return Refused; }

        public object[] GetAvailableServices(string user, string password) { return null; }

        public bool GetServiceData(string user, string password, string id, ref string result)
        {
            result = Refused;
            return false;
        }

        public byte[] GetFile(string user, string password, string id, ref string message)
        {
            message = Refused;
            return null;
        }

        public Guid[] GetTriggerIDs(string user, string password) { throw new WebException(Refused); }

        public string GetTrigger(string user, string password, Guid id, ref string session,
            ref string periodType, ref string periodPeriod, ref string triggerType, ref string periodDays)
        {
            return null;
        }

        // The issue report is dropped: nothing is sent.
        public void PushIssueMessage(string name, string email, string phone, string company, string subject,
            string system, string message, byte[] file, string fileName)
        {
        }
    }
}
