using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PastelDataObject = Sage.Pastel.Partner.Shared.PastelDatabaseConnection.PastelDataObject;
using Helper = Sage.Pastel.Partner.Shared.PastelDatabaseConnection.Helper;
using System.Globalization;
using DevExpress.XtraEditors.Repository;
using Sage.Pastel.Partner.Shared;
using DevExpress.XtraGrid;

namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>
    /// COM-visible with no generated class interface, so COM clients reach it only through
    /// IInteropRecurringInvoices; the parameterless constructor and the settable properties let
    /// such a client configure an instance before use.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RecurringInvoices : IInteropRecurringInvoices
    {
        #region Declarations

        /// <summary>
        /// List exposed through DatabaseObjects; the property setter replaces the whole list rather
        /// than its contents.
        /// </summary>
        private List<PastelDataObject> _databaseObjects = new List<PastelDataObject>();
        private string _connectionString;
        /// <summary>
        /// Written into new contract rows as UserID and used to build, and later delete, the
        /// temporary document numbers, so it must be set before generating invoices.
        /// </summary>
        private int _userId = 0;
        /// <summary>
        /// "d" is the .NET short-date pattern; it formats grid date columns, the start-date combo
        /// list and error values, and can be replaced through PastelDateFormat.
        /// </summary>
        private string _pastelDateFormat = "d";
        /// <summary>
        /// Read and written only through ForceSalesCode; ShowGenerateContractInvoices takes its
        /// value from the ForceSalesCode03 parameter instead of this field.
        /// </summary>
        private bool _forceSalesCode = false;
        /// <summary>
        /// General captions and messages read by fixed position; indices as high as 176 are read
        /// during validation, so the array must be long enough for every path that is used.
        /// </summary>
        private string[] _literals;
        /// <summary>
        /// Indexed by BillDay for weekly schedules; BillDay is compared with (int)DayOfWeek
        /// elsewhere, so entry 0 must be Sunday and entry 6 Saturday, seven entries in all.
        /// </summary>
        private string[] _dayNameLiterals;
        /// <summary>
        /// Indexed 0 to 11 by BillMonth, entry 0 being the first month, as MonthNamesTable and
        /// SQLMonthName read it.
        /// </summary>
        private string[] _monthNameLiterals;
        /// <summary>
        /// Four entries indexed by interval code 0 to 3, used for the Interval column text in
        /// EditScheduledInvoices and by RecurrenceName.
        /// </summary>
        private string[] _recurrenceLiterals;
        /// <summary>
        /// Four entries indexed by interval code; RecursEveryText and SQLRecursEvery append an
        /// entry after the recur count, for example "2 " followed by entry 1.
        /// </summary>
        private string[] _intervalNameLiterals;
        private PastelDataObject _dtRecurringInvoices;
        /// <summary>
        /// Connection through which every query, command and stored procedure in this class runs;
        /// set by the two-argument constructor or by DatabaseConnection.
        /// </summary>
        private PastelDatabaseConnection _db;

        #endregion
        #region Code

        #region Constructor

        /// <summary>
        /// Stores the connection and user but not the connection string, so ConnectionString stays
        /// null unless DatabaseConnection is also assigned.
        /// </summary>
        public RecurringInvoices(PastelDatabaseConnection dbConn, int userId)
        {
            _userId = userId;
            _db = dbConn;
        }//RecurringInvoices

        /// <summary>
        /// Leaves _db null; DatabaseConnection must be assigned before any method that queries or
        /// before Dispose is called.
        /// </summary>
        public RecurringInvoices()
        {
        }//RecurringInvoices

        #endregion

        #region Public Properties

        #region PastelDateFormat

        /// <summary>
        /// Date display pattern passed to grid columns, the start-date combo list and error rows;
        /// defaults to "d".
        /// </summary>
        public string PastelDateFormat 
        {
            get { return _pastelDateFormat; }
            set { _pastelDateFormat = value; }
        }

        #endregion

        #region ForceSalesCode

        public bool ForceSalesCode
        {
            get { return _forceSalesCode; }
            set { _forceSalesCode = value; }
        }

        #endregion

        #region HomeCurrencyFormat

        /// <summary>
        /// Six-character currency layout read by CurrencyFormatInfo and CurrencyFormatString:
        /// position 0 is the group separator, positions 2 to 4 the symbol (trimmed), position 5 the
        /// decimal separator. Null makes both methods fall back to ",2  $.".
        /// </summary>
        public string HomeCurrencyFormat { get; set; }

        #endregion

        #region HelpFilePath

        public string HelpFilePath { get; set; }

        #endregion

        #region QtyDecimals

        /// <summary>
        /// A zero here is rewritten to 1 by SelectRecurringInvoice before it builds the quantity
        /// format, so reading it after that call can give 1.
        /// </summary>
        public int QtyDecimals { get; set; }

        #endregion

        #region SellDecimals

        /// <summary>
        /// A zero here is rewritten to 2 by both currency methods, which then use it as the decimal
        /// count unless an override is given.
        /// </summary>
        public int SellDecimals { get; set; }

        #endregion

        #region Dispose

        /// <summary>
        /// Closes the connection held by _db, which may be the same object the caller passed in and
        /// still holds.
        /// </summary>
        public void Dispose()
        {
            //Closes the connection opened in this dll.
            _db.CloseConnection();
        }//Dispose

        #endregion

        #region DatabaseConnection

        public PastelDatabaseConnection DatabaseConnection
        {
            get { return _db; }
            // The connection string is copied at assignment time, so a later change to the
            // connection's string does not show in ConnectionString.
            set
            {
                _db = value;
                _connectionString = _db.ConnectionString;
            }
        }

        #endregion

        #region UserId

        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        #endregion

        #region Literals

        public string[] Literals
        {
            get { return _literals; }
            set { _literals = value; }
        }

        #endregion

        #region DayNames

        public string[] DayNames
        {
            get { return _dayNameLiterals; }
            set { _dayNameLiterals = value; }
        }

        #endregion

        #region MonthNames

        public string[] MonthNames
        {
            get { return _monthNameLiterals; }
            set { _monthNameLiterals = value; }
        }

        #endregion

        #region ConnectionString

        /// <summary>
        /// Read-only; the DatabaseConnection setter is the only place that sets it.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
        }

        #endregion

        #region RecurringInvoicesDataObject

        public PastelDataObject RecurringInvoicesDataObject 
        {
            get { return _dtRecurringInvoices; }
            set { _dtRecurringInvoices = value; }
        }

        #endregion

        #region DatabaseObjects
        /// <summary>
        /// Any data tables created will be assigned to a PastelDatabaseconnection.PastelDataObject and stored in this list.
        /// When the calling application terminates the RecurringInvoices object, all PastelDataObjects in this list will be
        /// disposed.
        /// </summary>
        public List<PastelDataObject> DatabaseObjects
        {
            get { return _databaseObjects; }
            set { _databaseObjects = value; }
        }

        #endregion

        #endregion

        #region Supporting

        /// <summary>
        /// Indexes straight into the recurrence literals with no range check; an interval code
        /// outside the array's bounds throws IndexOutOfRangeException.
        /// </summary>
        public string RecurrenceName(int index)
        {
            return _recurrenceLiterals[index];
        }

        public string IntervalName(int index)
        {
            return _intervalNameLiterals[index];
        }

        #region Setting Field values

        /// <summary>
        /// The caller's array is stored, not copied, so later changes to its elements are seen by
        /// every method that reads these literals.
        /// </summary>
        public void SetGeneralLiterals(ref string[] arrayVal)
        {
            _literals = arrayVal;
        }

        public void SetDayNameLiterals(ref string[] arrayVal)
        {
            _dayNameLiterals = arrayVal;
        }

        public void SetMonthNameLiterals(ref string[] arrayVal)
        {
            _monthNameLiterals = arrayVal;
        }

        public void SetRecurrenceLiterals(ref string[] arrayVal)
        {
            _recurrenceLiterals = arrayVal;
        }

        public void SetIntervalNameLiterals(ref string[] arrayVal)
        {
            _intervalNameLiterals = arrayVal;
        }

        #endregion

        #region Populating other tables

        /// <summary>
        /// Builds the lookup behind the Interval grid column; Ids 0 to 3 are the interval codes
        /// that GetNextInvoiceDate and the SQL builders branch on, captioned by general literals 8
        /// to 11.
        /// </summary>
        internal DataTable IntervalTypesTable()
        {
            DataTable result = new DataTable("IntervalTypes");
            result.Columns.Add("Id", Type.GetType("System.Int32"));
            result.Columns.Add("Description", Type.GetType("System.String"));

            result.Rows.Add(Helper.NewIdDescRow(result, 0, _literals[8]));
            result.Rows.Add(Helper.NewIdDescRow(result, 1, _literals[9]));
            result.Rows.Add(Helper.NewIdDescRow(result, 2, _literals[10]));
            result.Rows.Add(Helper.NewIdDescRow(result, 3, _literals[11]));
            return result;
        }

        /// <summary>
        /// Seven rows with Ids 0 to 6, matching DayOfWeek values and so the BillDay range for
        /// weekly schedules.
        /// </summary>
        internal DataTable DaysOfWeekTable()
        {
            DataTable result = new DataTable("DaysOfWeek");
            result.Columns.Add("Id", Type.GetType("System.Int32"));
            result.Columns.Add("Description", Type.GetType("System.String"));

            for (var i = 0; i < 7; i++)
            {
                result.Rows.Add(Helper.NewIdDescRow(result, i, _dayNameLiterals[i]));
            }
            return result;
        }

        /// <summary>
        /// Twelve rows with zero-based Ids, the BillMonth encoding that SQLMonthName also uses.
        /// </summary>
        internal DataTable MonthNamesTable()
        {
            DataTable result = new DataTable("MonthNames");
            result.Columns.Add("Id", Type.GetType("System.Int32"));
            result.Columns.Add("Description", Type.GetType("System.String"));
            for (var i = 0; i < 12; i++)
            {
                result.Rows.Add(Helper.NewIdDescRow(result, i, _monthNameLiterals[i]));
            }
            return result;
        }

        /// <summary>
        /// Ids 1 to 31 show as their own numbers; the extra Id 32 is the monthly BillDay that
        /// GetNextInvoiceDate, SetStartEndDates and CheckNextInvoiceDate move to the last day of
        /// whatever month the date falls in.
        /// </summary>
        internal DataTable DaysOfMonthTable()
        {
            DataTable result = new DataTable("DaysOfMonth");
            result.Columns.Add("Id", Type.GetType("System.Int32"));
            result.Columns.Add("Description", Type.GetType("System.String"));

            //Add days from 1 to 31.
            for (var i = 1; i < 32; i++)
            {
                result.Rows.Add(Helper.NewIdDescRow(result, i, i.ToString()));
            }

            //Add 32 for 'Last Day of the Month'
            result.Rows.Add(Helper.NewIdDescRow(result, 32, _literals[12]));
            return result;
        }
        #endregion

        #region Currency Formats

        /// <summary>
        /// Builds an en-US NumberFormatInfo whose decimals and separators come from the currency
        /// layout. The layout is fully read into locals before any property is set, so a layout
        /// shorter than six characters throws inside the try and the untouched en-US format is
        /// returned.
        /// </summary>
        internal NumberFormatInfo CurrencyFormatInfo(string pastelCurrencyFormat = "")
        {
            // A CultureInfo built with new has a writable NumberFormat, which the property
            // assignments below need.
            CultureInfo ci = new CultureInfo("en-US");
            NumberFormatInfo ni = ci.NumberFormat;
            int decDigits = 0;
            string thousandSep = "";
            string curSym = "";
            string decSep = "";

            // Writes back into the SellDecimals property, so a zero left by the caller becomes 2
            // for every later call as well.
            if (SellDecimals == 0) SellDecimals = 2;

            if (pastelCurrencyFormat == String.Empty)
            {
                // Example with the default ",2  $.": thousandSep is ",", curSym is "  $" trimmed
                // to "$", decSep is "."; the digit at position 1 is not read, since the decimals
                // come from SellDecimals.
                pastelCurrencyFormat = (HomeCurrencyFormat == null ? ",2  $." : HomeCurrencyFormat);
            }

            try
            {
                thousandSep = pastelCurrencyFormat.Substring(0, 1);
                if (SellDecimals == 0)
                    decDigits = 2;
                else
                    decDigits = SellDecimals;
                curSym = pastelCurrencyFormat.Substring(2, 3).Trim();
                decSep = pastelCurrencyFormat.Substring(5, 1);

                ni.NumberDecimalDigits = decDigits;
                ni.NumberDecimalSeparator = decSep;
                ni.NumberGroupSeparator = thousandSep;
                ni.CurrencySymbol = curSym;
            }
            catch
            {
                //If something goes wrong we return 'ci.NumberFormat'
            }
            // On success ni carries SellDecimals digits and the layout's separators and symbol; it
            // is the culture's own NumberFormat object.
            return ni;
        }

        /// <summary>
        /// Formats a Pastel Currency format string ie (,2  $.) to C# format string ($###,###,###,###,##0.00)
        /// </summary>
        /// <param name="pastelCurrencyFormat"></param>
        /// <returns></returns>
        internal string CurrencyFormatString(string pastelCurrencyFormat = "", int overrideDecDig =0)
        {
            // Example with the default layout and SellDecimals 2: the "$" placeholder becomes "$"
            // and two zeros are appended, giving "$ ###,###,###,###,##0.00"; overrideDecDig 3
            // would append three zeros instead.
            int decDigits = 0;
            string curSym = "";
            string thousandSep = "";
            string decSep = "";
            // Template with a "$" placeholder for the symbol and a trailing "." to which the
            // decimal zeros are appended.
            string formatStr = "$ ###,###,###,###,##0.";
            string result = "";

            if (SellDecimals == 0) SellDecimals = 2;

            if (pastelCurrencyFormat == String.Empty)
            {
                pastelCurrencyFormat = (HomeCurrencyFormat == null ? ",2  $." : HomeCurrencyFormat);
            }

            try
            {
                thousandSep = pastelCurrencyFormat.Substring(0, 1);
                if (SellDecimals == 0)
                    decDigits = 2;
                else
                    decDigits = SellDecimals;
                curSym = pastelCurrencyFormat.Substring(2, 3).Trim();
                decSep = pastelCurrencyFormat.Substring(5, 1);
                // ',' and '.' stay the format's group and decimal placeholders, since a '.' group
                // separator would be read as the decimal point; the separators shown come from
                // CurrencyFormatInfo, which the caller passes with this format.
                result = formatStr.Replace("$", curSym);

                // A non-zero override wins over SellDecimals; SelectRecurringInvoice passes 2 for
                // totals and 0 to keep SellDecimals for inclusive prices.
                if (overrideDecDig != 0)
                    decDigits = overrideDecDig;
                result += new String('0', decDigits);
            }
            catch
            {
            }
            // Empty when the layout is too short to read, because result is only assigned after
            // all three Substring calls succeed.
            return result;
        }

        #endregion

        #region Returning PastelDataObjects

        /// <summary>
        /// Wraps a select over document history in a PastelDataObject built with a select command
        /// only. With no selectQry it lists document type 203 headers joined to their lines;
        /// autoFill runs Fill at once, otherwise the caller fills it.
        /// </summary>
        internal PastelDataObject NewRecurringInvoicesDataObject(
            string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string fillCommand;

            if (selectQry == string.Empty)
            {
                // Numbers containing '$', which is the form of the temporary numbers made by
                // CreateRecurringInvoices, and blank numbers are excluded, as are CurrencyCode
                // values other than 0 and SearchType 4 lines with zero quantity. SearchType 6 item
                // codes show their first four characters, '/', then three characters from position
                // 5; Qty is NULL for lines other than SearchType 4.
                fillCommand = @"SELECT H.DocumentNumber AS Invoice, H.FCurrTotal + H.FCurrTotalTax AS Total,
              IF(L.SearchType=6,left(L.ItemCode,4) + '/' + SubString(L.ItemCode,5,3),L.ItemCode) AS ItemCode,
              RTRIM(L.Description) AS Description,
              IF(L.SearchType=4,ISNULL(L.Qty,0),NULL) Qty, ISNULL(L.InclusivePrice,0) AS InclusivePrice
              FROM HistoryHeader H INNER JOIN HistoryLines L
              ON H.DocumentNumber = L.DocumentNumber 
              AND H.DocumentType = L.DocumentType 
              AND H.UserId = L.UserId 
              WHERE (H.DocumentType = 203) AND (NOT H.DocumentNumber LIKE '%$%') AND (RTRIM(H.DocumentNumber) <>'') 
              AND ((L.SearchType = 4 AND L.Qty <> 0) OR L.SearchType <> 4) 
              AND H.CurrencyCode = 0 
              ORDER BY H.DocumentNumber";

            }
            else
            {
                fillCommand = selectQry;
            }

            // The command is created on the shared connection; PastelDataObject receives it and
            // runs it when filled.
            DbCommand selectCmd = _db.DBConnection.CreateCommand();
            selectCmd.CommandText = fillCommand;
            PastelDataObject pdo = new PastelDataObject(selectCmd);
            if (autoFill) pdo.Fill("");
            return pdo;
        }

        internal PastelDataObject NewContractTemplateDataObject(
            string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string fillCommand, updateCommand;

            if (selectQry == String.Empty)
            {
                // The On column is a nested SQL IF: interval 1 shows the weekday name for BillDay,
                // interval 3 shows a fixed text, and any other interval shows the day of the month
                // or the last-day text.
                fillCommand = @"Select Id, RTRIM(Code) Code, RTRIM(Description) AS 'Description', Invoice,Recur,Interval,IF(Interval = 1,";
                // One IF per weekday, each left open; the seven closing brackets come in the next
                // statement, so the loop count and that bracket count must change together.
                for (var i = 0; i < 7; i++ )
                {
                    fillCommand += "IF(BillDay=" + i.ToString() + "," + ExtensionMethods.SQLEncase(_dayNameLiterals[i]) + ",";
                }
                // Closes the weekday IFs with _literals[13] as the value for a BillDay outside 0
                // to 6, then adds the interval 3 branch ({0}) and the day branch, where 32 shows
                // _literals[12] and other values show the number; RecurMax 0 becomes {1}.
                fillCommand += "'" + _literals[13] + "'))))))),IF(Interval = 3,'{0}',IF(BillDay =32,'" + _literals[12] + "',CONVERT(BillDay,SQL_CHAR)))) AS 'On',BillDay,BillMonth,IF(RecurMax=0,'{1}',CONVERT(RecurMax,SQL_CHAR)) AS RecurMax From ContractTemplates ORDER By Id";
                // Fills the placeholders once the query text is complete: {0} becomes
                // _literals[148] for interval 3 rows and {1} becomes _literals[145] for RecurMax
                // 0.
                fillCommand = String.Format(fillCommand, _literals[148], _literals[145]);
            }
            else
            {
                fillCommand = selectQry;
            }
            // Select and update texts are chosen independently, so a display query with computed
            // columns such as On pairs with a plain select of the whole table as the second
            // command.
            if (updateQry == String.Empty)
            {
                updateCommand = "Select * From ContractTemplates";
            }
            else
            {
                updateCommand = updateQry;
            }
            DbCommand selectCmd = _db.DBConnection.CreateCommand();
            selectCmd.CommandText = fillCommand;

            DbCommand updateCmd = _db.DBConnection.CreateCommand();
            updateCmd.CommandText = updateCommand;

            PastelDataObject pdo = new PastelDataObject(selectCmd, updateCmd);
            if (autoFill) pdo.Fill("");
            return pdo;
        }

        /// <summary>
        /// Wraps both texts in commands on the shared connection and defers to the DbCommand
        /// overload; empty strings are not replaced by defaults here, unlike null commands in that
        /// overload.
        /// </summary>
        internal PastelDataObject NewContractDataObject(string selectCommandText, string updateCommandText, bool autoFill)
        {
            DbCommand selectCommand = _db.DBConnection.CreateCommand();
            selectCommand.CommandText = selectCommandText;

            DbCommand updateCommand = _db.DBConnection.CreateCommand();
            updateCommand.CommandText = updateCommandText;

            return NewContractDataObject(selectCommand, updateCommand, autoFill);
        }

        /// <summary>
        /// A null command is replaced by a full select of CustomerContracts; commands that are
        /// passed in are used as they are.
        /// </summary>
        internal PastelDataObject NewContractDataObject(
            System.Data.Common.DbCommand selectCommand =  null, System.Data.Common.DbCommand updateCommand = null, bool autoFill = false)
        {
            DbCommand selCmd;
            DbCommand updCmd;
            string selectText = "Select * from CustomerContracts";
            string updateText = "Select * from CustomerContracts";

            if (selectCommand == null)
            {
                selCmd = _db.DBConnection.CreateCommand();
                selCmd.CommandText = selectText;
            }
            else
            {
                selCmd = selectCommand;
            }
            if (updateCommand == null)
            {
                updCmd = _db.DBConnection.CreateCommand();
                updCmd.CommandText = updateText;
            }
            else
            {
                updCmd = updateCommand;
            }
            PastelDataObject pdo = new PastelDataObject(selCmd, updCmd);
            if (autoFill) pdo.Fill("");
            return pdo;
        }

        /// <summary>
        /// Builds the list of contracts that can be invoiced: not blocked and with invoices left or
        /// NumInvoices 0, earliest NextDate first. Its aliases Id, TemplateId, CustCode,
        /// RecurringInvoice, Interval, Recur, BillDay, NextDate, Reference and SalesCode are the
        /// names CreateRecurringInvoices and ValidateContractRowForCreation read.
        /// </summary>
        internal PastelDataObject NewContractsDueDataObject(DbCommand selectCommand, DbCommand updateCommand, bool autoFill)
        {
            DbCommand selCmd;
            string fillClause;
            string updateClause;

            if (selectCommand == null)
            {
                // Selected starts as a false bit for ticking rows; Status 0 shows _literals[157]
                // and other values _literals[158]; InvoicesLeft becomes _literals[145] when both
                // counters are 0, so that column is text here. The LEFT JOIN keeps contracts with
                // no salesman, while the inner joins drop contracts whose template or customer row
                // is missing.
                fillClause = @"SELECT C.Id, C.TemplateId, C.CustCode, Cust.CustomerDesc Customer,
          T.Description 'Schedule', C.NextDate, C.StartDate,T.Invoice RecurringInvoice,
          IF(InvoicesLeft = 0 AND NumInvoices = 0,'" + _literals[145] + @"',CONVERT(InvoicesLeft,SQL_CHAR)) InvoicesLeft,
          C.Reference, C.SalesCode, S.Description SalesPerson, T.Interval, T.Recur,T.BillDay,
          C.LastInvoiceDate, C.LastInvoice, CONVERT(0,SQL_BIT) Selected,
          IF (C.Status=0,'" + _literals[157] + @"','" + _literals[158] + @"') Status 
          FROM CustomerContracts C 
          INNER JOIN ContractTemplates T
          ON T.Id = C.TemplateId
          INNER JOIN CustomerMaster Cust ON Cust.CustomerCode = C.CustCode 
          LEFT JOIN SalesmanMaster S ON C.SalesCode = S.Code 
          WHERE (InvoicesLeft > 0 Or NumInvoices = 0) And C.Blocked = 0
          ORDER BY NextDate,CustCode";

                selCmd = _db.DBConnection.CreateCommand();
                selCmd.CommandText = fillClause;
            }
            else
            {
                selCmd = selectCommand;
            }
            DbCommand updCmd;

            // Without an update command the whole CustomerContracts table is selected as the
            // second command.
            if (updateCommand == null)
            {
                updateClause = "Select * From CustomerContracts";
                updCmd = _db.DBConnection.CreateCommand();
                updCmd.CommandText = updateClause;
            }
            else
            {
                updCmd = updateCommand;
            }
            PastelDataObject pdo = new PastelDataObject(selCmd,updCmd);
            if (autoFill) pdo.Fill("");
            return pdo; 
        }

        #endregion

        #endregion

        #region Edit Invoice Schedules

        /// <summary>
        /// Fills all templates, hands them to a modal SearchEdit and wires two handlers:
        /// TemplateSearchEditActionClicked for New, Edit and Delete, and
        /// HandleTemplateRowSpecificChanges to recompute a changed row's display columns.
        /// </summary>
        public void ShowEditInvoiceSchedulesForm()
        {
            // autoFill false followed by an explicit Fill gives the same filled object as autoFill
            // true.
            PastelDataObject templateDataObject = NewContractTemplateDataObject("", "", false);

            templateDataObject.Fill("");
            SearchEdit searcher = new SearchEdit(_literals[21], templateDataObject);
            searcher.HelpFilePath = HelpFilePath;
            searcher.HelpContextID = 1193;
            searcher.DeletionProhibitedErrorText = _literals[48];
            searcher.DescriptionColumnName = "Description";
            searcher.ConfirmDeleteMessage = _literals[49];
            searcher.ButtonNewCaption = _literals[1];
            searcher.ButtonEditCaption = _literals[2];
            searcher.ButtonDeleteCaption = _literals[3];
            searcher.ButtonExitCaption = _literals[4];
            searcher.FunctionButtonGroupText = _literals[108];
            searcher.CurrentRowEditAction += TemplateSearchEditActionClicked;
            searcher.HandleSpecificChanges += HandleTemplateRowSpecificChanges;
            searcher.UserID = UserId;
            searcher.SearchEditID = "EIS";
            searcher.GroupingButtonGroupText = _literals[77];
            // The interval lookup maps the numeric Interval column to its caption in the grid.
            DataTable intervalTable = IntervalTypesTable();

            //GridColumn Definition.
            GridColumnCollection columns = new GridColumnCollection(searcher.vwSelection);
            columns.Add(new GridColumn().NewGridColumn("Id", false));
            columns.Add(new GridColumn().NewGridColumn("Code", false));
            columns.Add(new GridColumn().NewGridColumn("Interval", _literals[33]));
            columns.Add(new GridColumn().NewGridColumn("Recur", _literals[27]));
            columns.Add(new GridColumn().NewGridColumn("On", _literals[28]));
            columns.Add(new GridColumn().NewGridColumn("RecurMax", _literals[34]));
            //Hidden columns
            columns.Add(new GridColumn().NewGridColumn("BillDay", false));
            columns.Add(new GridColumn().NewGridColumn("BillMonth", false));

            // Binds the grid to the template DataTable and looks up its Interval and On columns by
            // name, so it runs after the Fill above.
            SetupContractTemplatesGrid(searcher.grdSelection,templateDataObject, intervalTable);

            // Id, Code, BillDay and BillMonth are defined with false, hidden from view but still
            // in the data the handlers read.
            searcher.SpecificFormatGridColumns = columns;
            searcher.ShowDialog();
        }//ShowEditInvoiceSchedulesForm

        /// <summary>
        /// Runs when any changes are made to the DataTable content. Used to ensure correct values for some fields
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="changedRow"></param>
        /// <param name="targetRow"></param>
        private void HandleTemplateRowSpecificChanges(object sender, DataRow changedRow, DataRow targetRow)
        {
            // Values are parsed from text because changedRow may hold numbers or display text; a
            // failed parse leaves 0.
            int interval = 0;
            int billDay = 0;
            int recurMax = 0;

            // Example: Interval 2 with BillDay 32 sets On to _literals[12]; Interval 1 with
            // BillDay 3 sets it to day name 3.
            int.TryParse(changedRow["Interval"].ToString(),out interval);
            int.TryParse(changedRow["BillDay"].ToString(),out billDay);
            //The user may have entered a dash (-) in which case we convert to 0
            int.TryParse(changedRow["RecurMax"].ToString(), out recurMax);

            targetRow["On"] = OnDayText(interval, billDay);
            // A RecurMax that parses to 0, including display text that is not a number, is shown
            // as _literals[145], matching what the template query shows for 0.
            if (recurMax == 0)
                targetRow["RecurMax"] = _literals[145];
            else
                targetRow["RecurMax"] = changedRow["RecurMax"];

            int id = 0;
            // DataTable column lookup falls back to a case-insensitive match, so "ID" and "Id"
            // reach the same column. An Id of 0 or empty marks a row without a key, which then
            // gets the value _db.GetIdentity returns for ContractTemplates.
            int.TryParse(targetRow["ID"].ToString(),out id);
            if (id == 0)
            {
                targetRow["Id"] = _db.GetIdentity("ContractTemplates");
            }
        }

        /// <summary>
        /// Runs when any changes are made to the Customer Contract grid content.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="changedRow"></param>
        /// <param name="targetRow"></param>
        private void HandleContractRowSpecificChanges(object sender, DataRow changedRow, DataRow targetRow)
        {
            // Same pattern as the template handler, for the per-customer schedule grid: the
            // description comes from the template, the InvoicesLeft text is recomputed and a row
            // without a key gets an identity.
            int templateId = 0;
            int iInvoicesLeft = 0;
            int iNumInvoices = 0;

            int.TryParse(changedRow["TemplateId"].ToString(), out templateId);
            int.TryParse(changedRow["InvoicesLeft"].ToString(), out iInvoicesLeft);
            int.TryParse(changedRow["NumInvoices"].ToString(), out iNumInvoices);

            // An unknown or zero TemplateId gives an empty description, since GetTemplateName
            // returns empty when no row is found.
            targetRow["Description"] = GetTemplateName(templateId);

            // Both counters 0 shows _literals[145], as the grid query does; otherwise the changed
            // value is copied.
            targetRow["InvoicesLeft"] = (iInvoicesLeft == 0 && iNumInvoices == 0 ? _literals[145] : changedRow["InvoicesLeft"]);

            int id = 0;
            int.TryParse(targetRow["ID"].ToString(), out id);
            if (id == 0)
            {
                targetRow["Id"] = _db.GetIdentity("CustomerContracts");
            }
        }

        /// <summary>
        /// Rebuilds the display columns of the all-contracts grid in EditScheduledInvoices; that
        /// grid's columns are texts made by its query, so each is recomputed here from the row's
        /// numbers, its template and its customer.
        /// </summary>
        private void HandleContractRowChanges2(object sender, DataRow changedRow, DataRow targetRow)
        {
            int templateId = 0;
            string templateName = String.Empty;
            string invoice = String.Empty;
            string strCustCode = String.Empty;
            string custValue = String.Empty;
            int interval = 0;
            int recur = 0;
            int billDay = 0;
            int iBillMonth = -1;
            int recurMax = 0;
            int numInvoices = 0;
            int invoicesLeft = 0;
            int custId = 0;

            // The template values keep their defaults (empty text, 0) unless exactly one template
            // matches; iBillMonth starts at -1 and is not copied to the target row.
            int.TryParse(changedRow["TemplateId"].ToString(), out templateId);

            string salesCode = changedRow["SalesCode"].ToString().Trim();

            // The query is built from the parsed integer, so only digits reach the SQL; autoFill
            // runs it at once.
            PastelDataObject templateDataObject = NewContractTemplateDataObject(
                String.Format("Select * From ContractTemplates Where ID = {0}",templateId),"",true);
            
            DataRow[] templateRows = templateDataObject.GetRows();
            if (templateRows.Count() == 1)
            {
                DataRow templateRow = templateRows[0];
                templateName = templateRow["Description"].ToString().Trim();
                invoice = templateRow["Invoice"].ToString().Trim();
                int.TryParse(templateRow["Interval"].ToString(), out interval);
                int.TryParse(templateRow["Recur"].ToString(), out recur);
                int.TryParse(templateRow["BillDay"].ToString(), out billDay);
                int.TryParse(templateRow["BillMonth"].ToString(), out iBillMonth);
                int.TryParse(templateRow["RecurMax"].ToString(), out recurMax);
            }

            // Customer shows as the code, a space, then the name from Customers.GetName, the same
            // "code name" form the grid query builds.
            strCustCode = changedRow["CustCode"].ToString().Trim();
            Customers helper = new Customers(_db, HelpFilePath);
            //Debtor Code
            custValue = strCustCode + " " + helper.GetName(strCustCode);

            targetRow["Description"] = templateName;
            targetRow["Customer"] = custValue;
            
            targetRow["StartDate"] = changedRow["StartDate"];
            targetRow["NextDate"] = changedRow["NextDate"];
            targetRow["Reference"] = changedRow["Reference"];
            targetRow["SalesCode"] = changedRow["SalesCode"];
            targetRow["Invoice"] = invoice;

            // These columns get text: the interval name, the recur count followed by the interval
            // name, and the day text from OnDayText; RecurMax below gets the plain number.
            targetRow["Interval"] = IntervalText(interval);
            targetRow["Recurs"] = RecursEveryText(interval, recur);
            targetRow["BillDay"] = OnDayText(interval, billDay);
            targetRow["SalesPerson"] = helper.GetSalesCodeDescription(salesCode);
            helper = null;
            targetRow["RecurMax"] = recurMax;

            targetRow["Blocked"] = changedRow["Blocked"];

            int.TryParse(changedRow["InvoicesLeft"].ToString(), out invoicesLeft);
            int.TryParse(changedRow["NumInvoices"].ToString(), out numInvoices);

            // Same rule as the other grids: InvoicesLeft and NumInvoices both 0 gives
            // _literals[145].
            targetRow["InvoicesLeft"] = (invoicesLeft == 0 && numInvoices == 0 ? _literals[145] : changedRow["InvoicesLeft"]);

            // A row without a key gets the value _db.GetIdentity returns for CustomerContracts.
            int.TryParse(targetRow["ID"].ToString(), out custId);
            if (custId == 0)
            {
                targetRow["Id"] = _db.GetIdentity("CustomerContracts");
            }
        }//HandleContractRowChanges2

        /// <summary>
        /// Event prcoessing when Editing or Adding Recurring Invoice Schedule templates
        /// </summary>
        /// <param name="e">Provides the current row Id (if any), the current row values (if any)
        /// and the Action (add / edit /delete)</param>
        /// <returns></returns>
        private DataRow TemplateSearchEditActionClicked(object sender, SearchEdit.SearchSelectionButtonClickedArgs e)
        {
            // Returns the row the SearchEdit receives back: for Delete the row read before
            // deleting (null when the template is in use or missing), for New and Edit the first
            // changed row once saved, and null when nothing is saved.
            DataRow result = null;
            
            string tableName = "ContractTemplates";
            PastelDataObject templateDataObject = null;
            
            TemplateEditDialog tf = null;
            // Edit and New fill templateDataObject and tf through ref parameters; the dialog code
            // after the if-chain relies on both being set.
            if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Edit)
            {
                UpdateTemplate(e,ref templateDataObject, ref tf);
            }
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.New)
            {
                AddNewTemplate(ref templateDataObject, ref tf);
            }
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                //Check that it's not used in a schedule
                if (!TemplateInUse(e.IDs[0]))
                {
                    // The use check and the lookup read IDs[0]; DeleteByID then walks every Id in
                    // the selection.
                    result = _db.GetRowByID(e.IDs[0], tableName);
                    if (result !=null)
                    {
                        DeleteByID(e, tableName);
                    }
                }
            }
            // For New and Edit the dialog is shown, and changes are saved only when it closes with
            // Yes and changes are pending.
            if (e.Action != SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                tf.ShowDialog();
                if (tf.CloseDialogResult == DialogResult.Yes)
                {
                    if (templateDataObject.ChangesMade())
                    {
                        // The changed row is taken before Update so the caller receives the edited
                        // row; GetUpperBound(0) > -1 means at least one row changed.
                        DataRow[] changedRows = templateDataObject.GetChangedRows();
                        if (changedRows.GetUpperBound(0) > -1)
                        {
                            result = changedRows[0];
                        }
                        templateDataObject.Update("");
                    }
                }
            }
            return result;
        }//TemplateSearchEditActionClicked

        /// <summary>
        /// Looks the template up by id and returns its trimmed Description, or an empty string when
        /// no row matches.
        /// </summary>
        internal string GetTemplateName(int templateId)
        {
            string result = string.Empty;
            //Get the template, if any, record the description in the target row
            DataRow template = _db.GetRowByID(templateId, "ContractTemplates");
            if (template != null)
            {
                result = template["Description"].ToString().Trim();
            }
            return result;
        }

        /// <summary>
        /// Checks whether the Template content is used in the CustomerContracts grid
        /// </summary>
        /// <param name="id">The Template Id value</param>
        /// <returns>True if the Template is used in any recurring invoice schedule in the CustomerContracts grid.</returns>
        private bool TemplateInUse(int id)
        {
            // The id is an int, so formatting it into the SQL adds only digits; a count above 0
            // blocks deletion of the template.
            string qry = String.Format("Select Count(*) From CustomerContracts WHERE TemplateId = {0}", id);
            DbCommand selCmd = _db.DBConnection.CreateCommand();
            selCmd.CommandText = qry;
            int inUse = _db.GetInt32(selCmd);
            return (inUse > 0);
        }

        /// <summary>
        /// Deletes a record from the relevant table based on the passed Ids
        /// </summary>
        /// <param name="e">Selected Id's</param>
        /// <param name="idColumnName">Name of the Id column in the Db</param>
        /// <param name="tableName">Name of the Physical Db table</param>
        private void DeleteByID(SearchEdit.SearchSelectionButtonClickedArgs e, string tableName, string idColumnName = "ID")
        {
            //Delete all selected rows from the grid.
            int rIndex=0;
            // One DELETE per selected Id, each run as soon as it is built; when one throws, the
            // earlier deletes have already run and the rest are not attempted.
            int lastIndex = e.IDs.Count();
            string delQry;
            for (rIndex = 0; rIndex < lastIndex; rIndex++)
            {
                delQry = string.Format("DELETE FROM {0} WHERE {1} = {2}",
                                       tableName, idColumnName, e.IDs[rIndex]);
                try
                {
                    _db.ExecuteNonQuery(delQry);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }//DeleteByID

        /// <summary>
        /// Instantiates a new TemplateEditDialog class for use in maintaining the ContractTemplates table.
        /// </summary>
        /// <param name="templateDataObject">The template PastelDataObject associated with the TemplateEditDialog</param>
        /// <param name="tf">The new TemplateEditDialog instance</param>
        private void AddNewTemplate(ref PastelDataObject templateDataObject, ref TemplateEditDialog tf)
        {
            // Top 1 gives the DataTable its columns; a default row is built from that schema, the
            // loaded row is cleared and the default row is added, so the dialog edits a single new
            // record.
            templateDataObject = NewContractTemplateDataObject("Select Top 1 * From ContractTemplates", "", true);
            DataRow newRow = NewDefaultTemplateRow(templateDataObject);
            // Clearing after the default row is built leaves that row as the only one once AddRow
            // runs.
            templateDataObject.DataTable.Rows.Clear();
            templateDataObject.AddRow(newRow);
            tf = new TemplateEditDialog(this, EditDialogBase.enmFormMode.fmNew, templateDataObject);
        }

        /// <summary>
        /// Instantiates a new TemplateEditDialog class for use in updating the ContractTemplates table.
        /// </summary>
        /// <param name="e">SearchSelectionButtonClickedArgs for defining the 'Action' which will be 'Add New' or 'Edit'. This
        /// is 'Edit' in this case because the call originates from maintaining existing templates.
        /// </param>
        /// <param name="templateDataObject">The template PastelDataObject associated with the TemplateEditDialog</param>
        /// <param name="tf">The new TemplateEditDialog instance</param>
        private void UpdateTemplate(SearchEdit.SearchSelectionButtonClickedArgs e, ref PastelDataObject templateDataObject, ref TemplateEditDialog tf)
        {
            // Loads one template by Id, with Code and Description trimmed as the grid shows them
            // and the numeric columns the dialog edits.
            string templateCommand = string.Format(@"Select Id,RTRIM(Code) Code,
              RTRIM(Description) Description, Invoice, Interval,
              Recur,BillDay,RecurMax,BillMonth From ContractTemplates Where Id = {0}", e.IDs[0]);

            templateDataObject = NewContractTemplateDataObject(templateCommand, "", false);
            templateDataObject.Fill("");
            tf = new TemplateEditDialog(this, EditDialogBase.enmFormMode.fmEdit, templateDataObject);
        }//UpdateTemplate

        #endregion

        #region Customer Recurring Invoice Schedules

        /// <summary>
        /// Instantiates a new ContractEditDialog class for use in maintaining the CustomerContracts table.
        /// </summary>
        /// <param name="contractDataObject">The contract PastelDataObject associated with the ContractEditDialog</param>
        /// <param name="custCode">The CustomerCode relevant to the Schedule which may be null indicating that the user will
        /// choose the customer in the ContractEditDialog.</param>
        /// <param name="cf">The new ContractEditDialog instance</param>
        private void AddNewContract(ref PastelDataObject contractDataObject, string custCode, ref ContractEditDialog cf)
        {
            // Same Top 1 schema approach as AddNewTemplate, for CustomerContracts; the dialog also
            // receives all templates and the salesman list to choose from.
            contractDataObject = NewContractDataObject("Select Top 1 * From CustomerContracts", "", true);
            DataRow newRow = NewDefaultContractRow(contractDataObject, custCode);
            contractDataObject.DataTable.Rows.Clear();
            contractDataObject.AddRow(newRow);

            //Get a templates dataobject
            PastelDataObject templateDataObject =  NewContractTemplateDataObject("","",true);
            //Get a salesmancodes dataobject
            Customers helper = new Customers(DatabaseConnection, HelpFilePath);
            // Salesman list for the dialog, built by the Customers helper with _literals[50]
            // passed as its third argument.
            PastelDataObject salesmenDataObject = helper.NewSalesmanDataObject(true, "",_literals[50]);
            cf = new ContractEditDialog(this, EditDialogBase.enmFormMode.fmNew, contractDataObject, templateDataObject,salesmenDataObject);
            // A null custCode means no parent customer, so customer selection is switched on for
            // the dialog.
            if (custCode == null)
            {
                cf.EnableCustomerSelection = true;
            }
        }//AddNewContract

        /// <summary>
        /// Instantiates a new ContractEditDialog class for use in updating the CustomerContracts table.
        /// </summary>
        /// <param name="e">SearchSelectionButtonClickedArgs for defining the 'Action' which will be 'Add New', 'Edit' or 'Delete'. This will
        /// always be 'Edit' because the calling form provides all the necessary 'Add' and 'Delete' functions.
        /// </param>
        /// <param name="contractDataObject">The contract PastelDataObject associated with the ContractEditDialog</param>
        /// <param name="cf">The new ContractEditDialog instance</param>
        private void UpdateContract(SearchEdit.SearchSelectionButtonClickedArgs e, ref PastelDataObject contractDataObject, ref ContractEditDialog cf)
        {
            // The select lists explicit columns with SalesCode and Reference trimmed; the update
            // command selects every column of the same row by Id.
            string contractCommand = String.Format(@"Select Id, CustCode,TemplateId,StartDate,EndDate,NextDate,
        RTRIM(SalesCode) SalesCode,
        RTRIM(Reference) Reference, LastInvoice,
        LastInvoiceDate, NumInvoices,InvoicesLeft,Status,Blocked,UserId From CustomerContracts WHERE Id = {0}", e.IDs[0]);
            DbCommand contractSelect = _db.DBConnection.CreateCommand();
            contractSelect.CommandText = contractCommand;

            string contractUpdate = String.Format("Select * From CustomerContracts WHERE Id = {0}", e.IDs[0]);
            DbCommand contractUpdateCmd = _db.DBConnection.CreateCommand();
            contractUpdateCmd.CommandText = contractUpdate;

            contractDataObject = NewContractDataObject(contractSelect, contractUpdateCmd, true);

            //Get a templates dataobject
            PastelDataObject templateDataObject = NewContractTemplateDataObject("", "", true);
            //Get a salesmancodes dataobject
            Customers helper = new Customers(DatabaseConnection, HelpFilePath);
            PastelDataObject salesmenDataObject = helper.NewSalesmanDataObject(true, "",_literals[50]);
            cf = new ContractEditDialog(this, EditDialogBase.enmFormMode.fmEdit, contractDataObject, templateDataObject, salesmenDataObject);
        }//UpdateContract


        /// <summary>
        /// Returns false both when no document type 203 header has that number and when the query
        /// fails; null is treated as an empty number.
        /// </summary>
        internal bool RecurringInvoiceExists(string invoiceNumber)
        {
            bool result = false;
            string qry = "Select Count(*) FROM HistoryHeader WHERE DocumentType = 203 AND DocumentNumber = " + (invoiceNumber ?? string.Empty).SQLEncase();
            DbCommand selCmd = _db.DBConnection.CreateCommand();
            selCmd.CommandText = qry;
            try
            {
                var cnt = _db.GetInt32(selCmd);
                result = (cnt > 0);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Instantiates a new GenerateInvoicesForm class for use in the batch creation of Recurring invoices
        /// </summary>
        public bool ShowGenerateContractInvoices()
        {
            // Returns true when the generation form closed without cancelling; any exception is
            // rethrown to the caller.
            bool result = false;
            try
            {
                int tmpSalesCode;
                // A parameter value of 1 turns forced sales codes on for the form; any other or
                // unparsable value turns them off.
                int.TryParse(Parms.GetParameter(_db, Parms.ParameterType.Inventory, "ForceSalesCode03").ToString(), out tmpSalesCode);

                GenerateInvoicesForm generateInvoicesForm = new GenerateInvoicesForm(this);
                generateInvoicesForm.ForceSalesCode = tmpSalesCode == 1;
                generateInvoicesForm.ShowDialog();
                // Cancel undoes the batch in this order: contracts at Status 1 are rolled back
                // first, then this user's temporary '$' documents are deleted.
                if (generateInvoicesForm.Cancelled)
                {
                    RollbackTempContracts();
                    DeleteTempRecurringInvoices(_userId);
                }
                result = (!generateInvoicesForm.Cancelled);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Determines whether the passed value in the passed search column already exists in the ContractTemplates table
        /// </summary>
        /// <param name="columnName">In this case this will always be 'Description'</param>
        /// <param name="value">The proposed Description</param>
        /// <param name="excludeId">The Id (if any) of the template being amended.</param>
        /// <returns></returns>
        internal bool IsDuplicateTemplateValue(string columnName, string value, int excludeId)
        {
            // True when another template (Id not equal to excludeId) already has the value in that
            // column. columnName is placed into the SQL as written, so it must be a real column
            // name; for a new template pass 0 to compare against every row whose Id is not 0.
            bool result = false;
            string qry = String.Format("Select * From ContractTemplates Where Id <> {0} AND {1} = {2}",
                excludeId, columnName, ExtensionMethods.SQLEncase(value));
            // A null table from FillNewDataTable counts as no duplicate.
            DataTable dt = _db.FillNewDataTable(qry);
            if (dt != null)
            {
                result = dt.Rows.Count > 0;
            }
            return result;
        }

        /// <summary>
        /// The defaults describe a template with interval 2 recurring every 1 unit on day 1,
        /// BillMonth 0, with RecurMax 12.
        /// </summary>
        internal DataRow NewDefaultTemplateRow(PastelDataObject dataObject)
        {
            DataRow rowNew = dataObject.NewRow();
            rowNew["BillDay"] = 1;
            rowNew["Description"] = string.Empty;
            rowNew["BillMonth"] = 0;
            rowNew["Interval"] = 2;
            rowNew["Recur"] = 1;
            rowNew["RecurMax"] = 12;
            rowNew["Invoice"] = string.Empty;
            return rowNew;
        }

        /// <summary>
        /// A new contract starts today with no template (TemplateId 0), no invoice history, both
        /// counters 0, Status 0, not blocked, owned by the current user; custCode is stored as
        /// given, null included.
        /// </summary>
        internal DataRow NewDefaultContractRow(PastelDataObject dataObject, string custCode)
        {
            DataRow rowNew = dataObject.NewRow();
            rowNew["CustCode"] = custCode;
            rowNew["TemplateId"] = 0;
            rowNew["StartDate"] = DateTime.Today;
            rowNew["EndDate"] = DateTime.Today;
            rowNew["NextDate"] = DateTime.Today;
            rowNew["SalesCode"] = "";
            rowNew["Reference"] = null;
            rowNew["LastInvoice"] = null;
            rowNew["NumInvoices"] = 0;
            rowNew["InvoicesLeft"] = 0;
            rowNew["Status"] = 0;
            rowNew["Blocked"] = false;
            rowNew["UserID"] = _userId;
            return rowNew;
        }

        public void ShowEditCustomerScheduledInvoicesForm(string custCode)
        {
            // A null code is treated as empty; the same encased code is reused in all three
            // queries so they select the same customer.
            string custCodeSql = (custCode ?? string.Empty).SQLEncase();
            string qry = @"Select CustomerCode, CustomerDesc, PostAddress01, 
                PostAddress02, PostAddress03, PostAddress04, PostAddress05 
                From CustomerMaster WHERE CustomerCode = " + custCodeSql;
            DbCommand selCmd = _db.DBConnection.CreateCommand();
            selCmd.CommandText = qry;
            PastelDataObject custDataObject = new PastelDataObject(selCmd);
            custDataObject.Fill("");
            // When no customer matches, an exception is raised with _literals[126] formatted with
            // the code.
            if (custDataObject.DataTable.Rows.Count > 0)
            {
                string custDesc = custDataObject.GetStringColumnValue(custDataObject.DataTable.Rows[0], "CustomerDesc").Trim();

                // Lists the customer's contracts with template name and invoice; the inner join
                // hides contracts whose template row is missing.
                string selectCommand = @"Select T1.Id, T1.CustCode, RTRIM(T2.Description) 'Description',
          T2.Invoice, T1.StartDate, RTRIM(T1.Reference) Reference, T1.LastInvoice,
          T1.LastInvoiceDate, T1.NextDate,IF(T1.InvoicesLeft = 0 AND T1.NumInvoices = 0, '" + _literals[145] + @"',
          CONVERT(T1.InvoicesLeft,SQL_CHAR)) InvoicesLeft,
          T1.Blocked FROM CustomerContracts T1
          INNER JOIN ContractTemplates T2 
          ON T1.TemplateId = T2.Id 
          WHERE T1.CustCode = " + custCodeSql;

                DbCommand selCommand = _db.DBConnection.CreateCommand();
                selCommand.CommandText = selectCommand;

                // The update command is limited to this customer's contracts, the same rows the
                // select shows.
                string updateCommand = "Select * From CustomerContracts WHERE CustCode = " + custCodeSql;

                DbCommand updCommand = _db.DBConnection.CreateCommand();
                updCommand.CommandText = updateCommand;

                // The string overload builds its own commands from these two texts.
                PastelDataObject contractsDataObject = NewContractDataObject(selectCommand, updateCommand, true);

                SearchEdit searcher = new SearchEdit(_literals[57], contractsDataObject);
                searcher.HelpFilePath = HelpFilePath;
                searcher.HelpContextID = 1193;
                // ParentCode is set to this customer; ContractSearchEditActionClicked passes
                // e.ParentCode to AddNewContract for new contracts.
                searcher.ParentCode = custCode;
                searcher.DeletionProhibitedErrorText = _literals[51];
                searcher.DescriptionColumnName = "Description";
                searcher.ConfirmDeleteMessage = _literals[53] + " '" + custDesc + "'";
                searcher.ButtonNewCaption = _literals[89];
                searcher.ButtonDeleteCaption = _literals[55];
                searcher.ButtonEditCaption = _literals[2];
                searcher.ButtonExitCaption = _literals[4];
                searcher.FunctionButtonGroupText = _literals[57];
                searcher.GroupingButtonGroupText = _literals[77];
                searcher.ButtonCancelGroupingText = _literals[75];

                //GridColumn Definition.
                GridColumnCollection columns = new GridColumnCollection(searcher.vwSelection);
                columns.Add(new GridColumn().NewGridColumn("Id", false));
                columns.Add(new GridColumn().NewGridColumn("Description", _literals[118]));
                columns.Add(new GridColumn().NewGridColumn("StartDate", false));
                columns.Add(new GridColumn().NewGridColumn("Reference", _literals[110]));
                columns.Add(new GridColumn().NewGridColumn("LastInvoice", false));
                columns.Add(new GridColumn().NewGridColumn("LastInvoiceDate", false));
                columns.Add(new GridColumn().NewGridColumn("NextDate", _literals[120], _pastelDateFormat));
                columns.Add(new GridColumn().NewGridColumn("InvoicesLeft", _literals[116]));
                columns.Add(new GridColumn().NewGridColumn("Blocked", _literals[124]));
                //Hidden columns
                columns.Add(new GridColumn().NewGridColumn("Invoice", false));
                columns.Add(new GridColumn().NewGridColumn("CustCode", false));

                searcher.SpecificFormatGridColumns = columns;
                // Same New, Edit and Delete handler as the all-contracts grid, but a different
                // change handler because this grid has different columns.
                searcher.CurrentRowEditAction += ContractSearchEditActionClicked;
                searcher.HandleSpecificChanges += HandleContractRowSpecificChanges;
                searcher.DetailsCaption = _literals[58];//CUS
                searcher.ListCaption = _literals[57];//ScheduledInvoices
                searcher.DetailsText = GetDetailsText(custDataObject);
                searcher.SearchEditID = "ECSI";
                searcher.UserID = UserId;
                searcher.ShowDialog();
            }
            else
            {
                Exception ex = new Exception(String.Format(_literals[126], custCode));
                throw ex;
            }
        }//ShowEditCustomerScheduledInvoicesForm

        /// <summary>
        /// Builds "(code) name" followed by five trimmed address lines, each on its own line; any
        /// failure, such as an empty table, gives an empty string.
        /// </summary>
        private string GetDetailsText(PastelDataObject dataObject)
        {
            string result = String.Empty;
            try
            {
                DataRow customerRow = dataObject.DataTable.Rows[0];
                result =
                    "(" + customerRow["CustomerCode"].ToString() + ") " + customerRow["CustomerDesc"].ToString().Trim() +
                    "\n" + customerRow["PostAddress01"].ToString().Trim() +
                                       "\n" + customerRow["PostAddress02"].ToString().Trim() +
                                       "\n" + customerRow["PostAddress03"].ToString().Trim() +
                                       "\n" + customerRow["PostAddress04"].ToString().Trim() +
                                       "\n" + customerRow["PostAddress05"].ToString().Trim();
            }
            catch
            {
            }
            return result;
        }//GetDetailsText

        /// <summary>
        /// Event processing when Editing or Adding Customer Contracts
        /// </summary>
        /// <param name="e">Provides the parent CustomerCode (if any), the current row Id (if any), the current row values (if any)
        /// and the Action (add / edit / delete)</param>
        /// <returns></returns>
        private DataRow ContractSearchEditActionClicked(object sender, SearchEdit.SearchSelectionButtonClickedArgs e)
        {
            // Contracts are deleted without a use check; the row is read before deletion so it can
            // be returned to the grid.
            string tableName = "CustomerContracts";
            DataRow result = null;
            
            PastelDataObject contractDataObject = null;
            
            ContractEditDialog cf = null;
            if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Edit)
            {
                UpdateContract(e, ref contractDataObject,ref cf);
            }
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.New)
            {
                AddNewContract(ref contractDataObject, e.ParentCode, ref cf);
            }
            else if (e.Action == SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                result = _db.GetRowByID(e.IDs[0], tableName);
                DeleteByID(e, tableName);
            }
            if (e.Action != SearchEdit.SearchSelectionButtonClickedArgs.enmAction.Delete)
            {
                cf.ShowDialog();
                if (cf.CloseDialogResult == DialogResult.Yes)
                {
                    if (contractDataObject.ChangesMade())
                    {
                        DataRow[] changedRows = contractDataObject.GetChangedRows();
                        // Saving happens only when exactly one row changed; with none or several,
                        // nothing is written and result is null.
                        if (changedRows.Count() == 1)
                        {
                            result = changedRows[0];
                            contractDataObject.Update("");
                        }
                    }
                }
            }
            return result;
        }//ContractSearchEditActionClicked

        /// <summary>
        /// No range check: an interval outside the array throws IndexOutOfRangeException.
        /// </summary>
        internal string IntervalText(int interval)
        {
            return _intervalNameLiterals[interval];
        }

        /// <summary>
        /// Example: interval 1 and recurs 2 give "2 " followed by _intervalNameLiterals[1].
        /// </summary>
        internal string RecursEveryText(int interval, int recurs)
        {
            string result = String.Empty;
            result = recurs.ToString() + " " + _intervalNameLiterals[interval];
            return result;

        }

        /// <summary>
        /// Interval 0 gives empty text, 1 the weekday name for BillDay 0 to 6, 2 the day number or
        /// _literals[12] for 32, and any other code _literals[148].
        /// </summary>
        internal string OnDayText(int interval, int billDay)
        {
            string result = String.Empty;
            if (interval == 0)
                result = String.Empty;
            else if (interval == 1)
                result = _dayNameLiterals[billDay];
            else if (interval == 2)
                result = (billDay == 32 ? _literals[12] : billDay.ToString());
            else
                result = _literals[148];//Not applicable.
            return result;
        }

        /// <summary>
        /// Nested SQL IF mapping BillMonth 0 to 10 to their names, with every other value, 11
        /// included, falling into the last branch.
        /// </summary>
        private string SQLMonthName()
        {
            return String.Format(@"IF(BillMonth=0,'{0}',IF(BillMonth=1,'{1}',IF(BillMonth=2,'{2}',IF(BillMonth=3,'{3}',IF(BillMonth=4,'{4}',IF(BillMonth=5,'{5}',IF(BillMonth=6,'{6}',IF(BillMonth=7,'{7}',IF(BillMonth=8,'{8}',IF(BillMonth=9,'{9}',IF(BillMonth=10,'{10}','{11}')))))))))))",
                _monthNameLiterals[0], _monthNameLiterals[1], _monthNameLiterals[2], _monthNameLiterals[3], _monthNameLiterals[4], _monthNameLiterals[5], _monthNameLiterals[6], _monthNameLiterals[7], _monthNameLiterals[8], _monthNameLiterals[9], _monthNameLiterals[10], _monthNameLiterals[11]);
        }

        /// <summary>
        /// Expects the template table aliased CT; codes 0 to 2 get their own entries and any other
        /// code entry 3.
        /// </summary>
        private string SQLIntervalName()
        {
            return @"IF (CT.Interval = 0," + _recurrenceLiterals[0].SQLEncase() + @",
          IF(CT.Interval=1," + _recurrenceLiterals[1].SQLEncase() + @",
          IF(CT.Interval=2," + _recurrenceLiterals[2].SQLEncase() + @",
          " + _recurrenceLiterals[3].SQLEncase() + @")))";
        }

        /// <summary>
        /// Example: Recur 3 with Interval 2 yields '3 ' followed by entry 2, built in SQL with the
        /// same layout RecursEveryText builds in code.
        /// </summary>
        private string SQLRecursEvery()
        {
            return @"CONVERT(CT.Recur,SQL_CHAR) + ' '
        + IF(CT.Interval = 0," + _intervalNameLiterals[0].SQLEncase() + @",
        IF(CT.Interval=1," + _intervalNameLiterals[1].SQLEncase() + @",
        IF(CT.Interval=2," + _intervalNameLiterals[2].SQLEncase() + @",
        " + _intervalNameLiterals[3].SQLEncase() + @")))";
        }//SQLRecursEvery

        /// <summary>
        /// Expects the contracts table aliased CC; gives _literals[145] when both counters are 0,
        /// otherwise InvoicesLeft as text, as the row handlers do in code.
        /// </summary>
        private string SQLPerpetual()
        {
            return @"IF(CC.InvoicesLeft=0 AND CC.NumInvoices=0," + _literals[145].SQLEncase() + @",CONVERT(CC.InvoicesLeft,SQL_CHAR))";
        }

        /// <summary>
        /// Weekday name for BillDay 0 to 5, with any other value taking entry 6;
        /// EditScheduledInvoices places it inside the Interval 1 branch.
        /// </summary>
        private string SQLDayName()
        {
            return @"IF(CT.BillDay=0," + _dayNameLiterals[0].SQLEncase() + @",
              IF(BillDay=1," + _dayNameLiterals[1].SQLEncase() + @",
              IF(BillDay=2," + _dayNameLiterals[2].SQLEncase() + @",
              IF(BillDay=3," + _dayNameLiterals[3].SQLEncase() + @",
              IF(BillDay=4," + _dayNameLiterals[4].SQLEncase() + @",
              IF(BillDay=5," + _dayNameLiterals[5].SQLEncase() + @",
              " + _dayNameLiterals[6].SQLEncase() + @"))))))";
        }

        /// <summary>
        /// Shows every contract with its customer, template and salesman in one multi-select grid
        /// with export and print; edits go through ContractSearchEditActionClicked and
        /// HandleContractRowChanges2 recomputes the text columns.
        /// </summary>
        public void EditScheduledInvoices(bool ShowMaximized, int screenWidth)
        {
            // The aliases CC, CT, CM and SM must stay as they are, because the SQL helper methods
            // embed them. BillDay here is text: empty for interval 0, the weekday for 1, the day
            // or last-day text for 2 and _literals[148] otherwise.
            string selectCommand =
               @"Select CC.Id, (RTRIM(CC.CustCode) + ' ' + RTRIM(CM.CustomerDesc)) Customer,
            RTRIM(CT.Description) Description,
            CC.StartDate,CC.NextDate,RTRIM(CC.Reference) Reference,
            RTRIM(CC.SalesCode) SalesCode,
            RTRIM(SM.Description) SalesPerson,
            CC.LastInvoice,
            CC.LastInvoiceDate,
            " + SQLPerpetual() + @" InvoicesLeft,
            " + SQLIntervalName() + @" Interval,
            " + SQLRecursEvery() + @" Recurs,
            IF (CT.Interval = 0, '', IF(CT.Interval=1," + SQLDayName() + @",IF(CT.Interval=2,
            IF(BillDay=32," + _literals[12].SQLEncase() + @",
            CONVERT(BillDay,SQL_CHAR))," + _literals[148].SQLEncase() + @"))) BillDay,
            CT.RecurMax,
            CT.Invoice,
            CC.Blocked FROM CustomerContracts CC Inner Join ContractTemplates CT 
            ON CT.Id = CC.TemplateID 
            Inner Join CustomerMaster CM ON CC.CustCode = CM.CustomerCode 
            Left Join SalesmanMaster SM ON SM.Code = CC.SalesCode 
            Order By CustCode,TemplateId";

            DbCommand selCommand = _db.DBConnection.CreateCommand();
            selCommand.CommandText = selectCommand;

            // Only a select command is given; saves from this grid go through the data objects the
            // edit dialogs create.
            PastelDataObject contractsDataObject = new PastelDataObject(selCommand);
            contractsDataObject.Fill("");

            SearchEdit searcher = new SearchEdit(_literals[141], contractsDataObject);
            searcher.HelpFilePath = HelpFilePath;
            searcher.HelpContextID = 1193;

            // When maximised, screenWidth is ignored; otherwise only the width is set.
            if (ShowMaximized)
                searcher.WindowState = FormWindowState.Maximized;
            else
                searcher.Width = screenWidth;

            //Default Grid Columns (may be overridden)
            GridColumnCollection columns = new GridColumnCollection(searcher.vwSelection); ;
            

            //GridColumn Definition.
            columns.Add(new GridColumn().NewGridColumn("Id", false));
            columns.Add(new GridColumn().NewGridColumn("Customer", _literals[114]));
            columns.Add(new GridColumn().NewGridColumn("Description", _literals[108]));//"Schedule Name", 
            columns.Add(new GridColumn().NewGridColumn("StartDate", false));
            columns.Add(new GridColumn().NewGridColumn("NextDate", _literals[117], _pastelDateFormat));
            columns.Add(new GridColumn().NewGridColumn("Reference", _literals[110]));//"Our Order Number"
            columns.Add(new GridColumn().NewGridColumn("SalesCode", false));
            columns.Add(new GridColumn().NewGridColumn("SalesPerson", _literals[159]));
            columns.Add(new GridColumn().NewGridColumn("LastInvoice", false));
            columns.Add(new GridColumn().NewGridColumn("LastInvoiceDate", false));
            columns.Add(new GridColumn().NewGridColumn("InvoicesLeft", _literals[116]));//Invoices Left
            columns.Add(new GridColumn().NewGridColumn("Interval", false));
            columns.Add(new GridColumn().NewGridColumn("Recurs", _literals[27]));//"Interval text
            columns.Add(new GridColumn().NewGridColumn("BillDay", _literals[28]));
            columns.Add(new GridColumn().NewGridColumn("RecurMax", false));
            columns.Add(new GridColumn().NewGridColumn("Invoice", _literals[26]));
            columns.Add(new GridColumn().NewGridColumn("Blocked", _literals[124]));

            searcher.SpecificFormatGridColumns = columns;
            searcher.DescriptionColumnName = "Description";
            searcher.DescriptionColumnName2 = "Customer";
            searcher.CurrentRowEditAction += ContractSearchEditActionClicked;
            searcher.HandleSpecificChanges += HandleContractRowChanges2;
            searcher.ConfirmDeleteMessage = _literals[53] + " '{1}'";//ScheduledInvoice '{1}'?
            searcher.ButtonNewCaption = _literals[89];//Add
            searcher.ButtonEditCaption = _literals[2];//Edit
            searcher.ButtonDeleteCaption = _literals[55];//Delete
            searcher.ButtonExitCaption = _literals[4];//Exit
            searcher.FunctionButtonGroupText = _literals[108];//Scheduled Invoices
            // Several contracts can be chosen at once, for example for Delete, which DeleteByID
            // handles one Id at a time.
            searcher.AllowMultiSelect = true;//Multiselect OR Maintenance are available
            searcher.ButtonCancelGroupingText = _literals[75];
            searcher.GroupingButtonGroupText = _literals[77];
            searcher.TooManyRowsSelectedMessageText = _literals[144];
            searcher.ExcelButtonCaption = _literals[151];//Export spreasheet             
            searcher.PrintButtonCaption = _literals[152];//Print Datagrid
            searcher.ShowExcelButton = true;
            searcher.ShowPrintButton = true;
            searcher.ExcelFileName = "ScheduledInvoices";
            searcher.ExportGroupCaption = _literals[153];
            searcher.SearchEditID = "ESI";
            searcher.UserID = UserId;
            searcher.ShowDialog();
        }//EditScheduledInvoices

        /// <summary>
        /// Shows recurring invoice lines grouped by document number and returns the chosen number,
        /// or an empty string when nothing is chosen.
        /// </summary>
        internal string SelectRecurringInvoice(PastelDataObject dboRecurringInvoices)
        {
            string result = string.Empty;
            SelectionForm selector = new SelectionForm(dboRecurringInvoices);
            selector.HelpFilePath = HelpFilePath;
            selector.HelpContextID = 1194;

            selector.CodeColumn = "Invoice";
            selector.GroupColumn = selector.CodeColumn;
            selector.Text = _literals[140];//Recurring Invoices

            GridColumnCollection columns = new GridColumnCollection(selector.vwLookup); ;
            // Two formats from the same layout: with 0 the inclusive prices use SellDecimals, with
            // 2 the totals use two decimals.
            string curFormatPlainDec = CurrencyFormatString("", 0);
            string curFormatColonDec = CurrencyFormatString("", 2);
            columns.Add(new GridColumn().NewGridColumn("Invoice", _literals[105]));//Document No
            NumberFormatInfo homeFormat = CurrencyFormatInfo();
            columns.Add(new GridColumn().NewGridColumn("Total", _literals[100], homeFormat, curFormatColonDec));//TotalIncl
            columns.Add(new GridColumn().NewGridColumn("InclusivePrice", _literals[101], homeFormat, curFormatPlainDec));//Inclusive
            columns.Add(new GridColumn().NewGridColumn("ItemCode", _literals[102]));//Item Code
            columns.Add(new GridColumn().NewGridColumn("Description", _literals[103]));//Description
            // Writes 1 back to QtyDecimals when it is 0. Example: QtyDecimals 3 gives the format
            // "0.000".
            if (QtyDecimals == 0)
                QtyDecimals = 1;
            string qtyFormat = new string('0', QtyDecimals);
            columns.Add(new GridColumn().NewGridColumn("Qty", _literals[104], "0." + qtyFormat));//Quantity

            selector.SpecificFormatGridColumns = columns;
            selector.ExpandAllGroups = true;
            selector.AcceptButtonCaption = _literals[6];//Accept
            selector.CloseButtonCaption = _literals[7];//Cancel
            selector.ShowDialog();
            if (selector.Code != string.Empty)
            {
                result = selector.Code;
            }
            return result;
        }

        //ContractTemplates
        internal class ContractTemplateGridLiterals
        {
            /// <summary>
            /// Captions for the template grid's Interval, Recur, On and RecurMax columns, filled
            /// from general literals by DefaultTemplateGridLits.
            /// </summary>
            internal string Interval { get; set; }
            internal string Recur { get; set; }
            internal string On { get; set; }
            internal string RecurMax { get; set; }

            public ContractTemplateGridLiterals()
            {
            } //Constructor
        } //ContractTemplateGridLiterals

        /// <summary>
        /// Chooses what LinkUnlinkScheduledInvoices does with each customer. That method tests only
        /// ccmModifyOnly and ccmAddOnly, so any other value, ccmDelete included, both adds and
        /// modifies there.
        /// </summary>
        internal enum enmCreateContractMode
        {
            ccmAddOnly = 0,
            ccmModifyOnly = 1,
            ccmAddModify = 2,
            ccmDelete = 3
        }

        /// <summary>
        /// Takes Interval from entry 33, Recur from 27, RecurMax from 34 and On from 28, the same
        /// entries ShowEditInvoiceSchedulesForm uses for those column captions.
        /// </summary>
        private ContractTemplateGridLiterals DefaultTemplateGridLits()
        {
            ContractTemplateGridLiterals result = new ContractTemplateGridLiterals()
                       {
                           Interval = _literals[33], //"Interval",
                           Recur = _literals[27], //"Recurs",
                           RecurMax = _literals[34], //"Max Invoices",
                           On = _literals[28] //"On Day"
                       };
            return result;
        }//DefaultTemplateGridLits

        /// <summary>
        /// Sets up the Contract Templates grid for display.
        /// </summary>
        /// <param name="grdTemplates">The Datagrid to setup</param>
        /// <param name="contractTemplateDataObject">The Template data</param>
        internal void SetupContractTemplatesGrid(GridControl grdTemplates, PastelDataObject contractTemplateDataObject)
        {
            // Builds a fresh interval lookup table and delegates to the three-argument overload.
            GridView vwTemplates = (GridView) grdTemplates.DefaultView;
            SetupContractTemplatesGrid(grdTemplates, contractTemplateDataObject, IntervalTypesTable());
        }

        /// <summary>
        /// Re-usable method for setting up the ContractTemplates grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="templatesObject"></param>
        /// <param name="dtIntervals"></param>
        internal void SetupContractTemplatesGrid(GridControl grid, PastelDataObject templatesObject, DataTable dtIntervals)
        {
            // The lookup shows Description for each stored Id; its Id column is hidden so the
            // dropdown lists only names.
            RepositoryItemLookUpEdit riLookUp = new RepositoryItemLookUpEdit();
            riLookUp.DataSource = dtIntervals;
            riLookUp.DisplayMember = "Description";
            riLookUp.ValueMember = "Id";
            riLookUp.PopulateColumns();
            riLookUp.Columns["Id"].Visible = false;

            // The grid binds to the data object's DataTable directly, so edits in the grid change
            // that table.
            grid.DataSource = templatesObject.DataTable;
            GridView vwTemplates = (GridView)grid.DefaultView;

            // Throws when the bound table has no Interval column; the same holds for On below.
            vwTemplates.Columns["Interval"].ColumnEdit = riLookUp;

            vwTemplates.BestFitColumns();

            #region appearance

            vwTemplates.Appearance.Row.BackColor = System.Drawing.Color.WhiteSmoke;
            vwTemplates.Appearance.FocusedCell.BackColor = System.Drawing.Color.Lavender;

            #endregion
            // Moves On to visible position 5 after BestFitColumns, so its place does not follow
            // the query's column order.
            vwTemplates.Columns["On"].VisibleIndex = 5;
        }//SetupContractTemplatesGrid

        /// <summary>
        /// Unlinks all selected customers from this particular schedule template.
        /// </summary>
        /// <param name="selectedCustomers">Array of selected customers</param>
        /// <param name="templateId">The schedule template Id</param>
        /// <param name="numDeleted">Returns the number of deletions made</param>
        internal void DeleteCustomerContracts(DataRow[] selectedCustomers, int templateId, out int numDeleted)
        {
            // Counts, then deletes, the contracts linking the template to the chosen customers,
            // and reports the count taken before the delete.
            string qry = String.Format(@"SELECT Count(*) FROM CustomerContracts WHERE TemplateID = {0} AND CustCode IN (",
                templateId);
            // Reads each customer code from a column named Code; selectedCustomers must hold at
            // least one row, since the next step expects a trailing comma to replace with ")".
            foreach (DataRow row in selectedCustomers)
            {
                qry += row["Code"].ToString().Trim().SQLEncase() + ",";
            }
            //Remove trailing ','
            qry = qry.Substring(0, qry.Length - 1) + ")";

            DbCommand selCmd = _db.DBConnection.CreateCommand();
            selCmd.CommandText = qry;
            // Example: 3 chosen customers of which 2 are linked gives a count of 2, the DELETE
            // removes those 2 and numDeleted is 2.
            int result = _db.RowCount(selCmd);

            //To keep things lean, we make use of our work so far....
            //now we simply turn our Select Count(*) into a delete and run it.
            const string frmFrom = "SELECT Count(*)";
            const string frmTo = "DELETE";
            // Replacing the prefix turns "SELECT Count(*) FROM CustomerContracts WHERE ..." into
            // "DELETE FROM CustomerContracts WHERE ...", so the delete uses the same filter as the
            // count.
            string qryDelete = qry.Replace(frmFrom, frmTo);

            DbCommand delCmd = _db.DBConnection.CreateCommand();
            delCmd.CommandText = qryDelete;

            // Runs on the command directly rather than through _db.ExecuteNonQuery.
            delCmd.ExecuteNonQuery();

            //Return the result to the caller.
            numDeleted = result;
        }
        
        /// <summary>
        /// Implementation of the ADD / MODIFY part of the Link / Unlink customers process. Accepts as input an array of 
        /// selected customers which will be handled according to the passed UpdateMode which may be AddOnly, ModifyOnly
        /// or Both. 
        /// </summary>
        /// <param name="selectedCustomers">Variable containing the customer codes to process.</param>
        /// <param name="templateId">The Template used for Linking / Unlinking</param>
        /// <param name="startDate">The Start Date for any New or Modified linkages</param>
        /// <param name="endDate">The End Date for any new linkages</param>
        /// <param name="salesCode">The Salesman code to use in any New linkages</param>
        /// <param name="reference">The default reference to be used for all new lkinkages</param>
        /// <param name="updateMode">Add New, Modify Existing or Both</param>
        /// <param name="interval">The interval period type</param>
        /// <param name="recur">The Interval skip factor (e.g. 2 Days, 3 Weeks etc)</param>
        /// <param name="recurMax">Maximum number of occurrences</param>
        /// <param name="numMods">Returns the number of 'Modify's performed</param>
        /// <param name="numNew">Returns the number of 'New's performed</param>
        /// <param name="numSkipped">Returns the number of customers that were Skipped because already present in the Schedule</param>
        internal void LinkUnlinkScheduledInvoices(DataRow[] selectedCustomers, int templateId, DateTime startDate, DateTime endDate,
            string salesCode, string reference, enmCreateContractMode updateMode, int interval,int recur, int recurMax,
            out int numMods, out int numNew, out int numSkipped)
        {
            // result counts additions, modified counts updates, and skipped counts customers
            // already linked when the mode is add-only.
            int result = 0;
            int modified = 0;
            int skipped = 0;

            //Get existing contracts from this Template
            string qry = String.Format(@"Select Id, CustCode,TemplateId,StartDate,EndDate,NextDate,
              RTRIM(SalesCode) SalesCode,
	            RTRIM(Reference) Reference, LastInvoice,
              LastInvoiceDate, NumInvoices,InvoicesLeft,Status,Blocked,
              UserId From CustomerContracts Where TemplateId = {0}", templateId);
            DbCommand selCmd = _db.DBConnection.CreateCommand();
            selCmd.CommandText = qry;
            string updateCommand = String.Format("Select * From CustomerContracts Where TemplateId = {0}", templateId);
            DbCommand updateCmd = _db.DBConnection.CreateCommand();
            updateCmd.CommandText = updateCommand;

            // All contracts for the template are loaded once, matched per customer in memory and
            // saved with a single Update at the end.
            PastelDataObject contracts = new PastelDataObject(selCmd,updateCmd);
            contracts.Fill("");

            foreach (DataRow row in selectedCustomers)
            {
                string custCode = row["CustomerCode"].ToString();
                // The code comes from a CustomerCode column here, not Code as in
                // DeleteCustomerContracts. GetContractRow returns the matching row or a new, empty
                // row whose TemplateId is unset.
                DataRow existingContract = GetContractRow(contracts, custCode, templateId);
                int existingId = 0;
                // An unset TemplateId parses to 0, so 0 means no existing link. Example: 3
                // customers, one already linked, add-only mode gives numNew 2, numSkipped 1 and
                // numMods 0.
                int.TryParse(existingContract["TemplateId"].ToString(),out existingId);
                //If no existing contract then add
                if (existingId == 0 && !(updateMode == enmCreateContractMode.ccmModifyOnly))
                {
                    //Add a new record
                    DataRow rowNew = contracts.NewRow();
                    rowNew["CustCode"] = custCode;
                    rowNew["TemplateId"] = templateId;
                    rowNew["StartDate"] = startDate;
                    rowNew["EndDate"] = endDate;
                    // A new link is first due on its start date, and both counters start at
                    // recurMax; with recurMax 0 both are 0, which the grids show as
                    // _literals[145].
                    rowNew["NextDate"] = startDate;
                    rowNew["SalesCode"] = salesCode;
                    rowNew["Reference"] = reference;
                    rowNew["LastInvoice"] = string.Empty;
                    rowNew["NumInvoices"] = recurMax;
                    rowNew["Status"] = 0;//Available
                    rowNew["InvoicesLeft"] = recurMax;
                    rowNew["Blocked"] = 0;
                    rowNew["UserID"] = _userId;
                    contracts.AddRow(rowNew);
                    result++;
                }
                //Existing contracts are modified even where the template has changed.
                if (existingId != 0 && (updateMode != enmCreateContractMode.ccmAddOnly))
                {
                    // Modifying leaves NextDate and both counters unchanged; only the dates, sales
                    // code, reference and owner are overwritten.
                    existingContract["StartDate"] = startDate;
                    existingContract["EndDate"] = endDate;
                    existingContract["SalesCode"] = salesCode;
                    existingContract["Reference"] = reference;
                    existingContract["UserID"] = _userId;
                    // EndEdit commits the row's pending edit so the Update below sees the change.
                    existingContract.EndEdit(); //Commit the changes
                    modified++;
                }//!AddOnly
                if (existingId != 0 && updateMode == enmCreateContractMode.ccmAddOnly)
                {
                    skipped++;
                }
            }
            // One Update saves every added and modified row; the counts reach the out parameters
            // only after it returns.
            contracts.Update("");
            numMods = modified;
            numNew = result;
            numSkipped = skipped;
        }

        /// <summary>
        /// True when at least one contract links the customer to the template; a failed query gives
        /// false and a null customer is treated as empty.
        /// </summary>
        internal bool ContractExists(string custCode, int templateId)
        {
            string qry = String.Format("SELECT Count(*) FROM CustomerContracts WHERE CustCode = {0} AND TemplateId = {1}",
                                       (custCode ?? string.Empty).SQLEncase(), templateId);
            DbCommand selCmd = _db.DBConnection.CreateCommand();
            selCmd.CommandText = qry;

            int result = 0;
            try
            {
                result = _db.GetInt32(selCmd);
            }
            catch
            {
            }
            return (result > 0);
            
        }
        /// <summary>
        /// Retrieves the selected PastelDataObject row pertaining to the passed customer
        /// </summary>
        /// <param name="custCode">Customer Code</param>
        /// <returns></returns>
        internal DataRow GetContractRow(PastelDataObject contracts, string custCode, int templateId)
        {
            // Returns the one row matching customer and template, or a new row when no row, or
            // more than one, matches.
            DataRow result = null;
            //Attempt to retrieve and return a row
            string filterClause = String.Format("CustCode = {0} AND TemplateId = {1}",
                                                custCode.SQLEncase(), templateId);

            DataRow[] filteredRows = contracts.Select(filterClause);
            // GetUpperBound(0) is 0 only for exactly one element; an empty array gives -1 and two
            // matches give 1.
            if (filteredRows.GetUpperBound(0) == 0)
            {
                result = filteredRows[0];
            }
            else
            {
                result = contracts.NewRow();
            }
            return result;
        }

        /// <summary>
        /// Loads all templates and opens the link and unlink form on them; top 0 keeps the form's
        /// own position.
        /// </summary>
        public void ShowLinkUnlinkScheduledInvoicesForm(int top)
        {
            //We show the form without specifying a parent datatable, which tells
            //it we want to select a scheduled invoice first which we then link to
            //whichever customer the user selects. The default scheduled invoice is the first one.
            PastelDataObject contractTemplateDataObject = NewContractTemplateDataObject("", "",true);
            ShowLinkUnlinkScheduledInvoicesForm(contractTemplateDataObject, top);
        }

        /// <summary>
        /// Creates and instantiates the LinkedUnlinkScheduledInvoicesForm
        /// </summary>
        /// <param name="contractTemplateDataObject">Contract Template dataobject</param>
        /// <param name="top">The Top point on the form at which to start display. Usually 0, when the call is made from EditRecurring Invoices 
        /// after a change is made and we intend to look for more contracts to Link/Unlink</param>
        internal void ShowLinkUnlinkScheduledInvoicesForm(PastelDataObject contractTemplateDataObject, int top = 0)
        {
            // false sets SingleTemplateOnly to false on the new form.
            LinkUnlinkScheduledInvoicesForm frmSelect = NewLinklUnlinkScheduledInvoicesForm(false);
            //Setup the template source dataobject
            frmSelect.TemplatesDataObject = contractTemplateDataObject;
            
            frmSelect.ShowDialog();

            if (top != 0)
                frmSelect.Top = top;
        }//ShowLinkUnlinkScheduledInvoicesForm

        /// <summary>
        /// A delete count above 0 shows only the delete message; otherwise the added count is
        /// shown, with the skipped count on a second line when above 0.
        /// </summary>
        internal void ShowContractChangeMessage(int rowsAdded, int rowsModified, int rowsSkipped, int rowsDeleted)
        {
            string message = String.Empty;
            if (rowsDeleted > 0)
            {
                message = String.Format(_literals[59],rowsDeleted);
            }
            else
            {
                message = String.Format(_literals[60], rowsAdded);
                if (rowsSkipped > 0)
                {
                    message += "\n" + String.Format(_literals[99], rowsSkipped);
                }
            }
            MessageBox.Show(message, _literals[61], MessageBoxButtons.OK, MessageBoxIcon.Information);//Recurring Invoices
        }

        /// <summary>
        /// Builds a SelectionForm over the candidate customers only to configure its grid, which is
        /// handed to the link and unlink form as CustomerSelectionGrid; the selection form itself
        /// is not shown here.
        /// </summary>
        private LinkUnlinkScheduledInvoicesForm NewLinklUnlinkScheduledInvoicesForm(bool singleTemplateMode)
        {
            Customers helperCust = new Customers(_db, HelpFilePath);
            // Candidates have CurrencyCode 0 and CashAccount 0, the opposite of the conditions
            // ValidateContractRowForCreation reports as errors; Selected starts false for ticking.
            string custCommand = @"Select RTRIM(CustomerCode) CustomerCode, RTRIM(CustomerDesc) CustomerDesc,
              RTRIM(CCDesc) CCDesc, CreateDate, RTRIM(UserDefined01) UserDefined01,
              RTRIM(UserDefined02) UserDefined02, RTRIM(UserDefined03) UserDefined03,
              RTRIM(UserDefined04) UserDefined04, RTRIM(UserDefined05) UserDefined05, CONVERT(Blocked,SQL_BIT) Blocked,
              CONVERT(0, SQL_BIT) 'Selected' 
              FROM CustomerMaster Left Join CustomerCategories ON CustomerMaster.Category = CustomerCategories.CCCode 
              WHERE CurrencyCode = 0 AND CashAccount = 0";

            PastelDataObject customerDataObject = helperCust.NewCustomersDataObject(custCommand, "", false);
            customerDataObject.Fill("");

            //frmSelect
            SelectionForm frmSelect = new SelectionForm(customerDataObject);
            frmSelect.HelpFilePath = HelpFilePath;
            frmSelect.HelpContextID = 1194;
            frmSelect.SetControlProperties();
            frmSelect.CodeColumn = string.Empty;


            LinkUnlinkScheduledInvoicesForm result = new LinkUnlinkScheduledInvoicesForm(this);
            //Setup the grid columns specification
            frmSelect.vwLookup.OptionsBehavior.Editable = true;
            // Only Selected stays editable: the view is made editable as a whole and the other
            // columns are then locked one by one.
            frmSelect.vwLookup.Columns["CustomerCode"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["CustomerCode"].Caption = Literals[136]; //"Code"
            frmSelect.vwLookup.Columns["CustomerDesc"].Caption = Literals[58];//"Name";
            frmSelect.vwLookup.Columns["CCDesc"].Caption = Literals[160];//"Category Description";
            frmSelect.vwLookup.Columns["CreateDate"].Caption = Literals[161];//"Created On";
            frmSelect.vwLookup.Columns["UserDefined01"].Caption = Literals[162];//"UserDefined 1
            frmSelect.vwLookup.Columns["UserDefined02"].Caption = Literals[163];//"UserDefined 2";
            frmSelect.vwLookup.Columns["UserDefined03"].Caption = Literals[164];//"UserDefined 3";
            frmSelect.vwLookup.Columns["UserDefined04"].Caption = Literals[165];//"UserDefined 4";
            frmSelect.vwLookup.Columns["UserDefined05"].Caption = Literals[166];//"UserDefined 5";
            frmSelect.vwLookup.Columns["Blocked"].Caption = Literals[124];//"Blocked";
            frmSelect.vwLookup.Columns["Selected"].Caption = Literals[119];//"Select";

            //readonly
            frmSelect.vwLookup.Columns["CustomerDesc"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["CCDesc"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["CreateDate"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["CreateDate"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["CreateDate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            frmSelect.vwLookup.Columns["CreateDate"].DisplayFormat.FormatString = _pastelDateFormat;
            frmSelect.vwLookup.Columns["UserDefined01"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["UserDefined02"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["UserDefined03"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["UserDefined04"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["UserDefined05"].OptionsColumn.AllowEdit = false;
            frmSelect.vwLookup.Columns["Blocked"].OptionsColumn.AllowEdit = false;

            //Editable
            frmSelect.vwLookup.Columns["Selected"].OptionsColumn.AllowEdit = true;
            frmSelect.vwLookup.OptionsSelection.MultiSelect = true;
            // Selected is the checkbox column this grid uses for choosing customers.
            frmSelect.SelectedColumnName = "Selected";
            frmSelect.AutoSelectSelectedRows = true;

            // The grid is moved into the link and unlink form and docked to fill it.
            result.CustomerSelectionGrid = frmSelect.grdLookup;
            result.CustomerSelectionGrid.Dock = DockStyle.Fill;
            result.SingleTemplateOnly = singleTemplateMode;
            frmSelect.AcceptButtonCaption = _literals[6];//Accept
            frmSelect.CloseButtonCaption = _literals[7];//Cancel
            return result;
        }

        #endregion

        #region ContractDateMgt

        /// <summary>
        /// Returns the date recur units of the interval after fromDate; any code other than 0 to 3
        /// adds one day, and billDay only matters for months.
        /// </summary>
        internal DateTime GetNextInvoiceDate(DateTime fromDate, int interval, int recur, int billDay)
        {
            var result = DateTime.Today;
            switch (interval)
            {
                case 0: //Days
                    // Example: 5 Mar with recur 10 gives 15 Mar.
                    result = fromDate.AddDays(recur); //Recur is 1,2....31.
                    break;
                case 1: //Weeks
                    // Example: recur 2 adds 14 days.
                    result = fromDate.AddDays(7 * recur); //Recur is 1,2....5.
                    break;
                case 2: //Months
                    // AddMonths clamps to the end of the target month, so 31 Jan plus 1 month
                    // gives 28 or 29 Feb. billDay 32 then pins the result to the last day, so 28
                    // Feb plus 1 month gives 31 Mar and not 28 Mar. Other billDay values set the
                    // day, clamped to the month's length, so 30 Apr gives 31 May for billDay 31.
                    result = fromDate.AddMonths(recur);
                    if (billDay == 32)
                    {
                        result = new DateTime(result.Year, result.Month, DateTime.DaysInMonth(result.Year, result.Month));
                    }
                    else if (billDay >= 1 && billDay <= 31)
                    {
                        result = new DateTime(result.Year, result.Month, Math.Min(billDay, DateTime.DaysInMonth(result.Year, result.Month)));
                    }
                    break;
                case 3: //Years
                    // AddYears clamps 29 Feb to 28 Feb when the target year is not a leap year.
                    result = fromDate.AddYears(recur);
                    break;
                default:
                    result = fromDate.AddDays(1);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills the combo with dates around startDate, one per interval step, formatted with the
        /// Pastel date pattern, and selects startDate itself. The range is 30 days, 56 weeks, 12
        /// months or 2 years either side; an unknown interval adds only startDate.
        /// </summary>
        internal void SetStartDateList(DevExpress.XtraEditors.ComboBoxEdit combo, DateTime startDate, int interval, int recur)
        {
            DateTime newDate = startDate;
            int minFactor = 0;
            int maxFactor = 0;

            if (interval == 0)
            {
                minFactor = -30;
                maxFactor = 30;
            }
            else if (interval == 1)
            {
                minFactor = -56;
                maxFactor = 56;
            }
            else if (interval == 2)
            {
                minFactor = -12;
                maxFactor = 12;
            }
            else if (interval == 3)
            {
                minFactor = -2;
                maxFactor = 2;
            }

            // Example for months: i runs from -12 to 12, giving 25 items, and the item for i 0 is
            // selected. Items are appended, so a combo reused without clearing keeps its old
            // entries, while SelectedIndex still finds the right one because it uses Count - 1.
            for (int i = minFactor; i <= maxFactor; i++)
            {
                if (interval == 0)
                {
                    newDate = startDate.AddDays(i);
                }
                else if (interval == 1)
                {
                    newDate = startDate.AddDays(i * 7);
                }
                else if (interval == 2)
                {
                    newDate = startDate.AddMonths(i);
                }
                else if (interval == 3)
                {
                    newDate = startDate.AddYears(i);
                }
                combo.Properties.Items.Add(newDate.ToString(_pastelDateFormat));
                if (i == 0)
                    combo.SelectedIndex = combo.Properties.Items.Count - 1;
            }
        }

        /// <summary>
        /// For a fast forward, this method makes logical assumption as to start and end dates. But might not always be correct, 
        /// because e.g. months can vary in length.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="recurMax"></param>
        /// <param name="billDay"></param>
        /// <param name="billMonth"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        internal void SetStartEndDates(int interval, int recurMax, int billDay, int billMonth, ref DateTime startDate, out DateTime endDate)
        {
            //This method will ensure that we are 'fast forwarded' to today or forward, nothing before today.
            var today = DateTime.Today;
            // startDate is moved to the first billing date from today and endDate is start plus
            // recurMax intervals; an unknown interval leaves startDate as given and endDate today.
            endDate = today;
            if (interval == 0) //Days
            {
                startDate = today;
                endDate = startDate.AddDays(recurMax);
            }
            else if (interval == 1) //Weeks
            {
                // Days until the next billDay weekday, 0 when it is today. Example: today
                // Wednesday (3), billDay 1 gives (1 - 3 + 7) % 7 = 5, the next Monday.
                int daysAdd = (billDay - (int)today.DayOfWeek + 7) % 7;
                startDate = today.AddDays(daysAdd);
                endDate = startDate.AddDays(recurMax * 7);
            }
            else if (interval == 2) //Months
            {
                // Keeps startDate's month and sets the day to billDay capped at the month's
                // length, or the last day for 32. Example: startDate 10 Mar, billDay 5, today 10
                // Mar: 5 Mar is before today so it becomes 5 Apr, and with recurMax 12 endDate is
                // 5 Apr a year later.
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
                if (startDate < today)
                {
                    startDate = startDate.AddMonths(1);
                }
                endDate = startDate.AddMonths(recurMax);
            }
            else if (interval == 3) //Year
            {
                // Yearly keeps startDate as given and caps the span at 100 years before adding it.
                if (recurMax > 100) //Database only stores endDate up to 'System Min'
                {
                    recurMax = 100;
                }
                endDate = startDate.AddYears(recurMax);
            }
        }//SetStartEndDates

        #endregion

        #region Create Recurring Invoices

        /// <summary>
        /// Creates a new error DataTable and adds the standard columns to it.
        /// </summary>
        /// <returns></returns>
        internal DataTable NewErrorTable()
        {
            // The columns other than ID are named by literals 23, 136, 137 and 138; they must
            // differ from each other and from "ID", since DataColumnCollection.Add rejects a
            // duplicate name. NewErrorRow addresses the columns by the same literals.
            DataTable result = new DataTable("Errors");
            result.Columns.Add("ID", Type.GetType("System.String"));
            result.Columns.Add(_literals[23], Type.GetType("System.String"));
            result.Columns.Add(_literals[136], Type.GetType("System.String"));
            result.Columns.Add(_literals[137], Type.GetType("System.String"));
            result.Columns.Add(_literals[138], Type.GetType("System.String"));
            return result;
        }

        /// <summary>
        /// Adds a new error row to the passed table using the passed parameters.
        /// </summary>
        /// <param name="dt">The target Datatable</param>
        /// <param name="id">The Id of the custmer in question</param>
        /// <param name="description">The Template name or description</param>
        /// <param name="custCode">The Customer Code</param>
        /// <param name="value">Details of the value in the CustomerCode field</param>
        /// <param name="errorText">Error Text</param>
        /// <returns></returns>
        internal DataRow NewErrorRow(DataTable dt,
            string id, string description, string custCode, string value,  string errorText)
        {
            // Builds the row only; the caller adds it to the table.
            DataRow result = dt.NewRow();
            result["ID"] = id;
            result[_literals[23]] = description;//Description
            result[_literals[136]] = custCode;//Redirect to Code 
            result[_literals[137]] = value;//Value
            result[_literals[138]] = errorText;//Feedback
            return result;
        }

        /// <summary>
        /// Iterates through the passed DataRow array attempting to create recurring 
        /// invoices for all rows passed.
        /// </summary>
        /// <param name="contractRows"></param>
        internal int CreateRecurringInvoices(DataRow[] contractRows, bool forceSalesCode, ref DataTable errorTable)
        {
            // Counts created invoices; the count also numbers the temporary documents, so rows
            // that fail validation use up no number.
            int result = 0;

            int contractId = 0;
            int interval = 0;
            int recur = 0;
            int iBillDay = 0;
            
            string recInvoiceNum =  string.Empty;
            string newDocNum = string.Empty;
            string strCustCode = string.Empty;
            string newRef = string.Empty;
            string salesman = string.Empty;
            DateTime billDate = DateTime.Today;

            Customers helper = new Customers(_db, HelpFilePath);

            try
            {
                // Each row is validated and only valid rows are copied and advanced; failures are
                // recorded in errorTable instead.
                foreach (DataRow contractRow in contractRows)
                {
                    int.TryParse(contractRow["Id"].ToString(), out contractId);
                    int.TryParse(contractRow["Interval"].ToString(), out interval);
                    int.TryParse(contractRow["Recur"].ToString(), out recur);
                    int.TryParse(contractRow["BillDay"].ToString(), out iBillDay);
                    // A NextDate that does not parse leaves billDate at DateTime.MinValue, since
                    // TryParse always assigns its out value.
                    DateTime.TryParse(contractRow["NextDate"].ToString(), out billDate);
                    bool validated = ValidateContractRowForCreation(ref errorTable, contractRow, forceSalesCode);

                    if (validated)
                    {
                        //CreateRecurringInvoiceDocumentNumber
                        recInvoiceNum = contractRow["RecurringInvoice"].ToString().Trim();
                        // Temporary number: two-digit user id, '$', five-digit counter. Example:
                        // user 7 and the third valid contract give "07$00002".
                        // DeleteTempRecurringInvoices removes documents by this prefix and
                        // NewRecurringInvoicesDataObject hides numbers containing '$'.
                        newDocNum = (_userId.ToString("00") + "$" + result.ToString("00000"));

                        strCustCode = contractRow["CustCode"].ToString().Trim();
                        newRef = contractRow["Reference"].ToString().Trim();
                        salesman = contractRow["SalesCode"].ToString().Trim();

                        List<ProcedureParameter> parameters = new List<ProcedureParameter>();

                        parameters.Add(new ProcedureParameter() { Name = "SourceDocNum", Value = recInvoiceNum });
                        parameters.Add(new ProcedureParameter() { Name = "NewDocNum", Value = newDocNum });
                        parameters.Add(new ProcedureParameter() { Name = "NewCustCode", Value = strCustCode });
                        parameters.Add(new ProcedureParameter() { Name = "NewRef", Value = newRef });
                        parameters.Add(new ProcedureParameter() { Name = "UserID", Value = _userId });
                        parameters.Add(new ProcedureParameter() { Name = "Salesman", Value = salesman });
                        parameters.Add(new ProcedureParameter() { Name = "Period", Value = 1 });//Always the Current Period
                        parameters.Add(new ProcedureParameter() { Name = "DDate", Value = billDate });//Bill Date
                        parameters.Add(new ProcedureParameter() { Name = "ClosingDate", Value = billDate });//Due Date
                        parameters.Add(new ProcedureParameter() { Name = "ID", Value = contractId });
                        // Parameters go by name to spCopyDocument: the recurring invoice as
                        // source, the temporary number, customer, reference, user, salesman,
                        // period 1, the bill date for both DDate and ClosingDate, and the contract
                        // id.
                        _db.ExecuteStoredProcedure("spCopyDocument", parameters);

                        // Runs after the copy, so a contract is advanced and set to Status 1 only
                        // when the copy did not throw.
                        UpdateContractsRecord(contractId, interval, recur, iBillDay, newDocNum, billDate);

                        result++;
                    }
                }//End foreach
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and is rethrown; documents and contract updates
                // already done stay in place.
                throw ex;
            }
            finally
            {
                helper = null;
            }

            return result;
        }//CreateRecurringInvoices

        private bool ValidateContractRowForCreation(ref DataTable errorTable, DataRow contractRow, bool forceSalesCode)
        {
            // Runs every check and records each failure as its own error row, so one contract can
            // produce several rows; returns true only when no check failed.
            bool result = true;
            string custCode = String.Empty;
            int contId = 0;
            string salesCode = String.Empty;
            int period = 0;
            Customers helper = new Customers(_db, HelpFilePath);
            DateTime ddate = DateTime.MinValue;
            DateTime.TryParse(contractRow["NextDate"].ToString(), out ddate);
            custCode = contractRow["CustCode"].ToString().Trim();
            int.TryParse(contractRow["Id"].ToString(), out contId);
            salesCode = contractRow["SalesCode"].ToString().Trim();
            int templateId = 0;
            int.TryParse(contractRow["TemplateId"].ToString(),out templateId);
            string templateName = GetTemplateName(templateId);

            // The period comes from Parms for the bill date; a value below 101 is reported with
            // _literals[131].
            period = Parms.GetPeriodFromDate(_db, ddate);

            //Check for valid period, dates out of range, no date etc.
            if (period < 101) //Current Period
            {
                errorTable.Rows.Add(NewErrorRow(errorTable, contId.ToString(), templateName, custCode,
                    ddate.ToString(PastelDateFormat), _literals[131]));//'The starting date is not set properly for the current range of periods.'
                result = false;
            }

            //Customer
            Customers helperCust = new Customers(_db, HelpFilePath);
            // Reads only the flags checked below for the contract's customer.
            PastelDataObject custDataObject = helperCust.NewCustomersDataObject(@"Select CustomerCode,Blocked,CashAccount,
            CurrencyCode from CustomerMaster Where CustomerCode = " + custCode.SQLEncase(), "", false);
            custDataObject.Fill("");
            DataRow customer = null;
            if (custDataObject != null)
            {
                // The first row of the result is the customer checked.
                customer = (custDataObject).GetRows()[0];
                int blocked = 0;
                bool cashAccount = false;
                int currencyCode = 0;
                if (customer != null)
                {
                    int.TryParse(customer["Blocked"].ToString(), out blocked);
                    bool.TryParse(customer["CashAccount"].ToString(), out cashAccount);
                    int.TryParse(customer["CurrencyCode"].ToString(), out currencyCode);
                    // Blocked is read as an integer and only 1 counts; a non-zero CurrencyCode and
                    // a CashAccount that parses as true each add the _literals[149] message.
                    if (blocked == 1)
                    {
                        errorTable.Rows.Add(NewErrorRow(errorTable, contId.ToString(), templateName, custCode,
                            _literals[176], _literals[132]));
                        //Blocked debtor or credit card customer account.
                        result = false;
                    }
                    if (currencyCode != 0)
                    {
                        errorTable.Rows.Add(NewErrorRow(errorTable, contId.ToString(), templateName, custCode,
                            _literals[176], String.Format(_literals[149], custCode)));
                        result = false;
                    }//Foreign #CC<CUSTOMER> is using a foreign currency.
                    if (cashAccount)
                    {
                        errorTable.Rows.Add(NewErrorRow(errorTable, contId.ToString(), templateName, custCode,
                            _literals[176], String.Format(_literals[149], custCode)));
                        result = false;
                    }
                }
            }
            //SalesmanCode
            string codeToCheck;
            // The contract's own sales code wins; when it is empty, the customer's code from its
            // main delivery address is used.
            if (salesCode != string.Empty)
                codeToCheck = salesCode;
            else
                codeToCheck = GetCustomerSalesCode(helper, custCode);
            if (codeToCheck.Trim() != string.Empty)
            {
                // A salesman that is found and blocked adds _literals[139].
                PastelDataObject salesmanDataObject = helper.NewSalesmanDataObject(codeToCheck);
                if (salesmanDataObject != null)
                {
                    bool blocked = helper.IsBlocked(salesmanDataObject, "Blocked");
                    if (blocked)
                    {
                        errorTable.Rows.Add(NewErrorRow(errorTable, contId.ToString(), templateName,
                             custCode, codeToCheck, _literals[139]));//'The sales code is blocked.
                        result = false;
                    }
                }
            }
            // With forced sales codes, a contract with no code from either source fails.
            if (forceSalesCode && codeToCheck == String.Empty)
            {
                errorTable.Rows.Add(NewErrorRow(errorTable, contId.ToString(), templateName,
                             custCode, string.Empty, _literals[133]));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the salesman code of the delivery address with an empty CustDelivCode, only when
        /// exactly one such row exists; NUL characters are stripped before trimming, and any error
        /// gives an empty string.
        /// </summary>
        private string GetCustomerSalesCode(Customers cust, string custCode)
        {
            string result = string.Empty;
            string selFrom = "Select SalesmanCode from DeliveryAddresses Where CustomerCode = " + custCode.SQLEncase() +
                             " and CustDelivCode = ''";
            try
            {
                PastelDataObject da = cust.NewCustomersDataObject(selFrom,"",false);
                da.Fill("");
                if (da.DataTable.Rows.Count == 1)
                {
                    DataRow[] daRows = da.GetRows();
                    result = daRows[0]["SalesmanCode"].ToString().Replace("\0", "").Trim();
                }
                cust = null;
            }
            catch
            {
                //No exceptions here
            }
            return result;
        }

        /// <summary>
        /// Advances one contract after its invoice was created: records the temporary number and
        /// bill date, sets NextDate with GetNextInvoiceDate, lowers InvoicesLeft without going
        /// below 0 and sets Status 1 so RollbackTempContracts and IsTemplateInBatch find it.
        /// </summary>
        private void UpdateContractsRecord(int Id, int interval, int recur, int billDay, string newDocNum, DateTime docDate)
        {
            string lastInvDate = docDate.ToString("yyyy-MM-dd");
            // Example: interval 2, recur 1, billDay 32 and docDate 28 Feb give NextDate 31 Mar.
            string nextInvDate = GetNextInvoiceDate(docDate, interval, recur, billDay).ToString("yyyy-MM-dd");
            // A contract with both counters 0 keeps InvoicesLeft at 0 and so still shows as
            // _literals[145]. Dates go in as yyyy-MM-dd strings.
            string qry = String.Format(@"UPDATE CustomerContracts SET LastInvoice = {0},
                LastInvoiceDate = {1}, NextDate = {2},
                InvoicesLeft = IF(InvoicesLeft>0,InvoicesLeft - 1,0), Status = 1 Where Id = {3}",
                                       newDocNum.SQLEncase(), lastInvDate.SQLEncase(), nextInvDate.SQLEncase(), Id);
            _db.ExecuteNonQuery(qry);
        }
        
        /// <summary>
        /// Expects a query that returns one integer, such as a count; a failure gives 0.
        /// </summary>
        public int GetNumberOfRecords(string selectQry)
        {
            int result = 0;
            try
            {
                DbCommand selectCommand = _db.DBConnection.CreateCommand();
                selectCommand.CommandText = selectQry;
                result = _db.GetInt32(selectCommand);
            }
            catch
            {
            }
            return result;
        }
        #endregion

        #region Supports the process of renumbering duplicate recurring invoice numbers
		
        /// <summary>
        /// Renumbers any duplicate recurring invoice numbers in HistoryHeader to an acceptable alphanumeric value using our special increment strings
        /// </summary>
        /// <returns>The number of renumbers that were performed</returns>
        public int RenumberDuplicateRecurringInvoiceNumbers()
        {
            // Gives every repeated document type 203 number a new one: the highest existing number
            // incremented, then incremented again after each use. The first row of each number
            // keeps it; when an error stops the loop, the count of renames done so far is
            // returned.
            int result = 0; //The number of renumbers performed
            string code = String.Empty;
            try
            {
                
                //Get the Maximum of the existing numbers in History
                string strQry = "Select Max(DocumentNumber) from HistoryHeader Where DocumentType = 203";
                DbCommand selCmd = _db.DBConnection.CreateCommand();
                selCmd.CommandText = strQry;
                // Max compares the stored text, so the start is the number that sorts last.
                code = _db.GetString(selCmd).Trim();

                //Increment the max value
                code = RIIncrement(code);//Currently same as IncrementAphaNumeric

                //Get a datatable of all the recurring invoice numbers in history, need to have all duplicates sorted together.
                strQry = "SELECT DocumentNumber, UserId from HistoryHeader WHERE DocumentType = 203 ORDER BY DocumentNumber, UserId";
                // Sorting by number then UserId keeps each number's rows together, and the row
                // with the lowest UserId keeps the number.
                DataTable dt = _db.FillNewDataTable(strQry);//Order is:
                //RI001, $01
                //RI001, $02
                //RI002, $01
                //RI002, !01
                //RI002, $02

                //Loop through the rows of the datatable looking for duplicates and incrementing the new number, then measure the last new number 
                //relative to the next old number in the sorted order
                //We use a genertic list rather than a datatable because it's quicker with larger numbers of items
                System.Collections.Generic.List<string> used = new System.Collections.Generic.List<string>();
                foreach (DataRow row in dt.Rows)
                {
                    string custCode = row["DocumentNumber"].ToString();
                    // Example: max "RI002" with rows (RI001, 1), (RI001, 2), (RI002, 1): code
                    // starts at "RI003", the second RI001 row becomes RI003, code moves on to
                    // RI004, and RI002 is untouched.
                    if (used.Contains(custCode))
                    {
                        //If there's a duplicate:
                        int iUsId = 0;
                        int.TryParse(row["UserId"].ToString(),out iUsId);
                        // Header and lines are matched by number, UserId and type, so the lines
                        // move with their header.
                        strQry = String.Format(@"Update HistoryHeader SET DocumentNumber = 
                  {0} WHERE DocumentNumber = {1} AND UserId = {2} AND DocumentType = 203",
                                               code.SQLEncase(), custCode.SQLEncase(), iUsId);
                        _db.ExecuteNonQuery(strQry);
                        //Update the Lines as well
                        strQry = strQry.Replace("HistoryHeader", "HistoryLines");
                        // The same statement with the table name swapped renames the lines.
                        _db.ExecuteNonQuery(strQry);
                        //Increment the number again for the next duplicate and record the resultant number
                        //We increment the code that was last used, to build a new one.
                        code = RIIncrement(code);
                        result++;
                    }
                    else
                    {
                        //Add to our list of used. 
                        used.Add(custCode);
                    }
                }
            }
            catch
            {
            }
            return result;
        }//RenumberDuplicateRecurringInvoiceNumbers

        internal string RIIncrement(string docNumber)
        {
            return IncrementAlphaNumeric(docNumber);
        }

        /// <summary>
        /// Increments from the rightmost character, carrying to the left while a position wraps.
        /// Examples: "RI009" gives "RI010" and "AZ" gives "BA"; the code must not be empty.
        /// </summary>
        internal string IncrementAlphaNumeric(string code)
        {
            string result = code;
            bool findAnother = true;
            int charPos = code.Length;

            // Stops at the first position that does not wrap, or at a character that is neither
            // letter nor digit, which is left as it is: "A-9" gives "A-0".
            while (findAnother)
            {
                charPos--;
                result = IncrementChar(result, charPos,out findAnother);   
            }
            return result;
        }

        /// <summary>
        /// Letters roll from Z to A and digits from 9 to 0, each asking for a carry. At position 0
        /// nothing is left to carry into: Z stays Z and 9 becomes A, so "99" gives "A0" and "Z9"
        /// gives "Z0".
        /// </summary>
        private string IncrementChar(string code, int charPos, out bool moveUp)
        {
            string result = code;
            char testChar = code[charPos];
            moveUp = false;
            if (Char.IsLetter(testChar))
            {
                testChar++;
                if (testChar > 'Z')
                {
                    if (charPos == 0)
                    {
                        testChar = 'Z';
                    }
                    else
                    {
                        moveUp = true;
                        //Reset to A
                        testChar = 'A';
                    }
                }
            }
            else if (Char.IsDigit(testChar))
            {
                testChar++;
                if (testChar > '9')
                {
                    if (charPos == 0)
                    {
                        testChar = 'A';
                    }
                    else
                    {
                        //Reset to 0;
                        testChar = '0';
                        moveUp = true;
                    }
                }
            }
            // Rebuilds the string with the one character replaced.
            var strBuild = new StringBuilder(code);
            strBuild[charPos] = testChar;
            result = strBuild.ToString();
            return result;
        }//IncrementChar
        #endregion

        #region Set up / Tear down

        /// <summary>
        /// Runs the statement text on the shared connection as given.
        /// </summary>
        public void ExecuteSQLCommand(string qry)
        {
            _db.ExecuteNonQuery(qry);
        }//ExecuteSQLCommand

        /// <summary>
        /// Deletes headers, then lines, whose number starts with the user's two-digit id and '$'.
        /// Example: userId 7 gives LIKE '07$%'.
        /// </summary>
        public void DeleteTempRecurringInvoices(int userId)
        {
            string qryFormat = "DELETE FROM {0} WHERE DocumentNumber LIKE '{1}$%'";
            // userId.ToString("00") pads to two digits, the same form CreateRecurringInvoices uses
            // when it builds the numbers.
            string qry = String.Format(qryFormat,"HistoryHeader",userId.ToString("00"));
            _db.ExecuteNonQuery(qry);
            qry = qry.Replace("HistoryHeader", "HistoryLines");
            _db.ExecuteNonQuery(qry);
        }//DeleteTempRecurringInvoices

        /// <summary>
        /// Returns the single document type 203 header with that number, or null when there is
        /// none, more than one or an error.
        /// </summary>
        public DataRow GetRecurringInvoiceRow(string DocumentNumber)
        {
            DataRow result = null;
            try
            {
                string qry = "Select * From HistoryHeader Where DocumentNumber = " + ExtensionMethods.SQLEncase(DocumentNumber) + " AND DocumentType = 203";
                DataTable dt = _db.FillNewDataTable(qry);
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
        #endregion

        #region Validation
        //IsNextInvoiceDateValid
        public bool CheckNextInvoiceDate(int interval, int billDay, DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider, DevExpress.XtraEditors.DateEdit control)
        {
            // Checks that the control's date fits the schedule and sets an error on the provider
            // when it does not; it never clears an error itself. Monthly: the day must equal
            // billDay capped at the month length, or the last day for 32; weekly: DayOfWeek must
            // equal billDay.
            bool result = true;
            DateTime nextDate = DateTime.Now;
            // A text that does not parse gives DateTime.MinValue, replacing the Now default.
            DateTime.TryParse(control.EditValue.ToString(), out nextDate);
            int intD = nextDate.Day;
            int daysInMonth = System.DateTime.DaysInMonth(nextDate.Year, nextDate.Month);
            string error = String.Empty;
            //The specified date is not in range for the specified repeat period.{0}
            if (interval == 2)
            {
                if (billDay == 32)
                {
                    if (intD != daysInMonth)
                    {
                        error = string.Format(_literals[156], billDay);
                        errorProvider.SetError(control, error);
                        result = false;
                    }
                }
                else
                {
                    // Example: billDay 31 with a date in April requires day 30.
                    if (billDay > daysInMonth)
                        billDay = daysInMonth;
                    if (intD != billDay)
                    {
                        error = string.Format(_literals[154], billDay);
                        errorProvider.SetError(control, error);
                        result = false;
                    }
                }
            }
            else if (interval == 1)
            {
                // DayOfWeek counts Sunday as 0, the same numbering as the weekday Ids and day-name
                // literals.
                int intDs = (int)nextDate.DayOfWeek;
                if (intDs != billDay)
                {
                    error = string.Format(_literals[155], this.DayNames[billDay]);
                    errorProvider.SetError(control, error);
                    result = false;
                }
            }
            return result;
        }
        #endregion

        #region Gameplan / Rollback

        /// <summary>
        /// Reverses every contract left at Status 1 by UpdateContractsRecord: gives back one
        /// invoice when NumInvoices is above 0, restores NextDate from LastInvoiceDate, which holds
        /// the bill date used, and clears LastInvoiceDate; errors are swallowed.
        /// </summary>
        internal void RollbackTempContracts()
        {
            try
            {
                string updateCommand = @"Update CustomerContracts SET InvoicesLeft = 
          IF (NumInvoices > 0,InvoicesLeft + 1,InvoicesLeft),
          NextDate = LastInvoiceDate, LastInvoiceDate = null Where Status = 1";

                _db.ExecuteNonQuery(updateCommand);

                // Runs second because the first statement selects its rows by Status 1;
                // LastInvoice is left as it is.
                updateCommand = @"Update CustomerContracts SET Status = 0  WHERE Status = 1";
                _db.ExecuteNonQuery(updateCommand);
            }
            catch
            {
                //No exceptions here.
            }
        }

        /// <summary>
        /// True when any contract for the template has a non-zero Status, as UpdateContractsRecord
        /// sets during generation; a failed query gives false.
        /// </summary>
        internal bool IsTemplateInBatch(int templateId)
        {
            bool result = false;
            string qry = String.Format("SELECT Count(*) FROM CustomerContracts WHERE TemplateId = {0} AND Status <> 0", templateId);
            DbCommand getBatched = _db.DBConnection.CreateCommand();
            getBatched.CommandText = qry;
            try
            {
                var inBatched = _db.GetInt32(getBatched);
                result = (inBatched > 0);
            }
            catch
            {
            }
            return result;
        }
        #endregion
        #endregion
    }
}
