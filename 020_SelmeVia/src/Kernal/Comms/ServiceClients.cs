// The clients of the remote services that Communication and NetCashLogs hand their work to. The
// calls that need a service (bank account, credit and ID checks, payments, serial numbers, commands,
// upgrade path, live reminders, mobility) are written with the stand-in services; until then they
// say so with NotImplementedException. The serial, auth-code and licence calls always refuse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer.Netcash;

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
    public static class Netcash2
    {
        const string NotWritten = "The payment and verification service client is not written yet.";

        public static string WritePaymentSchedule(PaymentRec2[] PaymentRecs, string RecPath, int iTotalRecs) { throw new NotImplementedException(NotWritten); }
        public static string ProccessUnsentPayments() { throw new NotImplementedException(NotWritten); }
        public static string[] ProccessUnsentPayments2(int ProductID, string ServiceKey) { throw new NotImplementedException(NotWritten); }
        public static int ProccessStatusForSentPayments() { throw new NotImplementedException(NotWritten); }
        public static void ProcessStatusForAccountsCreditData() { throw new NotImplementedException(NotWritten); }
        public static OrderedTable GetAccountFilename(string BankDetails) { throw new NotImplementedException(NotWritten); }
        public static void SaveAccountfile(OrderedTable BankDetails) { throw new NotImplementedException(NotWritten); }
        public static void FormatAccount(Hashtable RowHashTable) { throw new NotImplementedException(NotWritten); }
        public static List<Hashtable> GetNewAccountDataRows() { throw new NotImplementedException(NotWritten); }
        public static void SendAccountsForVerification(string ServerPath) { throw new NotImplementedException(NotWritten); }
        public static OrderedTable GetCCCHecksFilename(string CCChecksDetails) { throw new NotImplementedException(NotWritten); }
        public static void SaveCCCHecksfile(OrderedTable CCChecksDetails) { throw new NotImplementedException(NotWritten); }
        public static void FormatCCChecks(Hashtable RowHashTable) { throw new NotImplementedException(NotWritten); }
        public static List<Hashtable> GetNewCCChecksDataRows() { throw new NotImplementedException(NotWritten); }
        public static void SendCCHecksForVerification(string ServerPath) { throw new NotImplementedException(NotWritten); }
        public static string SendPaymentsForVerification(string ServerPath, List<PaymentRec2> lstToSend, bool LastRecord, bool UnsentPayments, out string batchID, string ServiceKey, int ProductID) { throw new NotImplementedException(NotWritten); }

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
        public static string[] GetUpgradePath(string AppName, string SerialNo) { throw new NotImplementedException("The upgrade path service client is not written yet."); }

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
        public static void SyncLiveReminders(int ProductID, string SerialNo, string AppVersion) { throw new NotImplementedException("The live reminders service client is not written yet."); }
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
        public static NameValueCollection GetComands() { throw new NotImplementedException("The commands service client is not written yet."); }
    }

    [ComVisible(false)]
    public static class FlexIntegration
    {
        public static void LicenceSync() { throw new UnauthorizedAccessException("The licence service refused the request."); }
    }

    [ComVisible(false)]
    public static class Mobility
    {
        public static void SyncMobility() { throw new NotImplementedException("The mobility service client is not written yet."); }
    }

    [ComVisible(false)]
    public static class GLClass
    {
        const string NotWritten = "The bank account, credit and ID check service client is not written yet.";

        public static AccountStructure ValidateVerifyBankAccount(string ServiceKey, string AccountID, string CustomerAccount, string CompanyID, string EmployeeID, string AVSNumber, bool SA_ID, string BankAccountName, Communication.BankAccountType BankAccountType, string BankBranchCode, string BankAccountNo, Communication.AccountValidationType valType) { throw new NotImplementedException(NotWritten); }
        public static CreditCheckStructure CreditCheck(string ServiceKey, string CreditCheckID, string CustomerAccount, string CompanyID, string EmployeeID, string IDNumber, string Name, string Surname, Communication.CreditDataValidationType cvalType) { throw new NotImplementedException(NotWritten); }
        public static string ValidateCreditCard(Communication.CreditCardType CardType, int ExpiryMonth, int ExpiryYear, string CreditCardNo) { throw new NotImplementedException(NotWritten); }
        public static IDValidationResult ValidateSAIDNumber(string SAIDNumber) { throw new NotImplementedException(NotWritten); }
        public static AccountStructure GetBankAccountResult(string AccountID) { throw new NotImplementedException(NotWritten); }
        public static AccountStructure GetBankAccountResult2(string AccountHolderName, string AVSNumber, bool SA_ID, Communication.BankAccountType BankAccountType, string BankBranchCode, string BankAccountNo, Communication.AccountValidationType valType) { throw new NotImplementedException(NotWritten); }
        public static CreditCheckStructure GetCreditCheckResult(string CreditCheckID) { throw new NotImplementedException(NotWritten); }
        public static CreditCheckStructure GetCreditCheckResult2(string IDNumber, Communication.CreditDataValidationType cvalType) { throw new NotImplementedException(NotWritten); }
        public static CreditCheckStructure GetIDCreditCheck(string IDNumber, string Name, string Surname) { throw new NotImplementedException(NotWritten); }
        public static AccountValidationResult AccountValidationResult(AccountStructure Structure) { throw new NotImplementedException(NotWritten); }
        public static CreditDataValidationResult CreditDataValidationResult(CreditCheckStructure Structure) { throw new NotImplementedException(NotWritten); }
        public static IDValidationResult IDValidationResult(IDValidationResult Result) { return Result; }
        public static NetCashAccountLog[] GetAllAccountsLogs() { throw new NotImplementedException(NotWritten); }
        public static NetCashAccountLog[] GetAllAccountsLogsForProduct(int productID) { throw new NotImplementedException(NotWritten); }
        public static NetCashCCheckLog[] GetAllCreditDataLogs() { throw new NotImplementedException(NotWritten); }
        public static NetCashCCheckLog[] GetAllCreditDataLogsForProduct(int productID) { throw new NotImplementedException(NotWritten); }
        public static NetCashIDVerLog[] GetAllIDVerDataLogs() { throw new NotImplementedException(NotWritten); }
        public static NetCashIDVerLog[] GetAllIDVerDataLogsForProduct(int productID) { throw new NotImplementedException(NotWritten); }
    }
}

namespace SelmeVia.Kernal.XID.stored_proceduresUtility
{
    [ComVisible(false)]
    public static class CustomerUtility
    {
        public static int SetCustomers(string json) { throw new NotImplementedException("The XID service client is not written yet."); }
        public static bool SendCustomersConfrimation(string ServiceKey, string json) { throw new NotImplementedException("The XID service client is not written yet."); }
    }

    [ComVisible(false)]
    public static class PayslipUtility
    {
        public static int SetPayslips(string json) { throw new NotImplementedException("The XID service client is not written yet."); }
        public static bool SendPayslipConfrimation(string ServiceKey, string json) { throw new NotImplementedException("The XID service client is not written yet."); }
    }

    [ComVisible(false)]
    public static class ClientAccessUtility
    {
        public static int SetClientAccesss(string json) { throw new NotImplementedException("The XID service client is not written yet."); }
        public static bool SendClientAccesssConfrimation(string ServiceKey, string json) { throw new NotImplementedException("The XID service client is not written yet."); }
    }
}
