/*
 * Reads and writes customer master, delivery address, customer category and permission records
 * kept in data files under one company directory, and returns them as DataTables, typed lists or
 * summary objects. The file handles and the parameters live in static fields, so every instance
 * works through the same handles, and each constructor call points them at its own directory.
 * Summary reads walk or look up the debtor file, load the current record, then fetch the matching
 * delivery record by a key made of a six-character customer code and a three-character delivery
 * code, and add a balance computed by FunctionsClass. Writes go through SetClassSpecifics, which
 * picks the handle, key and link id from the object's type before ModuleHelper performs the insert
 * or update.
 */
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Data.Security;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Sage.PartnerAccounting.Modules
{
    /// <summary>
    /// Methods here that open files themselves close them again only when
    /// ModuleHelper.OpenBtrieveFiles returned true; when it returned false the open state is left
    /// as it was.
    /// </summary>
    public class Customer : IPastelModule, IDisposable
    {
        /// <summary>
        /// Shared debtor handle. The record-based GetCustomerSummary overload reads whatever record
        /// this handle currently holds, so its position is state that every read method shares.
        /// </summary>
        private static BTCALL_VerX.DebtorT _debtor = null;
        private static BTCALL_VerX.DeliveryT _delAdd = null;
        private static BTCALL_VerX.DCodeFileT _custCat = null;
        private static BTCALL_VerX.GdprT _gdpr = null;
        /// <summary>
        /// Category descriptions indexed by category number minus one, filled by LoadCodeFile in
        /// GetCustomersSummaryTable. Category 1 is element 0, and the array holds 99 entries.
        /// </summary>
        private static string[] custCategories = new string[99];
        /// <summary>
        /// Company parameters passed to every ModuleHelper insert and update. Its general-parameter
        /// handle is opened and closed by OpenFiles and CloseFiles.
        /// </summary>
        private static Parameters _parms;

        /// <summary>
        /// Path to the current db.
        /// </summary>
        public string dbPath { get; set; }

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="CompanyPath">The full path to the current db.</param>
        public Customer(string CompanyPath)
        {
            // dbPath is kept for objects created per call, such as Security and the handle in
            // GetCustomerStruct, which need the directory rather than the shared handles.
            this.dbPath = CompanyPath;

            _debtor = new BTCALL_VerX.DebtorT();
            _delAdd = new BTCALL_VerX.DeliveryT();
            _custCat = new BTCALL_VerX.DCodeFileT();
            _gdpr = new BTCALL_VerX.GdprT();
            // Only the file-name part of each handle's default name is kept and joined to the
            // company directory, so each handle opens that company's copy of its file.
            _debtor.FileName = Path.Combine(CompanyPath, Path.GetFileName(_debtor.FileName));
            _delAdd.FileName = Path.Combine(CompanyPath, Path.GetFileName(_delAdd.FileName));
            _custCat.FileName = Path.Combine(CompanyPath, Path.GetFileName(_custCat.FileName));
            _gdpr.FileName = Path.Combine(CompanyPath, Path.GetFileName(_gdpr.FileName));

            _debtor.ConvertData = true;
            _delAdd.ConvertData = true;
            _custCat.ConvertData = true;

            _parms = new Parameters(CompanyPath);
        }
        public void Dispose()
        {
            try
            {
                // Releases the debtor, delivery and category handles and the parameters through
                // the helper.
                ModuleHelper.DisposeOfBtObs(new object[] {_debtor, _delAdd, _custCat, _parms});
            }
            catch { }
            finally
            {
                GC.Collect();
            }
        }
        #region FUNCTIONS

        /// <summary>
        /// Holds no state and only calculates balances from a debtor record. GetCustomerSummary
        /// creates one instance for each summary it builds.
        /// </summary>
        public class FunctionsClass
        {
            /// <summary>
            /// Reads one balance value by field index. Each balance type and year has its own base
            /// index, and period is added to it. For example, Balance for ThisYear with period 2
            /// reads index 5, and for LastYear it reads 18. CurrBal for ThisYear with period 1
            /// reads 79. Any other balance type uses bases 29 and 42. The value is rounded to two
            /// decimals. Convert.ToInt16 throws an OverflowException if base plus period falls
            /// outside the Int16 range.
            /// </summary>
            public double GetBalance(BTCALL_VerX.DebtorT debtor, ModuleHelper.enmBalanceType balanceType, ModuleHelper.enmYearIndicator year, int period)
            {
                double result = 0;
                if (balanceType == ModuleHelper.enmBalanceType.Balance)
                {
                    if (year == ModuleHelper.enmYearIndicator.ThisYear)
                    {
                        result = Math.Round(debtor.Get_FieldByIndex(Convert.ToInt16(3 + period)), 2);
                    }
                    else
                    {
                        result = Math.Round(debtor.Get_FieldByIndex(Convert.ToInt16(16 + period)), 2);
                    }
                }
                else if (balanceType == ModuleHelper.enmBalanceType.CurrBal)
                {
                    if (year == ModuleHelper.enmYearIndicator.ThisYear)
                    {
                        result = Math.Round(debtor.Get_FieldByIndex(Convert.ToInt16(78 + period)), 2);
                    }
                    else
                    {
                        result = Math.Round(debtor.Get_FieldByIndex(Convert.ToInt16(91 + period)), 2);
                    }

                }
                else
                {
                    if (year == ModuleHelper.enmYearIndicator.ThisYear)
                    {
                        result = Math.Round(debtor.Get_FieldByIndex(Convert.ToInt16(29 + period)), 2);
                    }
                    else
                    {
                        result = Math.Round(debtor.Get_FieldByIndex(Convert.ToInt16(42 + period)), 2);
                    }
                }
                return result;

            }

            /// <summary>
            /// Adds all 13 last-year Balance values, then this year's periods 1 through period.
            /// With period 3 that is 13 last-year values plus this-year periods 1, 2 and 3. With
            /// period 0 or less, only last year counts. Each value is rounded before it is added.
            /// </summary>
            public double CurrentBalance(BTCALL_VerX.DebtorT customer, int period)
            {
                double currentBalance = 0;
                for (int i = 1; i < 13 + 1; i++)
                {
                    currentBalance += GetBalance(customer, ModuleHelper.enmBalanceType.Balance, ModuleHelper.enmYearIndicator.LastYear, i);
                }
                for (int i = 1; i < period + 1; i++)
                {
                    currentBalance += GetBalance(customer, ModuleHelper.enmBalanceType.Balance, ModuleHelper.enmYearIndicator.ThisYear, i);
                }
                return currentBalance;
            }
            /// <summary>
            /// A credit limit of zero yields zero available credit. Otherwise the result is the
            /// limit minus the balance: 5000 minus 1200 gives 3800, and a balance above the limit
            /// gives a negative value.
            /// </summary>
            public double AvailableCredit(double creditLimit, double Balance)
            {
                double availableCredit = 0;
                if (creditLimit != 0)
                {
                    availableCredit = creditLimit - Balance;
                }
                return availableCredit;
            }
        }

        #endregion

        #region READ FUNCTIONALITY

        /// <summary>
        /// Gets a summary datatable with a row for each customer.
        /// </summary>
        /// <returns>A Customer Summary datatable.</returns>
        public DataTable GetCustomersSummaryTable()
        {
            object[] btOpenFiles = new object[] { _debtor, _delAdd, _custCat };
            string debtorAddress = "";
            CustomerMasterT tCust = new CustomerMasterT();
            DeliveryAddressT tDel = new DeliveryAddressT();

            // FromClass builds the columns from CustomerSummaryT, so every column name written
            // below must exist on that type.
            DataTable dt = new DataTable().FromClass<CustomerSummaryT>();
            dt.TableName = "CustomerSummary";
            DataRow dr;
            // f keeps the result of opening the three files; the files are closed at the end only
            // when it is true.
            bool f = ModuleHelper.OpenBtrieveFiles(btOpenFiles);
            // Fills the shared category array before the loop so that each row can look up its
            // category description.
            ModuleHelper.LoadCodeFile<CustomerCategoryT>(_custCat, ref custCategories);

            // Debtors are walked in customer-number order, and delivery lookups use the
            // number-plus-delivery-code key.
            _debtor.set_KeyNumber(BTCALL_VerX.DebtorT_Keys.DebtorNumber);
            _delAdd.set_KeyNumber(BTCALL_VerX.DeliveryT_Keys.DELNumber_Code);
            _debtor.MoveFirst();
            // The loop runs while the last debtor operation returned status zero, so the status
            // left by MoveNext ends it.
            while (_debtor.STATUS_ == 0)
            {
                dr = dt.NewRow();
                try
                {
                    //Customer Master
                    dr["GUID"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRGuid, 0, 0);
                    dr["Code"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRNumber, 0, 0);
                    dr["Description"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRDesc, 0, 0);
                    // Category zero leaves CategoryDescription unset. Category n reads
                    // custCategories[n-1], so category 3 reads element 2.
                    int catNum = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCategory, 0, 0);
                    dr["Category"] = catNum;
                    if (catNum != 0)
                    {
                        dr["CategoryDescription"] = custCategories[catNum-1];
                    }
                    dr["Blocked"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRBlocked, 0, 0);
                    dr["PostAddress01"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_01, 0, 0);
                    dr["PostAddress02"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_02, 0, 0);
                    dr["PostAddress03"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_03, 0, 0);
                    dr["PostAddress04"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_04, 0, 0);
                    dr["PostAddress05"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_05, 0, 0);
                    dr["ExemptRef"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRExemptRef, 0, 0);
                    dr["LastCrDate"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRLastCrDate, 0, 0);
                    dr["LastCrAmount"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRLastCrAmount, 0, 0);
                    dr["PriceRegime"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.PriceRegime, 0, 0);
                    dr["CountryCode"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCountry, 0, 0);
                    dr["CurrencyCode"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCurrencyCode, 0, 0);
                    dr["CreditLimit"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCreditLimit, 0, 0);
                    dr["LinkWeb"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRLinkWeb, 0, 0);
                    dr["UpdatedOn"] = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRUpdatedOn, 0, 0);
                }
                catch
                {
                    // A failure while reading any debtor field is reported only with this message.
                    throw new Exception("Error in Field Translation: CustomerMaster");
                }

                // The key is the customer number padded to six characters plus three spaces, which
                // selects the delivery record with a blank delivery code. For customer "ABC" it is
                // "ABC" followed by six spaces.
                string key = ((string)_debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRNumber, 0, 0)).PadRight(6, ' ')+"   ";
                // When no delivery record matches, the row is still added, with its delivery
                // columns left unset.
                if (_delAdd.GET_EQUAL(ref key ) == 0)
                {
                    // FROMFILE is called after the successful lookup and before any field is read,
                    // as in every other lookup in this class.
                    _delAdd.FROMFILE();
                    try
                    {
                        //Delivery Address
                        dr["CellPhone"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELCellphone, 0, 0);
                        dr["Contact"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELContact, 0, 0);
                        dr["ContactDocs"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELContactDocs, 0, 0);
                        dr["ContactStatement"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELContactStmt, 0, 0);
                        dr["Email"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELEmail, 0, 0);
                        dr["EmailDocs"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELEmailDocs, 0, 0);
                        dr["EmailStatement"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELEmailStmt, 0, 0);
                        dr["PhysicalAddress01"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_01, 0, 0);
                        dr["PhysicalAddress02"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_02, 0, 0);
                        dr["PhysicalAddress03"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_03, 0, 0);
                        dr["PhysicalAddress04"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_04, 0, 0);
                        dr["PhysicalAddress05"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_05, 0, 0);
                        dr["SalesmanCode"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELSalesman, 0, 0);
                        dr["Telephone"] = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELTelephone, 0, 0);
                    }
                    catch
                    {
                        throw new Exception("Error in Field Translation: Delivery Addresses");
                    }
                }

                // The row is added before MoveNext, so a failure while moving still leaves this
                // customer in the table.
                dt.Rows.Add(dr);
                try
                {
                    _debtor.MoveNext();
                }
                catch
                {
                    throw new Exception("Error during _debtor.MoveNext");
                }
            }
            // Files opened here are closed only on a normal finish; an exception thrown from the
            // loop leaves the method before this line.
            if (f) ModuleHelper.CloseBtrieveFiles(btOpenFiles);
            return dt;
        }

        /// <summary>
        /// Gets the customer datafile in a DataTable.
        /// </summary>
        /// <returns>Returns a DataTable filled with the customer database</returns>
        public DataTable GetCustomersTable()
        {
            bool cOpen = _debtor.IsOpen;
            
            // Reads the whole debtor file through the helper into a table shaped by
            // CustomerMasterT.
            return ModuleHelper.GetDataTable<CustomerMasterT>(_debtor);
        }
        /// <summary>
        /// Gets the Delivery Address datafile in a DataTable
        /// </summary>
        /// <returns>Returns a DataTable filled with the Delivery Address database</returns>
        public DataTable GetDeliveryAddressTable()
        {
            // Same helper path as the customers table, using the delivery handle and the
            // DeliveryAddressT shape.
            return ModuleHelper.GetDataTable<DeliveryAddressT>(_delAdd);
        }

        /// <summary>
        /// Gets a list of customer objects from Pastel datafiles.
        /// </summary>
        /// <returns>List of CustomerMasterT objects</returns>
        public List<CustomerMasterT> GetCustomersList()
        {
            // Each list item is built by the helper from one debtor record, typed as
            // CustomerMasterT.
            return ModuleHelper.GetList<CustomerMasterT>(_debtor);
        }
        /// <summary>
        /// Gets the Delivery Address datafile in a List
        /// </summary>
        /// <returns>Returns a List Object filled with the Delivery Address database</returns>
        public List<DeliveryAddressT> GetDeliveryAddressList()
        {
            return ModuleHelper.GetList<DeliveryAddressT>(_delAdd);
        }
        /// <summary>
        /// Gets a list of deleted customers
        /// </summary>
        /// <param name="GDPRPermissionCode">Permission code to check records against</param>
        /// <returns>List of deleted customer codes</returns>
        public List<string> GetDeletedCustomerCodes(string GDPRPermissionCode)
        {
            // A Security object is created for each call on the same directory and is disposed
            // once the list has been returned from inside the using block.
            using (Security s = new Security(dbPath))
            {
                return s.GetGDPRDeletedAccounts(Security.enmGDPRType.GDPRCustomer, GDPRPermissionCode);
            }
        }

        /// <summary>
        /// Removes expired permissions
        /// </summary>
        /// <param name="GDPRPermissionCode">The permission code to clean.</param>
        public int CleanPermissions(string GDPRPermissionCode)
        {
            int Retval = 0;
            using (Security s = new Security(dbPath))
            {
                // Returns whatever CleanGDPRPermissions reports for customer permissions with this
                // code.
                Retval = s.CleanGDPRPermissions(Security.enmGDPRType.GDPRCustomer, GDPRPermissionCode);
            }
            return Retval;
        }
        /// <summary>
        /// Gets a list of customer summary objects from Pastel datafiles.
        /// </summary>
        /// <returns>List of CustomerSummaryT objects</returns>
        public List<CustomerSummaryT> GetCustomersSummaryList(int period = 13, string GDPRPermissionCode= "", bool defaultPermission= false, bool deletedOnly = false)
        {        
            bool listPermissions = false;
            List<GDPRPermissionsT> gdprList = new List<GDPRPermissionsT>();

            // The permission handle is opened together with the debtor and delivery handles, and
            // its key index is set to 1 for the lookups below.
            object[] btObj = new object[] { _debtor, _delAdd,_gdpr };
            List<CustomerSummaryT> lstCusts = new List<CustomerSummaryT>();

            try
            {
                bool f = ModuleHelper.OpenBtrieveFiles(btObj);
                _gdpr.Set_KeyNumberIndex(1);

                // If either the debtor or the delivery file is not open, the loop is skipped and
                // an empty list is returned.
                if (_debtor.IsOpen && _delAdd.IsOpen)
                {
                    // Category_DebtorNumber order, so the list comes out grouped by category and
                    // then by customer number.
                    _debtor.set_KeyNumber(BTCALL_VerX.DebtorT_Keys.Category_DebtorNumber);
                    _debtor.MoveFirst();

                    while (_debtor.STATUS_ == 0)
                    {
                        // Each debtor starts at defaultPermission. That value stands when a
                        // permission code is given but no permission record exists for the debtor.
                        listPermissions = defaultPermission;
                        //Process Permissions if required
                        if (GDPRPermissionCode != String.Empty)
                        {
                            string DebtorNumber = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRNumber, 0, 0);
                            DebtorNumber = DebtorNumber.PadRight(6, ' ');
                            // The key is "D", then the customer number padded to six characters,
                            // then the permission code upper-cased and padded to 25 characters, 32
                            // characters in all. Customer "ABC" with code "mail" gives "DABC
                            // MAIL" followed by 21 spaces.
                            string keyString = "D" + DebtorNumber + GDPRPermissionCode.ToUpper().PadRight(25,' ');
                            
                            if (_gdpr.GET_EQUAL(ref keyString) == 0)
                            {
                                _gdpr.FROMFILE();
                                // With deletedOnly, a stored value of false selects the debtor;
                                // otherwise a stored value of true selects it.
                                if (deletedOnly)
                                {
                                    //get only the deleted files
                                    listPermissions = _gdpr.get_Field(BTCALL_VerX.GdprT_Fields.gdprValue) == false;
                                }
                                else
                                {
                                    //get the non-deleted files
                                    listPermissions = _gdpr.get_Field(BTCALL_VerX.GdprT_Fields.gdprValue);
                                }
                            }
                        }
                        else
                        {
                            // With no permission code, every debtor is listed, whatever
                            // defaultPermission and deletedOnly are.
                            listPermissions = true;
                        }
                        
                        if (listPermissions)
                        {
                            // Summarises the current debtor record without moving the debtor
                            // handle, so MoveNext below continues the walk. The blank delivery
                            // code selects the default delivery record.
                            lstCusts.Add(GetCustomerSummary("",period));
                        }
                        _debtor.MoveNext();
                    }
                    // The files are closed only when they were opened here and both handles were
                    // open.
                    if (f) ModuleHelper.CloseBtrieveFiles(btObj);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return lstCusts;
        }

        public List<CustomerCategoryT> GetCustomerCategoriesList()
        {
            // Reads every category record through the helper into CustomerCategoryT objects.
            return ModuleHelper.GetList<CustomerCategoryT>(_custCat);
        }

        /// <summary>
        /// Gets a single customer's summary information
        /// </summary>
        /// <param name="code">Customer code to search database for.</param>
        /// <returns></returns>
        public CustomerSummaryT GetCustomerSummary(string code)
        {
            // Resolves to the three-parameter overload with a blank delivery code and period 13.
            return GetCustomerSummary(code, "");
        }
        /// <summary>
        /// Finds one customer by code, padded to six characters. Returns null when the debtor file
        /// is not open or no record matches. The found record is loaded into the shared handle and
        /// then summarised by the record-based overload.
        /// </summary>
        public CustomerSummaryT GetCustomerSummary(string code, string delAddCode="", int period = 13)
        {
            object[] btOpenFiles = new object[] {_debtor, _delAdd };
            CustomerSummaryT customer = null;
            bool f = ModuleHelper.OpenBtrieveFiles(btOpenFiles);

            // The key must be set before GET_EQUAL, because other methods leave the shared handle
            // on the category key.
            _debtor.set_KeyNumber(BTCALL_VerX.DebtorT_Keys.DebtorNumber);
            if (_debtor.IsOpen)
            {
                string k = code.PadRight(6, ' ');
                if (_debtor.GET_EQUAL(ref k) == 0)
                {
                    _debtor.FROMFILE();
                    customer = GetCustomerSummary(delAddCode, period);
                }
            }
            if (f) ModuleHelper.CloseBtrieveFiles(btOpenFiles);
            return customer;
        }
        /// <summary>
        /// Builds a summary from the record the shared debtor handle currently holds, so callers
        /// must have positioned and loaded it first. Returns null when the last debtor operation
        /// did not return status zero. The delivery record is then looked up by customer code and
        /// delivery code, and its fields are added when found.
        /// </summary>
        public CustomerSummaryT GetCustomerSummary(string delAddCode = "", int period=13)
        {
            string k = string.Empty;
            CustomerSummaryT customer = null;
            FunctionsClass f = new FunctionsClass();
            try
            {
                if (_debtor.STATUS_ == 0)
                {
                    customer = new CustomerSummaryT();
                    customer.GUID = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRGuid, 0, 0);
                    customer.Code = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRNumber, 0, 0);
                    customer.Description = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRDesc, 0, 0);
                    customer.Category = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCategory, 0, 0);
                    customer.Blocked = _debtor.Blocked;
                    customer.PostAddress01 = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_01, 0, 0);
                    customer.PostAddress02 = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_02, 0, 0);
                    customer.PostAddress03 = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_03, 0, 0);
                    customer.PostAddress04 = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_04, 0, 0);
                    customer.PostAddress05 = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRAddress_05, 0, 0);
                    customer.ExemptRef = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRExemptRef, 0, 0);
                    customer.LastCrDate = _debtor.LastCrDate;
                    customer.LastCrAmount = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRLastCrAmount, 0, 0);
                    customer.PriceRegime = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.PriceRegime, 0, 0);
                    customer.CountryCode = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCountry, 0, 0);
                    customer.CurrencyCode = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCurrencyCode, 0, 0);
                    customer.CreditLimit = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRCreditLimit, 0, 0);
                    customer.LinkWeb = _debtor.get_Field(BTCALL_VerX.DebtorT_Fields.DRLinkWeb, 0, 0);
                    customer.UpdatedOn = _debtor.UpdatedOn;
                    // With the default period of 13, this adds all 13 last-year values and all 13
                    // this-year values.
                    customer.CurrentBalance = f.CurrentBalance(_debtor,period);
                    // Uses the credit limit and the balance just set, so these two lines must stay
                    // in this order.
                    customer.AvailableCredit = f.AvailableCredit(customer.CreditLimit, customer.CurrentBalance);
                    _delAdd.set_KeyNumber(BTCALL_VerX.DeliveryT_Keys.DELNumber_Code);
                    // k starts empty, so it becomes the six-character code plus the
                    // three-character delivery code. "ABC" with "1" gives "ABC   1  ".
                    k += customer.Code.PadRight(6, ' ') + delAddCode.PadRight(3, ' ');
                    // With no match, the delivery fields on the summary stay unset and the summary
                    // is still returned.
                    if (_delAdd.GET_EQUAL(ref k) == 0)
                    {
                        _delAdd.FROMFILE();
                        customer.CellPhone = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELCellphone, 0, 0);
                        customer.Contact = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELContact, 0, 0);
                        customer.ContactDocs = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELContactDocs, 0, 0);
                        customer.ContactStatement = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELContactStmt, 0, 0);
                        customer.Email = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELEmail, 0, 0);
                        customer.EmailDocs = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELEmailDocs, 0, 0);
                        customer.EmailStatement = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELEmailStmt, 0, 0);
                        customer.Fax = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELFax, 0, 0);
                        customer.PhysicalAddress01 = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_01, 0, 0);
                        customer.PhysicalAddress02 = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_02, 0, 0);
                        customer.PhysicalAddress03 = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_03, 0, 0);
                        customer.PhysicalAddress04 = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_04, 0, 0);
                        customer.PhysicalAddress05 = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELAddress_05, 0, 0);
                        customer.SalesmanCode = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELSalesman, 0, 0);
                        customer.Telephone = _delAdd.get_Field(BTCALL_VerX.DeliveryT_Fields.DELTelephone, 0, 0);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return customer;
        }
        /// <summary>
        /// Gets a single delivery address's summary information.
        /// </summary>
        /// <param name="customerCode">The customer code of the delivery address to retreive.</param>
        /// <param name="delAddCode">The delivery address code to retreive.</param>
        /// <returns></returns>
        public DeliveryAddressT GetDeliveryAddress(string customerCode, string delAddCode)
        {
            // Builds the same nine-character key as the summary lookup. The helper searches on key
            // index 0.
            string k = customerCode.PadRight(6, ' ');
            k += delAddCode.PadRight(3, ' ');
            return ModuleHelper.GetObject<DeliveryAddressT>(_delAdd, 0, k);
        }
        public CustomerMasterT GetCustomer(string customerCode)
        {
            string k = customerCode.PadRight(6, ' ');
            // Searches key index 0 with the code padded to six characters.
            return ModuleHelper.GetObject<CustomerMasterT>(_debtor, 0, k);
        }
        public object GetSearchObject(object code, string delAddCode, int period = 13)
        {
            // The code goes through ToString, so any object whose text form is a customer code can
            // be passed.
            return GetCustomerSummary(code.ToString(), delAddCode, period);
       }
        public DataTable GetSearchSummaryTable()
        {
            // The search table is the full customer summary table.
            return GetCustomersSummaryTable();
        }
        #endregion

        #region WRITE FUNCTIONALITY
        /// <summary>
        /// Updates the database with the values from the object.
        /// </summary>
        /// <param name="dataObj">Object to update the database with.</param>
        public int Update(dynamic dataObj)
        {
            int result = 0;
            string Id = string.Empty;
            string key = string.Empty;
            dynamic btObj = null;
            // For master and delivery objects this fills the handle, key and Id, and stamps
            // UpdatedOn on a master object. For a summary object nothing is set here.
            SetClassSpecifics(dataObj, ref btObj, ref Id, ref key);

            // The comparison is on the exact type, so a subclass of CustomerSummaryT takes the
            // else branch.
            if (dataObj.GetType() == typeof(CustomerSummaryT))
            {
                result = UpdateCustomerSummary((CustomerSummaryT)dataObj);
            }
            else
            {
                // Uses key index 0 and the customer link type for every object that is not a
                // summary.
                result = ModuleHelper.Update(dataObj, btObj, 0, key, _parms, Parameters.enmLinkTypes.ltCustomers, Id);
            }
            return result;
        }
        /// <summary>
        /// Update the data in the passed customer summary table.
        /// </summary>
        /// <param name="custSum"></param>
        /// <returns></returns>
        private int UpdateCustomerSummary(CustomerSummaryT custSum)
        {
            int result = 0;
            string Id = string.Empty;
            string key = string.Empty;
            dynamic btObj = null;

            // Starts from the stored master record, so fields that are not copied below keep their
            // stored values. A code with no master record returns 0 and writes nothing.
            CustomerMasterT cust = GetCustomer(custSum.Code);
            if (cust == null)
            {
                return result;
            }

            cust.Blocked = custSum.Blocked;
            cust.Category = custSum.Category;
            cust.CountryCode = custSum.CountryCode;
            cust.CreditLimit = custSum.CreditLimit;
            cust.CurrencyCode = custSum.CurrencyCode;
            cust.Description = custSum.Description;
            cust.ExemptRef = custSum.ExemptRef;
            cust.PostAddress01 = custSum.PostAddress01;
            cust.PostAddress02 = custSum.PostAddress02;
            cust.PostAddress03 = custSum.PostAddress03;
            cust.PostAddress04 = custSum.PostAddress04;
            cust.PostAddress05 = custSum.PostAddress05;
            cust.PriceRegime = custSum.PriceRegime;
            // SetClassSpecifics overwrites this value with the current time, so the summary's
            // UpdatedOn is not what gets stored.
            cust.UpdatedOn = custSum.UpdatedOn;

            SetClassSpecifics(cust, ref btObj, ref Id, ref key);
            // This result is returned when there is no default delivery record.
            result = ModuleHelper.Update(cust, btObj, 0, key, _parms, Parameters.enmLinkTypes.ltCustomers, Id);

            // Only the delivery record with the blank delivery code is updated.
            DeliveryAddressT delAdd = GetDeliveryAddress(custSum.Code, "");

            if (delAdd == null)
            {
                return result;
            }

            delAdd.CellPhone = custSum.CellPhone;
            delAdd.Contact = custSum.Contact;
            delAdd.ContactDocs = custSum.ContactDocs;
            delAdd.ContactStatement = custSum.ContactStatement;
            delAdd.Email = custSum.Email;
            delAdd.EmailDocs = custSum.EmailDocs;
            delAdd.EmailStatement = custSum.EmailStatement;
            delAdd.Fax = custSum.Fax;
            delAdd.PhysicalAddress01 = custSum.PhysicalAddress01;
            delAdd.PhysicalAddress02 = custSum.PhysicalAddress02;
            delAdd.PhysicalAddress03 = custSum.PhysicalAddress03;
            delAdd.PhysicalAddress04 = custSum.PhysicalAddress04;
            delAdd.PhysicalAddress05 = custSum.PhysicalAddress05;
            delAdd.SalesmanCode = custSum.SalesmanCode;
            delAdd.Telephone = custSum.Telephone;

            SetClassSpecifics(delAdd, ref btObj, ref Id, ref key);
            // The delivery update's result replaces the master's result, so the return value
            // reflects only this second write.
            result = ModuleHelper.Update(delAdd, btObj, 0, key, _parms, Parameters.enmLinkTypes.ltCustomers, Id);

            return result;
        }
        /// <summary>
        /// Updates the database with the given delivery address DataTable.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public int UpdateDeliveryAddressDataTable(DataTable dataTable)
        {
            // Writes the table through the delivery handle using key index 0.
            return ModuleHelper.Update(dataTable, _delAdd, 0);
        }
        /// <summary>
        /// Updates the database with the given Customers DataTable.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public int UpdateCustomersDataTable(DataTable dataTable)
        {
            // Writes the table through the debtor handle using key index 0.
            return ModuleHelper.Update(dataTable, _debtor, 0);
        }
        /// <summary>
        /// Updates the database with the given customer categories DataTable.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public int UpdateCustomerCategoriesDataTable(DataTable dataTable)
        {
            // Writes the table through the category handle using key index 0.
            return ModuleHelper.Update(dataTable, _custCat, 0);
        }

        #endregion

        #region CRUD FUNCTIONALITY

        /// <summary>
        /// Saves the given object to the database.
        /// </summary>
        /// <param name="dataObj"></param>
        /// <returns></returns>
        public int Insert(dynamic dataObj)
        {
            dynamic btObj = null;
            int result = 0;
            string Id = string.Empty;
            string key = string.Empty;
            // The handle and Id come from the object's type. For a master object, UpdatedOn is
            // stamped before the insert.
            SetClassSpecifics(dataObj, ref btObj, ref Id, ref key);
            result = ModuleHelper.Insert(dataObj, btObj, _parms, Parameters.enmLinkTypes.ltCustomers, Id);
            return result;
        }
        /// <summary>
        /// Sets specific values based on the type of the dataObj.
        /// </summary>
        /// <param name="dataObj"></param>
        /// <param name="btObj"></param>
        /// <param name="Id"></param>
        /// <param name="key"></param>
        private static void SetClassSpecifics(dynamic dataObj, ref dynamic btObj, ref string Id, ref string key)
        {
            // Uses exact-type checks. Any other type leaves btObj, Id and key as the caller passed
            // them.
            if (dataObj.GetType() == typeof(CustomerMasterT))
            {
                CustomerMasterT item = dataObj;
                // This changes the caller's object, since the cast keeps the same reference.
                item.UpdatedOn = DateTime.Now;
                Id = item.Code;
                key = item.Code.PadRight(6, ' ');
                btObj = _debtor;
            }
            else if (dataObj.GetType() == typeof(DeliveryAddressT))
            {
                DeliveryAddressT item = dataObj;
                Id = item.CustomerCode;
                // Nine-character key: the customer code padded to six plus the delivery code
                // padded to three.
                key = item.CustomerCode.PadRight(6, ' ') + item.CustDelivCode.PadRight(3, ' ');
                btObj = _delAdd;
            }
        }
        public void OpenFiles()
        {
            // Opens the debtor, delivery and general-parameter handles; the category and
            // permission handles are not part of this set. CloseFiles closes the same three.
            ModuleHelper.OpenBtrieveFiles(new object[] { _debtor, _delAdd, _parms.btGenParm });
        }
        public void CloseFiles()
        {
            ModuleHelper.CloseBtrieveFiles(new object[] { _debtor, _delAdd, _parms.btGenParm });
        }
        public List<CustomerMasterT.structDebtor> GetCustomerStruct()
        {
            // A separate handle on the same directory, so this walk does not move the shared
            // debtor handle.
            BTCALL_VerX.DebtorT tFile = new BTCALL_VerX.DebtorT();
            tFile.FileName = Path.Combine(dbPath, Path.GetFileName(tFile.FileName));
            tFile.OPEN_();
            tFile.GET_LOWEST();
            List<CustomerMasterT.structDebtor> lt = new List<CustomerMasterT.structDebtor>();
            while (tFile.STATUS_ == 0)
            {
                // Encoding.ASCII gives one byte per character, so the array has the length of the
                // record string that BufferToType maps onto the struct layout.
                byte[] arr = Encoding.ASCII.GetBytes(tFile.Data);
                CustomerMasterT.structDebtor sD = (CustomerMasterT.structDebtor)ModuleHelper.BufferToType(arr, typeof(CustomerMasterT.structDebtor));
                lt.Add(sD);
                tFile.GET_NEXT();
                tFile.FROMFILE();
            }
            // The local handle is closed once the status stops being zero.
            tFile.CLOSE_();
            return lt;
        }
        #endregion
    }
}
