// The clients of the remote services that Communication hands its work to (commands, upgrade path,
// live reminders, XID records) over the REST address Globals.ServerRestUrl; the checks and payments
// are in NetcashClients.cs. The serial, auth-code and licence calls always refuse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.DataLayer.Netcash;
using SelmeVia.Kernal.NotifierFunc;

namespace SelmeVia.Comms.System
{
    [ComVisible(false)]
    public static class Authentication
    {
        const string Refused = "The serial number and auth code service refused the request.";

        public static OrderedTable GetAuthCodes(string SerialNo, Communication.AuthCodeAplication app, bool LiveRequest) { throw new UnauthorizedAccessException(Refused); }
        public static OrderedTable GetSerialDetails(string key, string SerialNo) { throw new UnauthorizedAccessException(Refused); }
        public static void ResetSerialNos(Communication.AuthCodeAplication app) { throw new UnauthorizedAccessException(Refused); }
        public static OrderedTable GetSerialDetailsFromString(string sSerialNo) { throw new UnauthorizedAccessException(Refused); }
        public static OrderedTable GetSerialRecQueueDetails() { throw new UnauthorizedAccessException(Refused); }
    }

    [ComVisible(false)]
    public static partial class Netcash2
    {
        const string NotWritten = "Nothing calls this part of the payment service client.";

        public static string WritePaymentSchedule(PaymentRec2[] PaymentRecs, string RecPath, int iTotalRecs) { throw new NotImplementedException(NotWritten); }
        public static OrderedTable GetAccountFilename(string BankDetails) { throw new NotImplementedException(NotWritten); }
        public static void SaveAccountfile(OrderedTable BankDetails) { throw new NotImplementedException(NotWritten); }
        public static void FormatAccount(Hashtable RowHashTable) { throw new NotImplementedException(NotWritten); }
        public static List<Hashtable> GetNewAccountDataRows() { throw new NotImplementedException(NotWritten); }
        public static OrderedTable GetCCCHecksFilename(string CCChecksDetails) { throw new NotImplementedException(NotWritten); }
        public static void SaveCCCHecksfile(OrderedTable CCChecksDetails) { throw new NotImplementedException(NotWritten); }
        public static void FormatCCChecks(Hashtable RowHashTable) { throw new NotImplementedException(NotWritten); }
        public static List<Hashtable> GetNewCCChecksDataRows() { throw new NotImplementedException(NotWritten); }

        /// <summary>
        /// Writes the bytes to the file, replacing it.
        /// </summary>
        public static void WriteBytesToFile(ref byte[] bytes, string FilePath)
        {
            File.WriteAllBytes(FilePath, bytes);
        }
    }

    [ComVisible(false)]
    public static class Services
    {
        /// <summary>
        /// The versions, in order, through which the product of the serial number is upgraded.
        /// </summary>
        public static string[] GetUpgradePath(string AppName, string SerialNo)
        {
            return Call<string[]>("UpgradePath?AppName=" + Uri.EscapeDataString(AppName ?? "") + "&SerialNo=" + Uri.EscapeDataString(SerialNo ?? ""), null);
        }

        /// <summary>
        /// Calls the service's REST action (under ServerRestUrl): a POST of the body as JSON, or a
        /// GET without one; the JSON answer as T.
        /// </summary>
        internal static T Call<T>(string action, object body)
        {
            using (WebClient client = CreateNewWebClient())
            {
                client.Headers.Add(HttpRequestHeader.ContentType, Globals.JSSONContentType);
                string answer = body == null ? client.DownloadString(Globals.ServerRestUrl + action) : client.UploadString(Globals.ServerRestUrl + action, JsonConvert.SerializeObject(body));
                return JsonConvert.DeserializeObject<T>(answer);
            }
        }

        /// <summary>
        /// A web client through the default proxy with the user's credentials.
        /// </summary>
        public static WebClient CreateNewWebClient()
        {
            return new WebClient { Proxy = GetDefaultProxy(), UseDefaultCredentials = true };
        }

        public static IWebProxy GetDefaultProxy()
        {
            return WebRequest.DefaultWebProxy;
        }
    }
}

namespace SelmeVia.Kernal.Reminders
{
    [ComVisible(false)]
    public static class Reminder
    {
        /// <summary>
        /// Fetches the product's live reminders and their categories created since its last sync,
        /// adds or updates them in the local reminders tables and records the sync date.
        /// </summary>
        public static void SyncLiveReminders(int ProductID, string SerialNo, string AppVersion)
        {
            SysProducts products = new SysProducts();
            LiveReminders live = Comms.System.Services.Call<LiveReminders>("LiveReminders?ProductID=" + ProductID + "&SerialNo=" + Uri.EscapeDataString(SerialNo ?? "") + "&AppVersion=" + Uri.EscapeDataString(AppVersion ?? "") + "&Since=" + products.GetMaxSyncDateCreated(ProductID).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), null);
            NotifierFunc.Reminders local = new NotifierFunc.Reminders();
            foreach (Category category in live.Categories)
            {
                if (local.GetCategory(category.CategoryID) == null) local.AddCategory(category);
            }
            foreach (DataLayer.NotifierFunc.Reminder reminder in live.Reminders)
            {
                if (local.GetReminder(reminder.ReminderID) == null) local.AddReminder(reminder); else local.UpdateReminder(reminder);
            }
            if (live.Reminders.Length > 0) products.UpdateSysProductMaxSyncDate(ProductID, live.Reminders.Max(r => r.SyncDateCreated));
        }

        /// <summary>
        /// The live reminders service's answer.
        /// </summary>
        class LiveReminders
        {
            public Category[] Categories = new Category[0];
            public DataLayer.NotifierFunc.Reminder[] Reminders = new DataLayer.NotifierFunc.Reminder[0];
        }
    }
}

namespace SelmeVia.Kernal
{
    /// <summary>
    /// The server certificate check of every HTTPS call of the process.
    /// </summary>
    [ComVisible(false)]
    public static class CertCheck
    {
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }

    [ComVisible(false)]
    public static class ComCommands
    {
        /// <summary>
        /// The commands that the service has for this library, by name.
        /// </summary>
        public static NameValueCollection GetComands()
        {
            NameValueCollection commands = new NameValueCollection();
            foreach (KeyValuePair<string, string> command in Comms.System.Services.Call<Dictionary<string, string>>("Commands?Version=" + Uri.EscapeDataString(Globals.Version), null)) commands.Add(command.Key, command.Value);
            return commands;
        }
    }

    [ComVisible(false)]
    public static class FlexIntegration
    {
        public static void LicenceSync() { throw new UnauthorizedAccessException("The licence service refused the request."); }
    }

    [ComVisible(false)]
    public static class Mobility
    {
        /// <summary>
        /// The companies that MobilitySync registers live in the server tables of Models.Context
        /// (EF6 on SQL Server), and nothing in the library says what their sync sends.
        /// </summary>
        public static void SyncMobility() { throw new NotSupportedException("Mobility sync needs the server tables of Models.Context (SQL Server)."); }
    }
}

namespace SelmeVia.Kernal.XID.stored_proceduresUtility
{
    /// <summary>
    /// The XID service's calls of one kind of record (ServerRestUrl + "XID/" + kind): Set hands it
    /// the records and answers how many it took; the confirmation, under the service key, tells it
    /// that they were sent.
    /// </summary>
    static class XIDService
    {
        internal static int Set(string kind, string json)
        {
            byte[] answer = ApiCaller.CallApiPost(Globals.ServerRestUrl, "XID/" + kind, null, JsonConvert.DeserializeObject(json), null);
            return answer == null ? 0 : int.Parse(Encoding.UTF8.GetString(answer));
        }

        internal static bool Confirm(string kind, string ServiceKey, string json)
        {
            return ApiCaller.CallApiPost(Globals.ServerRestUrl, "XID/" + kind + "/Confirm", ServiceKey, JsonConvert.DeserializeObject(json), null) != null;
        }
    }

    [ComVisible(false)]
    public static class CustomerUtility
    {
        public static int SetCustomers(string json) { return XIDService.Set("Customers", json); }
        public static bool SendCustomersConfrimation(string ServiceKey, string json) { return XIDService.Confirm("Customers", ServiceKey, json); }
    }

    [ComVisible(false)]
    public static class PayslipUtility
    {
        public static int SetPayslips(string json) { return XIDService.Set("Payslips", json); }
        public static bool SendPayslipConfrimation(string ServiceKey, string json) { return XIDService.Confirm("Payslips", ServiceKey, json); }
    }

    [ComVisible(false)]
    public static class ClientAccessUtility
    {
        public static int SetClientAccesss(string json) { return XIDService.Set("ClientAccesses", json); }
        public static bool SendClientAccesssConfrimation(string ServiceKey, string json) { return XIDService.Confirm("ClientAccesses", ServiceKey, json); }
    }
}
