/*
 * Manages scheduled invoicing built on recurring invoice documents. It generates the SQL and data
 * objects for recurring invoices, contract templates and customer contracts, and opens the
 * SearchEdit, selection and edit dialogs that work on them. Before any method that indexes the
 * literal arrays runs, callers must supply a database connection, a user id and those arrays.
 * Generation validates each due contract, copies its source invoice under a temporary '$'-numbered
 * document through a stored procedure, and advances the contract with Status 1. A cancelled
 * generation undoes those contracts and deletes the temporary documents. Date helpers compute
 * next, start and end dates, and an alphanumeric incrementer renumbers duplicate recurring invoice
 * numbers.
 */
namespace Sage.Pastel.Partner.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this object only through the interfaces it
    /// implements, here IInteropRecurringInvoices, and never through a generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RecurringInvoices : IInteropRecurringInvoices
    {
        /// <summary>
        /// Set only by the DatabaseConnection setter, which copies the connection's
        /// ConnectionString; the two-argument constructor leaves this null.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Indexed directly at positions up to 176 (ValidateContractRowForCreation reads 176), so
        /// the array must hold at least 177 entries before any dialog, query builder or validation
        /// runs.
        /// </summary>
        private string[] _literals;                                    //main literals
        /// <summary>
        /// Indexed by weekly BillDay values 0–6, which CheckNextInvoiceDate and SetStartEndDates
        /// compare with (int)DayOfWeek, so entry 0 is the Sunday name.
        /// </summary>
        private string[] _dayNameLiterals;                    //day name literals
        /// <summary>
        /// Read at indexes 0–11 by MonthNamesTable and SQLMonthName, the same zero-based numbering
        /// as BillMonth.
        /// </summary>
        private string[] _monthNameLiterals;                  //month name literals
        /// <summary>
        /// Needs at least four entries: SQLIntervalName maps interval 0, 1 and 2 to entries 0–2 and
        /// any other value to entry 3.
        /// </summary>
        private string[] _recurrenceLiterals;
        /// <summary>
        /// Needs at least four entries, indexed by interval in IntervalText, RecursEveryText and
        /// SQLRecursEvery.
        /// </summary>
        private string[] _intervalNameLiterals;
        private PastelDatabaseConnection.PastelDataObject _dtRecurringInvoices;
        private List<PastelDatabaseConnection.PastelDataObject> _databaseObjects = new List<PastelDatabaseConnection.PastelDataObject>();
        private PastelDatabaseConnection _db;
        /// <summary>
        /// Layout read by character position in CurrencyFormatInfo and CurrencyFormatString; when
        /// it is null, both fall back to a built-in six-character layout.
        /// </summary>
        private string _homeCurrencyFormat;
        private string _helpFilePath;
        /// <summary>
        /// Quantity decimal places; SelectRecurringInvoice raises a 0 to 1 and stores it back
        /// before building its quantity mask.
        /// </summary>
        private int _qtyDecimals;
        /// <summary>
        /// Selling-price decimal places; both currency format methods replace 0 with 2 and store
        /// that back through the property.
        /// </summary>
        private int _sellDecimals;
        private int _userId = 0;
        /// <summary>
        /// Used for grid date columns, start-date combo entries and error values; "d" is the .NET
        /// standard short-date pattern of the current culture.
        /// </summary>
        private string _pastelDateFormat = "d";
        private bool _forceSalesCode = false;

        public string PastelDateFormat
        {
            get
            {
                return _pastelDateFormat;
            }
            set
            {
                _pastelDateFormat = value;
            }
        }
       
        public bool ForceSalesCode
        {
            get
            {
                return _forceSalesCode;
            }
            set
            {
                _forceSalesCode = value;
            }
        }

        public string HomeCurrencyFormat
        {
            get
            {
                return _homeCurrencyFormat;
            }
            set
            {
                _homeCurrencyFormat = value;
            }
        }

        public string HelpFilePath
        {
            get
            {
                return _helpFilePath;
            }
            set
            {
                _helpFilePath = value;
            }
        }

        public int QtyDecimals
        {
            get
            {
                return _qtyDecimals;
            }
            set
            {
                _qtyDecimals = value;
            }
        }

        public int SellDecimals
        {
            get
            {
                return _sellDecimals;
            }
            set
            {
                _sellDecimals = value;
            }
        }

        /// <summary>
        /// Keeps the connection reference exactly as given; ConnectionString stays unset, because
        /// only the DatabaseConnection setter copies it.
        /// </summary>
        public RecurringInvoices(PastelDatabaseConnection dbConn,int userId)
        {
            _userId = userId;
            _db = dbConn;
        }

        /// <summary>
        /// Lets COM clients create the object. The connection, user id and literal arrays must then
        /// be assigned through the properties and Set...Literals methods before use.
        /// </summary>
        public RecurringInvoices()
        {

        }

        /// <summary>
        /// Closes the connection held in _db, which is the object the caller supplied and not a
        /// copy; a connection must have been assigned first.
        /// </summary>
        public void Dispose()
        {
            _db.CloseConnection();
        }  

        public PastelDatabaseConnection DatabaseConnection
        {
            get
            {
                return _db;
            }
            set
            {
                _db = value;
                // The string is copied when the connection is assigned, so a later change to the
                // connection's string does not show through ConnectionString.
                _connectionString = _db.ConnectionString;
            }
        }

        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        /// <summary>
        /// Gives access to the same array as _literals; NewLinklUnlinkScheduledInvoicesForm reads
        /// its customer grid captions through this property.
        /// </summary>
        public string[] Literals
        {
            get
            {
                return _literals;
            }
            set
            {
                _literals = value;
            }
        }

        /// <summary>
        /// Same array as _dayNameLiterals; CheckNextInvoiceDate reads the weekday name for its
        /// message through this property.
        /// </summary>
        public string[] DayNames
        {
            get
            {
                return _dayNameLiterals;
            }
            set
            {
                _dayNameLiterals = value;
            }
        }

        public string[] MonthNames
        {
            get
            {
                return _monthNameLiterals;
            }
            set
            {
                _monthNameLiterals = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
        }

        public PastelDatabaseConnection.PastelDataObject RecurringInvoicesDataObject
        {
            get
            {
                return _dtRecurringInvoices;
            }
            set
            {
                _dtRecurringInvoices = value;
            }
        }

        /// <summary>
        /// List of all data objects created and managed by this object.
        /// </summary>
        public List<PastelDatabaseConnection.PastelDataObject> DatabaseObjects
        {
            get
            {
                return _databaseObjects;
            }
            set
            {
                _databaseObjects = value;
            }
        }

        /// <summary>
        /// Uses index as a direct array position, so SetRecurrenceLiterals must have run and index
        /// must lie inside that array.
        /// </summary>
        public string RecurrenceName(int index)
        {
            return _recurrenceLiterals[index];
        }

        /// <summary>
        /// Direct index into the interval name array, with the same requirement as RecurrenceName.
        /// </summary>
        public string IntervalName(int index)
        {
            return _intervalNameLiterals[index];
        }

        /// <summary>
        /// Stores a reference to the caller's array rather than a copy, so later edits to its
        /// entries are seen by every method that reads the literals.
        /// </summary>
        public void SetGeneralLiterals(ref string[] arrayVal)
        {
            _literals = arrayVal;
        }

        /// <summary>
        /// Seven names are needed, ordered to match DayOfWeek numbering, because weekly BillDay
        /// values 0–6 index this array.
        /// </summary>
        public void SetDayNameLiterals(ref string[] arrayVal)
        {
            _dayNameLiterals = arrayVal;
        }

        /// <summary>
        /// Twelve names are read from index 0 upward by MonthNamesTable and SQLMonthName.
        /// </summary>
        public void SetMonthNameLiterals(ref string[] arrayVal)
        {
            _monthNameLiterals = arrayVal;
        }

        /// <summary>
        /// Four entries are read by SQLIntervalName: entries 0–2 for interval values 0, 1 and 2,
        /// and entry 3 for any other value.
        /// </summary>
        public void SetRecurrenceLiterals(ref string[] arrayVal)
        {
            _recurrenceLiterals = arrayVal;
        }

        /// <summary>
        /// Four entries are read by SQLRecursEvery, IntervalText and RecursEveryText, each indexed
        /// by the interval value.
        /// </summary>
        public void SetIntervalNameLiterals(ref string[] arrayVal)
        {
            _intervalNameLiterals = arrayVal;
        }

        /// <summary>
        /// Builds the Id/Description source for the interval lookup editor in
        /// SetupContractTemplatesGrid: one row per enmIntervalType value, captioned by literals 8
        /// to 11.
        /// </summary>
        internal DataTable IntervalTypesTable()
        {
            DataTable dt = new DataTable("IntervalTypes");
            dt.Columns.Add("Id", System.Type.GetType("System.Int32"));
            dt.Columns.Add("Description", System.Type.GetType("System.String"));
            dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, (int)enmIntervalType.intDay, _literals[8]));
            dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, (int)enmIntervalType.intWeek, _literals[9]));
            dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, (int)enmIntervalType.intMonth, _literals[10]));
            dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, (int)enmIntervalType.intYear, _literals[11]));
            return dt;
        }

        /// <summary>
        /// Ids 0–6 match the weekly BillDay values and the (int)DayOfWeek comparison in
        /// CheckNextInvoiceDate.
        /// </summary>
        internal DataTable DaysOfWeekTable()
        {
            DataTable dt = new DataTable("DaysOfWeek");
            dt.Columns.Add("Id", System.Type.GetType("System.Int32"));
            dt.Columns.Add("Description", System.Type.GetType("System.String"));
            for (int i = 0; i < 7; i++)
            {
                dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, i, _dayNameLiterals[i]));
            }
            return dt;
        }

        /// <summary>
        /// Ids run from 0 to 11, the same zero-based numbering as the BillMonth values that
        /// SQLMonthName translates.
        /// </summary>
        internal DataTable MonthNamesTable()
        {
            DataTable dt = new DataTable("MonthNames");
            dt.Columns.Add("Id", System.Type.GetType("System.Int32"));
            dt.Columns.Add("Description", System.Type.GetType("System.String"));
            for (int i = 0; i < 12; i++)
            {
                dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, i, _monthNameLiterals[i]));
            }
            return dt;
        }

        /// <summary>
        /// Produces 32 rows: ids 1–31 captioned with their own numbers, and id 32 for the last day
        /// of the month. GetNextInvoiceDate, SetStartEndDates and CheckNextInvoiceDate all treat 32
        /// as the month's final day.
        /// </summary>
        internal DataTable DaysOfMonthTable()
        {
            DataTable dt = new DataTable("DaysOfMonth");
            dt.Columns.Add("Id", System.Type.GetType("System.Int32"));
            dt.Columns.Add("Description", System.Type.GetType("System.String"));
            for (int i = 1; i < 32; i++)
            {
                dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, i, i.ToString()));
            }
            dt.Rows.Add(PastelDatabaseConnection.Helper.NewIdDescRow(dt, 32, _literals[12]));
            return dt;
        }

        /// <summary>
        /// Gets the currency format string from the HomeCurrencyFormat database value.
        /// </summary>
        /// <param name="pastelCurrencyFormat"></param>
        /// <returns></returns>
        internal NumberFormatInfo CurrencyFormatInfo(string pastelCurrencyFormat = "")
        {
            // A newly created CultureInfo is writable, so its NumberFormat can be changed below
            // without touching the shared en-US culture; any field not set below keeps its en-US
            // value.
            CultureInfo enUS = new CultureInfo("en-US");
            NumberFormatInfo nfi = enUS.NumberFormat;
            int decimalPlaces = 0;
            string currencySymbol = "";
            string groupSep = "";
            string decimalSep = "";
            // Stores 2 back into SellDecimals when it is 0. As a result, the zero test inside the
            // try block never fires, and the property keeps 2 after this call.
            if (SellDecimals == 0) SellDecimals = 2;//just in case
            
            if (pastelCurrencyFormat == string.Empty)
            {
                // With the fallback layout ",2  $." the reads below give group separator ',',
                // currency symbol '$' (after the two spaces are trimmed) and decimal separator
                // '.'; position 1 is never read.
                pastelCurrencyFormat = HomeCurrencyFormat == null ? ",2  $." : HomeCurrencyFormat; //just in case vars not initialised
            }
            try
            {
                // Fixed positions: 0 is the group separator, 2–4 the currency symbol, 5 the
                // decimal separator. A layout shorter than six characters throws in Substring
                // before any property is assigned, so the catch returns unmodified en-US
                // formatting.
                groupSep = pastelCurrencyFormat.Substring(0, 1);
                if (SellDecimals == 0) decimalPlaces = 2; else decimalPlaces = SellDecimals;
                currencySymbol = pastelCurrencyFormat.Substring(2, 3).Trim();
                decimalSep = pastelCurrencyFormat.Substring(5, 1);

                nfi.NumberDecimalDigits = decimalPlaces;
                nfi.NumberDecimalSeparator = decimalSep;
                nfi.NumberGroupSeparator = groupSep;
                nfi.CurrencySymbol = currencySymbol;
            }
            catch
            {
                //ignore;
            }
             return nfi;
        }

        /// <summary>
        /// Builds a custom numeric mask: the currency symbol replaces '$' in the base pattern, then
        /// one '0' per decimal place follows the point. For symbol "$" and SellDecimals 2 the
        /// result is "$ ###,###,###,###,##0.00". An overrideDecDig of 0 means no override.
        /// </summary>
        internal string CurrencyFormatString(string pastelCurrencyFormat = "",int overrideDecDig = 0)
        {
            int decimalPlaces = 0;
            string currencySymbol = "";
            string groupSep = "";
            string decimalSep = "";
            string formatString = "$ ###,###,###,###,##0.";
            string moneyMask = "";

            // Same side effect as in CurrencyFormatInfo: a zero SellDecimals is stored back as 2.
            if (SellDecimals == 0) SellDecimals = 2;//just in case

            if (pastelCurrencyFormat == string.Empty)
            {
                pastelCurrencyFormat =  HomeCurrencyFormat == null ? ",2  $." : HomeCurrencyFormat; //just in case vars not initialised
            }

            // If the layout is shorter than six characters, a Substring call throws before
            // moneyMask is built and the method returns an empty string.
            try
            {
                groupSep = pastelCurrencyFormat.Substring(0, 1);
                if (SellDecimals == 0) decimalPlaces = 2; else decimalPlaces = SellDecimals;
                currencySymbol = pastelCurrencyFormat.Substring(2, 3).Trim();
                decimalSep = pastelCurrencyFormat.Substring(5, 1);
                // ',' and '.' stay the format's group and decimal placeholders, since a '.' group
                // separator would be read as the decimal point; the separators shown come from
                // CurrencyFormatInfo, which the caller passes with this format.
                moneyMask = formatString.Replace("$", currencySymbol);
                // A nonzero override replaces the place count; for example, 2 gives a mask ending
                // "##0.00" even when SellDecimals is 4.
                if (overrideDecDig != 0) decimalPlaces = overrideDecDig;
                moneyMask += new String('0', decimalPlaces);
            }
            catch
            {
                //ignore;
            }
            return moneyMask;
        }

        /// <summary>
        /// A custom Pastel Data Object for recurring invoice choice.
        /// A grid control should be bound to this. 
        /// </summary>
        /// <returns></returns>
        internal PastelDatabaseConnection.PastelDataObject NewRecurringInvoicesDataObject(string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string selectCmd = "";
            // The default query returns one row per qualifying line, repeating the document number
            // and Total on each, so SelectRecurringInvoice groups on Invoice. Numbers holding '$'
            // are the temporary copies named by CreateRecurringInvoices and are left out.
            // SearchType 6 codes are shown split, e.g. "12345678" becomes "1234/567". Qty is null
            // for lines that are not SearchType 4.
            if (selectQry == string.Empty)
                selectCmd = "select H.DocumentNumber \"Invoice\", H.FCurrTotal + H.FCurrTotalTax AS \"Total\"," +
                "IF(L.SearchType=6,left(L.ItemCode,4) + '/' + SubString(L.ItemCode,5,3),L.ItemCode) AS ItemCode," +
                "RTRIM(L.Description) AS Description, IF(L.SearchType=4,ISNULL(L.Qty,0),NULL) Qty, ISNULL(L.InclusivePrice,0) AS InclusivePrice " +
                "FROM HistoryHeader H " +
                "Inner Join HistoryLines L On H.DocumentNumber = L.DocumentNumber And H.DocumentType = L.DocumentType And H.UserId = L.UserId " +
                " Where (H.DocumentType = 203) " + //recurring invoice doc types 
                "AND (NOT H.DocumentNumber LIKE '%$%') " +
                "AND (RTRIM(H.DocumentNumber) <>'') " +
                "AND ((L.SearchType = 4 AND L.Qty <> 0) OR L.SearchType <> 4) " + //we don't want table rows and zero qty inv lines
                "AND H.CurrencyCode = 0 " + //only the home currency invoices 
                " Order By H.DocumentNumber";

            else
                selectCmd = selectQry;
            //The update command won't be needed..there's no rules processing happening, 
            //so we'll just leave it empty string
            PastelDatabaseConnection.PastelDataObject dat = new PastelDatabaseConnection.PastelDataObject(selectCmd, "");
            // Rows are loaded only when autoFill is set; otherwise the caller must call Fill
            // before reading the data.
            if (autoFill) dat.Fill("");
            return dat;
        }

        internal PastelDatabaseConnection.PastelDataObject NewContractTemplateDataObject(string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string strSelect = "";
            string strUpdate = "";
            int i = 0;
            // The default query adds text columns On and RecurMax. Interval 1 shows the day name
            // for BillDay 0–6 and literal 13 for other values. Interval 3 shows literal 148. Any
            // other interval, 0 included, shows literal 12 for BillDay 32 and otherwise the
            // BillDay number. RecurMax 0 shows literal 145.
            if (selectQry == string.Empty)
            {
                //Description Recurrence Recurs on  max
                //every 3 months Monthly 1st day of month 12
                //every 2 weeks Weekly Thursday
                //every 2 weeks Weekly Thursday 3
                //every day Daily 2
                //whole years Yearly 1
                strSelect =
                    "Select Id, RTRIM(Code) Code, RTRIM(Description) AS 'Description', Invoice," +
                    "Recur,Interval," +
                    "IF(Interval = 1,";  //switch on week interval
                    // Emits seven nested IF(BillDay=i,'name', tests. The seven closing parentheses
                    // appended next close exactly these, so the loop bound and that parenthesis
                    // count must stay equal.
                    for (i = 0; i < 7; i++)
                    {
                        strSelect += "IF(BillDay=" + i.ToString() + ",'" + _dayNameLiterals[i] + "',";
                    } //IF dayname
                    strSelect += "'" + _literals[13] + "'))))))),"; //the last one if closings !=0 'Closing(s)' '
                    // The four closing parentheses at the end close, in order, CONVERT, the
                    // BillDay=32 IF, the Interval=3 IF and the outer Interval=1 IF opened before
                    // the loop.
                    strSelect += "IF(Interval = 3,'{0}',IF(BillDay =32,'" + _literals[12] + "',CONVERT(BillDay,SQL_CHAR)))) AS 'On'," + //{0} 'Anniversary' {0} left to indicate where month name should be inserted..we're using full month names
                    "BillDay,BillMonth," +
                    "IF(RecurMax=0,'{1}',CONVERT(RecurMax,SQL_CHAR)) AS RecurMax " +  //'Unlimited'
                    "From ContractTemplates ORDER By Id";
                // {0} becomes the yearly On text (literal 148) and {1} the text for a zero
                // RecurMax (literal 145).
                strSelect = string.Format(strSelect, _literals[148], _literals[145]);
            }
            else
            {
                strSelect = selectQry; 
            }

            // When no update query is given, a whole-table select is passed as the data object's
            // update command text, even when the select query holds computed columns.
            if (updateQry == string.Empty)
            {
                strUpdate = "Select * From ContractTemplates";
            }
            else
            {
                strUpdate = updateQry;
            }

            PastelDatabaseConnection.PastelDataObject dat = new PastelDatabaseConnection.PastelDataObject(strSelect, strUpdate);
            if (autoFill) dat.Fill("");
            return dat;
        }

        /// <summary>
        /// Both select and update default to every column of CustomerContracts; callers narrow them
        /// with Id or CustCode filters when they need to.
        /// </summary>
        internal PastelDatabaseConnection.PastelDataObject NewContractDataObject(string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string strSelect = "";
            string strUpdate = "";
            if (selectQry == string.Empty)
            {
                strSelect = "Select * from CustomerContracts";
            }
            else
            {
                strSelect = selectQry; 
            }

            if (updateQry == string.Empty)
            {
                strUpdate = "Select * From CustomerContracts";
            }
            else
            {
                strUpdate = updateQry;
            }

            PastelDatabaseConnection.PastelDataObject dat = new PastelDatabaseConnection.PastelDataObject(strSelect, strUpdate);
            if (autoFill) dat.Fill("");
            return dat;
        }
        
        internal PastelDatabaseConnection.PastelDataObject NewContractsDueDataObject(string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string strSelect = "";
            // The default query lists contracts still due: InvoicesLeft above 0 or NumInvoices 0,
            // and not Blocked, ordered by NextDate then customer. Its aliases (Id, TemplateId,
            // CustCode, NextDate, RecurringInvoice, Interval, Recur, BillDay, Reference,
            // SalesCode) are the names CreateRecurringInvoices and ValidateContractRowForCreation
            // read. Selected is a constant false bit. Status 0 shows literal 157, any other status
            // literal 158.
            if (selectQry == string.Empty)
            {
                strSelect = string.Format("Select C.Id, C.TemplateId, C.CustCode, Cust.CustomerDesc Customer," +
                    "T.Description 'Schedule', C.NextDate, C.StartDate,T.Invoice RecurringInvoice," +
                    "IF(InvoicesLeft = 0 AND NumInvoices = 0,'{0}',CONVERT(InvoicesLeft,SQL_CHAR)) InvoicesLeft,C.Reference, C.SalesCode, S.Description SalesPerson, T.Interval, T.Recur,T.BillDay," +
                    "C.LastInvoiceDate, C.LastInvoice, CONVERT(0,SQL_BIT) Selected,IF (C.Status=0,'{1}','{2}') Status " + // 'Unlimited' 'Ready' 'Not Ready'
                    " FROM CustomerContracts C " +
                    " inner join ContractTemplates T On T.Id = C.TemplateId " +
                    " Inner Join CustomerMaster Cust ON Cust.CustomerCode = C.CustCode " +
                    " Left Join SalesmanMaster S ON C.SalesCode = S.Code " +
                    " WHERE (InvoicesLeft > 0 Or NumInvoices = 0) And C.Blocked = 0 " +
                    "Order By NextDate,CustCode", _literals[145], _literals[157], _literals[158]);
            }
            else
            {
                strSelect = selectQry; 
            }
            string strUpdate = "";
            if (updateQry == string.Empty)
            {
                strUpdate = "Select * From CustomerContracts";
            }
            else
            {
                strUpdate = updateQry;
            }

            PastelDatabaseConnection.PastelDataObject dat = new PastelDatabaseConnection.PastelDataObject(strSelect, strUpdate);
            if (autoFill) dat.Fill("");
            return dat;
        }

        #region "Contract Templates Methods"

        public void ShowEditInvoiceSchedulesForm()
        {
            // The data object is created without autoFill and filled on the next line, so the grid
            // is bound to loaded rows.
            PastelDatabaseConnection.PastelDataObject dat = this.NewContractTemplateDataObject("", "", false);
            dat.Fill("");
            SearchEdit frmContractTemplates = new SearchEdit(_literals[21], dat);
            frmContractTemplates.HelpFilePath = HelpFilePath;
            frmContractTemplates.HelpContextID = 1193;
            frmContractTemplates.DeletionProhibitedErrorText = _literals[48];
            frmContractTemplates.DescriptionColumnName = "Description";
            frmContractTemplates.ConfirmDeleteMessage = _literals[49];
            frmContractTemplates.ButtonNewCaption = _literals[1];
            frmContractTemplates.ButtonEditCaption = _literals[2];
            frmContractTemplates.ButtonDeleteCaption = _literals[3];
            frmContractTemplates.ButtonExitCaption = _literals[4];
            frmContractTemplates.FunctionButtonGroupText = _literals[108];
            // The form raises these events on new, amend and delete actions, and on row changes;
            // the row handler rebuilds the On and RecurMax texts, which exist only as SQL-computed
            // columns.
            frmContractTemplates.CurrentRowEditAction += new SearchEdit.ActionEventHandler(TemplateSearchEditActionClicked);
            frmContractTemplates.HandleSpecificChanges += new SearchEdit.SpecificChangesEventHandler(HandleTemplateRowSpecificChanges);
            frmContractTemplates.UserID = this.UserId;
            frmContractTemplates.SearchEditID = "EIS";
            frmContractTemplates.GroupingButtonGroupText = _literals[77];

            DataTable dtIntervals = IntervalTypesTable();

            // Columns created with false are hidden, while the others get their captions from
            // literals; BillDay and BillMonth stay in the row data even though they are not shown.
            GridColumnCollection columns = new GridColumnCollection(frmContractTemplates.vwSelection);
            columns.Add(new GridColumn().NewGridColumn("Id", false));
            columns.Add(new GridColumn().NewGridColumn("Code", false));
            columns.Add(new GridColumn().NewGridColumn("Interval", _literals[33]));//Every
            columns.Add(new GridColumn().NewGridColumn("Recur", _literals[27]));//Every
            columns.Add(new GridColumn().NewGridColumn("On", _literals[28]));//DayName
            columns.Add(new GridColumn().NewGridColumn("RecurMax", _literals[34]));//Schedule Stops
            columns.Add(new GridColumn().NewGridColumn("BillDay", false));//Maps to interval
            columns.Add(new GridColumn().NewGridColumn("BillMonth", false));//Maps to interval

            // Binds the grid to the template table and gives the Interval column a lookup editor
            // that shows interval names but stores the numeric id.
            SetupContractTemplatesGrid(frmContractTemplates.grdSelection, dat, dtIntervals);

            frmContractTemplates.SpecificFormatGridColumns = columns;
            frmContractTemplates.ShowDialog();
        }

        private void HandleTemplateRowSpecificChanges(object sender, DataRow changedRow, DataRow targetRow)
        {
            // changedRow holds the edited values and targetRow the grid row to refresh; On and
            // RecurMax are recomputed here, because the query produced them as text and an edit
            // does not update them.
            int interval = 0;
            int billDay = 0;
            int recurMax = 0;
            // TryParse leaves 0 on failure, so DBNull or non-numeric text is treated as interval
            // 0, BillDay 0 or an unlimited RecurMax.
            int.TryParse(changedRow["Interval"].ToString(), out interval);
            int.TryParse(changedRow["BillDay"].ToString(), out billDay);
            int.TryParse(changedRow["RecurMax"].ToString(), out recurMax);
            targetRow["On"] = this.OnDayText(interval, billDay);//reset this every time
            if (recurMax == 0)
                targetRow["RecurMax"] = _literals[145];//set to default "Unlimited"
            else
                targetRow["RecurMax"] = changedRow["RecurMax"];

            int id = 0;
            // DataTable column lookup falls back to a case-insensitive match, so "ID" finds the Id
            // column. A zero or unreadable Id marks a newly added row, which then takes a value
            // from GetIdentity for ContractTemplates.
            int.TryParse(targetRow["ID"].ToString(), out id);
            if (id == 0)
            {
                targetRow["Id"] = _db.GetIdentity("ContractTemplates");
            }

        }

        private void HandleContractRowSpecificChanges(object sender, DataRow changedRow, DataRow targetRow)
        {
            // Serves the per-customer schedule form. It refreshes the template description and the
            // InvoicesLeft text, showing literal 145 when both InvoicesLeft and NumInvoices are 0,
            // the pair that marks an unlimited contract.
            int templateId = 0;
            int numInvoices = 0;
            int invoicesLeft = 0;
            int.TryParse(changedRow["TemplateId"].ToString(), out templateId);
            int.TryParse(changedRow["InvoicesLeft"].ToString(), out invoicesLeft);
            int.TryParse(changedRow["NumInvoices"].ToString(), out numInvoices);
            targetRow["Description"] = this.GetTemplateName(templateId);
            targetRow["InvoicesLeft"] = (invoicesLeft == 0 && numInvoices == 0 ? _literals[145] : changedRow["InvoicesLeft"]);//Unlimited
            int id = 0;
            // Same new-row rule as for templates: an Id of 0 takes a fresh value from GetIdentity
            // for CustomerContracts.
            int.TryParse(targetRow["ID"].ToString(), out id);
            if (id == 0)
            {
                targetRow["Id"] = _db.GetIdentity("CustomerContracts");
            }
        }

        private void HandleContractRowChanges2(object sender, DataRow changedRow, DataRow targetRow)
        {
            // Rebuilds every display column of a row in the EditScheduledInvoices grid. The values
            // come from the edited contract plus its template, which is reloaded by id.
            int templateId = 0;
            string templateDesc = string.Empty;
            string invoice = string.Empty;
            int interval = 0;
            int recur = 0;
            int recurMax = 0;
            int billDay = 0;
            int billMonth = -1;
            int numInvoices = 0;
            int invoicesLeft = 0;
            int.TryParse(changedRow["TemplateId"].ToString(), out templateId);
            string custCode = string.Empty;
            string customer = string.Empty;
            string salesCode = changedRow["SalesCode"].ToString().Trim();
            // If this query does not return exactly one template, the template values keep their
            // defaults: empty description and invoice, and interval, recur, BillDay and RecurMax
            // all 0.
            PastelDatabaseConnection.PastelDataObject dat = this.NewContractTemplateDataObject("Select * From ContractTemplates Where ID = " + templateId, "", true);
            DataRow[] rows = dat.GetRows();
            if (rows.Count() == 1)
            {
                DataRow template = rows[0];
                templateDesc = template["Description"].ToString().Trim();
                invoice = template["Invoice"].ToString().Trim();
                int.TryParse(template["Interval"].ToString(), out interval);
                int.TryParse(template["Recur"].ToString(), out recur);
                int.TryParse(template["BillDay"].ToString(), out billDay);
                int.TryParse(template["BillMonth"].ToString(), out billMonth);
                int.TryParse(template["RecurMax"].ToString(), out recurMax);
            }
            custCode = changedRow["CustCode"].ToString().Trim();
            // The customer is shown as its code and name joined by a space, the same shape as the
            // Customer column built in the EditScheduledInvoices query.
            Customers cust = new Customers(_db,HelpFilePath);
            customer = custCode + " " + cust.GetName(custCode);
            targetRow["Description"] = templateDesc;
            targetRow["Customer"] = customer;
            targetRow["StartDate"] = changedRow["StartDate"];
            targetRow["NextDate"] = changedRow["NextDate"];
            targetRow["Reference"] = changedRow["Reference"];
            targetRow["SalesCode"] = changedRow["SalesCode"];
            targetRow["Invoice"] = invoice;
            // Interval, Recurs and BillDay become text through the literal arrays. For example,
            // interval 1 with recur 2 gives "2 " followed by interval name 1, and BillDay becomes
            // a weekday name.
            targetRow["Interval"] = this.IntervalText(interval);
            targetRow["Recurs"] = this.RecursEveryText(interval, recur);
            targetRow["BillDay"] = this.OnDayText(interval, billDay);
            targetRow["SalesPerson"] = cust.GetSalesCodeDescription(salesCode);
            cust = null;
            // RecurMax is written as the plain number, including 0, unlike the template grid,
            // which shows literal 145 for 0.
            targetRow["RecurMax"] = recurMax;
            targetRow["Blocked"] = changedRow["Blocked"];

            int.TryParse(changedRow["InvoicesLeft"].ToString(), out invoicesLeft);
            int.TryParse(changedRow["NumInvoices"].ToString(), out numInvoices);
            targetRow["InvoicesLeft"] = (invoicesLeft == 0 && numInvoices == 0 ? _literals[145] : changedRow["InvoicesLeft"]);

            int id = 0;
            int.TryParse(targetRow["ID"].ToString(), out id);
            if (id == 0)
            {
                targetRow["Id"] = _db.GetIdentity("CustomerContracts");
            }

        }

        private DataRow TemplateSearchEditActionClicked(object sender, SearchEdit.SearchSelectionButtonClickedArgs e)
        {
            // Returns the row that was deleted, the first changed row of a saved edit, or null
            // when nothing was written.
            DataRow result = null;
            string tableName = "ContractTemplates";

            PastelDatabaseConnection.PastelDataObject dat = null;
            TemplateEditDialog tf = null;

            // Amend and AddNew create dat and tf through the ref parameters; the dialog is then
            // shown for every action other than Delete.
            if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Amend)
                this.UpdateTemplate(e,ref dat,ref tf);
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.AddNew)
                this.AddNewTemplate(ref dat,ref tf);
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                // A template still referenced by any CustomerContracts row is not deleted, and the
                // method then returns null.
                if (!this.TemplateInUse(e.IDs[0]))
                {
                    result = _db.GetRowByID(e.IDs[0], tableName);
                    if (result != null)
                    {
                        DeleteByID(e, tableName);
                    }
                }
            }
            if (e.Action != SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {

                tf.ShowDialog();
                // Changes are written only when the dialog closed with Yes and the data object
                // reports changes; the first changed row is read before Update writes them.
                if (tf.CloseDialogResult == System.Windows.Forms.DialogResult.Yes && dat.ChangesMade())
                {
                    DataRow[] cRows = dat.GetChangedRows();
                    if (cRows.Length > 0)
                    {
                        result = cRows[0];
                    }
                    dat.Update();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the trimmed Description, or an empty string when no ContractTemplates row has
        /// this id.
        /// </summary>
        internal string GetTemplateName(int templateId)
        {
            string result = string.Empty;
            DataRow tRow = _db.GetRowByID(templateId, "ContractTemplates");
            if (tRow != null)
            {
                result = tRow["Description"].ToString().Trim();
            }
            return result;
        }

        //Test if template details are used in any contract
        private bool TemplateInUse(int id)
        {
            // Counts the contracts that point at the template; any count above zero blocks
            // deletion in TemplateSearchEditActionClicked.
            string sql = string.Format("Select Count(*) From CustomerContracts WHERE TemplateId = {0}", id);
            int count = _db.GetInt32(sql);
            return count > 0;
        }

        /// <summary>
        /// Deletes an array of id's from the nominated table
        /// </summary>
        /// <param name="e">Arguments holding the ids to delete</param>
        /// <param name="tableName">Table to delete from</param>
        private void DeleteByID(SearchEdit.SearchSelectionButtonClickedArgs e, string tableName, string iDColumnName = "ID")
        {
            // Runs one DELETE per id, in the order given. If one fails, the exception propagates
            // and the deletes already run stay done.
            int numDeleted = e.IDs.Count();
            for (int i = 0; i < numDeleted; i++)
            {
                string qry = string.Format("DELETE FROM {0} WHERE {1} = {2}", tableName, iDColumnName, e.IDs[i]);
                try
                {
                    _db.ExecuteNonQuery(qry);
                }
                catch (Exception error)
                {
                    throw error;
                }
            }
        }

        private void AddNewTemplate(ref PastelDatabaseConnection.PastelDataObject templateDataObject, ref TemplateEditDialog tf)
        {
            // The Top 1 select only gives the table its columns; the fetched row is cleared below,
            // so the dialog works on the default row alone.
            templateDataObject = NewContractTemplateDataObject("Select Top 1 * From ContractTemplates", "", true);
            DataRow row = NewDefaultTemplateRow(templateDataObject);
            templateDataObject.DataTable.Rows.Clear();
            templateDataObject.AddRow(row, -1);
            tf = new TemplateEditDialog(this, EditDialogBase.enmFormMode.fmAdd, templateDataObject);
        }

        private void UpdateTemplate(SearchEdit.SearchSelectionButtonClickedArgs e, ref PastelDatabaseConnection.PastelDataObject templateDataObject, ref TemplateEditDialog tf)
        {
            // Loads the first selected template only; with no update query, the data object uses
            // the whole-table select as its update text.
            string selectQuery = string.Format("Select Id,RTRIM(Code) Code,RTRIM(Description) Description, Invoice, Interval,Recur,BillDay,RecurMax,BillMonth From ContractTemplates Where Id = {0}", e.IDs[0]);
            templateDataObject = NewContractTemplateDataObject(selectQuery, "", false);
            templateDataObject.Fill("");
            tf = new TemplateEditDialog(this, EditDialogBase.enmFormMode.fmAmend, templateDataObject);
        }

        private void AddNewContract(ref PastelDatabaseConnection.PastelDataObject contractDataObject,string custCode,ref ContractEditDialog cf)
        {
            // Same pattern as AddNewTemplate: the Top 1 row supplies the columns, then it is
            // cleared so that only the default contract row remains.
            contractDataObject = NewContractDataObject("Select Top 1 * From CustomerContracts", "", true);
            DataRow row = NewDefaultContractRow(contractDataObject, custCode);
            contractDataObject.DataTable.Rows.Clear();
            contractDataObject.AddRow(row, -1);
            // The dialog also receives every template, with its computed texts, and a salesman
            // data object built by Customers with literal 50.
            PastelDatabaseConnection.PastelDataObject dat = this.NewContractTemplateDataObject("", "", true);
            Customers cu = new Customers(this.DatabaseConnection,HelpFilePath);
            PastelDatabaseConnection.PastelDataObject dBO1 = cu.NewSalesmanDataObject(true, "", _literals[50], "SalesmanMaster");
            cf = new ContractEditDialog(this, EditDialogBase.enmFormMode.fmAdd, contractDataObject, dat, dBO1);
            // A null customer code turns on customer selection in the dialog; with a code, the new
            // contract is tied to that customer.
            if (custCode == null)
            {
                cf.EnableCustomerSelection = true;
            }
        }

        private void UpdateContract(SearchEdit.SearchSelectionButtonClickedArgs e, ref PastelDatabaseConnection.PastelDataObject contractDataObject, ref ContractEditDialog cf)
        {
            // The select and the update are both keyed on the first selected id, so the dialog
            // edits exactly one contract, and its update text covers only that row.
            string selectQuery = string.Format("Select Id, CustCode,TemplateId,StartDate,EndDate,NextDate,RTRIM(SalesCode) SalesCode,RTRIM(Reference) Reference, LastInvoice," + 
            "LastInvoiceDate, NumInvoices,InvoicesLeft,Status,Blocked,UserId From CustomerContracts WHERE Id = {0}",e.IDs[0]);
            string updateQuery = string.Format("Select * From CustomerContracts WHERE Id = {0}", e.IDs[0]);
            contractDataObject = NewContractDataObject(selectQuery, updateQuery, true);
            PastelDatabaseConnection.PastelDataObject dat = NewContractTemplateDataObject("", "", true);
            Customers cu = new Customers(this.DatabaseConnection,HelpFilePath);
            PastelDatabaseConnection.PastelDataObject dBO1 = cu.NewSalesmanDataObject(true, "", _literals[50], "SalesmanMaster");
            cf = new ContractEditDialog(this, EditDialogBase.enmFormMode.fmAmend, contractDataObject, dat, dBO1);
        }

        /// <summary>
        /// Returns and indication whether a recurring invoice by a given number exists or not
        /// </summary>
        /// <param name="invoiceNumber">Recurring invoice number to test for</param>
        /// <returns>Indication whether recurring invoices number exists or not</returns>
        internal bool RecurringInvoiceExists(string invoiceNumber)
        {
            // The number is trimmed and its quotes doubled before the query runs; any database
            // error gives false, the same as a missing number.
            bool result = false;
            string qry = string.Format("Select Count(*) FROM HistoryHeader WHERE DocumentType = 203 AND DocumentNumber = '{0}'", SqlText(invoiceNumber.Trim()));
            try
            {
                result = _db.GetInt32(qry) > 0;
            }
            catch { }
            return result;
        }

        #endregion

        #region "Customer Contract Methods"

        public bool ShowGenerateContractInvoices()
        {
            bool result = false;
            try
            {
                // The ForceSalesCode03 inventory parameter is read as an integer; only the value 1
                // turns forcing on, and an unreadable value counts as 0.
                int forceSalesCode = 0;
                int.TryParse(Parms.GetParameter(_db, Parms.ParameterType.Inventory, "ForceSalesCode03").ToString(), out forceSalesCode);
                GenerateInvoicesForm tsh = new GenerateInvoicesForm(this);
                // ForceSalesCode is assigned before ShowDialog, so the form sees this value while
                // it is open.
                tsh.ForceSalesCode = forceSalesCode == 1;
                tsh.ShowDialog();
                // On cancel, contracts left at Status 1 by the batch are reversed, and this user's
                // temporary '$'-numbered documents are deleted, undoing what
                // CreateRecurringInvoices wrote.
                if (tsh.Cancelled)
                {
                    this.RollbackTempContracts();
                    this.DeleteTempRecurringInvoices(this._userId);
                }
                // True when the form closed without cancelling; exceptions are passed on to the
                // caller.
                result = !tsh.Cancelled;
            }
            catch (Exception err)
            {
                throw err;
            }
            return result;
        }

        internal bool IsDuplicateTemplateValue(string columnName,string value,int excludeId)
        {
            bool result = false;
            // columnName is placed in the SQL exactly as passed, while value has its quotes
            // doubled. Rows whose Id equals excludeId are ignored, so with excludeId 0, every row
            // with a nonzero Id is compared.
            string qry = string.Format("Select * From ContractTemplates where Id <> {0} AND {1} = '{2}'", excludeId, columnName, SqlText(value));
            DataTable dt = this._db.GetDataTable(qry);
            if (dt != null)
            {
                result = dt.Rows.Count > 0;
            }
            return result;
        }

        /// <summary>
        /// The default is a monthly schedule (GetNextInvoiceDate treats interval 2 as months)
        /// billed every month on day 1 and stopping after 12 invoices. BillMonth is 0, and Id is
        /// left unset for the row-change handler to assign.
        /// </summary>
        internal DataRow NewDefaultTemplateRow(PastelDatabaseConnection.PastelDataObject dataObject)
        {
            DataRow row = dataObject.NewRow();
            row["BillDay"] = 1;
            row["Description"] = string.Empty;
            row["BillMonth"] = 0;
            row["Interval"] = 2;
            row["Recur"] = 1;
            row["RecurMax"] = 12;
            row["Invoice"] = string.Empty;
            return row;
        }

        /// <summary>
        /// All three dates start as today. NumInvoices and InvoicesLeft both 0 form the pair shown
        /// as unlimited, and Status 0 keeps the contract out of any running batch.
        /// </summary>
        internal DataRow NewDefaultContractRow(PastelDatabaseConnection.PastelDataObject dataObject, string custCode)
        {
            DataRow row = dataObject.NewRow();
            row["CustCode"] = custCode;
            row["TemplateId"] = 0;
            row["StartDate"] = DateTime.Today;
            row["EndDate"] = DateTime.Today;
            row["NextDate"] = DateTime.Today;
            row["SalesCode"] = "";
            row["Reference"] = null;
            row["LastInvoice"] = null;
            row["NumInvoices"] = 0;
            row["InvoicesLeft"] = 0;
            row["Status"] = 0;
            row["Blocked"] = false;
            row["UserID"] = this._userId;
            return row;
        }

        /// <summary>
        /// Shows an edit form for the given customer's scheduled invoices
        /// </summary>
        /// <param name="custCode">Customer code to show invoices for</param>
        public void ShowEditCustomerScheduledInvoicesForm(string custCode)
        {
            // Loads the customer first, because its name and postal lines feed the delete
            // confirmation and the details panel. An unknown code raises an exception built from
            // literal 126 instead of opening the form.
            string selectQry = string.Format("Select CustomerCode, CustomerDesc,PostAddress01, PostAddress02, PostAddress03, PostAddress04," + 
                "PostAddress05 From CustomerMaster WHERE CustomerCode = '{0}'",SqlText(custCode));
            PastelDatabaseConnection.PastelDataObject dat = new PastelDatabaseConnection.PastelDataObject(selectQry, "");
            dat.Fill("");
            if (dat.DataTable.Rows.Count > 0)
            {
                string customerName = dat.GetStringColumnValue(dat.DataTable.Rows[0], "CustomerDesc").Trim();
                // Lists every contract of this customer joined to its template. The update query
                // covers all of the customer's contracts, and autoFill loads the rows before the
                // form is built.
                string xSelectQry = string.Format("select T1.Id, T1.CustCode, RTRIM(T2.Description) 'Description'," +
              "T2.Invoice, T1.StartDate, RTRIM(T1.Reference) Reference, T1.LastInvoice," +
              "T1.LastInvoiceDate, T1.NextDate,IF(T1.InvoicesLeft = 0 AND T1.NumInvoices = 0,'{0}',CONVERT(T1.InvoicesLeft,SQL_CHAR)) InvoicesLeft," +
              "T1.Blocked FROM CustomerContracts T1" +
              " INNER JOIN ContractTemplates T2 " +
              "ON T1.TemplateId = T2.Id " +
              "WHERE T1.CustCode = '{1}'",_literals[145],SqlText(custCode));
                string xUpdateQry = string.Format("Select * From CustomerContracts WHERE CustCode = '{0}'",SqlText(custCode));
                PastelDatabaseConnection.PastelDataObject dat2 = NewContractDataObject(xSelectQry, xUpdateQry,true);
                SearchEdit frmCustomerScheduledInvoices = new SearchEdit(_literals[57], dat2);
                frmCustomerScheduledInvoices.HelpFilePath = HelpFilePath;
                frmCustomerScheduledInvoices.HelpContextID = 1193;
                // ParentCode holds the customer code; ContractSearchEditActionClicked passes
                // e.ParentCode to AddNewContract when a new contract is added.
                frmCustomerScheduledInvoices.ParentCode = custCode;
                frmCustomerScheduledInvoices.DeletionProhibitedErrorText = _literals[51];
                frmCustomerScheduledInvoices.DescriptionColumnName = "Description";
                frmCustomerScheduledInvoices.ConfirmDeleteMessage = _literals[53] + " '" + customerName + "'";
                frmCustomerScheduledInvoices.ButtonNewCaption = _literals[89];//schedule invoice
                frmCustomerScheduledInvoices.ButtonDeleteCaption = _literals[55];
                frmCustomerScheduledInvoices.ButtonEditCaption = _literals[2];
                frmCustomerScheduledInvoices.ButtonExitCaption = _literals[4];
                frmCustomerScheduledInvoices.FunctionButtonGroupText = _literals[57];
                frmCustomerScheduledInvoices.GroupingButtonGroupText = _literals[77];
                frmCustomerScheduledInvoices.ButtonCancelGroupingText = _literals[75];
                //Setup the columns for the grid
                GridColumnCollection columns = new GridColumnCollection(frmCustomerScheduledInvoices.vwSelection);
                columns.Add(new GridColumn().NewGridColumn("Id", false));
                columns.Add(new GridColumn().NewGridColumn("Description", _literals[118]));// 'Template'
                columns.Add(new GridColumn().NewGridColumn("StartDate", false));
                columns.Add(new GridColumn().NewGridColumn("Reference", _literals[110]));// 'PO Number'
                columns.Add(new GridColumn().NewGridColumn("LastInvoice", false));
                columns.Add(new GridColumn().NewGridColumn("LastInvoiceDate", false));
                columns.Add(new GridColumn().NewGridColumn("NextDate", _literals[120],_pastelDateFormat));// 'Next invoice date'
                columns.Add(new GridColumn().NewGridColumn("InvoicesLeft", _literals[116]));// 'Invoices left'
                columns.Add(new GridColumn().NewGridColumn("Blocked", _literals[124]));// 'Complete'
                columns.Add(new GridColumn().NewGridColumn("Invoice", false));//Template Recurring invoice
                columns.Add(new GridColumn().NewGridColumn("CustCode", false));//Customer code
                frmCustomerScheduledInvoices.SpecificFormatGridColumns = columns;
             
                frmCustomerScheduledInvoices.CurrentRowEditAction += new SearchEdit.ActionEventHandler(ContractSearchEditActionClicked);
                // The lighter handler matches this grid's columns: it refreshes only Description
                // and InvoicesLeft, since there are no interval, recurrence or customer texts to
                // rebuild.
                frmCustomerScheduledInvoices.HandleSpecificChanges += new SearchEdit.SpecificChangesEventHandler(HandleContractRowSpecificChanges);
                frmCustomerScheduledInvoices.DetailsCaption = _literals[58];//'Cust'
                frmCustomerScheduledInvoices.ListCaption = _literals[57];//'Customer Schedules (peridiocal) Invoices'
                frmCustomerScheduledInvoices.DetailsText = this.GetDetailsText(dat);
                frmCustomerScheduledInvoices.SearchEditID = "ECSI";
                frmCustomerScheduledInvoices.UserID = this.UserId;
                frmCustomerScheduledInvoices.ShowDialog();
            }
            else
            {
                //raise error if there is no selected row
                Exception exc = new Exception(string.Format(_literals[126], custCode));
                throw exc;
            }
        }

        private string GetDetailsText(PastelDatabaseConnection.PastelDataObject dataObject)
        {
            // Formats "(code) name" followed by the five postal lines, each on its own line; any
            // failure, such as an empty table, gives an empty string.
            string result = string.Empty;
            try
            {
                DataRow custRow = dataObject.DataTable.Rows[0];
                result = "(" + custRow["CustomerCode"].ToString() + ") " + custRow["CustomerDesc"].ToString().Trim()
                    + "\n" + custRow["PostAddress01"].ToString().Trim() +
                    "\n" + custRow["PostAddress02"].ToString().Trim() +
                    "\n" + custRow["PostAddress03"].ToString().Trim() +
                    "\n" + custRow["PostAddress04"].ToString().Trim() +
                    "\n" + custRow["PostAddress05"].ToString().Trim();
            }
            catch { }
            return result;
        }

        private DataRow ContractSearchEditActionClicked(object sender, SearchEdit.SearchSelectionButtonClickedArgs e)
        {
            string tableName = "CustomerContracts";
            // Returns the deleted row, the single changed row of a saved edit, or null when
            // nothing was written.
            DataRow result = null;

            PastelDatabaseConnection.PastelDataObject dat = null;
            ContractEditDialog cf = null;

            if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Amend)
                this.UpdateContract(e,ref dat,ref cf);
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.AddNew)
                this.AddNewContract(ref dat,e.ParentCode,ref cf);
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                // The first selected row is read before deletion so it can be returned; DeleteByID
                // then removes every selected id.
                result = _db.GetRowByID(e.IDs[0], tableName);
                DeleteByID(e, tableName);
            }
            if (e.Action != SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                cf.ShowDialog();
                // Only a single changed row is saved. If the dialog changed no rows or several,
                // nothing is written and null is returned.
                if (cf.CloseDialogResult == System.Windows.Forms.DialogResult.Yes && dat.ChangesMade())
                {
                    DataRow[] cRows = dat.GetChangedRows();
                    if (cRows.Length == 1)
                    {
                        result = cRows[0];
                        dat.Update();
                    }
                }
            }
                return result;
        }

        /// <summary>
        /// interval is used directly as an array index, so it must lie inside the interval name
        /// array.
        /// </summary>
        internal string IntervalText(int interval)
        {
            return _intervalNameLiterals[interval];
        }

        /// <summary>
        /// Joins the count and the interval name with a space; for example, recurs 3 with interval
        /// 2 gives "3 " followed by interval name 2.
        /// </summary>
        internal string RecursEveryText(int interval, int recurs)
        {
            string result = string.Empty;
            result = recurs.ToString() + ' ' + _intervalNameLiterals[interval];
            return result;
        }

        /// <summary>
        /// Gives the same texts as the On column computed in SQL, except for daily schedules.
        /// Interval day gives an empty string, week the day name for billDay, month the number (or
        /// literal 12 for 32), and any other interval literal 148.
        /// </summary>
        internal string OnDayText(int interval, int billDay)
        {
            string result = string.Empty;
            if (interval == (int)enmIntervalType.intDay) result = string.Empty;
            else if (interval == (int)enmIntervalType.intWeek) result = _dayNameLiterals[billDay];
            else if (interval == (int)enmIntervalType.intMonth) result = (billDay == 32 ? _literals[12] : billDay.ToString()); //Last day of month literal
            else result = _literals[148]; //Anniversary literal '
            return result;
        }

        /// <summary>
        /// Builds a nested IF that maps BillMonth 0–10 to the matching month names; any other value
        /// falls through to the twelfth name.
        /// </summary>
        private string SQLMonthName()
        {
            return string.Format("IF(BillMonth=0,'{0}',IF(BillMonth=1,'{1}',IF(BillMonth=2,'{2}',IF(BillMonth=3,'{3}',IF(BillMonth=4,'{4}',IF(BillMonth=5,'{5}',IF(BillMonth=6,'{6}',IF(BillMonth=7,'{7}',IF(BillMonth=8,'{8}',IF(BillMonth=9,'{9}',IF(BillMonth=10,'{10}','{11}')))))))))))",
                _monthNameLiterals[0],
                _monthNameLiterals[1],
                _monthNameLiterals[2],
                _monthNameLiterals[3],
                _monthNameLiterals[4],
                _monthNameLiterals[5],
                _monthNameLiterals[6],
                _monthNameLiterals[7],
                _monthNameLiterals[8],
                _monthNameLiterals[9],
                _monthNameLiterals[10],
                _monthNameLiterals[11]);
        }

        /// <summary>
        /// Maps CT.Interval 0, 1 and 2 to recurrence literals 0–2 and every other value to literal
        /// 3; the CT alias ties it to the EditScheduledInvoices query.
        /// </summary>
        private string SQLIntervalName()
        {
            return string.Format("IF (CT.Interval = 0,'{0}',IF(CT.Interval=1,'{1}',IF(CT.Interval=2,'{2}','{3}')))", _recurrenceLiterals[0], _recurrenceLiterals[1], _recurrenceLiterals[2], _recurrenceLiterals[3]);
        }

        /// <summary>
        /// Produces the recurrence text in SQL; for example, Recur 2 with Interval 1 gives "2 "
        /// followed by interval name 1.
        /// </summary>
        private string SQLRecursEvery()
        {
            return string.Format("CONVERT(CT.Recur,SQL_CHAR) + ' '+  IF(CT.Interval = 0,'{0}',IF(CT.Interval=1,'{1}',IF(CT.Interval=2,'{2}','{3}')))",
                _intervalNameLiterals[0],
                _intervalNameLiterals[1],
                _intervalNameLiterals[2],
                _intervalNameLiterals[3]);
        }

        /// <summary>
        /// Shows literal 145 when both InvoicesLeft and NumInvoices are 0, and otherwise the
        /// remaining count as text; relies on the CC alias.
        /// </summary>
        private string SQLPerpetual()
        {
            return string.Format("IF(CC.InvoicesLeft=0 AND CC.NumInvoices=0,'{0}',CONVERT(CC.InvoicesLeft,SQL_CHAR))", _literals[145]);
        }

        /// <summary>
        /// BillDay 0–5 map to names 0–5, while 6 and any other value fall through to name 6.
        /// </summary>
        private string SQLDayName()
        {
            return string.Format("IF(CT.BillDay=0,'{0}',IF(BillDay=1,'{1}',IF(BillDay=2,'{2}',IF(BillDay=3,'{3}',IF(BillDay=4,'{4}',IF(BillDay=5,'{5}','{6}'))))))",
                _dayNameLiterals[0],
                _dayNameLiterals[1],
                _dayNameLiterals[2],
                _dayNameLiterals[3],
                _dayNameLiterals[4],
                _dayNameLiterals[5],
                _dayNameLiterals[6]);
        }

        public void EditScheduledInvoices(bool ShowMaximized, int screenWidth)
        {
            // Lists every contract with its customer, template and salesperson texts; the left
            // join keeps contracts whose sales code matches no salesman. Angle-bracket tokens are
            // placeholders for generated SQL fragments.
            string selectQry = "Select CC.Id, (RTRIM(CC.CustCode) + ' ' + RTRIM(CM.CustomerDesc)) Customer,RTRIM(CT.Description) Description,CC.StartDate,CC.NextDate," +
"RTRIM(CC.Reference) Reference,RTRIM(CC.SalesCode) SalesCode,RTRIM(SM.Description) SalesPerson,CC.LastInvoice,CC.LastInvoiceDate,<SQLPerpetual> InvoicesLeft,<SQLIntervalName> Interval,<SQLRecursEvery> Recurs,IF (CT.Interval = 0, '', " + 
"IF(CT.Interval=1,<SQLDayName>,IF(CT.Interval=2,IF(BillDay=32,'{0}',CONVERT(BillDay,SQL_CHAR)),'<Anniversary>'))) BillDay,CT.RecurMax,CT.Invoice,CC.Blocked " + 
"FROM CustomerContracts CC  " + //Last day of month
"Inner Join ContractTemplates CT ON CT.Id = CC.TemplateID " +
"Inner Join CustomerMaster CM ON CC.CustCode = CM.CustomerCode " +
"Left Join SalesmanMaster SM ON SM.Code = CC.SalesCode " +
" Order By CustCode,TemplateId";
            // All replacements run before string.Format, which then fills {0}, the only format
            // item left, with the last-day literal.
            selectQry = selectQry.Replace("<SQLPerpetual>", SQLPerpetual());
            selectQry = selectQry.Replace("<SQLIntervalName>", SQLIntervalName());
            selectQry = selectQry.Replace("<SQLRecursEvery>", SQLRecursEvery());
            selectQry = selectQry.Replace("<SQLMonthName>", SQLMonthName());
            selectQry = selectQry.Replace("<SQLDayName>", SQLDayName());
            selectQry = selectQry.Replace("<Anniversary>", _literals[148]);
            selectQry = string.Format(selectQry, _literals[12]);
            PastelDatabaseConnection.PastelDataObject dat = new PastelDatabaseConnection.PastelDataObject(selectQry, "");
            dat.Fill("");

            SearchEdit frmCustomerScheduledInvoices = new SearchEdit(_literals[141], dat);
            frmCustomerScheduledInvoices.HelpFilePath = HelpFilePath;
            frmCustomerScheduledInvoices.HelpContextID = 1193;

            // Either maximizes the form or sets its width to screenWidth; the width is not set
            // when the form is maximized.
            if (ShowMaximized)
                frmCustomerScheduledInvoices.WindowState = FormWindowState.Maximized;
            else
                frmCustomerScheduledInvoices.Width = screenWidth;

            GridColumnCollection columns = new GridColumnCollection(frmCustomerScheduledInvoices.vwSelection);
            columns.Add(new GridColumn().NewGridColumn("Id",false));
            columns.Add(new GridColumn().NewGridColumn("Customer", _literals[114]));//Customer
            columns.Add(new GridColumn().NewGridColumn("Description", _literals[108]));//Schedule
            columns.Add(new GridColumn().NewGridColumn("StartDate", false));//'Start Date'
            columns.Add(new GridColumn().NewGridColumn("NextDate", _literals[117], _pastelDateFormat));// 'Next Date'
            columns.Add(new GridColumn().NewGridColumn("Reference", _literals[110]));//'PO Number'
            columns.Add(new GridColumn().NewGridColumn("SalesCode", false));
            columns.Add(new GridColumn().NewGridColumn("SalesPerson", _literals[159]));// 'Salesperson'
            columns.Add(new GridColumn().NewGridColumn("LastInvoice", false));
            columns.Add(new GridColumn().NewGridColumn("LastInvoiceDate", false));
            columns.Add(new GridColumn().NewGridColumn("InvoicesLeft", _literals[116]));//'Invoices Left'
            columns.Add(new GridColumn().NewGridColumn("Interval", false));
            columns.Add(new GridColumn().NewGridColumn("Recurs", _literals[27]));//'Recurs'
            columns.Add(new GridColumn().NewGridColumn("BillDay", _literals[28]));//'On'
            columns.Add(new GridColumn().NewGridColumn("RecurMax", false));
            columns.Add(new GridColumn().NewGridColumn("Invoice", _literals[26]));//'Document'
            columns.Add(new GridColumn().NewGridColumn("Blocked", _literals[124]));//'Complete'
            frmCustomerScheduledInvoices.SpecificFormatGridColumns = columns;

            frmCustomerScheduledInvoices.DescriptionColumnName = "Description";
            frmCustomerScheduledInvoices.DescriptionColumnName2 = "Customer";
            frmCustomerScheduledInvoices.CurrentRowEditAction += new SearchEdit.ActionEventHandler(ContractSearchEditActionClicked);
            // This handler rebuilds every computed column of an edited row, as this grid shows
            // interval, recurrence, customer and salesperson texts.
            frmCustomerScheduledInvoices.HandleSpecificChanges += new SearchEdit.SpecificChangesEventHandler(HandleContractRowChanges2);
            frmCustomerScheduledInvoices.ConfirmDeleteMessage = _literals[53] + " '{1}'";
            frmCustomerScheduledInvoices.ButtonNewCaption = _literals[89];//schedule
            frmCustomerScheduledInvoices.ButtonEditCaption = _literals[2];
            frmCustomerScheduledInvoices.ButtonDeleteCaption = _literals[55];
            frmCustomerScheduledInvoices.ButtonExitCaption = _literals[4];
            frmCustomerScheduledInvoices.FunctionButtonGroupText = _literals[108];
            frmCustomerScheduledInvoices.AllowMultiSelect = true;
            frmCustomerScheduledInvoices.ButtonCancelGroupingText = _literals[75];
            frmCustomerScheduledInvoices.GroupingButtonGroupText = _literals[77];
            frmCustomerScheduledInvoices.TooManyRowsSelectedMessageText = _literals[144];
            frmCustomerScheduledInvoices.ExcelButtonCaption = _literals[151];
            frmCustomerScheduledInvoices.PrintButtonCaption = _literals[152];
            frmCustomerScheduledInvoices.ShowExcelButton = true;
            frmCustomerScheduledInvoices.ShowPrintButton = true;
            frmCustomerScheduledInvoices.ExcelFileName = "ScheduledInvoices"; //default filename
            frmCustomerScheduledInvoices.ExportGroupCaption = _literals[153];
            frmCustomerScheduledInvoices.SearchEditID = "ESI";
            frmCustomerScheduledInvoices.UserID = this.UserId;
            frmCustomerScheduledInvoices.ShowDialog();
        }

        internal string SelectRecurringInvoice(PastelDatabaseConnection.PastelDataObject dboRecurringInvoices)
        {
            string result = string.Empty;
            SelectionForm tsh = new SelectionForm(dboRecurringInvoices);
            tsh.HelpFilePath = HelpFilePath;
            tsh.HelpContextID = 1194;
            // Rows are grouped by invoice number, so each document's lines appear under one
            // heading, and the code handed back is the invoice number.
            tsh.CodeColumn = "Invoice";
            tsh.GroupColumn = tsh.CodeColumn;
            tsh.Text = _literals[140];//'Select the recurring invoice on which to base the scheduled invoice
            GridColumnCollection columns = new GridColumnCollection(tsh.vwLookup);
            // The first mask passes override 0, which keeps SellDecimals in force; the second
            // forces two places. CurrencyFormatInfo supplies the separators and symbol used with
            // them.
            string noDecimals = this.CurrencyFormatString("", 0);
            string twoDecimals = this.CurrencyFormatString("", 2);
            columns.Add(new GridColumn().NewGridColumn("Invoice", _literals[105]));//'Invoice No'
            NumberFormatInfo homeFormat = this.CurrencyFormatInfo();
            columns.Add(new GridColumn().NewGridColumn("Total", _literals[100], homeFormat, twoDecimals));//'Total'
            columns.Add(new GridColumn().NewGridColumn("InclusivePrice", _literals[101], homeFormat, noDecimals));//'Price'
            columns.Add(new GridColumn().NewGridColumn("ItemCode", _literals[102]));//'Item Code'
            columns.Add(new GridColumn().NewGridColumn("Description", _literals[103]));//'Item Description'
            // A zero QtyDecimals is stored back as 1, so the quantity mask has at least one
            // decimal place; for example, 3 gives "0.000".
            if (QtyDecimals == 0) QtyDecimals = 1;
            string noDecimals1 = new String ('0', QtyDecimals);
            columns.Add(new GridColumn().NewGridColumn("Qty", _literals[104], "0." +noDecimals1));//'Quantity'
            tsh.SpecificFormatGridColumns = columns;
            tsh.ExpandAllGroups = true;
            tsh.AcceptButtonCaption = _literals[6];
            tsh.CloseButtonCaption = _literals[7];
            tsh.ShowDialog();
            // Returns the chosen invoice number, or an empty string when the form returned no
            // code.
            if (tsh.Code != string.Empty)
            {
                result = tsh.Code;
            }
            return result;
        }

        /// <summary>
        /// Fills the four caption fields with the literals the template grid columns use: 33 for
        /// Interval, 27 for Recur, 34 for RecurMax and 28 for On.
        /// </summary>
        private ContractTemplateGridLiterals DefaultTemplateGridLits()
        {
            ContractTemplateGridLiterals lits = new ContractTemplateGridLiterals();
            lits.Interval = _literals[33];
            lits.Recur = _literals[27];
            lits.RecurMax = _literals[34];
            lits.On = _literals[28];
            return lits;
        }

        /// <summary>
        /// Overload that builds a fresh interval lookup table before doing the same setup.
        /// </summary>
        internal void SetupContractTemplatesGrid(GridControl grdTemplates,PastelDatabaseConnection.PastelDataObject contractTemplateDataObject)
        {
            GridView gridView = (GridView)grdTemplates.DefaultView;
            SetupContractTemplatesGrid(grdTemplates,  contractTemplateDataObject, IntervalTypesTable());
        }

        /// <summary>
        /// The grid view must expose Interval and On columns. Interval cells store the numeric Id
        /// and display its Description, and On is moved to visible position 5.
        /// </summary>
        internal void SetupContractTemplatesGrid(GridControl grid, PastelDatabaseConnection.PastelDataObject templatesObject, DataTable dtIntervals)
        {
            RepositoryItemLookUpEdit cmbInterval = new RepositoryItemLookUpEdit();
            cmbInterval.DataSource = dtIntervals;
            cmbInterval.DisplayMember = "Description";
            cmbInterval.ValueMember = "Id";
            cmbInterval.PopulateColumns();
            cmbInterval.Columns["Id"].Visible = false;

            grid.DataSource = templatesObject.DataTable;
            GridView gridView = (GridView)grid.DefaultView;
            gridView.Columns["Interval"].ColumnEdit = cmbInterval;
            gridView.BestFitColumns();
            gridView.Appearance.Row.BackColor = System.Drawing.Color.WhiteSmoke;
            gridView.Appearance.FocusedCell.BackColor = System.Drawing.Color.Lavender;
            gridView.Columns["On"].VisibleIndex = 5;
        }

        /// <summary>
        /// Deletes the nominated customers on the schedule for a particular template
        /// </summary>
        /// <param name="selectedCustomers">Customers whom to delete</param>
        /// <param name="templateId">Template id to check for</param>
        /// <param name="numDeleted">Number of selected contracts actually deleted</param>
        internal void DeleteCustomerContracts(DataRow[] selectedCustomers,int templateId,out int numDeleted)
        {
            // Builds one IN list from the Code column of every selected row, each value trimmed
            // and passed through SngQt. The matches are counted first, then the same text is
            // reused as a DELETE, so numDeleted is the count taken just before deletion.
            string qry = string.Format("SELECT Count(*) FROM CustomerContracts WHERE TemplateID = {0} AND CustCode IN (",templateId);
            string customers = qry;
            foreach (DataRow row in selectedCustomers)
            {
                customers += row["Code"].ToString().Trim().SngQt() + ",";
            }
            // Drops the trailing comma and closes the list, which yields a valid list only when
            // selectedCustomers holds at least one row.
            customers = customers.Substring(0, customers.Length - 1) + ")";
            int result = _db.RowCount(customers);
            // Replacing "SELECT Count(*)" with "DELETE" gives "DELETE FROM CustomerContracts WHERE
            // ...", so the rows deleted use exactly the filter that was counted.
            customers = customers.Replace("SELECT Count(*)", "DELETE");
            _db.ExecuteNonQuery(customers);
            numDeleted = result;
        }

        /// <summary>
        /// Links or unlinks scheduled contract for the selected customers.
        /// </summary>
        /// <param name="selectedCustomers">Selected customers to link or remove</param>
        /// <param name="templateId">Relevant contract template</param>
        /// <param name="startDate">Calculated start date for schedule</param>
        /// <param name="endDate">Calculated end date for schedule</param>
        /// <param name="salesCode">Sales code to asssign</param>
        /// <param name="reference">Reference (PO Number) to assign</param>
        /// <param name="updateMode">Indication of mode in which to link (Add only, Modify only, Add/Modify)</param>
        /// <param name="numMods">Number of modifications made</param>
        /// <param name="numNew">Number of additions made</param>
        /// <param name="numSkipped">Number of existing records skipped</param>
        internal void LinkUnlinkScheduledInvoices(DataRow[] selectedCustomers, int templateId,DateTime startDate, 
            DateTime endDate, string salesCode, string reference,RecurringInvoices.enmCreateContractMode updateMode, 
            int interval, int recur, int recurMax, out int numMods, out int numNew, out int numSkipped)
        {
            int modifiedCount = 0;
            int addedCount = 0;
            int skippedCount = 0;
            // Loads all of the template's contracts once, so each customer is matched in memory
            // and every addition and change is written by the single Update at the end.
            string selectQry =string.Format("Select Id, CustCode,TemplateId,StartDate,EndDate,NextDate, RTRIM(SalesCode) SalesCode,RTRIM(Reference) Reference, LastInvoice," +
                "LastInvoiceDate, NumInvoices,InvoicesLeft,Status,Blocked, UserId From CustomerContracts Where TemplateId = {0}", templateId);
            string updateQry = string.Format("select * from CustomerContracts Where TemplateId = {0}", templateId);
            PastelDatabaseConnection.PastelDataObject contracts = new PastelDatabaseConnection.PastelDataObject(selectQry, updateQry);
            contracts.Fill("");
            foreach (DataRow customer in selectedCustomers)
            {
                string custCode = customer["CustomerCode"].ToString();
                // When no contract exists, GetContractRow returns a new row whose empty TemplateId
                // parses to 0, and that 0 marks the customer as not yet linked.
                DataRow contract = this.GetContractRow(contracts, custCode, templateId);
                int contractTemplateId = 0;
                int.TryParse(contract["TemplateId"].ToString(), out contractTemplateId);
                // ccmAddOnly adds missing contracts and counts existing ones as skipped.
                // ccmModifyOnly changes existing ones and ignores missing ones without counting
                // them. ccmAddModify does both, and ccmDelete, matching neither exclusion, behaves
                // the same way here.
                if (contractTemplateId == 0 && updateMode != enmCreateContractMode.ccmModifyOnly)
                {
                    DataRow newContract = contracts.NewRow();
                    newContract["CustCode"] = custCode;
                    newContract["TemplateId"] = templateId;
                    newContract["StartDate"] = startDate;
                    newContract["EndDate"] = endDate;
                    newContract["NextDate"] = startDate;
                    newContract["SalesCode"] = salesCode;
                    newContract["Reference"] = reference;
                    newContract["LastInvoice"] = string.Empty;
                    // NumInvoices and InvoicesLeft both take recurMax, so a recurMax of 0 gives
                    // the zero pair shown as unlimited; NextDate starts at startDate.
                    newContract["NumInvoices"] = recurMax;
                    newContract["Status"] = 0;
                    newContract["InvoicesLeft"] = recurMax;
                    newContract["Blocked"] = 0;
                    newContract["UserID"] = _userId;
                    contracts.AddRow(newContract, -1);
                    addedCount++;
                }
                if (contractTemplateId != 0 && updateMode != enmCreateContractMode.ccmAddOnly)
                {
                    // Existing contracts keep their NextDate, invoice counts and Status; only the
                    // dates, sales code, reference and user are replaced.
                    contract["StartDate"] = startDate;
                    contract["EndDate"] = endDate;
                    contract["SalesCode"] = salesCode;
                    contract["Reference"] =reference;
                    contract["UserID"] = _userId;
                    contract.EndEdit(); //not actually write to the db here
                    ++modifiedCount;
                }
                if (contractTemplateId != 0 && updateMode == enmCreateContractMode.ccmAddOnly)
                {
                    ++skippedCount;
                }

            }
            // Writes every added and edited row in one pass; the out counts are assigned only
            // after it succeeds.
            contracts.Update();
            numMods = modifiedCount;
            numNew = addedCount;
            numSkipped = skippedCount;
        }

        /// <summary>
        /// Tests if the selected customer already has this schedule
        /// </summary>
        /// <param name="custCode">Customer code to test for</param>
        /// <param name="templateId">Contract template to test for</param>
        /// <returns>Boolean indication whether this customer has this contract or not</returns>
        internal bool ContractExists(string custCode,int templateId)
        {
            // Quotes in the customer code are doubled; a failing query counts as 0, so the result
            // is false.
            string qry = string.Format("Select Count(*) from CustomerContracts where CustCode = '{0}' and TemplateId = {1}", SqlText(custCode), templateId);
            int result = 0;
            try
            {
                result = _db.GetInt32(qry);
            }
            catch
            {
                
            }
            return result > 0;
        }

        /// <summary>
        /// Gets the contract row with the appropriate TemplateId if it exists.
        /// If not, returns a new row to allow for the addition of the required record.
        /// </summary>
        /// <param name="contracts">Existing contract rows</param>
        /// <param name="custCode">Customer code to test for</param>
        /// <param name="templateId">Contract template to test for</param>
        /// <returns>Existing contract row, or a new row for addition if it does not exist</returns>
        internal DataRow GetContractRow(PastelDatabaseConnection.PastelDataObject contracts,string custCode, int templateId)
        {
            DataRow result = null;
            string filter = "CustCode = '{0}' AND TemplateId = {1}";
            filter = string.Format(filter, custCode, templateId);
            DataRow[] rows = contracts.Select(filter);
            // GetUpperBound(0) is 0 only for exactly one match; no match (upper bound -1) or
            // several matches give a new empty row instead.
            if (rows.GetUpperBound(0) == 0)
            {
                result = rows[0];
            }
            else
            {
                result = contracts.NewRow();
            }
            return result;
        }

        /// <summary>
        /// Shows an interface allowing for the selection of templates and customers so that a batch of contracts can be defined.
        /// </summary>
        public void ShowLinkUnlinkScheduledInvoicesForm(int top)
        {
            // Loads every template with the default query, so the form receives the computed On
            // and RecurMax texts.
            PastelDatabaseConnection.PastelDataObject dat = this.NewContractTemplateDataObject("", "", true);
            ShowLinkUnlinkScheduledInvoicesForm(dat, top);
        }

        internal void ShowLinkUnlinkScheduledInvoicesForm(PastelDatabaseConnection.PastelDataObject contractTemplateDataObject, int top = 0)
        {
            // Always built in multi-template mode, since singleTemplateMode is passed as false.
            LinkUnlinkScheduledInvoicesForm frmLinkUnlinkContracts = this.NewLinklUnlinkScheduledInvoicesForm(false);
            frmLinkUnlinkContracts.TemplatesDataObject = contractTemplateDataObject;
            frmLinkUnlinkContracts.ShowDialog();
            if (top != 0) frmLinkUnlinkContracts.Top = top;
        }

        internal void ShowContractChangeMessage(int rowsAdded, int rowsModified, int rowsSkipped,int rowsDeleted)
        {
            string contractMessage = string.Empty;
            // A delete count takes precedence: the message then reports only deletions. Otherwise
            // it reports additions and, when there are any, the skipped customers on a second
            // line.
            if (rowsDeleted > 0)
            {
                contractMessage = string.Format(_literals[59], rowsDeleted);// "Deleted scheduled invoice for {0} customers.";
            }
            else
            {
                contractMessage = string.Format(_literals[60], rowsAdded);// "Added scheduled invoice for {0} customers.";
                if (rowsSkipped > 0)
                {
                    contractMessage += "\n" + string.Format(_literals[99], rowsSkipped);
                }
            }
            MessageBox.Show(contractMessage,
                    _literals[61], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private LinkUnlinkScheduledInvoicesForm NewLinklUnlinkScheduledInvoicesForm(bool singleTemplateMode)
        {
            Customers cust = new Customers(this._db,HelpFilePath);
            // Selects only home-currency, non-cash customers, with a Selected bit column that
            // starts false on every row.
            string selectQry = "Select RTRIM(CustomerCode) CustomerCode, RTRIM(CustomerDesc) CustomerDesc,RTRIM(CCDesc) CCDesc, CreateDate, RTRIM(UserDefined01) UserDefined01," +
                "RTRIM(UserDefined02) UserDefined02, RTRIM(UserDefined03) UserDefined03,RTRIM(UserDefined04) UserDefined04, RTRIM(UserDefined05) UserDefined05, CONVERT(Blocked,SQL_BIT) Blocked," +
                "CONVERT(0, SQL_BIT) 'Selected' FROM CustomerMaster Left Join CustomerCategories ON CustomerMaster.Category = CustomerCategories.CCCode WHERE CurrencyCode = 0 AND CashAccount = 0";

            PastelDatabaseConnection.PastelDataObject dat = cust.NewCustomersDataObject(selectQry, "",false);
            
            dat.Fill("");
            
            // This SelectionForm is never shown; it only sets up the lookup grid, which is then
            // handed to the link form.
            SelectionForm tsh = new SelectionForm(dat);
            tsh.HelpFilePath = HelpFilePath;
            tsh.HelpContextID = 1194;
            tsh.SetControlProperties();
            tsh.CodeColumn = string.Empty;
            LinkUnlinkScheduledInvoicesForm frmLinkUnlinkContracts = new LinkUnlinkScheduledInvoicesForm(this);
            // The view is made editable, then each column except Selected is locked, so Selected
            // is the only cell a user can change.
            tsh.vwLookup.OptionsBehavior.Editable = true;
            tsh.vwLookup.Columns["CustomerCode"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["CustomerCode"].Caption = Literals[136];
            tsh.vwLookup.Columns["CustomerDesc"].Caption = Literals[58];
            tsh.vwLookup.Columns["CCDesc"].Caption = Literals[160];
            tsh.vwLookup.Columns["CreateDate"].Caption = Literals[161];
            tsh.vwLookup.Columns["UserDefined01"].Caption = Literals[162];
            tsh.vwLookup.Columns["UserDefined02"].Caption = Literals[163];
            tsh.vwLookup.Columns["UserDefined03"].Caption = Literals[164];
            tsh.vwLookup.Columns["UserDefined04"].Caption = Literals[165];
            tsh.vwLookup.Columns["UserDefined05"].Caption = Literals[166];
            tsh.vwLookup.Columns["Blocked"].Caption = Literals[124];
            tsh.vwLookup.Columns["Selected"].Caption = Literals[119];
            tsh.vwLookup.Columns["CustomerDesc"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["CCDesc"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["CreateDate"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["CreateDate"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["CreateDate"].DisplayFormat.FormatType  = FormatType.Custom;
            tsh.vwLookup.Columns["CreateDate"].DisplayFormat.FormatString = _pastelDateFormat; 
            tsh.vwLookup.Columns["UserDefined01"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["UserDefined02"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["UserDefined03"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["UserDefined04"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["UserDefined05"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["Blocked"].OptionsColumn.AllowEdit = false;
            tsh.vwLookup.Columns["Selected"].OptionsColumn.AllowEdit = true;
            tsh.vwLookup.OptionsSelection.MultiSelect = true;
            tsh.SelectedColumnName = "Selected";
            tsh.AutoSelectSelectedRows = true;
            // The lookup grid control is assigned to the link form's CustomerSelectionGrid and
            // docked to fill its container.
            frmLinkUnlinkContracts.CustomerSelectionGrid = tsh.grdLookup;
            frmLinkUnlinkContracts.CustomerSelectionGrid.Dock = DockStyle.Fill;
            frmLinkUnlinkContracts.SingleTemplateOnly = singleTemplateMode;
            tsh.AcceptButtonCaption = Literals[6];
            tsh.CloseButtonCaption = Literals[7];

            return frmLinkUnlinkContracts;
        }

        /// <summary>
        /// Gets the next invoice date for the contract based on an input start date, interval, number of intervals and billing day.
        /// </summary>
        /// <param name="fromDate">Date from which the next date is to be calculated - eg.. the last invoiced date</param>
        /// <param name="interval">0(day) 1(week) 2(month) 3(year)</param>
        /// <param name="recur">Every n</param>
        /// <param name="billDay">Day of the month or for weeks, day of the week or for month 32 for last day</param>
        /// <returns>The next billing date</returns>
        internal DateTime GetNextInvoiceDate(DateTime fromDate, int interval, int recur, int billDay)
        {
            // Only monthly schedules use billDay; daily, weekly and yearly steps keep fromDate's
            // day, so recur 2 weekly from a Tuesday gives the Tuesday 14 days later.
            DateTime result = DateTime.Today;
            
            switch (interval)
            {
                case 0: //Days         
                    result = fromDate.AddDays(recur);
                    break;
                case 1://Weeks
                    result = fromDate.AddDays(recur * 7);
                    break;
                case 2://Months
                    // AddMonths clamps to the last valid day before billDay is applied; for
                    // example, from the 31st into a 30-day month it lands on the 30th.
                    result = fromDate.AddMonths(recur);
                    // For billDay 32 the result is pushed to the last day of its month, so 28 Feb
                    // plus one month gives 31 Mar rather than 28 Mar. Other billDay values set the
                    // day, clamped to the month's length.
                    if (billDay == 32)
                    {
                        result = new DateTime(result.Year, result.Month, DateTime.DaysInMonth(result.Year, result.Month));
                    }
                    else if (billDay >= 1 && billDay <= 31)
                    {
                        result = new DateTime(result.Year, result.Month, Math.Min(billDay, DateTime.DaysInMonth(result.Year, result.Month)));
                    }
                    break;
                case 3://Years
                    result = fromDate.AddYears(recur);
                    break;
                // Any interval outside 0–3 advances a single day.
                default:
                    result = fromDate.AddDays(1);
                    break;
            }
            return result;
        }

        internal void SetStartDateList(ComboBoxEdit combo, DateTime startDate, int interval, int recur)
        {
            // Offers dates around startDate: ±30 days, ±56 weeks, ±12 months or ±2 years, giving
            // 61, 113, 25 or 5 entries. An unknown interval gives only startDate itself.
            DateTime date = startDate;
            int upper = 0;
            int lower = 0;
            if (interval == (int)enmIntervalType.intDay)
            {
                lower = -30;
                upper = 30;
            }
            else if (interval == (int)enmIntervalType.intWeek)
            {
                lower = -56;
                upper = 56;
            }
            else if (interval == (int)enmIntervalType.intMonth)
            {
                lower = -12;
                upper = 12;
            }
            else if (interval == (int)enmIntervalType.intYear)
            {
                lower = -2;
                upper = 2;
            }
            for (int i = lower; i <= upper; i++)
            {
                if (interval == (int)enmIntervalType.intDay)
                {
                    date = startDate.AddDays(i);
                }
                else if (interval == (int)enmIntervalType.intWeek)
                {
                    date = startDate.AddDays(i * 7);
                }
                else if (interval == (int)enmIntervalType.intMonth)
                {
                    date = startDate.AddMonths(i);
                }
                else if (interval == (int)enmIntervalType.intYear)
                {
                    date = startDate.AddYears(i);
                }
                // Items are appended without clearing, so a caller refilling the combo must clear
                // it first. The entry for offset 0 is selected by its position as the last item
                // added.
                combo.Properties.Items.Add(date.ToString(_pastelDateFormat));
                if (i == 0)
                    combo.SelectedIndex = combo.Properties.Items.Count - 1; //The default would be the current date
                    
            }
        }

        /// <summary>
        /// Gets the start and end dates for the recurring invoice template dependant on when the current date is
        /// and when the interval is.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="recurMax"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        internal void SetStartEndDates(int interval, int recurMax, int billDay,int billMonth,ref DateTime startDate, out DateTime endDate)
        {
            // For daily and weekly schedules, startDate is recomputed from today; for monthly and
            // yearly ones, the passed value is used. endDate is startDate plus recurMax intervals,
            // so recurMax 0 gives endDate equal to startDate. An unknown interval keeps startDate
            // and sets endDate to today.
            DateTime today = DateTime.Today;
            endDate = today;
            if (interval == (int)enmIntervalType.intDay)
            {
                startDate = today;
                endDate = startDate.AddDays(recurMax);
            }
            else if (interval == (int)enmIntervalType.intWeek)
            {
                // Counts the days until the next billDay weekday, today included; for example,
                // today Friday (5) and billDay Monday (1) give (1 − 5 + 7) % 7 = 3, and when today
                // is billDay the result is 0.
                int days = (billDay - (int)today.DayOfWeek + 7) % 7;
                startDate = today.AddDays(days);
                endDate = startDate.AddDays(recurMax * 7);
            }
            else if (interval == (int)enmIntervalType.intMonth)
            {
                // The day within startDate's own month is replaced: 32 means the last day, and
                // other values are clamped to the month's length, so 31 in a 30-day month gives
                // the 30th.
                if (billDay == 32)
                {
                    startDate = new DateTime(startDate.Year, startDate.Month, DateTime.DaysInMonth(startDate.Year, startDate.Month));
                }
                else
                {
                    int daysInMonth = DateTime.DaysInMonth(startDate.Year, startDate.Month);
                    if (billDay > daysInMonth) billDay = daysInMonth;
                    startDate = new DateTime(startDate.Year, startDate.Month, billDay);
                }
                // A resulting date before today is moved on by a single month.
                if (startDate < today)
                {
                    startDate = startDate.AddMonths(1);
                }
                endDate = startDate.AddMonths(recurMax);
            }
            else if (interval == (int)enmIntervalType.intYear)
            {
                // Yearly schedules keep startDate as passed and cap recurMax at 100 years before
                // computing endDate.
                if (recurMax > 100)
                {
                    recurMax = 100;
                }
                endDate = startDate.AddYears(recurMax);
            }
        }

        internal DataTable NewErrorTable()
        {
            // Five string columns: ID plus four named by literals 23, 136, 137 and 138. Those
            // literals must differ from each other and from "ID", or adding the columns throws a
            // DuplicateNameException.
            return new DataTable("Errors") 
            { 
                Columns = {{"ID", System.Type.GetType("System.String")},
                {_literals[23], System.Type.GetType("System.String")}, {_literals[136], System.Type.GetType("System.String")},
                {_literals[137], System.Type.GetType("System.String")},{_literals[138], System.Type.GetType("System.String")}}}; //Description//Customer//Value//Issue
        }

        internal DataRow NewErrorRow(DataTable dt,string id, string description, string pertainsTo, string value, string errorText)
        {
            // Columns are addressed by the same literals as in NewErrorTable, so the literal array
            // must not change between creating the table and adding rows.
            DataRow row = dt.NewRow();
            row["ID"] = id;
            row[_literals[23]] = description;//Description
            row[_literals[136]] = pertainsTo;//Customer
            row[_literals[137]] = value; //Value
            row[_literals[138]] = errorText;//Issue
            return row;
        }

        /// <summary>
        /// Creates a batch of recurring invoices in Historical (Processed) documents
        /// </summary>
        /// <param name="contractRows">Contract rows to create from</param>
        /// <param name="errorTable">Datatable to populate with any encountered errors</param>
        /// <returns>Number of successfully generated recurring invoices </returns>
        internal int CreateRecurringInvoices(DataRow[] contractRows,bool forceSalesCode,ref DataTable errorTable)
        {
            // result counts successful copies and also numbers the temporary documents, so their
            // numbers run consecutively from 00000 within each call.
            int result = 0;
            int contractId = 0;
            int interval = 0;
            int recur = 0;
            int billDay = 0;
            string newDocNum = string.Empty;
            string sourceDocNum = string.Empty;
            string newCustCode = string.Empty;
            string newReference = string.Empty;
            string salesCode = string.Empty;
            DateTime scheduleNextDate = DateTime.Today;
            Customers cust = new Customers(this._db,HelpFilePath);
            try
            {
                foreach (DataRow cr in contractRows)
                {
                    // TryParse writes 0 or DateTime.MinValue on failure, so no value carries over
                    // from the previous contract row.
                    int.TryParse(cr["Id"].ToString(), out contractId);
                    int.TryParse(cr["Interval"].ToString(), out interval);
                    int.TryParse(cr["Recur"].ToString(), out recur);
                    int.TryParse(cr["BillDay"].ToString(), out billDay);
                    DateTime.TryParse(cr["NextDate"].ToString(), out scheduleNextDate);
                    // Invalid rows only add error rows and are skipped; one contract can add
                    // several errors.
                    bool valid = this.ValidateContractRowForCreation(ref errorTable, cr,forceSalesCode);
                    if (valid)
                    {
                        newCustCode = cr["CustCode"].ToString().Trim();
                        sourceDocNum = cr["RecurringInvoice"].ToString().Trim();
                        // Temporary number: the user id with at least two digits, '$', then five
                        // digits, so user 3's third copy is "03$00002". The '$' keeps these copies
                        // out of the recurring invoice list and lets DeleteTempRecurringInvoices
                        // find them.
                        newDocNum = this._userId.ToString("00") + '$' + result.ToString("00000");
                        newReference = cr["Reference"].ToString().Trim();
                        salesCode = cr["SalesCode"].ToString().Trim();
                        List<ProcedureParameter> parms = new List<ProcedureParameter>();
                        parms.Add(new ProcedureParameter() { Name = "SourceDocNum", Value = sourceDocNum });
                        parms.Add(new ProcedureParameter() { Name = "NewDocNum", Value = newDocNum });
                        parms.Add(new ProcedureParameter() { Name = "NewCustCode", Value = newCustCode });
                        parms.Add(new ProcedureParameter() { Name = "NewRef", Value = newReference });
                        parms.Add(new ProcedureParameter() { Name = "UserID", Value = this._userId });
                        parms.Add(new ProcedureParameter() { Name = "Salesman", Value = salesCode });
                        // The contract id is passed in the Period parameter, and DDate and
                        // ClosingDate both take the contract's NextDate.
                        parms.Add(new ProcedureParameter() { Name = "Period", Value = contractId});
                        parms.Add(new ProcedureParameter() { Name = "DDate", Value = scheduleNextDate });
                        parms.Add(new ProcedureParameter() { Name = "ClosingDate", Value = scheduleNextDate });
                        this._db.ExecuteStoredProcedure("spCopyDocument", parms);
                        // Each contract is advanced right after its copy, so if a later row fails,
                        // the contracts already done remain at Status 1 for RollbackTempContracts
                        // to reverse.
                        this.UpdateContractsRecord(contractId, interval, recur, billDay,newDocNum,scheduleNextDate);
                        result++;
                    }
                }
            }
            catch(Exception err)
            {
                throw err;
            }
            finally
            {
                cust = null;
            }
            return result;
        }

        private bool ValidateContractRowForCreation(ref DataTable errorTable, DataRow contractRow,bool forceSalesCode)
        {
            // Every check runs and adds its own error row instead of stopping at the first
            // failure; the result is false when any check failed.
            bool result = true;
            string custCode = string.Empty;
            int contractId = 0;
            string salesCode = string.Empty;
            int period = 0;
            Customers cust = new Customers(_db, HelpFilePath);
            DateTime scheduleNextDate = DateTime.MinValue;
            DateTime.TryParse(contractRow["NextDate"].ToString(), out scheduleNextDate);
            custCode = contractRow["CustCode"].ToString().Trim();
            int.TryParse(contractRow["Id"].ToString(), out contractId);
            salesCode = contractRow["SalesCode"].ToString().Trim();
            int templateId = 0;
            int.TryParse(contractRow["TemplateId"].ToString(),out templateId);
            string templateName = this.GetTemplateName(templateId);
            //Company outside defined periods
            period = Parms.GetPeriodFromDate(_db,scheduleNextDate);
            // A period value below 101 from GetPeriodFromDate rejects the NextDate, and the error
            // row shows that date in the configured format.
            if (period < 101)
            {
                errorTable.Rows.Add(NewErrorRow(errorTable, contractId.ToString(), templateName,
                    custCode, scheduleNextDate.ToString(this._pastelDateFormat), this._literals[131]));//"Company outside periods"
                result = false;
            }

            Customers customerLookup = new Customers(_db, HelpFilePath);
            // Checks the customer's flags: Blocked equal to 1, a nonzero currency code and a cash
            // account each add an error row with literal 176 as its value.
            PastelDatabaseConnection.PastelDataObject dat = customerLookup.NewCustomersDataObject(string.Format("Select CustomerCode,Blocked,CashAccount,CurrencyCode from CustomerMaster Where CustomerCode = '{0}'", SqlText(custCode)),"",false);
            dat.Fill("");
            DataRow custRow = null;
            if (dat != null)
            {
                custRow = dat.GetRows()[0];
                int blocked = 0;
                bool cashAccount = false;
                int currencyCode = 0;
                if (custRow != null)
                {
                    int.TryParse(custRow["Blocked"].ToString(), out blocked);
                    bool.TryParse(custRow["CashAccount"].ToString(), out cashAccount);
                    int.TryParse(custRow["CurrencyCode"].ToString(), out currencyCode);
                    if (blocked == 1)
                    {//Account blocked
                        errorTable.Rows.Add(NewErrorRow(errorTable, contractId.ToString(), templateName,  custCode,
                            this._literals[176], this._literals[132]));
                        result = false;
                    }
                    if (currencyCode != 0)
                    {//Foreign currency account
                        errorTable.Rows.Add(NewErrorRow(errorTable, contractId.ToString(), templateName,  custCode, this._literals[176],
                            string.Format(this._literals[149],custCode)));//"Account ({0}) is a foreign currency account"
                        result = false;
                    }
                    if (cashAccount)
                    {//Cash account
                        errorTable.Rows.Add(NewErrorRow(errorTable, contractId.ToString(), templateName, custCode, this._literals[176],
                            string.Format(this._literals[149],custCode)));
                        result = false;
                    }
                }
            }
           
            PastelDatabaseConnection.PastelDataObject salesMan = null;
            string SalesCodeToUse = string.Empty;
            // The contract's own sales code wins; when it is empty, the customer's default from
            // GetCustomerSalesCode is used, and the resulting code is checked for a blocked
            // salesman.
            if (salesCode != string.Empty)
                SalesCodeToUse = salesCode;
            else
                SalesCodeToUse = this.GetCustomerSalesCode(cust,custCode);

            if (SalesCodeToUse.Trim() != string.Empty)
            {
                salesMan = cust.NewSalesmanDataObject(SalesCodeToUse);
                if (salesMan != null)
                {
                    bool blocked = cust.IsBlocked(salesMan, "Blocked");
                    if (blocked)
                    {
                        errorTable.Rows.Add(NewErrorRow(errorTable, contractId.ToString(), templateName, custCode, SalesCodeToUse,
                            _literals[139]));//"Salesman assigned to customer is blocked"
                        result = false;
                    }
                }
            }
            // With forcing on, a contract fails when neither the contract nor the customer's
            // default supplies a sales code.
            if (forceSalesCode && SalesCodeToUse == string.Empty)
            {
                errorTable.Rows.Add(NewErrorRow(errorTable, contractId.ToString(), templateName, custCode,string.Empty,
                    _literals[133]));//"Forcing sales code cannot be empty"
                result = false;
            }
            return result;
        }

        private string GetCustomerSalesCode(Customers cust,string custCode)
        {
            string result = string.Empty;
            // Reads the delivery address row with an empty CustDelivCode. Only a single match is
            // used and NUL characters are stripped; any error or other row count gives an empty
            // string.
            string qry = string.Format("Select SalesmanCode from DeliveryAddresses where CustomerCode = '{0}' and CustDelivCode = ''", SqlText(custCode));
            try
            {
                PastelDatabaseConnection.PastelDataObject dat = cust.NewCustomersDataObject(qry,"",false);
                dat.Fill("");
                if (dat.DataTable.Rows.Count == 1)
                {
                    DataRow[] rows = dat.GetRows();
                    result = rows[0]["SalesmanCode"].ToString().Replace("\0","").Trim();
                }
                cust = null;
            }
            catch {}
            return result;
        }

        private void UpdateContractsRecord(int Id, int interval, int recur, int billDay,string newDocNum,DateTime docDate)
        {
            //Now must update the customer contract table essentially incrementing the next date based on interval, recur and billDay
            string currDate = docDate.ToString("yyyy-MM-dd");
            // docDate, the NextDate just invoiced, becomes LastInvoiceDate, and the following date
            // comes from GetNextInvoiceDate; both are written as yyyy-MM-dd text in the SQL.
            string nextDate = GetNextInvoiceDate(docDate, interval, recur, billDay).ToString("yyyy-MM-dd");
            // InvoicesLeft drops by one but never below 0, so unlimited contracts stay at 0.
            // Status 1 marks the contract as part of the current batch, the value
            // RollbackTempContracts and IsTemplateInBatch look for.
            string qry = "UPDATE CustomerContracts SET LastInvoice = '{0}', LastInvoiceDate = '{1}', NextDate = '{2}',InvoicesLeft = IF(InvoicesLeft>0,InvoicesLeft - 1,0), Status = 1 Where Id = {3}";
            qry = string.Format(qry, newDocNum, currDate, nextDate, Id);
            _db.ExecuteNonQuery(qry);
        }
        #endregion

        #region "Workings Methods"
        /// <summary>
        /// Expects a query that returns a single integer, such as a Count(*).
        /// </summary>
        public int GetNumberOfRecords(string selectQry)
        {
            return _db.GetInt32(selectQry);
        }

        public int RenumberDuplicateRecurringInvoiceNumbers()
        {
            int result = 0;
            string newNumber = string.Empty;
            try
            {
                // Max compares the numbers as text, and RIIncrement then gives the number after
                // it; for example, "A0009" becomes "A0010".
                string qry = "Select Max(DocumentNumber) from HistoryHeader Where DocumentType = 203";
                newNumber = this._db.GetString(qry);
                newNumber = this.RIIncrement(newNumber);
                // Rows come ordered by number then UserId, so the first row of each number keeps
                // it. Each later row with the same number gets the next free number, written to
                // both header and lines.
                qry = "SELECT DocumentNumber, UserId from HistoryHeader WHERE DocumentType = 203 ORDER BY DocumentNumber, UserId";
                DataTable dt = this._db.GetDataTable(qry);
                List<string> duplicates = new List<string>();
                foreach (DataRow row in dt.Rows)
                {
                    string docNumber = row["DocumentNumber"].ToString();
                    if (duplicates.Contains(docNumber))
                    {
                        int userId = 0;
                        int.TryParse(row["UserId"].ToString(), out userId);
                        string upd = string.Format("Update {0} SET DocumentNumber = '{1}' WHERE DocumentNumber = '{2}' AND UserId = {3} AND DocumentType = 203", "HistoryHeader",SqlText(newNumber),SqlText(docNumber), userId);
                        this._db.ExecuteNonQuery(upd);
                        upd = upd.Replace("HistoryHeader", "HistoryLines");
                        this._db.ExecuteNonQuery(upd);
                        newNumber = this.RIIncrement(newNumber);
                        ++result;
                    }
                    else
                    {
                        duplicates.Add(docNumber);
                    }
                }
            }
            catch
            {
                //ignore..we may not need to correct duplicates 
            }
            // Returns how many documents were renumbered; an error stops the scan and keeps the
            // count reached so far.
            return result;
        }

        /// <summary>
        /// Increments an alphanumeric doc number for processed doc number vs recurring invoices temps etc
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        internal string RIIncrement(string docNumber)
        {
            return IncrementAlphaNumeric(docNumber);
        }

        /// <summary>
        /// Increments an alphanumeric field
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal string IncrementAlphaNumeric(string code)
        {
            // Increments from the last character leftwards for as long as a carry remains. "A9"
            // gives "B0"; "99" gives "A0", since a leading 9 rolls to 'A'; "ZZ" gives "ZA", since
            // a leading Z stays Z. An empty code throws, because the first index read is -1.
            string result = code;
            bool moveUp = true;
            int codeLength = code.Length;
            while (moveUp)
            {
                codeLength--;
                result = IncrementChar(result, codeLength, out moveUp);
            }
            return result;
        }

        /// <summary>
        /// Increments a character A-Z 0-9 else leaves it unchanged
        /// </summary>
        /// <param name="code"></param>
        /// <param name="charPos"></param>
        /// <param name="moveUp"></param>
        /// <returns></returns>
        private string IncrementChar(string code, int charPos,out bool moveUp)
        {
            // Characters other than letters and digits stay unchanged and stop the carry, like the
            // '$' in a temporary number. Lowercase letters compare above 'Z', so each becomes 'A'
            // with a carry, or 'Z' in the first position.
            string result = code;
            char ch = code[charPos];
            moveUp = false;
            if (char.IsLetter(ch))//A-Z
            {
                ch++;
                if (ch > 'Z')
                {
                    // The leading position has nothing to carry into, so 'Z' is kept there.
                    if (charPos ==0) 
                    {
                        ch = 'Z';
                    }
                    else
                    {
                        moveUp = true;
                        ch = 'A';
                    }
                }
            }
            else if (char.IsDigit(ch)) //0-9
            {
                ch++;
                if (ch > '9')
                {
                    // A leading '9' becomes 'A', so the sequence continues from digits into
                    // letters.
                    if (charPos == 0)
                    {
                        ch = 'A';//we rolled over back to zero so return 'A'
                    }
                    else
                    {
                        ch = '0';  //reset to zero
                        moveUp = true; //move it up one char
                    }
                }
                                
            }
            // The changed character is written through a StringBuilder, since a string cannot be
            // changed in place.
            StringBuilder aStr = new StringBuilder(code);
            aStr[charPos] = ch;
            result = aStr.ToString();
            return result;
        }

        public void ExecuteSQLCommand(string qry)
        {
            _db.ExecuteNonQuery(qry);
        }

        public void DeleteTempRecurringInvoices(int userId)
        {
            // Matches numbers that begin with the two-digit user id and '$', so user 3 gives LIKE
            // '03$%', the form CreateRecurringInvoices uses. Header rows go first, then lines by
            // the same filter; no DocumentType condition applies.
            string qry = "DELETE FROM {0} WHERE DocumentNumber LIKE '{1}$%'";
            string updQry = string.Format(qry, "HistoryHeader", userId.ToString("00"));
            _db.ExecuteNonQuery(updQry);
            updQry = updQry.Replace("HistoryHeader", "HistoryLines");
            _db.ExecuteNonQuery(updQry);
        }

        public DataRow GetRecurringInvoiceRow(string DocumentNumber)
        {
            // Returns the header row only when exactly one recurring invoice has this number;
            // none, several or a database error give null.
            DataRow result = null;
            try
            {
                string qry = string.Format("Select * From HistoryHeader where DocumentNumber = '{0}' AND DocumentType = 203", SqlText(DocumentNumber));
                DataTable dt = _db.GetDataTable(qry);
                if (dt.Rows.Count == 1)
                {
                    result = dt.Rows[0];
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// New date calculation
        /// </summary>
        /// <param name="interval">Day,week,month,yearset</param>
        /// <param name="billDay">The day, week day or day of month (or last day of month is 32)</param>
        /// <param name="errorProvider">DXE errorprovider control to assign error</param>
        /// <param name="control">Control to which error is displayed</param>
        /// <returns>Indication whether control validation passed or not</returns>
        public bool CheckNextInvoiceDate(int interval,int billDay,DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider,DateEdit control)
        {
            bool result = true;
            // TryParse replaces this initial value with DateTime.MinValue when the editor's text
            // is not a date, and the checks then run against that value.
            DateTime invoiceDate = DateTime.Now;
            DateTime.TryParse(control.EditValue.ToString(), out invoiceDate);
            int invoiceDay = invoiceDate.Day;
            int invoiceMonthLastDay = DateTime.DaysInMonth(invoiceDate.Year, invoiceDate.Month);
            string msg = string.Empty;
            if (interval == (int)enmIntervalType.intMonth)
            {
                // Billing day 32 requires the month's last day; other days are first clamped to
                // the month's length, so billDay 31 accepts the 30th of a 30-day month.
                if (billDay == 32)
                {
                    if(!(invoiceDay == invoiceMonthLastDay))
                    {
                        msg = string.Format(_literals[156],billDay);
                        errorProvider.SetError(control, msg);
                        result = false;
                    }
                }
                else 
                {
                    if( billDay > invoiceMonthLastDay) billDay = invoiceMonthLastDay;
                    if (!(invoiceDay == billDay))
                    {
                        msg = string.Format(_literals[154], billDay);// "'On' date specified ({0}) wrong on next invoice/bill date";
                        errorProvider.SetError(control, msg);
                        result = false;
                    }
                }
            }
            else if (interval == (int)enmIntervalType.intWeek)
            {
                //0-6
                int invoiceDOW = (int)invoiceDate.DayOfWeek;
                // DayOfWeek numbers Sunday as 0, the same numbering that BillDay and the day name
                // array use.
                if (!(invoiceDOW == billDay))
                {
                    msg = string.Format(_literals[155], this.DayNames[billDay]);// "'On' day specified ({0}) wrong on next invoice/bill date";
                    errorProvider.SetError(control, msg);
                    result = false;
                }
            }
            // Daily and yearly intervals always pass. Errors are only set here and never cleared,
            // so the caller must clear the provider before validating again.
            return result;
        }

        internal void RollbackTempContracts()
        {
            try
            {
                // Reverses UpdateContractsRecord for every contract at Status 1, whatever the
                // user. InvoicesLeft regains one only when NumInvoices is above 0. NextDate
                // returns to LastInvoiceDate, which held the invoiced date, and LastInvoiceDate is
                // cleared.
                string qry = "Update CustomerContracts SET InvoicesLeft = IF (NumInvoices > 0,InvoicesLeft + 1,InvoicesLeft), NextDate = LastInvoiceDate, LastInvoiceDate = null Where Status = 1";
                _db.ExecuteNonQuery(qry);
                // Status is reset in a second statement, after the first has used Status 1 to find
                // its rows; errors in either statement are swallowed.
                qry = "Update CustomerContracts SET Status = 0  WHERE Status = 1";
                _db.ExecuteNonQuery(qry);
            }
            catch
            {
                //ignore..assuming batch process did not fail somewhere and leave bad data
            }
        }

        internal bool IsTemplateInBatch(int templateId)
        {
            bool result = false;
            // True when any contract of the template has a nonzero Status, such as the 1 set by
            // UpdateContractsRecord; query errors give false.
            string qry = string.Format("select Count(*) from CustomerContracts WHERE TemplateId = {0} and Status <> 0", templateId);
            try
            {
                int count = _db.GetInt32(qry);
                result = count > 0;
            }
            catch
            {
            }
            return result;
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote for use inside a quoted SQL literal, so it's becomes
            // it''s; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Selects how LinkUnlinkScheduledInvoices treats customers with and without an existing
        /// contract for the template.
        /// </summary>
        internal enum enmCreateContractMode : int
        {
            ccmAddOnly = 0,
            ccmModifyOnly = 1,
            ccmAddModify = 2,
            ccmDelete = 3
        }

        /// <summary>
        /// Holds the four template grid captions that DefaultTemplateGridLits fills from the
        /// literal array.
        /// </summary>
        internal class ContractTemplateGridLiterals
        {
            private string interval;
            internal string Interval
            {
                get { return interval; }
                set { interval = value; }
            }
            private string recur;
            internal string Recur
            {
                get { return recur; }
                set { recur = value; }
            }
            private string on;
            internal string On
            {
                get
                {
                    return on;
                }
                set
                {
                    on = value;
                }
            }
            private string recurMax;
            internal string RecurMax
            {
                get
                {
                    return recurMax;
                }
                set
                {
                    recurMax = value;
                }
            }
        }
    }
}
