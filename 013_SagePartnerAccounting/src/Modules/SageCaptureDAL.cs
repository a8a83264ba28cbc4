/*
 * Reads, adds, checks and deletes captured income and expense transactions kept in a keyed record
 * file, and keeps per-user capture settings in XML files in the company folder. The constructor
 * loads tax types, financial periods, entry types and cash books once, and validation and the
 * default lookups search these lists in memory. Every record method shares the single
 * `_sageCapture` object. Each one opens the file, sets a key index and field values, searches, and
 * closes the file only if that call opened it. `Literals` must be filled before validation or
 * default settings are built, because every message and default reason is read from it by index.
 */
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Data.Parameters;
using Sage.PartnerAccounting.Data.Projects;
using Sage.PartnerAccounting.Data.Suppliers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BTCALL_VerX;

using YodleeLinkT = Sage.PartnerAccounting.Data.BankFeeds.YodleeLinkT;

namespace Sage.PartnerAccounting.Modules
{
    public class SageCaptureDAL
    {
        #region Fields -----------------------------------------------------------------------------

        /// <summary>
        /// Company folder that serves as the root for the record file, the lookup modules and the
        /// per-user settings files; it is set once in the constructor.
        /// </summary>
        private string _dbPath = String.Empty;
        private string _installPath = string.Empty;
        private Parameters _parameters;
        private GeneralLedger _gl;
        private Customer _cust;
        private Supplier _supp;
        private Project _project;
        List<YodleeLinkT> _yodleeLink;

        /// <summary>
        /// Snapshot lists read once in the constructor; validation and the default lookups search
        /// them in memory, so later changes to the ledger data are not seen until a new instance is
        /// made.
        /// </summary>
        private List<Data.GeneralLedger.FinancialPeriodsT> _periods;
        private List<Data.GeneralLedger.TaxTypeT> _taxTypes;
        private List<Data.GeneralLedger.EntryTypesT> _entryTypes;
        /// <summary>
        /// Cash book entry types, matched by bank account number in GetEntryType and CBEntryType.
        /// </summary>
        private List<Data.GeneralLedger.EntryTypesT> _cashBooks;
        /// <summary>
        /// Single record object shared by all record methods; each call overwrites its key index,
        /// field buffer and position, so one call's search state does not survive the next.
        /// </summary>
        private BTCALL_VerX.SageCaptureT _sageCapture;
        /// <summary>
        /// Base name of the per-user settings file; the user id is appended as a three-digit
        /// suffix, so user 7 gives "accscset.007" and user 123 gives "accscset.123".
        /// </summary>
        private string settingsXmlFileName = "accscset";
        /// <summary>
        /// Settings cache filled on the first read of DefaultEntryType or ZeroRatedTaxType and then
        /// reused for the life of the instance.
        /// </summary>
        private DataSet _dsSettings = null;

        #endregion

        #region Constructors -----------------------------------------------------------------------

        /// <summary>
        /// Prepares the record object, the lookup modules and the cached lists, all rooted at the
        /// company path, and reads the default user id and the bank feed link list.
        /// </summary>
        public SageCaptureDAL(string CompanyPath, string installPath)
        {
            _dbPath = CompanyPath;
            _installPath = installPath;
            _sageCapture = new BTCALL_VerX.SageCaptureT();
            // Keeps only the file name part of the record object's default FileName and places it
            // in the company folder.
            _sageCapture.FileName = Path.Combine(DbPath, Path.GetFileName(_sageCapture.FileName));
            // Conversion is on by default; later methods switch it off only to write raw field
            // values and then switch it back on.
            _sageCapture.ConvertData = true;
            _parameters = new Parameters(DbPath);
            _gl = new GeneralLedger(DbPath);
            _cust = new Customer(DbPath);
            _supp = new Supplier(DbPath);
            _project = new Project(DbPath);
            // These four lists are read once here and back the list properties below.
            _periods = _gl.GetFinancialPeriodsList();
            _taxTypes = _gl.GetTaxTypeList();
            _entryTypes = _gl.GetEntryTypesList();
            _cashBooks = _gl.GetCashBookEntryTypes();

            // When this parameter record is missing, DefaultUserId keeps its default of 0.
            GenericParmsT userId = _parameters.GetGenParmRecord("SCAP_DFLTUSRID");
            if(userId != null) {
                DefaultUserId = userId.IntegerColumn;
            }

            // The bank feed access object is used only to read the link list and is disposed
            // straight after.
            BankFeedsDAL bankFeedDAL = new BankFeedsDAL(_dbPath);
            _yodleeLink = bankFeedDAL.GetYodleeLinkList();
            bankFeedDAL.Dispose();

        }

        /// <summary>
        /// Releases the record object and swallows any exception from that release, then forces a
        /// garbage collection.
        /// </summary>
        public void Dispose()
        {
            try
            {
                ModuleHelper.DisposeOfBtObs(_sageCapture);
            }
            catch { }
            GC.Collect();
        }

        #endregion

        #region Properties -------------------------------------------------------------------------
        /// <summary>
        /// Picks the settings file that DefaultEntryType and ZeroRatedTaxType read, and names the
        /// file CreateSageCaptureDefaultSettings writes.
        /// </summary>
        public int DefaultUserId { get; set; }

        /// <summary>
        /// Changing this afterwards affects only the settings file paths; the record file name and
        /// the lookup modules keep the path given to the constructor.
        /// </summary>
        public string DbPath
        {
            get { return _dbPath; }
            set { _dbPath = value; }
        }

        public string InstallPath
        {
            get { return _installPath; }
            set { _installPath = value; }
        }

        public List<Data.GeneralLedger.EntryTypesT> EntryTypesList
        {
            get { return _entryTypes; }
            set { _entryTypes = value; }
        }

        public List<Data.GeneralLedger.FinancialPeriodsT> PeriodsList
        {
            get { return _periods; }
            set { _periods = value; }
        }

        public List<Data.GeneralLedger.TaxTypeT> TaxTypesList
        {
            get { return _taxTypes; }
            set { _taxTypes = value; }
        }

        public GeneralLedger GLModule
        {
            get { return _gl; }
            set { _gl = value; }
        }

        public List<Data.GeneralLedger.EntryTypesT> CashBooksList
        {
            get { return _cashBooks; }
            set { _cashBooks = value; }
        }

        public List<YodleeLinkT> YodleeLinkList
        {
            get { return _yodleeLink; }
            set { _yodleeLink = value; }
        }
        #endregion

        #region Literals

        /// <summary>
        /// Message and default texts looked up by index in validation and default settings; the
        /// highest index read here is 46, and slots left unset add null text to messages.
        /// </summary>
        public String[] Literals { get; set; } = new String[100];

        #endregion

        /// <summary>
        /// Returns the code of the first tax type whose percentage equals perc, or 0 when none
        /// matches; FirstTaxType(0) gives the first zero-rate type used in default settings.
        /// </summary>
        public int FirstTaxType(int perc)
        {
            int res = 0;
            var search = _taxTypes.Find(x => x.Percentage == perc);
            if (search != null)
            {
                res = search.Code;
            }
            return res;
        }

        /// <summary>
        /// Returns the first entry type that has no cash book number and a DefaultGDC of "1", the
        /// ledger-only kind that ValidateEntryType checks; 0 when none exists.
        /// </summary>
        public int FirstGLEntryType()
        {
            int res = 0;

            var search = _entryTypes.Find(x => x.CBNumber == 0 && x.DefaultGDC == "1");
            if (search != null)
            {
                res = search.EntryType;
            }
            return res;
        }

        /// <summary>
        /// Builds a DataTable from the rows GetSageCaptureList returns, so it applies the same
        /// filtering.
        /// </summary>
        public DataTable GetSageCaptureTable(int trnType, enmProcessState processState)
        {
            var scList = GetSageCaptureList(trnType, processState);

            DataTable dt = new DataTable();
            dt = dt.FromList<Data.SageCapture.SageCaptureT>(scList);
            return dt;
        }

        /// <summary>
        /// Scans the record file and returns rows of type trnType that match processState, using
        /// RecordQualifies for the test and mapping every field to a new object.
        /// </summary>
        public List<Data.SageCapture.SageCaptureT> GetSageCaptureList(int trnType, enmProcessState processState)
        {
            List<Data.SageCapture.SageCaptureT> sageCaptureList = new List<Data.SageCapture.SageCaptureT>();
            string foundPos = string.Empty;

            // The flag records whether this call opened the file, so that only this call closes it
            // at the end.
            bool openedFile = ModuleHelper.OpenBtrieveFile(_sageCapture);

            // AllRows walks key 0 from the first record.
            if (processState == enmProcessState.AllRows)
            {
                _sageCapture.Set_KeyNumberIndex(0);
                _sageCapture.MoveFirst();
            }
            else
            {
                // Other states build a key 1 value from the type, approved set to 0 and the upload
                // date, then search for the nearest record to that value.
                _sageCapture.ConvertData = true;
                _sageCapture.Set_KeyNumberIndex(1);
                _sageCapture.set_Field( SageCaptureT_Fields.scapTrnType, trnType);
                _sageCapture.set_Field(SageCaptureT_Fields.scapApproved, 0);

                _sageCapture.ConvertData = false;
                // The fourteen-character filler is written with conversion off, so it goes into
                // the raw upload date field unchanged before the key value is taken.
                _sageCapture.set_Field(SageCaptureT_Fields.scapUploadDate, new string('Z', 14));
                _sageCapture.ConvertData = true;
                foundPos = _sageCapture.RawKeyValue(1);
                _sageCapture.GET_NEAREST(foundPos);
                // FROMFILE is called only when the nearest search reports status 0; otherwise the
                // loop below does not run and an empty list is returned.
                if (_sageCapture.STATUS_ == 0) _sageCapture.FROMFILE();
            }

            // Except with AllRows, the loop stops at the first record whose transaction type
            // differs, so it relies on key order grouping rows by type. With AllRows the scan runs
            // over every record by key 0 and the type is checked for each record.
            while (_sageCapture.STATUS_ == 0 && (processState == enmProcessState.AllRows || _sageCapture.get_Field(SageCaptureT_Fields.scapTrnType) == trnType))
            {
                // The requested type is passed, so RecordQualifies checks both the type and the
                // state rules.
                if (RecordQualifies(processState, trnType))
                {
                    // Dates go through NullDateTime, and the remaining fields are copied as read.
                    Data.SageCapture.SageCaptureT newRow = new Data.SageCapture.SageCaptureT();
                    _sageCapture.ConvertData =true;
                    newRow.Id = _sageCapture.get_Field(SageCaptureT_Fields.scapId);
                    newRow.GUID = _sageCapture.get_Field(SageCaptureT_Fields.scapGUID);
                    newRow.TrnType = _sageCapture.get_Field(SageCaptureT_Fields.scapTrnType);
                    newRow.UserId = _sageCapture.get_Field(SageCaptureT_Fields.scapUserId);
                    newRow.UploadDate = _sageCapture.get_Field(SageCaptureT_Fields.scapUploadDate);
                    newRow.SenderEmail = _sageCapture.get_Field(SageCaptureT_Fields.scapSenderEmail);
                    newRow.EntryType = _sageCapture.get_Field(SageCaptureT_Fields.scapEntryType);
                    newRow.GDCDebit = _sageCapture.get_Field(SageCaptureT_Fields.scapGDCDebit);
                    newRow.AccountDebit = _sageCapture.get_Field(SageCaptureT_Fields.scapAccountDebit);
                    newRow.GDCCredit = _sageCapture.get_Field(SageCaptureT_Fields.scapGDCCredit);
                    newRow.AccountCredit = _sageCapture.get_Field(SageCaptureT_Fields.scapAccountCredit);
                    newRow.Reference = _sageCapture.get_Field(SageCaptureT_Fields.scapReference);
                    newRow.Description = _sageCapture.get_Field(SageCaptureT_Fields.scapDescription);
                    newRow.TaxType = _sageCapture.get_Field(SageCaptureT_Fields.scapTaxType);
                    newRow.Amount = _sageCapture.get_Field(SageCaptureT_Fields.scapAmount);
                    newRow.TaxAmount = _sageCapture.get_Field(SageCaptureT_Fields.scapTaxAmount);
                    newRow.JobCode = _sageCapture.get_Field(SageCaptureT_Fields.scapJobCode);
                    newRow.SplitTax = _sageCapture.get_Field(SageCaptureT_Fields.scapSplitTax);
                    newRow.LocalImageLocation = _sageCapture.get_Field(SageCaptureT_Fields.scapImageLocation);
                    newRow.RemoteImageLocation = _sageCapture.get_Field(SageCaptureT_Fields.scapRemoteImageLocation);
                    newRow.Edited = _sageCapture.get_Field(SageCaptureT_Fields.scapEdited);
                    newRow.Approved = _sageCapture.get_Field(SageCaptureT_Fields.scapApproved);
                    newRow.Status = _sageCapture.get_Field(SageCaptureT_Fields.scapStatus);
                    newRow.Selected = _sageCapture.get_Field(SageCaptureT_Fields.scapSelected);
                    newRow.RejectionReason = _sageCapture.get_Field(SageCaptureT_Fields.scapRejectionReason);
                    newRow.ApprovedDate = ModuleHelper.NullDateTime(_sageCapture.get_Field(SageCaptureT_Fields.scapApprovedDate));
                    newRow.EditDate = ModuleHelper.NullDateTime(_sageCapture.get_Field(SageCaptureT_Fields.scapEditDate));
                    newRow.TrnDate = ModuleHelper.NullDateTime(_sageCapture.get_Field(SageCaptureT_Fields.scapTrnDate));

                    sageCaptureList.Add(newRow);
                }

                // The scan ends once MoveNext leaves a nonzero status, and for states other than
                // AllRows it also ends at the first record of another type.
                _sageCapture.MoveNext();
            }

            // The file is closed only if this call opened it, so a caller that already holds it
            // open keeps it open.
            if (openedFile) ModuleHelper.CloseBtrieveFile(_sageCapture);

            return sageCaptureList;
        }

        /// <summary>
        /// Tests the current record: it needs status 0 and a matching type, then AllRows accepts
        /// it, Processed needs status 2 or approved, and PendingApproval needs not approved and
        /// status below 2.
        /// </summary>
        private bool RecordQualifies(enmProcessState processState, int trnType)
        {
            bool res = false;
            bool approved = false;
            int recStatus = 0;

            if (_sageCapture.STATUS_ == 0)
            {
                approved = _sageCapture.get_Field(SageCaptureT_Fields.scapApproved);
                recStatus = _sageCapture.get_Field(SageCaptureT_Fields.scapStatus);

                if (_sageCapture.get_Field(SageCaptureT_Fields.scapTrnType) == trnType)
                {
                    if (processState == enmProcessState.AllRows)
                    {
                        res = true;
                    } else if (processState == enmProcessState.Processed) 
                    {
                        // Example: status 1 and approved gives Processed; status 2 and not
                        // approved also gives Processed; status 1 and not approved gives
                        // PendingApproval.
                        if ((recStatus == 2) | approved) res = true;
                    } else if (processState == enmProcessState.PendingApproval && !approved && recStatus < 2)
                    {
                        res = true;
                    }
                }

            }
            return res;
        }

        /// <summary>
        /// Returns the entry type of the cash book whose bank account equals accNum, or
        /// defaultEntryType when no cash book matches.
        /// </summary>
        public int GetEntryType(string accNum, int defaultEntryType)
        {
            int res = defaultEntryType;
            var search = _cashBooks.Find(x => x.BankAccount == accNum);
            if (search != null)
            {
                res = search.EntryType;
            }
            return res;
        }

        #region Approval Methods

        /// <summary>
        /// Writes a new unapproved, unedited record with status 0 built from approvalRow and
        /// returns the insert status as an int.
        /// </summary>
        public int InsertApprovalRow(ApprovalRow approvalRow)
        {
            bool openedFile = ModuleHelper.OpenBtrieveFile(_sageCapture);

            short status = 0;
            // When the file is not open, no insert is tried and the method returns 0.
            if (_sageCapture.IsOpen)
            {
                // The description, job code and reference are cut with Left to 36, 5 and 8
                // characters and then trimmed, so "ABCDEFGHIJ" as a reference is stored as
                // "ABCDEFGH".
                Data.SageCapture.SageCaptureT p = new Data.SageCapture.SageCaptureT
                {
                    TrnType = Convert.ToInt32(approvalRow.TrnType),
                    GUID = approvalRow.GUID,
                    Amount = approvalRow.Amount,
                    Approved = false,
                    Description = approvalRow.Description.Left(36).Trim(),
                    Edited = false,
                    EntryType = 0,
                    LocalImageLocation = approvalRow.LocalImageLocation,
                    RemoteImageLocation = approvalRow.RemoteImageLocation,
                    JobCode = approvalRow.JobCode.Left(5).Trim(),
                    Reference = approvalRow.Reference.Left(8).Trim(),
                    SenderEmail = approvalRow.SenderEmail,
                    SplitTax = false,
                    TaxAmount = approvalRow.TaxAmount,
                    TaxType = Convert.ToInt16(approvalRow.TaxType),
                    TrnDate = approvalRow.TrnDate,
                    UploadDate = approvalRow.UploadDate,
                    UserId = approvalRow.UserId,
                    EditDate = null,
                    ApprovedDate = null,
                    Status = 0,
                    Selected = false
                };
                // The debit and credit sides are set from the transaction type before the object
                // is copied into the record.
                SetAccounts(approvalRow, p);

                // After the copy, the null edit and approval dates are written as empty raw values
                // with conversion off, so the copied nulls are not converted into dates.
                ModuleHelper.AssignClassToBtrieveObject(p, _sageCapture);
                _sageCapture.ConvertData = false;
                if (p.EditDate == null) _sageCapture.set_Field(SageCaptureT_Fields.scapEditDate, "");
                if (p.ApprovedDate == null) _sageCapture.set_Field(SageCaptureT_Fields.scapApprovedDate, "");
                _sageCapture.ConvertData = true;

                status = _sageCapture.INSERT();
           
                if (openedFile) ModuleHelper.CloseBtrieveFile(_sageCapture);
            }

            return Convert.ToInt32(status);
        }

        /// <summary>
        /// Returns userId when it lies in 0 to 99 and defaultUserId otherwise; for example, 150
        /// returns the default.
        /// </summary>
        private int ValidUserId(int userId, int defaultUserId = 0)
        {
            if (userId < 0 || userId > 99)
                return defaultUserId;
            else
                return userId;
        }

        /// <summary>
        /// For an expense, the bank account is credited and the other account debited; for income,
        /// the reverse. Both sides are set to ledger type "G", and other types leave the accounts
        /// unset.
        /// </summary>
        private void SetAccounts(ApprovalRow approvalRow, Data.SageCapture.SageCaptureT sc)
        {
            if (approvalRow.TrnType == enmSageCaptureTransactionType.sageCaptureExpense)
            {
                sc.AccountCredit = approvalRow.BankAccount.AccountNumber;
                sc.GDCCredit = "G";
                sc.AccountDebit = approvalRow.OtherAccount.AccountNumber;
                sc.GDCDebit = "G";
            }
            else if (approvalRow.TrnType == enmSageCaptureTransactionType.sageCaptureIncome)
            {
                sc.AccountDebit = approvalRow.BankAccount.AccountNumber;
                sc.GDCDebit = "G";
                sc.AccountCredit = approvalRow.OtherAccount.AccountNumber;
                sc.GDCCredit = "G";
            }
        }

        /// <summary>
        /// Same cash book lookup as GetEntryType but returns 0 when no bank account matches.
        /// </summary>
        private int CBEntryType(string accountNumber)
        {
            int res = 0;
            var search = _cashBooks.Find(x => x.BankAccount == accountNumber);
            if (search != null)
            {
                res = search.EntryType;
            }
            return res;
        }

        /// <summary>
        /// Validates a grid row in place: it copies the row into an object, runs the object
        /// validation, and marks each shown result as a column error, counting them in errorCount.
        /// </summary>
        public void ValidateSageCaptureRow(DataRow row, ref int errorCount, enmErrorType errorType, List<string> columnExclusions)
        {
            // Earlier column errors and the count are cleared first, so the result reflects this
            // validation only.
            row.ClearErrors();
            errorCount = 0;
            Data.SageCapture.SageCaptureT sageCaptureRow = new Data.SageCapture.SageCaptureT();
            ModuleHelper.AssignDataRowToClass(row, sageCaptureRow);
            List<ApprovalResult> approvalResultList = ValidateSageCaptureRow(sageCaptureRow, columnExclusions);
            foreach (ApprovalResult approvalResult in approvalResultList)
            {
                //If this error is critical, it will always be shown. If it's a warning, it's shown only if the 
                //user has selected an errorType of WarningsOnly or TreatWarningsAsCritical
                bool showError = false;
                // With WarningsOnly, only warnings are shown; with TreatWarningsAsCritical, both
                // kinds are shown; with any other value, only critical results are shown. For
                // example, a missing image under the default setting adds no error.
                switch (approvalResult.Severity)
                {
                    case ErrorSeverity.Critical:
                        showError = (errorType != enmErrorType.WarningsOnly);
                        break;
                    case ErrorSeverity.Warning:
                        showError = (errorType == enmErrorType.WarningsOnly || errorType == enmErrorType.TreatWarningsAsCritical);
                        break;
                }

                if (showError)
                {
                    row.SetColumnError(approvalResult.ColumnName, approvalResult.ErrorMessage);
                    errorCount++;
                }
            }
        }

        /// <summary>
        /// Checks that the debit and credit ledger types fit the entry type's DefaultGDC; an entry
        /// type not found in the list adds no result.
        /// </summary>
        private void ValidateEntryType(int entryType, string DBAccType, string CRAccType, List<ApprovalResult> results)
        {
            var search = _entryTypes.Find(x => x.EntryType == entryType);
            if (search != null)
            {
                if (search.DefaultGDC == "1")
                {
                    //G/L Entry type awaits G/L GDC
                    if (DBAccType != "G" || CRAccType != "G") results.Add(new ApprovalResult("AccountDebit", 41, Literals[27], ErrorSeverity.Critical));
                }
                else if (search.DefaultGDC == "2" || search.DefaultGDC == "5")
                {
                    // For "2" and "5", neither side may be "C" and at least one side must be "G";
                    // "2" also needs a "D" on a side. Debit "D" with credit "G" passes, while "G"
                    // with "G" under "2" fails with code 44.
                    if (DBAccType == "C") results.Add(new ApprovalResult("GDCDebit", 42, Literals[28], ErrorSeverity.Critical));
                    if (CRAccType == "C") results.Add(new ApprovalResult("GDCCredit", 42, Literals[28], ErrorSeverity.Critical));
                    if (DBAccType != "G" && CRAccType != "G") results.Add(new ApprovalResult("EntryType", 44, Literals[29], ErrorSeverity.Critical));
                    //D/C ledger type requires a D in one of the accActs
                    if (search.DefaultGDC == "2" && DBAccType != "D" && CRAccType != "D") results.Add(new ApprovalResult("EntryType", 44, Literals[30], ErrorSeverity.Critical));
                }
                else if (search.DefaultGDC == "3" || search.DefaultGDC == "6")
                {
                    // For "3" and "6", neither side may be "D" and at least one side must be "G";
                    // "3" also needs a "C" on a side.
                    if (DBAccType == "D") results.Add(new ApprovalResult("GDCDebit", 43, Literals[31], ErrorSeverity.Critical));
                    if (CRAccType == "D") results.Add(new ApprovalResult("GDCCredit", 43, Literals[31], ErrorSeverity.Critical));
                    if (DBAccType != "G" && CRAccType != "G") results.Add(new ApprovalResult("EntryType", 44, Literals[29], ErrorSeverity.Critical));
                    //D/C ledger type requires a C in one of the accActs
                    if (search.DefaultGDC == "3" && DBAccType != "C" && CRAccType != "C") results.Add(new ApprovalResult("EntryType", 44, Literals[32], ErrorSeverity.Critical));
                }
            }
        }

        /// <summary>
        /// Collects every failed check for one capture row as results with a column, code, message
        /// and severity; a null row returns an empty list, and checks named in columnExclusions are
        /// skipped.
        /// </summary>
        public List<ApprovalResult> ValidateSageCaptureRow(Data.SageCapture.SageCaptureT sageCaptureRow, List<string> columnExclusions)
        {
            List<ApprovalResult> results = new List<ApprovalResult>();
            Data.GeneralLedger.TaxTypeT taxType = null;

            if (sageCaptureRow != null)
            {
                // Only UserId and EntryType can be switched off through columnExclusions.
                if (!columnExclusions.Contains("UserId"))
                {
                    if (sageCaptureRow.UserId > 99 || sageCaptureRow.UserId < 0)
                        results.Add(new ApprovalResult("UserId", 1, Literals[1], ErrorSeverity.Critical));
                }

                // A null date gives one result and skips the financial year check; otherwise the
                // date must fall in the current financial year of PeriodsList.
                if (sageCaptureRow.TrnDate == null)
                    results.Add(new ApprovalResult("TrnDate", 2, Literals[2], ErrorSeverity.Critical));
                else if (!_gl.InCurrentFinancialYear(sageCaptureRow.TrnDate, PeriodsList))  //Don't display warning if TrnDate itself is inValid
                    results.Add(new ApprovalResult("TrnDate", 2, Literals[3] + " " + Convert.ToDateTime(sageCaptureRow.TrnDate).ToShortDateString() + " " + Literals[4], ErrorSeverity.Critical));

                if (sageCaptureRow.SenderEmail.Trim() == string.Empty)
                    results.Add(new ApprovalResult("SenderEmail", 3, Literals[5], ErrorSeverity.Critical));

                if (!columnExclusions.Contains("EntryType"))
                {
                    // The 1 to 90 range check can be excluded, but ValidateEntryType below still
                    // runs on the same value.
                    if (sageCaptureRow.EntryType < 1 || sageCaptureRow.EntryType > 90)
                        results.Add(new ApprovalResult("EntryType", 4, Literals[6], ErrorSeverity.Critical));
                }

                ValidateEntryType(sageCaptureRow.EntryType, sageCaptureRow.GDCDebit, sageCaptureRow.GDCCredit, results);

                // A blank job code is accepted; a non-blank one must exist as a cost code (code
                // 25) and must not be blocked (code 26).
                if (sageCaptureRow.JobCode.Trim() != string.Empty)
                {
                    CostCodesT cc = _project.GetCostCode(sageCaptureRow.JobCode);
                    if (cc != null)
                    {
                        if (cc.Blocked)
                            results.Add(new ApprovalResult("JobCode", 26, Literals[26] + " " + sageCaptureRow.JobCode + " " + Literals[12], ErrorSeverity.Critical));
                    }
                    else
                    {
                        results.Add(new ApprovalResult("JobCode", 25, Literals[26] + " " + sageCaptureRow.JobCode + " " + Literals[10], ErrorSeverity.Critical));
                    }
                }

                // Each side is checked separately, so one row can collect results for both debit
                // and credit.
                ValidateSageCaptureAccount(sageCaptureRow.GDCDebit, sageCaptureRow.AccountDebit, enmDrCr.DebitAccount, results);
                ValidateSageCaptureAccount(sageCaptureRow.GDCCredit, sageCaptureRow.AccountCredit, enmDrCr.CreditAccount, results);

                if (sageCaptureRow.Reference.Trim() == string.Empty)
                    results.Add(new ApprovalResult("Reference", 16, Literals[15], ErrorSeverity.Critical));

                if (sageCaptureRow.Description.Trim() == string.Empty)
                    results.Add(new ApprovalResult("Description", 17, Literals[16], ErrorSeverity.Critical));

                // A tax type outside 1 to 99 stops the other tax type checks, and taxType stays
                // null, which also skips the tax amount percentage checks below.
                if (sageCaptureRow.TaxType < 1 || sageCaptureRow.TaxType > 99)
                {
                    results.Add(new ApprovalResult("TaxType", 18, Literals[17], ErrorSeverity.Critical));
                }
                else
                {
                    // The found tax type is kept for the tax amount checks. A null TrnDate makes
                    // both date comparisons false, so no date range result is added for it.
                    taxType = _taxTypes.Find(x => x.Code.Equals(sageCaptureRow.TaxType));
                    if (taxType != null)
                    {
                        if (taxType.Description.Trim() == string.Empty)
                        {
                            results.Add(new ApprovalResult("TaxType", 19, Literals[18] + $" {sageCaptureRow.TaxType} " + Literals[19], ErrorSeverity.Critical));
                        }
                        //Don't display warning if TrnDate itself is inValid
                        else if (sageCaptureRow.TrnDate < taxType.StartDate || sageCaptureRow.TrnDate > taxType.EndDate)
                        {
                            string msg = $"{Literals[18]} {sageCaptureRow.TaxType} {Literals[35]}";
                            results.Add(new ApprovalResult("TaxType", 19, msg, ErrorSeverity.Critical));
                        }
                    }
                    else
                    {
                        results.Add(new ApprovalResult("TaxType", 19, Literals[18] + $" {sageCaptureRow.TaxType} " + Literals[19], ErrorSeverity.Critical));
                    }
                }

                // Amount must be above zero, so 0 fails with code 21.
                if (sageCaptureRow.Amount <= 0)
                {
                    results.Add(new ApprovalResult("Amount", 21, Literals[20], ErrorSeverity.Critical));
                }

                // These checks are independent: a negative tax amount on a zero-rate type adds
                // both code 21 and code 20.
                if (sageCaptureRow.TaxAmount < 0)
                {
                    results.Add(new ApprovalResult("TaxAmount", 21, Literals[46], ErrorSeverity.Critical));
                }

                // A tax type with a nonzero percentage, such as 15, with a tax amount of 0 adds
                // code 22.
                if (sageCaptureRow.TaxAmount == 0)
                {
                    if (taxType != null)
                    {
                        if (taxType.Percentage != 0)
                            results.Add(new ApprovalResult("TaxAmount", 22, Literals[21], ErrorSeverity.Critical));
                    }
                }

                if (sageCaptureRow.TaxAmount != 0)
                {
                    if (taxType != null)
                    {
                        if (taxType.Percentage == 0)
                            results.Add(new ApprovalResult("TaxAmount", 20, Literals[22], ErrorSeverity.Critical));
                    }
                }

                // These are the only checks raised as warnings, so they are hidden unless the
                // caller asks for warnings.
                if (sageCaptureRow.LocalImageLocation.Trim() == string.Empty)
                {
                    results.Add(new ApprovalResult("LocalImageLocation", 23, Literals[23], ErrorSeverity.Warning));
                }

                // This test uses the untrimmed path, so a path of only spaces adds both the
                // blank-path and the missing-file warnings.
                if (sageCaptureRow.LocalImageLocation != string.Empty)
                {
                    if (!File.Exists(sageCaptureRow.LocalImageLocation))
                    {
                        results.Add(new ApprovalResult("LocalImageLocation", 24, Literals[24] + " " + sageCaptureRow.LocalImageLocation + " " + Literals[25], ErrorSeverity.Warning));
                    }
                }
            }
           
            return results;
        }

        /// <summary>
        /// Finds the record whose GUID equals VerbId on key 2 and maps its status and approval to a
        /// verb state. A missing record, a closed file or an unmatched status gives Unknown, and
        /// RejectionReason is filled only for Failure.
        /// </summary>
        public VerbState GetVerbState(string VerbId, out string RejectionReason)
        {
            bool openedFile = ModuleHelper.OpenBtrieveFile(_sageCapture);

            VerbState verbState = VerbState.Unknown;
            string rejectionReason = String.Empty;
            if (_sageCapture.IsOpen)
            {
                _sageCapture.Set_KeyNumberIndex(2);
                // The GUID is written raw with conversion off before the key 2 value is taken, and
                // conversion is turned back on before the search.
                _sageCapture.ConvertData = false;
                _sageCapture.set_Field(SageCaptureT_Fields.scapGUID, VerbId);
                string foundPos = _sageCapture.RawKeyValue(2);
                _sageCapture.ConvertData = true;
                int found = _sageCapture.GET_EQUAL(foundPos);
              
                if (found == 0)
                {
                    _sageCapture.FROMFILE();

                    int status = _sageCapture.get_Field(SageCaptureT_Fields.scapStatus);
                    bool approved = _sageCapture.get_Field(SageCaptureT_Fields.scapApproved);

                    // NotReady or ReadyForImport means Pending while not approved and Success once
                    // approved; InError means Failure.
                    if ((status == (int)enmSageCaptureStatus.NotReady || status == (int)enmSageCaptureStatus.ReadyForImport) && !approved)
                    {
                        verbState = VerbState.Pending;
                    }
                    else if ((status == (int)enmSageCaptureStatus.NotReady || status == (int)enmSageCaptureStatus.ReadyForImport) && approved)
                    {
                        verbState = VerbState.Success;
                    }
                    else if (status == (int)enmSageCaptureStatus.InError)
                    {
                        verbState = VerbState.Failure;
                        rejectionReason = _sageCapture.get_Field(SageCaptureT_Fields.scapRejectionReason);
                    }
                }
            }

            if (openedFile) ModuleHelper.CloseBtrieveFile(_sageCapture);

            RejectionReason = rejectionReason;
            return verbState;
        }
        
        /// <summary>
        /// Adds results for one side of a row: a blank account number (code 7), a ledger type other
        /// than G, C or D (code 8), and then a lookup of the account in the ledger, customers or
        /// suppliers.
        /// </summary>
        public void ValidateSageCaptureAccount(string gdc, string accNumber, enmDrCr drCr, List<ApprovalResult> result)
        {
            string accNum = (drCr == enmDrCr.DebitAccount) ? "AccountDebit" : "AccountCredit";
            string accGDC = (drCr == enmDrCr.DebitAccount) ? "GDCDebit" : "GDCCredit";

            string type = (drCr == enmDrCr.DebitAccount) ? Literals[33] : Literals[34];

            if (accNumber != null)
            {
                if (accNumber.Trim() == string.Empty) result.Add(new ApprovalResult(accNum, 7, type + " " + Literals[7], ErrorSeverity.Critical));
            }

            if (gdc != null)
            {
                // This check ignores case, but the switch below does not, so a lowercase "g"
                // passes here and then gets no account lookup.
                if (gdc.ToUpper() != "G" && gdc.ToUpper() != "C" && gdc.ToUpper() != "D") result.Add(new ApprovalResult(accGDC, 8, type + " " + Literals[8], ErrorSeverity.Critical));
            }

            switch (gdc)
            {
                case "G":
                    Data.GeneralLedger.LedgerMasterT account = _gl.GetAccount(accNumber);
                    if (account == null)
                    {
                        result.Add(new ApprovalResult(accNum, 9, Literals[9] + " " + accNumber + " " + Literals[10], ErrorSeverity.Critical));
                        break;
                    }
                    else
                    {
                        // A ledger account with sub-accounts that is also blocked adds both code
                        // 10 and code 11.
                        if (account.NumberSubAccs > 0) result.Add(new ApprovalResult(accNum, 10, Literals[9] + " " + accNumber + " " + Literals[11], ErrorSeverity.Critical));
                        if (account.Blocked) result.Add(new ApprovalResult(accNum, 11, Literals[9] + " " + accNumber + " " + Literals[12], ErrorSeverity.Critical));
                        break;
                    }
                case "D":
                    CustomerMasterT customer = _cust.GetCustomer(accNumber);
                    if (customer == null)
                        result.Add(new ApprovalResult(accNum, 12, Literals[13] + " " + accNumber + " " + Literals[10], ErrorSeverity.Critical));
                    else if (customer.Blocked)
                        result.Add(new ApprovalResult(accNum, 13, Literals[13] + " " + accNumber + " " + Literals[12], ErrorSeverity.Critical));
                    break;
                case "C":
                    SupplierMasterT supplier = _supp.GetSupplier(accNumber);
                    if (supplier == null)
                        result.Add(new ApprovalResult(accNum, 14, Literals[14] + " " + accNumber + " " + Literals[10], ErrorSeverity.Critical));
                    else if (supplier.Blocked)
                        result.Add(new ApprovalResult(accNum, 15, Literals[14] + " " + accNumber + " " + Literals[12], ErrorSeverity.Critical));
                    break;
            }
        }

        #endregion

        #region Update Methods
        /// <summary>
        /// Passes the edited table to ModuleHelper.Update with the shared record object and returns
        /// that call's result.
        /// </summary>
        public int UpdateSageCaptureTable(DataTable dt)
        {
            int ret = ModuleHelper.Update(dt, _sageCapture);

            return ret;
        }
        #endregion

        /// <summary>
        /// Finds the record by id on key 0 and deletes it; returns true only when the record is
        /// found and the delete status is 0.
        /// </summary>
        public bool DeleteRow(int id)
        {
            bool openedFile = ModuleHelper.OpenBtrieveFile(_sageCapture);

            bool deleted = false;
            _sageCapture.Set_KeyNumberIndex(0);
            _sageCapture.set_Field(SageCaptureT_Fields.scapId, id);
            string foundPos = _sageCapture.RawKeyValue(0);
            int found = _sageCapture.GET_EQUAL(foundPos);
            if (_sageCapture.GET_EQUAL(foundPos) == 0)
            {
                deleted = (_sageCapture.DELETE() == 0) ? true : false;
            }

            if (openedFile) ModuleHelper.CloseBtrieveFile(_sageCapture);

            return deleted;
        }

        #region Settings Methods
        /// <summary>
        /// Saves the settings of one user to that user's XML file; exceptions are rethrown to the
        /// caller.
        /// </summary>
        public void WriteSageCaptureSettings(DataSet ds, int userId)
        {
            try
            {
                string fullPath = Path.Combine(_dbPath, settingsXmlFileName + "." + userId.ToString("000"));
                // The schema is written with the data, so the column types come back when
                // GetSageCaptureSettingsDataSet reads the file.
                ds.WriteXml(fullPath, XmlWriteMode.WriteSchema);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds the default settings: one Settings row, an empty Accounts table and a Reasons
        /// table filled from Literals 37 and 38. It saves them under DefaultUserId's file, which
        /// GetSageCaptureSettingsDataSet points at the asking user for the call.
        /// </summary>
        public DataSet CreateSageCaptureDefaultSettings(int firstZeroRateTaxType, int defaultEntryType)
        {
            DataTable dt = new DataTable("Settings");

            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("TaxType", typeof(Int16));
            dt.Columns.Add("AccNum", typeof(string));
            dt.Columns.Add("EntryType", typeof(Int16));
            dt.Columns.Add("OverrideMethod", typeof(int));
            dt.Columns.Add("OverrideAcc", typeof(bool));
            dt.Columns.Add("NoPostBank", typeof(bool));

            // The Settings table gets a single row with Id 1, which DefaultEntryType and
            // ZeroRatedTaxType read as row 0.
            DataRow row = dt.NewRow();
            row["Id"] = 1;
            row["TaxType"] = firstZeroRateTaxType;
            row["AccNum"] = "";
            row["EntryType"] = defaultEntryType;
            row["OverrideMethod"] = 0;
            row["NoPostBank"] = false;
            dt.Rows.Add(row);
            dt.AcceptChanges();
            
            DataTable dt2 = new DataTable("Accounts");
            dt2.Columns.Add("User", typeof(string));
            dt2.Columns.Add("Account", typeof(string));

            DataTable dt3 = new DataTable("Reasons");
            dt3.Columns.Add("Reason", typeof(string));
            // The loop runs for indexes 37 and 38, so the Reasons table gets two rows.
            for (int i = 37; i < 39; i++)
            {
                row = dt3.NewRow();
                row["Reason"] = Literals[i];
                dt3.Rows.Add(row);
            }

            DataSet dSet = new DataSet("SageCapture");
            dSet.Tables.Add(dt);
            dSet.Tables.Add(dt2);
            dSet.Tables.Add(dt3);
            dSet.AcceptChanges();
            // The path uses DefaultUserId, not a parameter, so the caller chooses the user by
            // setting DefaultUserId first.
            string fullPath = Path.Combine(_dbPath, settingsXmlFileName + "." + DefaultUserId.ToString("000"));
            dSet.WriteXml(fullPath, XmlWriteMode.WriteSchema);
            
            return dSet;
        }

        /// <summary>
        /// Returns the user's saved settings when the file exists; otherwise it creates the
        /// defaults, saves them under that user and returns them.
        /// </summary>
        public DataSet GetSageCaptureSettingsDataSet(int userId)
        {
            DataSet dSet = new DataSet();

            string fullPath = Path.Combine(_dbPath, settingsXmlFileName + "." + userId.ToString("000"));
            if (File.Exists(fullPath))
            {
                try
                {
                    dSet.ReadXml(fullPath);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            else
            {
                int xmlTaxTypeToEmail = FirstTaxType(0);
                int xmlEntryTypeToEmail = FirstGLEntryType();
                // DefaultUserId is switched to the asking user so that the defaults are saved
                // under that user's file, and it is restored in finally even when creation throws.
                int savedDefaultUserId = DefaultUserId;
                DefaultUserId = userId;
                try
                {
                    dSet = CreateSageCaptureDefaultSettings(xmlTaxTypeToEmail, xmlEntryTypeToEmail);
                }
                finally
                {
                    DefaultUserId = savedDefaultUserId;
                }
            }
            
            return dSet;
        }

        /// <summary>
        /// Entry type from row 0 of the first settings table of DefaultUserId, loaded once and
        /// cached; a value that does not parse gives 0.
        /// </summary>
        public int DefaultEntryType
        {
            get
            {
                // The cache is filled once, so later changes to DefaultUserId or to the settings
                // file are not read again by this instance.
                if (_dsSettings == null)
                {
                    _dsSettings = GetSageCaptureSettingsDataSet(DefaultUserId);
                }

                DataTable dt = _dsSettings.Tables[0];
                DataRow row = dt.Rows[0];
                int value = 0;
                int.TryParse(row["EntryType"].ToString(), out value);
                return value;
            }
        }

        /// <summary>
        /// Tax type from the same cached settings row; as with DefaultEntryType, a value that does
        /// not parse gives 0.
        /// </summary>
        public int ZeroRatedTaxType
        {
            get
            {
                if (_dsSettings == null)
                {
                    _dsSettings = GetSageCaptureSettingsDataSet(DefaultUserId);
                }

                DataTable dt = _dsSettings.Tables[0];
                DataRow row = dt.Rows[0];
                int value = 0;
                int.TryParse(row["TaxType"].ToString(), out value);
                return value;
            }
        }
        #endregion
    }
}
