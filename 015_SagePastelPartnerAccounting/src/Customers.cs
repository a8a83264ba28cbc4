/*
 * Reads customer and salesman records from the Pastel database and wraps them in data objects for
 * lists, lookups and dialogs. Each query method builds SQL text, creates a command on the shared
 * connection and hands it to a PastelDataObject, which is filled at once or later.
 * CustomerListDataObject feeds SelectCustomers, which SelectCustomer uses to return a single
 * picked row. ShowEditCustomer gathers the customer, its delivery addresses and the salesman list
 * into one DataSet for the edit dialog. Every query needs the connection from the two-argument
 * constructor.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Sage.Pastel.Partner.Shared;
using Sage.Pastel.Partner.Accounting;

namespace Sage.Pastel.Partner.Accounting
{
    public class Customers
    {
        // Member fields
        string[] _customerSelectionLiterals;
        /// <summary>
        /// Shared by every query method; it is set only by the two-argument constructor.
        /// </summary>
        PastelDatabaseConnection _db;
        /// <summary>
        /// Passed to the selection form so it can open help.
        /// </summary>
        string _helpFilePath = string.Empty;

        // Class constructors
        public Customers(PastelDatabaseConnection dbConn, string helpFilePath)
        {
            _db = dbConn; // Set the database connection
            _helpFilePath = helpFilePath;
        }

        /// <summary>
        /// _db stays null here, so members that query the database need the other constructor.
        /// </summary>
        public Customers()
        {
            
        }

        // Class properties
        public string[] CustomerSelectionLiterals
        {
            get { return _customerSelectionLiterals; }
            set { _customerSelectionLiterals = value; }
        }

        // Class methods
        public void SetCustomerSelectionLiterals(ref string[] arrayVal)
        {
            // Stores the caller's array reference, so later changes to that array show through the
            // property.
            _customerSelectionLiterals = arrayVal;
        }

        /// <summary>
        /// Doubles each single quote so the value sits inside a quoted SQL literal; null becomes an
        /// empty string, so the query then matches an empty code.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

       /// <summary>
       /// Builds a data object with separate select and update commands; an empty argument falls
       /// back to selecting every CustomerMaster column.
       /// </summary>
       internal PastelDatabaseConnection.PastelDataObject NewCustomersDataObject(string selectQry = "",
            string updateQry = "", bool autoFill = false)
        {
            string sql, sqlUpdate;
            string sqlDefault = "Select * From CustomerMaster";
            sql = selectQry == string.Empty ? sqlDefault : selectQry;
            // With no update query given, the update command text is the same default select, not
            // an UPDATE statement.
            sqlUpdate = updateQry == string.Empty ? sqlDefault : updateQry;
            
            DbCommand dbCmd = _db.DBConnection.CreateCommand();
            dbCmd.CommandText = sql;
            DbCommand dbCmdUpdate = _db.DBConnection.CreateCommand();
            dbCmdUpdate.CommandText = sqlUpdate;

            PastelDatabaseConnection.PastelDataObject dbo = new PastelDatabaseConnection.PastelDataObject(dbCmd, dbCmdUpdate);

            // When autoFill is true, the data is filled straight away under an empty table name;
            // otherwise the caller fills it later.
            if (autoFill)
                dbo.Fill("");
        
            return dbo;
        }

        /// <summary>
        /// Lists salesmen with trimmed code and description and Blocked read as a bit; it can also
        /// add a default entry to the list.
        /// </summary>
        internal PastelDatabaseConnection.PastelDataObject NewSalesmanDataObject(bool fillNow = false, string defaultCode = "",
            string defaultDesc = "", string tableName ="SalesmanMaster")
        {
            string sql = "Select RTRIM(Code) Code,RTRIM(Description) Description,CONVERT(Blocked,SQL_BIT) Blocked FROM SalesmanMaster";

            DbCommand dbCmd = _db.DBConnection.CreateCommand();
            dbCmd.CommandText = sql;
            PastelDatabaseConnection.PastelDataObject dbo = new PastelDatabaseConnection.PastelDataObject(dbCmd);

            if (fillNow)
                dbo.Fill(tableName);
            else
                if (tableName != string.Empty) dbo.DataTable.TableName = tableName;

            // The default row is added only when defaultDesc has text, even if defaultCode is
            // empty: ShowEditCustomer passes "" and "<None>".
            if (defaultDesc != string.Empty)
            {
                dbo.DefaultCode = defaultCode;
                dbo.DefaultDesc = defaultDesc;
                DataRow row = dbo.NewRow();
                // Columns 0 and 1 are Code and Description, in the order the select names them.
                row[0] = defaultCode;
                row[1] = defaultDesc;
                dbo.AddRow(row, 0);
            }

            return dbo;
        }

        /// <summary>
        /// Looks up one salesman by code and fills at once; an unknown code leaves the data object
        /// with no rows.
        /// </summary>
        internal PastelDatabaseConnection.PastelDataObject NewSalesmanDataObject(string salesCode)
        {
            string sql = @"Select RTRIM(Code) Code,RTRIM(Description) 
				  Description,CONVERT(Blocked,SQL_BIT) Blocked 
					FROM SalesmanMaster WHERE Code = '" + EscapeSqlLiteral(salesCode) + "'";

            DbCommand dbCmd = _db.DBConnection.CreateCommand();
            dbCmd.CommandText = sql;

            PastelDatabaseConnection.PastelDataObject dbo = new PastelDatabaseConnection.PastelDataObject(dbCmd);
            dbo.Fill("");

            return dbo;
        }

        internal DataRow[] SelectCustomers(PastelDatabaseConnection.PastelDataObject dbo, string caption,
            string acceptButtonCaption, string cancelButtonCaption, string buttonGroupText, bool multiSelect = false)
        {
            DataRow[] rows = null;
            // Shows a modal selection form over the given data, matching rows by the Code column.
            SelectionForm Q = new SelectionForm(dbo);

            Q.HelpFilePath = _helpFilePath;
            Q.HelpContextID = 1193;
            Q.CodeColumn = "Code";
            Q.AllowMultiSelect = multiSelect;
            Q.Text = caption;
            Q.AcceptButtonCaption = acceptButtonCaption;
            Q.CloseButtonCaption = cancelButtonCaption;
            Q.rpgButtonGroup.Text = buttonGroupText;
            Q.ShowDialog();

            // Rows are read only when the form reports a code, so the result is null when Code
            // stays empty.
            if (Q.Code != string.Empty)
            {
                rows = Q.SelectedRows;
            }
            
            return rows;
        }

        /// <summary>
        /// Reports a record as blocked only when the data object holds exactly one row; zero or
        /// several rows give false.
        /// </summary>
        internal bool IsBlocked(PastelDatabaseConnection.PastelDataObject dataObject, string blockedColumnName = "Blocked")
        {
            DataRow[] rows = dataObject.GetRows();
            int block = 0;
            bool isBlocked = false;

            if (rows.Count() == 1)
            {
                DataRow row = rows[0];

                // The column is a bit: it reads back as True, or as 1 where the driver gives a number.
                Int32.TryParse(row[blockedColumnName].ToString(), out block);
                // Either form counts: "1" parses to 1, while "True" fails the parse, leaves block
                // at 0 and matches bool.TrueString instead.
                isBlocked = block == 1 || row[blockedColumnName].ToString() == bool.TrueString;
            }

            return isBlocked;
        }

        /// <summary>
        /// Returns the trimmed customer description, or null when the query or trim throws, since
        /// any exception is swallowed before custName is set.
        /// </summary>
        internal string GetName(string custCode)
        {
            string custName = null;
            string sql = string.Empty;
            
            try
            {
                sql = @"Select CustomerDesc From CustomerMaster where CustomerCode = '" + EscapeSqlLiteral(custCode) + "'";

                DbCommand dbCmd = _db.DBConnection.CreateCommand();
                dbCmd.CommandText = sql;

                custName = _db.GetString(dbCmd).Trim();
            }
            catch
            {
            }

            return custName;
        }

        /// <summary>
        /// Lists home-currency, non-cash customers and returns the single chosen row, or null.
        /// </summary>
        internal DataRow SelectCustomer(string caption, string acceptButtonCaption, string cancelButtonCaption, string buttonGroupText = "")
        {
            DataRow row = null;

            try
            {
                PastelDatabaseConnection.PastelDataObject dataObject = CustomerListDataObject(true,true);

                DataRow[] rows = SelectCustomers(dataObject, caption, acceptButtonCaption, cancelButtonCaption, buttonGroupText);

                // When SelectCustomers returns null, Count throws; the catch below turns that into
                // a null result.
                if (rows.Count() == 1)
                {
                    row = rows[0];
                }
            }
            catch
            {
            }

            return row;
        }

        /// <summary>
        /// Joins the filters with AND: both true gives "WHERE CurrencyCode = 0 AND CashAccount =
        /// 0", only nonCashCustomer gives "WHERE CashAccount = 0", and neither gives no WHERE
        /// clause.
        /// </summary>
        internal PastelDatabaseConnection.PastelDataObject CustomerListDataObject(bool homeCurrencyOnly, bool nonCashCustomer)
        {
            string sql = "Select CustomerCode Code, CustomerDesc Description FROM CustomerMaster";

            if (homeCurrencyOnly | nonCashCustomer) sql += " WHERE ";
            if (homeCurrencyOnly) sql += "CurrencyCode = 0";
            if (nonCashCustomer)
            {
                if (homeCurrencyOnly) sql += " AND ";
                sql += "CashAccount = 0";
            }

            // Passing an empty update query makes the update command the default CustomerMaster
            // select.
            PastelDatabaseConnection.PastelDataObject dataObject = NewCustomersDataObject(sql, string.Empty, true);

            return dataObject;
        }

        /// <summary>
        /// Unlike GetName, a failed lookup returns an empty string here, not null.
        /// </summary>
        internal string GetSalesCodeDescription(string salesCode)
        {
            string salesDesc = string.Empty;
            string sql = "Select RTRIM(Description) " +
                "FROM SalesmanMaster WHERE Code = '" + EscapeSqlLiteral(salesCode) + "' ";

            DbCommand dbCmd = _db.DBConnection.CreateCommand();
            dbCmd.CommandText = sql;

            try
            {
                salesDesc = _db.GetString(dbCmd).Trim();
            }
            catch { }

            return salesDesc;
        }

        public void ShowEditCustomer(string custCode)
        {
            // Fills the customer header by code into a table named CustomerMaster.
            string sql = @"Select Category,CustomerCode,CustomerDesc,PostAddress01,PostAddress02,PostAddress03,
				PostAddress04,PostAddress05,Blocked From CustomerMaster Where CustomerCode = '" + EscapeSqlLiteral(custCode) + "'";

            DbCommand dbCmd = _db.DBConnection.CreateCommand();
            dbCmd.CommandText = sql;

            PastelDatabaseConnection.PastelDataObject dboCustomer = new PastelDatabaseConnection.PastelDataObject(dbCmd);

            dboCustomer.Fill("CustomerMaster");

            // A blank delivery code shows as '<Main>', and the rows are sorted by CustDelivCode.
            sql = @"SELECT CustomerCode, IF(RTRIM(CustDelivCode)='','<Main>',RTRIM(CustDelivCode)) CustDelivCode, RTRIM(SalesmanCode) SalesmanCode,
				RTRIM(Contact) Contact, RTRIM(Telephone) Telephone, RTRIM(Cell) Cell, RTRIM(Fax) Fax, RTRIM(DelAddress01) DelAddress01,
				RTRIM(DelAddress02) DelAddress02,RTRIM(DelAddress03) DelAddress03, RTRIM(DelAddress04) DelAddress04,
				RTRIM(DelAddress05) DelAddress05,
				RTRIM(Email) Email, RTRIM(ContactDocs) ContactDocs, RTRIM(EmailDocs) EmailDocs,
				RTRIM(ContactStatement) ContactStatement, RTRIM(EmailStatement) EmailStatement 
				FROM DeliveryAddresses where CustomerCode = '" + EscapeSqlLiteral(custCode) + "' ORDER BY CustDelivCode";

            DbCommand dbCmdDelivery = _db.DBConnection.CreateCommand();
            dbCmdDelivery.CommandText = sql;

            PastelDatabaseConnection.PastelDataObject dboDelivery = new PastelDatabaseConnection.PastelDataObject(dbCmdDelivery);

            dboDelivery.Fill("DeliveryAddresses");

            // Salesman list with a "<None>" entry that has an empty code, filled under the default
            // table name SalesmanMaster.
            PastelDatabaseConnection.PastelDataObject dboSalesman = NewSalesmanDataObject(true, "", "<None>");

            // A DataTable can belong to only one DataSet, so each table added here must not
            // already sit in another one.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(dboCustomer.DataTable);
            dataSet.Tables.Add(dboDelivery.DataTable);
            dataSet.Tables.Add(dboSalesman.DataTable);

            CustomerEditDialog CED = new CustomerEditDialog(dataSet);
            CED.ShowDialog();
            
        }
    }
}
