using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// Return the data of common forms.  To be used by Customer Master, Supplier Master, etc.
    /// </summary>
    public class Customers
    {
        #region Member Veariables
        string[] _customerSelectionLiterals;
        PastelDatabaseConnection _db;
        string _helpFilePath = string.Empty;
        #endregion

        #region Constructors & Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Customers"/> class.
        /// </summary>
        /// <param name="dbConn">The db conn.</param>
        /// <param name="helpFilePath">The help file path.</param>
        public Customers(PastelDatabaseConnection dbConn, string helpFilePath)
        {
            _db = dbConn;
            _helpFilePath = helpFilePath;
        }

        ///A dummy overload constructor
        public Customers()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the string array of Customer selection literals.
        /// </summary>
        /// <value>The string array of Customer selection literals.</value>
        public string[] CustomerSelectionLiterals
        {
            get
            {
                return _customerSelectionLiterals;
            }
            set
            {
                _customerSelectionLiterals = value;
            }
        }

        #endregion

        #region Property Set Methods
        /// <summary>
        /// Sets the string array of Customer Selection literals.
        /// </summary>
        /// <param name="arrayVal">The array val.</param>
        public void SetCustomerSelectionLiterals(ref string[] arrayVal)
        {
            _customerSelectionLiterals = arrayVal;
        }
        #endregion

        #region Customer

        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Each single quote is doubled so the value stays inside the '...' literal. For
            // example O'Neil becomes O''Neil. A null input returns null, which string.Format then
            // writes as an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// New Customers Data Object
        /// </summary>
        /// <param name="selectQry">The select qry.</param>
        /// <param name="updateQry">The update qry.</param>
        /// <param name="autoFill">if set to <c>true</c> [auto fill].</param>
        /// <returns></returns>
        internal PastelDatabaseConnection.PastelDataObject NewCustomersDataObject(string selectQry = "", string updateQry = "", bool autoFill = false)
        {
            string tmpSQL;

            string tmpQry = "Select * From CustomerMaster";
            // Only an exact empty string selects the default query. A null argument is passed
            // through unchanged.
            tmpSQL = (selectQry == string.Empty ? tmpQry : selectQry);
            // If no update query is given, the update query falls back to the full CustomerMaster
            // select, not to selectQry.
            string tmpUpdQry = (updateQry == string.Empty ? tmpQry : updateQry); 

            PastelDatabaseConnection.PastelDataObject tmpPastelData = new PastelDatabaseConnection.PastelDataObject(tmpSQL, tmpUpdQry);

            if (autoFill) tmpPastelData.Fill("");

            return tmpPastelData;
        }

        /// <summary>
        /// New Salesman Data Object
        /// </summary>
        /// <param name="fillNow">if set to <c>true</c> [fill now].</param>
        /// <param name="defaultCode">The default code.</param>
        /// <param name="defaultDesc">The default desc.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        internal PastelDatabaseConnection.PastelDataObject NewSalesmanDataObject(bool fillNow = false,
            string defaultCode = "",
            string defaultDesc = "",
            string tableName = "SalesmanMaster")
        {
            string selectQry = "select RTRIM(Code) Code,RTRIM(Description) Description,CONVERT(Blocked,SQL_BIT) Blocked FROM SalesmanMaster";
            PastelDatabaseConnection.PastelDataObject pd = new PastelDatabaseConnection.PastelDataObject(selectQry, "");
            // When the object is not filled now, only the table name is set, so a later bind still
            // finds the expected name. An empty tableName leaves the current name unchanged.
            if (fillNow)
                pd.Fill(tableName);
            else if (tableName != string.Empty)
                pd.DataTable.TableName = tableName;

            // A default row is inserted only when a description is given. An empty code with an
            // empty description adds nothing. The row is placed at index 0 so it appears first in
            // any list bound to the table, and it fills the first two columns, which are Code and
            // Description in that order.
            if (defaultDesc != string.Empty)
            {
                pd.DefaultCode = defaultCode;
                pd.DefaultDesc = defaultDesc;
                DataRow _dr = pd.NewRow();
                _dr[0] = defaultCode;
                _dr[1] = defaultDesc;
                pd.AddRow(_dr, 0);
            }
            return pd;
        }

        /// <summary>
        /// New Salesman Data Object
        /// </summary>
        /// <param name="salesCode">The sales code.</param>
        /// <returns></returns>
        internal PastelDatabaseConnection.PastelDataObject NewSalesmanDataObject(string salesCode)
        {
            string selectQry = string.Format("select RTRIM(Code) Code,RTRIM(Description) Description,CONVERT(Blocked,SQL_BIT) Blocked from SalesmanMaster WHERE Code = '{0}'", EscapeSql(salesCode));
            PastelDatabaseConnection.PastelDataObject pd = new PastelDatabaseConnection.PastelDataObject(selectQry, "");
            pd.Fill("");
            return pd;
        }

        /// <summary>
        /// Select Customer
        /// </summary>
        /// <param name="dbo">The dbo.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="acceptButtonCaption">The accept button caption.</param>
        /// <param name="cancelButtonCaption">The cancel button caption.</param>
        /// <param name="buttonGroupText">Text displayed in the button group panel</param>
        /// <param name="multiSelect">if set to <c>true</c> [multi select].</param>
        /// <returns></returns>
        internal DataRow[] SelectCustomers(PastelDatabaseConnection.PastelDataObject dbo
            , string caption
            , string acceptButtonCaption
            , string cancelButtonCaption
            , string buttonGroupText
            , bool multiSelect = false)
        {

            DataRow[] drCustomers = null;
            SelectionForm dlg = new SelectionForm(dbo);
            dlg.HelpFilePath = _helpFilePath;
            // This is the help topic used by the customer selection dialog.
            dlg.HelpContextID = 1193;
            dlg.CodeColumn = "Code";
            dlg.AllowMultiSelect = multiSelect;
            dlg.Text = caption;
            dlg.AcceptButtonCaption = acceptButtonCaption;
            dlg.CloseButtonCaption = cancelButtonCaption;
            dlg.rpgButtonGroup.Text = buttonGroupText;

            dlg.ShowDialog();

            // An empty Code is treated as the user cancelling the dialog, and the method then
            // returns null instead of an array.
            if (dlg.Code != string.Empty)
            {
                drCustomers = dlg.SelectedRows;
            }

            return drCustomers;

        }

        /// <summary>
        /// Is Blocked
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        /// <param name="blockedColumnName">Name of the blocked column.</param>
        /// <returns></returns>
        internal bool IsBlocked(PastelDatabaseConnection.PastelDataObject dataObject, string blockedColumnName = "Blocked")
        {
            DataRow[] dr = dataObject.GetRows();
            int nBlocked = 0;
            bool isBlocked = false;
            // The blocked value is read only when exactly one row is present. If there are no rows
            // or several rows, the record counts as not blocked.
            if (dr.Count<DataRow>() == 1)
            {
                DataRow _dr = dr[0];
                // Text that is not a whole number or a boolean fails to parse and leaves nBlocked
                // at 0, which reads as not blocked. Only the value 1 or True means blocked. For
                // example "1" or "True" gives true, while "0", "" or "False" give false.
                string blockedText = _dr[blockedColumnName].ToString();
                bool blockedFlag;
                if (bool.TryParse(blockedText, out blockedFlag))
                    isBlocked = blockedFlag;
                else
                {
                    int.TryParse(blockedText, out nBlocked);
                    isBlocked = (nBlocked == 1);
                }
            }
            return isBlocked;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="custCode">The cust code.</param>
        /// <returns></returns>
        internal string GetName(string custCode)
        {
            string tmpString = null;
            string tmpSQL = string.Empty;
            try
            {
                tmpSQL = string.Format("Select CustomerDesc From CustomerMaster where CustomerCode = '{0}'", EscapeSql(custCode));
                // Any failure, including a missing customer if GetString returns null, is caught
                // and gives a null result. Callers must check for null.
                tmpString = _db.GetString(tmpSQL).Trim();
            }
            catch { }
            return tmpString;
        }

        /// <summary>
        /// Select Customer
        /// </summary>
        /// <returns></returns>
        internal DataRow SelectCustomer(string caption, string acceptButtonCaption, string cancelButtonCaption, string buttonGroupText = "")
        {
            DataRow selectedCustomerCode = null;

            try
            {
                PastelDatabaseConnection.PastelDataObject dbo = CustomerListDataObject(true, true);

                DataRow[] drCustomers =
                    SelectCustomers(dbo, caption, acceptButtonCaption, cancelButtonCaption, buttonGroupText);
                // This throws when SelectCustomers returns null after a cancel. The empty catch
                // turns that into a null result. A null result also comes back when more than one
                // row was selected.
                if (drCustomers.Count<DataRow>() == 1)
                {
                    selectedCustomerCode = drCustomers[0];
                }
            }
            catch
            {
            }

            return selectedCustomerCode;
        }

        /// <summary>
        /// Customer List data object.
        /// </summary>
        /// <param name="homeCurrencyOnly"></param>
        /// <param name="nonCashCustomer"></param>
        /// <returns>PastelDataObject</returns>
        internal PastelDatabaseConnection.PastelDataObject CustomerListDataObject(bool homeCurrencyOnly, bool nonCashCustomer)
        {
            string selectQry = "Select CustomerCode Code, CustomerDesc Description FROM CustomerMaster";
            // WHERE is added only when at least one filter is on, and AND is added only when both
            // are on. This keeps the SQL valid for all four flag combinations, for example "WHERE
            // CurrencyCode = 0 AND CashAccount = 0".
            if ((homeCurrencyOnly == true) || (nonCashCustomer == true))
                selectQry += " WHERE ";

            if (homeCurrencyOnly)
                selectQry += "CurrencyCode = 0";

            if (nonCashCustomer)
            {
                if (homeCurrencyOnly)
                    selectQry += " AND ";

                selectQry += "CashAccount = 0";
            }

            PastelDatabaseConnection.PastelDataObject customerList = NewCustomersDataObject(selectQry, string.Empty, true);

            return customerList;
        }

        /// <summary>
        /// Gets the sales code description.
        /// </summary>
        /// <param name="salesCode">The sales code.</param>
        /// <returns></returns>
        internal string GetSalesCodeDescription(string salesCode)
        {
            string salesCodeDescription = string.Empty;
            string tmpSQL = string.Format("Select RTRIM(Description) FROM SalesmanMaster WHERE Code = '{0}'", EscapeSql(salesCode));

            try
            {
                // On any failure this returns string.Empty, not null, which is different from
                // GetName.
                salesCodeDescription = _db.GetString(tmpSQL).Trim();
            }
            catch { }

            return salesCodeDescription;
        }

        /// <summary>
        /// Shows the edit customer.
        /// </summary>
        /// <param name="custCode">The cust code.</param>
        public void ShowEditCustomer(string custCode)
        {
            string tmpSQL = string.Format("Select Category,CustomerCode,CustomerDesc,PostAddress01,PostAddress02,PostAddress03,PostAddress04,PostAddress05,Blocked From CustomerMaster Where CustomerCode = '{0}'",EscapeSql(custCode));
            PastelDatabaseConnection.PastelDataObject pdoCustomer = new PastelDatabaseConnection.PastelDataObject(tmpSQL, "");
            pdoCustomer.Fill("CustomerMaster");

            // Blank delivery codes show as "<Main>" instead of empty text. The rows are then
            // ordered by the raw stored column, so the main address sorts ahead of any named
            // delivery code rather than among the "<M" names.
            tmpSQL = string.Format("SELECT CustomerCode, IF(RTRIM(CustDelivCode)='','<Main>',RTRIM(CustDelivCode)) CustDelivCode, RTRIM(SalesmanCode) SalesmanCode,RTRIM(Contact) Contact, RTRIM(Telephone) Telephone, RTRIM(Cell) Cell, RTRIM(Fax) Fax, RTRIM(DelAddress01) DelAddress01,RTRIM(DelAddress02) DelAddress02,RTRIM(DelAddress03) DelAddress03, RTRIM(DelAddress04) DelAddress04,RTRIM(DelAddress05) DelAddress05,RTRIM(Email) Email, RTRIM(ContactDocs) ContactDocs, RTRIM(EmailDocs) EmailDocs,RTRIM(ContactStatement) ContactStatement, RTRIM(EmailStatement) EmailStatement FROM DeliveryAddresses where CustomerCode = '{0}' ORDER BY CustDelivCode",EscapeSql(custCode));
            PastelDatabaseConnection.PastelDataObject pdoCustomerDel = new PastelDatabaseConnection.PastelDataObject(tmpSQL, "");
            pdoCustomerDel.Fill("DeliveryAddresses");

            // Filling under the name "SalesmanMaster" gives the table a distinct name within the
            // DataSet. The "<None>" description makes NewSalesmanDataObject insert a blank-coded
            // row at position 0, so a salesman can be cleared in the dialog.
            PastelDatabaseConnection.PastelDataObject pdoSalesman = NewSalesmanDataObject(true, "", "<None>", "SalesmanMaster");

            // All three tables go into one DataSet with the names given by Fill: CustomerMaster,
            // DeliveryAddresses and SalesmanMaster. Adding two tables with the same name to one
            // DataSet throws, so these names must stay distinct.
            DataSet ds = new DataSet();
            ds.Tables.Add(pdoCustomer.DataTable);
            ds.Tables.Add(pdoCustomerDel.DataTable);
            ds.Tables.Add(pdoSalesman.DataTable);

            CustomerEditDialog sf = new CustomerEditDialog(ds);
            sf.ShowDialog();

        }

        #endregion

    }
}
