/*
 * A COM-visible facade over payment, bank-account, credit-check, serial-number, upgrade and sync
 * services. Each member with a body passes its arguments unchanged to Comms.System.Authentication,
 * Comms.System.Netcash2, Comms.System.Services, GLClass, ComCommands, Reminder, FlexIntegration or
 * Mobility. Where a GLClass call returns a raw structure, GLClass then converts it into a result
 * object. Because of ClassInterfaceType.None, COM clients reach the class only through the
 * interfaces it implements, such as ICommunication. The static constructor runs once, before any
 * member is used, and installs a certificate validation callback; no other state passes between
 * calls.
 */
namespace SelmeVia.Kernal {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using SelmeVia.Kernal.DataLayer.Netcash;
	using System.Net;
	using System.Collections.Specialized;
	using SelmeVia.Comms.System;
	using SelmeVia.Kernal.Reminders;
	using System.Net.Security;
	using System.Security.Cryptography;
	using SelmeVia.Kernal.Http;
	using Newtonsoft.Json;

	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public partial class Communication : ICommunication
    {
		private static Exception m_LastException = null;
		private string fullStoreFilePath;

        /// <summary>
        /// The numbers are explicit, so members may be reordered, but a member's number must not
        /// change.
        /// </summary>
        public enum ValidationStatus
        {
            PendingValidation = 0,
            ValidatedNotVerified = 1,
            Verified = 2
        }
        /// <summary>
        /// The explicit numbers, with 5 absent, are what reaches GLClass when a BankAccountType is
        /// passed on. Because the numbering starts at 1, default(BankAccountType) is 0, which is
        /// not a named member; the same holds for CreditCardType, AVSCheck and AuthCodeAplication.
        /// </summary>
        public enum BankAccountType
        {
            Current_Checking = 1,
            Savings = 2,
            Transmission = 3,
            Bond_Account = 4,
            Subscription_Share_Account = 6
        }
        public enum AccountValidationType
        {
            ValidationOnly = 0,
            Verification = 1,
        }

        public enum CreditCardType
        {
            Visa = 1,
            MasterCard = 2
        }

        /// <summary>
        /// No explicit values, so IDOnly is 0 through BusinessSearch at 3. Inserting or reordering
        /// members changes the numbers handed to GLClass.CreditCheck and GetCreditCheckResult2.
        /// </summary>
        public enum CreditDataValidationType
        {
            IDOnly,
            CreditCheck,
            MiniBusinessCreditReport,
            BusinessSearch
        }

        public enum AVSCheck
        {
            SA_ID = 1,
            Foreign_ID = 2,
            Passport_Number = 3,
            Business_Registration = 4,
        }

        public enum AuthCodeAplication
        {
            Partner = 1,
            Evolution = 2,
            Payroll2 = 3
        }
        public enum AuthCodeStatus
        {
            Requested = 1,
            Retrieved = 2
        }

		/// <summary>
		/// Sets the process-wide ServicePointManager callback, so every HTTPS request that goes
		/// through ServicePointManager uses CertCheck.ValidateServerCertificate, not only this
		/// class's requests. Any later assignment elsewhere replaces it.
		/// </summary>
		static Communication()
		{
			ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CertCheck.ValidateServerCertificate);
		}

		#region forNetcash

		/// <summary>
		/// The LiveRequest flag is forwarded as given; which service it selects is decided in
		/// Authentication.
		/// </summary>
		public OrderedTable GetAuthCodes(string SerialNo, AuthCodeAplication app, bool LiveRequest)
		{
			return Comms.System.Authentication.GetAuthCodes(SerialNo, app, LiveRequest);
		}

		public OrderedTable GetSerialDetails(string key, string SerialNo)
		{
			return Comms.System.Authentication.GetSerialDetails(key, SerialNo);
		}

        public void ResetSerialNos(AuthCodeAplication app)
		{
			Comms.System.Authentication.ResetSerialNos(app);
		}
		#region Netcash

		/// <summary>
		/// Callers get a compiler warning. The structure that GLClass.ValidateVerifyBankAccount
		/// returns is converted by GLClass.AccountValidationResult.
		/// </summary>
		[System.Obsolete]
		public AccountValidationResult ValidateVerifyBankAccount(string ServiceKey, string AccountID, string CustomerAccount, string CompanyID, string EmployeeID, string AVSNumber, bool SA_ID, string BankAccountName, BankAccountType BankAccountType, string BankBranchCode, string BankAccountNo, AccountValidationType valType)
		{
			return GLClass.AccountValidationResult(GLClass.ValidateVerifyBankAccount(ServiceKey, AccountID, CustomerAccount, CompanyID, EmployeeID, AVSNumber, SA_ID, BankAccountName, BankAccountType, BankBranchCode, BankAccountNo, valType));
		}

		[System.Obsolete]
		public CreditDataValidationResult CreditCheck(string ServiceKey, string CreditCheckID, string CustomerAccount, string CompanyID, string EmployeeID, string IDNumber, string Name, string Surname, CreditDataValidationType cvalType)
		{
			return GLClass.CreditDataValidationResult(GLClass.CreditCheck(ServiceKey, CreditCheckID, CustomerAccount, CompanyID, EmployeeID, IDNumber, Name, Surname, cvalType));
		}

		/// <summary>
		/// Two steps: the string returned by GLClass.ValidateCreditCard is used as an AccountID and
		/// passed to this class's GetBankAccountResult. That method fetches and converts the
		/// result, so the card is reported as an AccountValidationResult.
		/// </summary>
		public AccountValidationResult ValidateCreditCard(CreditCardType CardType, int ExpiryMonth, int ExpiryYear, string CreditCardNo)
		{
			return GetBankAccountResult(GLClass.ValidateCreditCard(CardType, ExpiryMonth, ExpiryYear, CreditCardNo));
		}

		public IDValidationResult ValidateSAIDNumber(string SAIDNumber)
		{
			return GLClass.IDValidationResult(GLClass.ValidateSAIDNumber(SAIDNumber));
		}

		public AccountValidationResult GetBankAccountResult(string AccountID)
		{
			return GLClass.AccountValidationResult(GLClass.GetBankAccountResult(AccountID));
		}

		/// <summary>
		/// Unlike GetBankAccountResult, this looks the result up from the account holder and bank
		/// details instead of from an ID returned earlier.
		/// </summary>
		public AccountValidationResult GetBankAccountResult2(string AccountHolderName, string AVSNumber, bool SA_ID, BankAccountType BankAccountType, string BankBranchCode, string BankAccountNo, AccountValidationType valType)
		{
			return GLClass.AccountValidationResult(GLClass.GetBankAccountResult2(AccountHolderName, AVSNumber, SA_ID, BankAccountType, BankBranchCode, BankAccountNo, valType));
		}

		public CreditDataValidationResult GetCreditCheckResult(string CreditCheckID)
		{
			return GLClass.CreditDataValidationResult(GLClass.GetCreditCheckResult(CreditCheckID));
		}

		/// <summary>
		/// Looks up by ID number and check type, where GetCreditCheckResult uses a CreditCheckID.
		/// </summary>
		public CreditDataValidationResult GetCreditCheckResult2(string IDNumber, CreditDataValidationType cvalType)
		{
			return GLClass.CreditDataValidationResult(GLClass.GetCreditCheckResult2(IDNumber, cvalType));
		}

		public CreditDataValidationResult GetIDCreditCheck(string IDNumber, string Name, string Surname)
		{
			return GLClass.CreditDataValidationResult(GLClass.GetIDCreditCheck(IDNumber, Name, Surname));
		}

		/// <summary>
		/// Private and unused by the members shown here; it returns whatever string Netcash2
		/// produces for the records and path.
		/// </summary>
		private string WritePaymentSchedule(PaymentRec2[] PaymentRecs, string RecPath, int iTotalRecs)
		{
			return Comms.System.Netcash2.WritePaymentSchedule(PaymentRecs, RecPath, iTotalRecs);

		}  

		public string ProccessUnsentPayments()
		{
			return Comms.System.Netcash2.ProccessUnsentPayments();
		}

		public string[] ProccessUnsentPayments2(int ProductID, string ServiceKey)
		{
			return Comms.System.Netcash2.ProccessUnsentPayments2(ProductID, ServiceKey);
		}

		public int ProccessStatusForSentPayments()
		{
			return Comms.System.Netcash2.ProccessStatusForSentPayments();
		}

		public void ProcessStatusForAccountsCreditData()
		{
			Comms.System.Netcash2.ProcessStatusForAccountsCreditData();
		}

		/// <summary>
		/// Because bytes is passed by ref, the caller's variable sees the array if Netcash2 assigns
		/// a new one.
		/// </summary>
		public void WriteBytesToFile(ref byte[] bytes, string FilePath)
		{
			Comms.System.Netcash2.WriteBytesToFile(ref bytes, FilePath);

		} 
		#endregion
		#endregion

		#region "Serial Number/Auth Code Functions"

		/// <summary>
		/// The private static members from here on forward to Authentication or Netcash2 and add no
		/// logic of their own.
		/// </summary>
		static OrderedTable GetSerialDetailsFromString(string sSerialNo)
		{
			return Comms.System.Authentication.GetSerialDetailsFromString(sSerialNo);

		}

		/// <summary>
		/// Internal converters let other types in the assembly turn raw structures into result
		/// objects through the same GLClass conversions the public methods use.
		/// </summary>
		internal static AccountValidationResult ToAccountValidationResult(AccountStructure Structure)
		{
			return GLClass.AccountValidationResult(Structure);
		}

		internal static CreditDataValidationResult ToCreditDataValidationResult(CreditCheckStructure Structure)
		{
			return GLClass.CreditDataValidationResult(Structure);
		}

		public static void AddUpdateSerial(string SerialNo, string AuthCode, string AccessCode, string AccountNo, AuthCodeAplication app)
		{
		}

		public static OrderedTable GetSerialRecQueueDetails()
		{
			return Comms.System.Authentication.GetSerialRecQueueDetails();

		}

		static OrderedTable GetAccountFilename(string BankDetails)
		{
			return Comms.System.Netcash2.GetAccountFilename(BankDetails);
		}

        static void SaveAccountfile(OrderedTable BankDetails)
		{
			Comms.System.Netcash2.SaveAccountfile(BankDetails);
		}

		static void FormatAccount(Hashtable RowHashTable)
		{
			Comms.System.Netcash2.FormatAccount(RowHashTable);
		}

		static void FormatAccountCreatedDate(Hashtable RowHashTable)
		{
		}

		static List<Hashtable> GetNewAccountDataRows()
		{
			return Comms.System.Netcash2.GetNewAccountDataRows();
		}

		/// <summary>
		/// The server path is passed through; which accounts are sent is decided by Netcash2.
		/// </summary>
		public void SendAccountsForVerification(string ServerPath)
		{
			Comms.System.Netcash2.SendAccountsForVerification(ServerPath);
		}

		static OrderedTable GetCCCHecksFilename(string CCChecksDetails)
		{
			return Comms.System.Netcash2.GetCCCHecksFilename(CCChecksDetails);
		}
		
		static void SaveCCCHecksfile(OrderedTable CCChecksDetails)
		{
			Comms.System.Netcash2.SaveCCCHecksfile(CCChecksDetails);
		}

		static void FormatCCChecks(Hashtable RowHashTable)
		{
			Comms.System.Netcash2.FormatCCChecks(RowHashTable);
		}

		static void FormatCCChecksCreatedDate(Hashtable RowHashTable)
		{
		}

		static List<Hashtable> GetNewCCChecksDataRows()
		{
			return Comms.System.Netcash2.GetNewCCChecksDataRows();
		}

		public void SendCCHecksForVerification(string ServerPath)
		{
			Comms.System.Netcash2.SendCCHecksForVerification(ServerPath);
		}

		static void SavePaymentsfile(OrderedTable PaymentDetails)
		{
		}

		static void FormatPayment(Hashtable RowHashTable)
		{
		}

		static void FormatPaymentCreatedDate(Hashtable RowHashTable)
		{
		}

		/// <summary>
		/// batchID is always assigned through the out argument of Netcash2's method. When the
		/// optional arguments are left out, ServiceKey is null and ProductID is 0.
		/// </summary>
		public static string SendPaymentsForVerification(string ServerPath, List<PaymentRec2> lstToSend, bool LastRecord, bool UnsentPayments, out string batchID, string ServiceKey = null, int ProductID = 0)
		{
			return Comms.System.Netcash2.SendPaymentsForVerification(ServerPath, lstToSend, LastRecord, UnsentPayments, out batchID, ServiceKey, ProductID);
		}
		#endregion

		#region Client Actions

		public NameValueCollection GetComands()
		{
			return ComCommands.GetComands();
		}

		public string[] GetUpgradePath(string AppName, string SerialNo)
		{
			return Comms.System.Services.GetUpgradePath(AppName, SerialNo);

		}

		/// <summary>
		/// Static, so it can be called without an instance; each call returns whatever Services
		/// creates.
		/// </summary>
		public static WebClient CreateNewWebClient()
		{
			return Comms.System.Services.CreateNewWebClient();

		}

		public static IWebProxy GetDefaultProxy()
		{
			return Comms.System.Services.GetDefaultProxy();

		}
		#endregion

		#region LIVE REMINDERS
		/// <summary>
		/// Static and instance-free; the product, serial and version go unchanged to Reminder.
		/// </summary>
		public static void SyncLiveReminders(int ProductID, string SerialNo, string AppVersion)
		{
			Reminder.SyncLiveReminders(ProductID, SerialNo, AppVersion);
		}
		#endregion

		#region FLEX
		/// <summary>
		/// Calls FlexIntegration.LicenceSync with no arguments.
		/// </summary>
		public void SyncFlex()
		{
			FlexIntegration.LicenceSync();
		}
		#endregion

		#region "Mobility"
		/// <summary>
		/// Syncs the registered mobility companies that are due; every one when ForceSync.
		/// </summary>
		public void SyncMobility(bool ForceSync)
		{
			Mobility.SyncMobility(ForceSync);
		}
		#endregion

		private void HandlePayment(PaymentRec2 Payment)
		{
		}
	}
}
