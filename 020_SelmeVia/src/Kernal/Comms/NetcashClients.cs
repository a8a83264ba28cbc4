// The bank account, credit and ID checks (GLClass) and the payments (Netcash2) through the payment
// service's batch file upload (NifServiceContracts.INorsaToNifContract, the contract that part 003
// holds), with each request and its result kept in the local database's log tables. A batch file is
// text, a line per record, its fields split by tabs: a header "H", ServiceKey, instruction, product;
// a line "T" per record; for payments a footer "F", count, total. A report has a line per record,
// its id first. A refused file gets an answer that starts with "ERROR".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using NifServiceContracts;
using SelmeVia.Kernal;
using SelmeVia.Kernal.DataLayer.Netcash;

namespace SelmeVia.Kernal
{
    /// <summary>
    /// Entry points for card, ID, bank account and credit checks. Every check is saved as a row in
    /// one of the three log tables below. Netcash2 sends the unsent rows and polls for their
    /// reports, and the Get and Result members read the outcome back from those rows.
    /// </summary>
    [ComVisible(false)]
    public static class GLClass
    {
        /// <summary>
        /// Each table is keyed by the column named here, so a Save with an id that is already
        /// stored overwrites that row. The ID verification log is keyed by IDNumber, so a later
        /// check of the same number replaces the earlier row.
        /// </summary>
        internal static readonly LocalTable<NetCashAccountLog> AccountLogs = new LocalTable<NetCashAccountLog>("tblNetCashAccountLog", "AccountID");
        internal static readonly LocalTable<NetCashCCheckLog> CreditLogs = new LocalTable<NetCashCCheckLog>("tblNetCashCCheckLog", "CreditCheckID");
        internal static readonly LocalTable<NetCashIDVerLog> IDVerLogs = new LocalTable<NetCashIDVerLog>("tblNetCashIDVerLog", "IDNumber");
        /// <summary>
        /// The answer of an upload is compared against this prefix. Any other answer is taken to be
        /// the batch's id.
        /// </summary>
        internal const string Refused = "ERROR";

        /// <summary>
        /// A call on the payment service at ServerPath, or at its address under ServerUrlABSPath.
        /// </summary>
        internal static T CallNif<T>(string ServerPath, Func<INorsaToNifContract, T> call)
        {
            // With no ServerPath, the address is ServerUrl followed by "Services/" and then
            // "NIWS_NIF.svc".
            string address = string.IsNullOrEmpty(ServerPath) ? Globals.ServerUrlABSPath + "NIWS_NIF.svc" : ServerPath;
            // Transport security is chosen only for https addresses, which it needs. The receive
            // limit is raised from WCF's default of 65536 bytes so that large reports can come
            // through.
            BasicHttpBinding binding = new BasicHttpBinding(address.StartsWith(Uri.UriSchemeHttps + ":") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
            // The factory is disposed as soon as the delegate returns, so the call has to finish
            // inside the delegate; neither the channel nor a lazily evaluated result should be
            // returned from it.
            using (ChannelFactory<INorsaToNifContract> factory = new ChannelFactory<INorsaToNifContract>(binding, new EndpointAddress(address)))
            {
                return call(factory.CreateChannel());
            }
        }

        /// <summary>
        /// Joins the fields with tabs and ends the line with "\n". Formattable values such as
        /// numbers and enums are written in the invariant culture, so 12.5 becomes "12.5" and an
        /// enum becomes its name. Other values become text, with null giving "", and any tab or
        /// newline is replaced by a space so a field cannot split the line. For example, ("H", "K",
        /// 0) gives "H\tK\t0\n".
        /// </summary>
        internal static string Line(params object[] fields)
        {
            return string.Join("\t", fields.Select(f => f is IFormattable ? ((IFormattable)f).ToString(null, CultureInfo.InvariantCulture) : (f + "").Replace("\t", " ").Replace("\n", " "))) + "\n";
        }

        /// <summary>
        /// A null report gives no lines, empty lines are dropped, and a trailing "\r" is trimmed so
        /// CRLF reports parse too. For example, "A\t1\r\n\nB\t0" gives ["A","1"] and ["B","0"].
        /// </summary>
        internal static IEnumerable<string[]> ReportLines(string report)
        {
            return (report ?? "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r').Split('\t'));
        }

        /// <summary>
        /// ProductID is not set here, so it stays at its default in the logged row.
        /// </summary>
        public static AccountStructure ValidateVerifyBankAccount(string ServiceKey, string AccountID, string CustomerAccount, string CompanyID, string EmployeeID, string AVSNumber, bool SA_ID, string BankAccountName, Communication.BankAccountType BankAccountType, string BankBranchCode, string BankAccountNo, Communication.AccountValidationType valType)
        {
            return CheckAccount(new AccountStructure { ServiceKey = ServiceKey, AccountID = AccountID, CustomerAccount = CustomerAccount, CompanyID = CompanyID, EmployeeID = EmployeeID, AVSNumber = AVSNumber, SA_ID = SA_ID, BankAccountName = BankAccountName, BankAccountType = BankAccountType, BankBranchCode = BankBranchCode, BankAccountNo = BankAccountNo, AccValidationType = valType });
        }

        /// <summary>
        /// Logs the account check (a new id when it has none), sends the unsent checks and reads
        /// back the results that are ready.
        /// </summary>
        internal static AccountStructure CheckAccount(AccountStructure acc)
        {
            // The new id is written back into the structure, so the caller finds it in the
            // returned value and can read the result with it later.
            if (string.IsNullOrEmpty(acc.AccountID)) acc.AccountID = Guid.NewGuid().ToString();
            // A Verification check is logged as Account_Verification and every other type as
            // Account_Validation. Reusing an AccountID overwrites the earlier log row.
            AccountLogs.Save(new NetCashAccountLog { LogTypeID = acc.AccValidationType == Communication.AccountValidationType.Verification ? (int)NetCashAccountLog.LogType.Account_Verification : (int)NetCashAccountLog.LogType.Account_Validation, AccountID = acc.AccountID, ProductID = acc.ProductID, CompanyID = acc.CompanyID, EmployeeID = acc.EmployeeID, IDNumber = acc.AVSNumber, IsIDNumber = acc.SA_ID, AccountName = acc.BankAccountName, AccountType = (int)acc.BankAccountType, AccountBranch = acc.BankBranchCode, AccountNumber = acc.BankAccountNo, ServiceKey = acc.ServiceKey, DateCreated = DateTime.Now });
            // Sends every unsent account check (not only this one), then polls every pending
            // batch. The returned structure carries no result; the result is read from the log by
            // AccountValidationResult.
            Comms.System.Netcash2.SendAccountsForVerification(null);
            Comms.System.Netcash2.ProcessStatusForAccountsCreditData();
            return acc;
        }

        public static CreditCheckStructure CreditCheck(string ServiceKey, string CreditCheckID, string CustomerAccount, string CompanyID, string EmployeeID, string IDNumber, string Name, string Surname, Communication.CreditDataValidationType cvalType)
        {
            return CheckCredit(new CreditCheckStructure { ServiceKey = ServiceKey, CreditCheckID = CreditCheckID, CustomerAccount = CustomerAccount, CompanyID = CompanyID, EmployeeID = EmployeeID, IDNumber = IDNumber, Name = Name, Surname = Surname, CCValidationType = cvalType });
        }

        /// <summary>
        /// Logs the credit check (a new id when it has none), sends the unsent checks and reads
        /// back the results that are ready.
        /// </summary>
        internal static CreditCheckStructure CheckCredit(CreditCheckStructure cc)
        {
            // As with accounts, a missing id gets a new Guid, which is returned in the structure.
            if (string.IsNullOrEmpty(cc.CreditCheckID)) cc.CreditCheckID = Guid.NewGuid().ToString();
            // When Name or Surname is null, TradingName and RegistrationNumber are stored in those
            // columns instead. The check type is written to both LogTypeID and ValidationType.
            CreditLogs.Save(new NetCashCCheckLog { LogTypeID = (int)cc.CCValidationType, CreditCheckID = cc.CreditCheckID, ProductID = cc.ProductID, CompanyID = cc.CompanyID, EmployeeID = cc.EmployeeID, IDNumber = cc.IDNumber, Name = cc.Name ?? cc.TradingName, Surname = cc.Surname ?? cc.RegistrationNumber, ValidationType = (int)cc.CCValidationType, ServiceKey = cc.ServiceKey, DateCreated = DateTime.Now });
            // Sends all unsent credit checks, then polls every pending account and credit batch.
            Comms.System.Netcash2.SendCCHecksForVerification(null);
            Comms.System.Netcash2.ProcessStatusForAccountsCreditData();
            return cc;
        }

        /// <summary>
        /// Checks the card number (Luhn check digit), its type's prefix and length and the expiry
        /// month, logs the result as an account check and returns its id.
        /// </summary>
        public static string ValidateCreditCard(Communication.CreditCardType CardType, int ExpiryMonth, int ExpiryYear, string CreditCardNo)
        {
            // Non-digits are stripped, so spaces or dashes in the card number do no harm; a null
            // number becomes "".
            string number = new string((CreditCardNo ?? "").Where(char.IsDigit).ToArray());
            string error = null;
            // The checks run in order and the first failure wins: first the check digit, then the
            // type. For the type, Visa needs a leading 4 and 13 or 16 digits; any other type needs
            // 16 digits with a prefix of 51–55 or 2221–2720, and its four-digit prefix is read
            // only once the length is known to be 16. Last comes the expiry: a two-digit year is
            // taken as 20YY, and a card of month M counts as valid until the first day of month
            // M+1.
            if (!LuhnValid(number)) error = "The card number's check digit is wrong.";
            else if (CardType == Communication.CreditCardType.Visa ? !(number.StartsWith("4") && (number.Length == 13 || number.Length == 16)) : !(number.Length == 16 && ("51,52,53,54,55".Split(',').Any(number.StartsWith) || (int.Parse(number.Substring(0, 4)) >= 2221 && int.Parse(number.Substring(0, 4)) <= 2720))))
                error = "The card number is not a " + CardType + " number.";
            else if (ExpiryMonth < 1 || ExpiryMonth > 12 || new DateTime(ExpiryYear < 100 ? 2000 + ExpiryYear : ExpiryYear, ExpiryMonth, 1).AddMonths(1) <= DateTime.Today)
                error = "The card has expired.";
            // Only the last four digits are stored, with the card type as the account name. The
            // row is saved already Validated and never Verified, so AccountValidationResult
            // reports it as ValidatedNotVerified.
            NetCashAccountLog log = new NetCashAccountLog { LogTypeID = (int)NetCashAccountLog.LogType.Account_Validation, AccountID = Guid.NewGuid().ToString(), AccountNumber = number.Length > 4 ? number.Substring(number.Length - 4) : number, AccountName = CardType.ToString(), IsValid = error == null, ErrorMessage = error, Validated = true, LastChecked = DateTime.Now, DateCreated = DateTime.Now };
            AccountLogs.Save(log);
            return log.AccountID;
        }

        /// <summary>
        /// Starting from the rightmost digit, every second digit is doubled, with 9 taken off when
        /// the double exceeds 9, and the sum must be a multiple of 10. For example, "79927398713"
        /// sums to 70 and so is valid. Fewer than 2 digits, or any non-digit, makes the string
        /// invalid.
        /// </summary>
        internal static bool LuhnValid(string digits)
        {
            if (digits.Length < 2 || !digits.All(char.IsDigit)) return false;
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                int d = digits[digits.Length - 1 - i] - '0';
                if (i % 2 == 1) d = d * 2 > 9 ? d * 2 - 9 : d * 2;
                sum += d;
            }
            return sum % 10 == 0;
        }

        /// <summary>
        /// Why the South African ID number is invalid (13 digits: birth date YYMMDD, sequence,
        /// citizenship 0 or 1, a digit, Luhn check digit), or null when it is valid.
        /// </summary>
        internal static string SAIDNumberError(string SAIDNumber)
        {
            if (SAIDNumber == null || SAIDNumber.Length != 13 || !SAIDNumber.All(char.IsDigit)) return "An ID number has 13 digits.";
            int yy = int.Parse(SAIDNumber.Substring(0, 2));
            // A two-digit year above the current year's last two digits is read as 19YY, otherwise
            // as 20YY.
            int year = yy > DateTime.Today.Year % 100 ? 1900 + yy : 2000 + yy;
            DateTime birth;
            // The exact parse rejects impossible dates, such as month 13 or day 31 of a 30-day
            // month.
            if (!DateTime.TryParseExact(year + SAIDNumber.Substring(2, 4), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birth)) return "The ID number's birth date is not a date.";
            // Index 10 is the eleventh digit.
            if (SAIDNumber[10] != '0' && SAIDNumber[10] != '1') return "The ID number's citizenship digit is not 0 or 1.";
            if (!LuhnValid(SAIDNumber)) return "The ID number's check digit is wrong.";
            return null;
        }

        public static IDValidationResult ValidateSAIDNumber(string SAIDNumber)
        {
            string error = SAIDNumberError(SAIDNumber);
            // This check is only local and makes no service call, which is why its status is
            // always ValidatedNotVerified.
            return new IDValidationResult { Status = Communication.ValidationStatus.ValidatedNotVerified, IDValid = error == null, ErrorMessage = error, ID_ID = SAIDNumber };
        }

        public static AccountStructure GetBankAccountResult(string AccountID)
        {
            // Polls the pending batches but returns only the id; the result itself is read through
            // AccountValidationResult.
            Comms.System.Netcash2.ProcessStatusForAccountsCreditData();
            return new AccountStructure { AccountID = AccountID };
        }

        /// <summary>
        /// The latest logged check of the account with these details.
        /// </summary>
        public static AccountStructure GetBankAccountResult2(string AccountHolderName, string AVSNumber, bool SA_ID, Communication.BankAccountType BankAccountType, string BankBranchCode, string BankAccountNo, Communication.AccountValidationType valType)
        {
            Comms.System.Netcash2.ProcessStatusForAccountsCreditData();
            // LogTypeID is taken to be the validation type's number plus one, the same mapping
            // used by the T line and by AccountValidationResult. Of the matching rows, the one
            // created last is chosen.
            NetCashAccountLog log = AccountLogs.Select("[AccountName] = @p0 AND [IDNumber] = @p1 AND [AccountType] = @p2 AND [AccountBranch] = @p3 AND [AccountNumber] = @p4 AND [LogTypeID] = @p5", AccountHolderName, AVSNumber, (int)BankAccountType, BankBranchCode, BankAccountNo, (int)valType + 1)
                .OrderByDescending(l => (DateTime)l.DateCreated).FirstOrDefault();
            // The inputs are echoed back, with the id of the latest matching log, or null when
            // none matches.
            return new AccountStructure { AccountID = log == null ? null : log.AccountID, BankAccountName = AccountHolderName, AVSNumber = AVSNumber, SA_ID = SA_ID, BankAccountType = BankAccountType, BankBranchCode = BankBranchCode, BankAccountNo = BankAccountNo, AccValidationType = valType };
        }

        public static CreditCheckStructure GetCreditCheckResult(string CreditCheckID)
        {
            // As with accounts, only the id comes back; CreditDataValidationResult reads the
            // result.
            Comms.System.Netcash2.ProcessStatusForAccountsCreditData();
            return new CreditCheckStructure { CreditCheckID = CreditCheckID };
        }

        /// <summary>
        /// The latest logged check of this type for the ID number.
        /// </summary>
        public static CreditCheckStructure GetCreditCheckResult2(string IDNumber, Communication.CreditDataValidationType cvalType)
        {
            Comms.System.Netcash2.ProcessStatusForAccountsCreditData();
            // Matches on ID number and check type, and takes the row created last; CreditCheckID
            // is null when nothing is logged.
            NetCashCCheckLog log = CreditLogs.Select("[IDNumber] = @p0 AND [ValidationType] = @p1", IDNumber, (int)cvalType).OrderByDescending(l => (DateTime)l.DateCreated).FirstOrDefault();
            return new CreditCheckStructure { CreditCheckID = log == null ? null : log.CreditCheckID, IDNumber = IDNumber, CCValidationType = cvalType };
        }

        public static CreditCheckStructure GetIDCreditCheck(string IDNumber, string Name, string Surname)
        {
            // Name and Surname play no part in the lookup; they are only copied onto the returned
            // structure.
            CreditCheckStructure cc = GetCreditCheckResult2(IDNumber, Communication.CreditDataValidationType.IDOnly);
            cc.Name = Name;
            cc.Surname = Surname;
            return cc;
        }

        /// <summary>
        /// The logged result of the structure's account check.
        /// </summary>
        public static AccountValidationResult AccountValidationResult(AccountStructure Structure)
        {
            // AccountID is the table's key, so at most one row matches.
            NetCashAccountLog log = AccountLogs.Select("[AccountID] = @p0", Structure.AccountID).FirstOrDefault();
            // When no row exists, the status is left at its default and only the message says why.
            if (log == null) return new AccountValidationResult { AccountID = Structure.AccountID, ValidType = Structure.AccValidationType, ErrorMessage = "No check of this account is logged." };
            return new AccountValidationResult { Status = log.Verified ? Communication.ValidationStatus.Verified : log.Validated ? Communication.ValidationStatus.ValidatedNotVerified : Communication.ValidationStatus.PendingValidation, ValidType = (Communication.AccountValidationType)(log.LogTypeID - 1), AccountValid = log.IsValid, AVSCheckMatch = log.AVSCheckMatch, LastNameMatch = log.LastNameMatch, AccountActive = log.AccountActive, PeriodActive = log.PeriodActive, ErrorMessage = log.ErrorMessage, AccountID = log.AccountID };
        }

        /// <summary>
        /// The logged result of the structure's credit check; Result is the report's text.
        /// </summary>
        public static CreditDataValidationResult CreditDataValidationResult(CreditCheckStructure Structure)
        {
            NetCashCCheckLog log = CreditLogs.Select("[CreditCheckID] = @p0", Structure.CreditCheckID).FirstOrDefault();
            if (log == null) return new CreditDataValidationResult { CreditCheckID = Structure.CreditCheckID, ErrorMessage = "No check of this ID number is logged." };
            DateTime deceased;
            // DeceasedDate is stored as text. A null or unparseable value makes TryParse fail,
            // which leaves DeceasedDate at DateTime.MinValue.
            DateTime.TryParse(log.DeceasedDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out deceased);
            // Result turns the report text back into UTF-8 bytes.
            return new CreditDataValidationResult { Status = log.Verified ? Communication.ValidationStatus.Verified : log.Validated ? Communication.ValidationStatus.ValidatedNotVerified : Communication.ValidationStatus.PendingValidation, Result = log.Result == null ? null : Encoding.UTF8.GetBytes(log.Result), ErrorMessage = log.ErrorMessage, CreditCheckID = log.CreditCheckID, IDVCode = log.IDVCode, IDVCodeDescription = log.IDVCodeDescription, MatchingName = log.MatchingName, MatchingSurname = log.MatchingSurname, DeceasedDate = deceased };
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public static IDValidationResult IDValidationResult(IDValidationResult Result) { return Result; }
        /// <summary>
        /// These listings read the log tables directly, either whole or filtered by ProductID.
        /// </summary>
        public static NetCashAccountLog[] GetAllAccountsLogs() { return AccountLogs.Select().ToArray(); }
        public static NetCashAccountLog[] GetAllAccountsLogsForProduct(int productID) { return AccountLogs.Select("[ProductID] = @p0", productID).ToArray(); }
        public static NetCashCCheckLog[] GetAllCreditDataLogs() { return CreditLogs.Select().ToArray(); }
        public static NetCashCCheckLog[] GetAllCreditDataLogsForProduct(int productID) { return CreditLogs.Select("[ProductID] = @p0", productID).ToArray(); }
        public static NetCashIDVerLog[] GetAllIDVerDataLogs() { return IDVerLogs.Select().ToArray(); }
        public static NetCashIDVerLog[] GetAllIDVerDataLogsForProduct(int productID) { return IDVerLogs.Select("[ProductID] = @p0", productID).ToArray(); }
    }
}

namespace SelmeVia.Comms.System
{
    public static partial class Netcash2
    {
        /// <summary>
        /// Keyed by PaymentRecID, so saving a payment overwrites its stored row.
        /// </summary>
        internal static readonly LocalTable<PaymentRec2> Payments = new LocalTable<PaymentRec2>("tblNetcashPayments", "PaymentRecID");
        /// <summary>
        /// The instruction written into a payment file's header line.
        /// </summary>
        const string PaymentInstruction = "Payment";

        /// <summary>
        /// Sends the logged account checks that were not sent yet, a file per service key.
        /// </summary>
        public static void SendAccountsForVerification(string ServerPath)
        {
            // Unsent logs are grouped by ServiceKey, because the header and the upload each carry
            // exactly one key.
            foreach (IGrouping<string, NetCashAccountLog> group in GLClass.AccountLogs.Select("[DateSent] IS NULL").GroupBy(l => l.ServiceKey))
            {
                // Check files carry product 0 in the header.
                StringBuilder file = new StringBuilder(GLClass.Line("H", group.Key, Communication.Instruction.VerifyBank, 0));
                // The last field turns LogTypeID back into the validation type by subtracting one.
                foreach (NetCashAccountLog log in group) file.Append(GLClass.Line("T", log.AccountID, log.IDNumber, log.IsIDNumber ? 1 : 0, log.AccountName, log.AccountType, log.AccountBranch, log.AccountNumber, log.LogTypeID - 1));
                // If the upload throws, this group's logs keep no send time and are sent again on
                // the next call; groups sent before it have already been saved.
                string token = GLClass.CallNif(ServerPath, nif => nif.BatchFileUpload(group.Key, file.ToString()));
                foreach (NetCashAccountLog log in group)
                {
                    log.DateSent = DateTime.Now;
                    // Every log in the group gets the same outcome. A refused one stores the
                    // answer as its error and gets no poll id, so it is never polled; a sent time
                    // is set in both cases, so neither is sent again.
                    if (token.StartsWith(GLClass.Refused)) log.ErrorMessage = token; else log.PollIdentifier = log.BatchID = token;
                    GLClass.AccountLogs.Save(log);
                }
            }
        }

        /// <summary>
        /// Sends the logged credit checks that were not sent yet, a file per service key.
        /// </summary>
        public static void SendCCHecksForVerification(string ServerPath)
        {
            foreach (IGrouping<string, NetCashCCheckLog> group in GLClass.CreditLogs.Select("[DateSent] IS NULL").GroupBy(l => l.ServiceKey))
            {
                StringBuilder file = new StringBuilder(GLClass.Line("H", group.Key, Communication.Instruction.VerifyCredit, 0));
                // A credit line carries the id, the ID number, the name, the surname and the check
                // type.
                foreach (NetCashCCheckLog log in group) file.Append(GLClass.Line("T", log.CreditCheckID, log.IDNumber, log.Name, log.Surname, log.ValidationType));
                // Failure handling and the marking below are the same as for account checks.
                string token = GLClass.CallNif(ServerPath, nif => nif.BatchFileUpload(group.Key, file.ToString()));
                foreach (NetCashCCheckLog log in group)
                {
                    log.DateSent = DateTime.Now;
                    if (token.StartsWith(GLClass.Refused)) log.ErrorMessage = token; else log.PollIdentifier = log.BatchID = token;
                    GLClass.CreditLogs.Save(log);
                }
            }
        }

        /// <summary>
        /// Asks the service for the reports of the sent checks that have no result yet and logs
        /// the results.
        /// </summary>
        public static void ProcessStatusForAccountsCreditData()
        {
            // Picks the sent logs that have no result yet, one group per batch. Batches are formed
            // per service key, so the first log's key is the batch's key.
            foreach (IGrouping<string, NetCashAccountLog> batch in GLClass.AccountLogs.Select("[PollIdentifier] IS NOT NULL AND [Validated] = @p0", false).GroupBy(l => l.PollIdentifier))
            {
                string report = GLClass.CallNif(null, nif => nif.RequestAVSReport(batch.First().ServiceKey, batch.Key));
                foreach (string[] f in GLClass.ReportLines(report))
                {
                    NetCashAccountLog log = batch.FirstOrDefault(l => l.AccountID == f[0]);
                    // Lines for unknown ids, or with fewer than 7 fields, are skipped; the log
                    // stays unvalidated and is polled again next time.
                    if (log == null || f.Length < 7) continue;
                    // In a report line, fields 1 and 2 are "1" flags, fields 3 to 5 are kept as
                    // text, and field 6 is the error, where an empty field becomes null.
                    log.IsValid = f[1] == "1";
                    log.AVSCheckMatch = f[2] == "1";
                    log.LastNameMatch = f[3];
                    log.AccountActive = f[4];
                    log.PeriodActive = f[5];
                    log.ErrorMessage = f[6].Length == 0 ? null : f[6];
                    log.Validated = true;
                    // Only verification-type checks become Verified.
                    log.Verified = log.LogTypeID == (int)NetCashAccountLog.LogType.Account_Verification;
                    log.LastChecked = DateTime.Now;
                    GLClass.AccountLogs.Save(log);
                }
            }
            foreach (IGrouping<string, NetCashCCheckLog> batch in GLClass.CreditLogs.Select("[PollIdentifier] IS NOT NULL AND [Validated] = @p0", false).GroupBy(l => l.PollIdentifier))
            {
                string[] report = GLClass.CallNif(null, nif => nif.RequestCreditDataReport(batch.First().ServiceKey, batch.Key));
                // Each string of the array may hold several lines, so all of them are split and
                // flattened into one sequence.
                foreach (string[] f in (report ?? new string[0]).SelectMany(GLClass.ReportLines))
                {
                    NetCashCCheckLog log = batch.FirstOrDefault(l => l.CreditCheckID == f[0]);
                    if (log == null || f.Length < 7) continue;
                    log.IDVCode = f[1];
                    log.IDVCodeDescription = f[2];
                    log.MatchingName = f[3];
                    log.MatchingSurname = f[4];
                    log.DeceasedDate = f[5].Length == 0 ? null : f[5];
                    // Escaped "\n" sequences in the result field become real line breaks.
                    log.Result = f[6].Replace("\\n", "\n");
                    // A credit check counts as both validated and verified as soon as its line
                    // arrives.
                    log.Validated = log.Verified = true;
                    log.LastChecked = DateTime.Now;
                    GLClass.CreditLogs.Save(log);
                    // ID-only checks are also written to the ID verification log, replacing any
                    // earlier row for the same number. IDValid there comes from the local ID
                    // number check, not from the service.
                    if (log.ValidationType == (int)Communication.CreditDataValidationType.IDOnly)
                        GLClass.IDVerLogs.Save(new NetCashIDVerLog { LogTypeID = log.LogTypeID, ProductID = log.ProductID, IDNumber = log.IDNumber, CompanyID = log.CompanyID, EmployeeID = log.EmployeeID, IDValid = GLClass.SAIDNumberError(log.IDNumber) == null, IDVCode = f[1], IDVCodeDescription = f[2], MatchingName = f[3], MatchingSurname = f[4], DeceasedDate = log.DeceasedDate, ServiceKey = log.ServiceKey, LastChecked = DateTime.Now, Verified = true, DateCreated = log.DateCreated });
                }
            }
        }

        /// <summary>
        /// Sends the payments as one batch file; returns the service's answer, which is the
        /// batch's id unless the file was refused. Unsent payments are marked sent with it.
        /// </summary>
        public static string SendPaymentsForVerification(string ServerPath, List<PaymentRec2> lstToSend, bool LastRecord, bool UnsentPayments, out string batchID, string ServiceKey, int ProductID)
        {
            // The header carries this product and service key.
            StringBuilder file = new StringBuilder(GLClass.Line("H", ServiceKey, PaymentInstruction, ProductID));
            // Each T line holds the amount in the invariant culture and the date as yyyy-MM-dd.
            foreach (PaymentRec2 p in lstToSend) file.Append(GLClass.Line("T", p.PaymentRecID, p.BankAccountName, p.BankAccountType, p.BankBranchCode, p.BankAccountNo, p.PaymentAmount, p.PaymentDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), p.BeneficiaryReference));
            // The footer, written only for the last file, holds the count and the total. For
            // example, payments of 100 and 50.25 give "F\t2\t150.25\n".
            if (LastRecord) file.Append(GLClass.Line("F", lstToSend.Count, lstToSend.Sum(p => p.PaymentAmount)));
            string result = GLClass.CallNif(ServerPath, nif => nif.BatchFileUpload(ServiceKey, file.ToString()));
            // A refused file gives no batch id.
            batchID = result.StartsWith(GLClass.Refused) ? null : result;
            // The payments are updated and saved only when UnsentPayments is set; otherwise the
            // stored rows are left as they were.
            if (UnsentPayments)
            {
                foreach (PaymentRec2 p in lstToSend)
                {
                    // Refused payments get a send time too, so they are not sent again.
                    p.DateSent = DateTime.Now;
                    p.BatchID = batchID;
                    // The error holds the service's answer, and only on refusal.
                    p.ErrorMessage = batchID == null ? result : null;
                    Payments.Save(p);
                }
            }
            // The raw answer is returned in either case.
            return result;
        }

        /// <summary>
        /// A payment that was never given a send time still holds the default DateTime.MinValue.
        /// </summary>
        static bool Unsent(PaymentRec2 p) { return p.DateSent == DateTime.MinValue; }

        /// <summary>
        /// Reads every row and filters in memory.
        /// </summary>
        internal static PaymentRec2[] UnsentPayments() { return Payments.Select().Where(Unsent).ToArray(); }

        /// <summary>
        /// Sends the unsent payments, a batch per product and service key; returns the answers,
        /// a line each.
        /// </summary>
        public static string ProccessUnsentPayments()
        {
            // Each product and key pair goes through ProccessUnsentPayments2, which reads the
            // table again. No unsent payments gives "".
            return string.Join(Environment.NewLine, UnsentPayments().GroupBy(p => new { p.ProductID, p.ServiceKey }).SelectMany(g => ProccessUnsentPayments2(g.Key.ProductID, g.Key.ServiceKey)));
        }

        public static string[] ProccessUnsentPayments2(int ProductID, string ServiceKey)
        {
            List<PaymentRec2> send = UnsentPayments().Where(p => p.ProductID == ProductID && p.ServiceKey == ServiceKey).ToList();
            // An empty selection makes no upload.
            if (send.Count == 0) return new string[0];
            string batchID;
            // LastRecord adds the footer, and UnsentPayments saves the send outcome.
            return new[] { SendPaymentsForVerification(null, send, true, true, out batchID, ServiceKey, ProductID) };
        }

        /// <summary>
        /// Reads the upload report of each batch with payments still pending and updates them;
        /// returns how many got their final status.
        /// </summary>
        public static int ProccessStatusForSentPayments()
        {
            int done = 0;
            // Refused batches have a null BatchID and so drop out here; already final payments are
            // filtered in memory.
            foreach (IGrouping<string, PaymentRec2> batch in Payments.Select("[BatchID] IS NOT NULL").Where(p => !p.Validated).GroupBy(p => p.BatchID))
            {
                string report = GLClass.CallNif(null, nif => nif.RequestFileUploadReport(batch.First().ServiceKey, batch.Key));
                foreach (PaymentRec2 p in batch)
                {
                    // The first report line whose id matches is used. No line gives null, which
                    // leaves the payment unchanged.
                    string[] f = GLClass.ReportLines(report).FirstOrDefault(l => l[0] == p.PaymentRecID);
                    if (ApplyPaymentStatus(p, f)) done++;
                    // Every payment of the batch gets the check time and is saved, even when its
                    // status did not change.
                    p.StatusCheckDate = DateTime.Now;
                    Payments.Save(p);
                }
            }
            // Counts only the payments that reached a final status in this call.
            return done;
        }

        /// <summary>
        /// A report line (id, status, transaction id, date, description): "Accepted" verifies the
        /// payment with the service's transaction, "Rejected" leaves it validated, unverified, with
        /// the reason as its error; any other status (pending) or no line changes nothing.
        /// </summary>
        internal static bool ApplyPaymentStatus(PaymentRec2 p, string[] f)
        {
            // Returns false, changing nothing, when there is no line, fewer than 5 fields, or a
            // status other than Accepted or Rejected.
            if (f == null || f.Length < 5 || (f[1] != "Accepted" && f[1] != "Rejected")) return false;
            p.Validated = true;
            p.Verified = f[1] == "Accepted";
            p.N_TransactionType = f[1];
            p.N_Transactionid = f[2];
            // A date in any form other than yyyy-MM-dd throws FormatException, which ends the loop
            // of ProccessStatusForSentPayments before this payment is saved.
            p.N_TransactionDate = DateTime.ParseExact(f[3], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            p.N_Description = f[4];
            // The amount is recorded only for an accepted payment; a rejected one gets 0.
            p.N_Amount = p.Verified ? p.PaymentAmount : 0;
            p.ErrorMessage = p.Verified ? null : f[4];
            return true;
        }
    }
}
