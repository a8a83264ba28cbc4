/*
 * Reads and updates supplier (creditor) records in a company's Btrieve data files and presents
 * them as master objects, summary objects, summary lists or a DataTable. The creditor file, the
 * supplier category code file and the GDPR permission file are held in static fields, so every
 * instance and the nested ListClass and FunctionClass share the objects that the last constructed
 * Supplier created. The summary readers open the files they need, load the category descriptions
 * into a shared array, and walk creditor records by key from MoveFirst until STATUS_ turns
 * non-zero. Each supplier is built from whatever record the creditor object currently holds.
 * Updates turn a summary back into a master record, stamp it, and hand it to ModuleHelper.Update
 * with the padded key.
 */
using System;
using System.Data;
using System.IO;
using Sage.PartnerAccounting.Data.Suppliers;
using BTCALL_VerX;

namespace Sage.PartnerAccounting.Modules
{
    public class Supplier : IPastelModule, IDisposable
    {
        #region Class Storage

        /// <summary>
        /// Company data folder that the constructor uses to place the data files and that the GDPR
        /// methods pass on to Security.
        /// </summary>
        public string dbPath { get; set; }
        /// <summary>
        /// These fields are static, so constructing any Supplier replaces them for all existing
        /// instances, including the objects that ListClass and the static SetClassSpecifics read.
        /// </summary>
        static CreditorT _creditor = null;
        static CCodeFileT _suppCat = null;
        static GdprT _gdpr = null;
        /// <summary>
        /// Category descriptions indexed by category code minus one, filled by LoadCodeFile before
        /// summaries are built; code 0 means no category and is never looked up.
        /// </summary>
        static string[] suppCategories = new string[99];
        #endregion

        public Supplier(String CompanyPath)
        {
            // Each default file name is stripped to its bare name and re-rooted in the company
            // path, e.g. a default of "dir\name.dat" with CompanyPath "D:\Co" becomes
            // "D:\Co\name.dat".
            dbPath = CompanyPath;
            _creditor = new CreditorT();
            _suppCat = new CCodeFileT();
            _gdpr = new GdprT();
            _creditor.FileName = Path.Combine(dbPath, Path.GetFileName(_creditor.FileName));
            _suppCat.FileName = Path.Combine(dbPath, Path.GetFileName(_suppCat.FileName));
            _gdpr.FileName = Path.Combine(dbPath, Path.GetFileName(_gdpr.FileName));

            // ConvertData is set on the creditor and category files only; the GDPR file keeps its
            // default.
            _creditor.ConvertData = true;
            _suppCat.ConvertData = true;
            // _parms is declared further down the class; it must be created here because
            // OpenFiles, CloseFiles, Dispose and Update all dereference it.
            _parms = new Parameters(CompanyPath);
        }

        public void Dispose()
        {
            try
            {
                try
                {
                    // Any exception from disposal is swallowed so that the finally block still
                    // runs.
                    ModuleHelper.DisposeOfBtObs(_creditor, _parms);
                }
                catch
                {
                }
            }
            finally
            {
                //This line ensures that the Actian C objects are de-allocated
                //before any attempt is subsequently made to re-open the
                //company data with the C# code i.e. ModuleHelper.OpenBtrieveFiles(InitCompanyData());

                //Refer to https://github.com/Actian/Pervasive.Data.SqlClient/issues/30#issuecomment-367006048
                GC.Collect();
            }

        }

        #region Lists


        /// <summary>
        /// Nested helper exposed through the Lists field; it reads the shared static creditor file,
        /// not a per-instance one.
        /// </summary>
        public class ListClass
        {
            public System.Collections.Generic.List<SupplierMasterT> GetSuppliers()
            {
                return ModuleHelper.GetList<SupplierMasterT>(_creditor);
            }
        }
        public ListClass Lists = new ListClass();
        #endregion

        #region Functions


        /// <summary>
        /// Balance helpers that take the creditor object as a parameter and read period-indexed
        /// fields from the record it currently holds.
        /// </summary>
        public class FunctionClass
        {
            /// <summary>
            /// Adds all 13 of last year's balance periods to this year's periods 1 through period.
            /// For period 3 that is 13 + 3 = 16 field reads; for period 0 the second loop does not
            /// run and only last year's total is returned.
            /// </summary>
            public Double CurrentBalance(CreditorT supp, int period)
            {
                double val = 0;

                //sum over last year
                for (int i = 1; i < 14; i++)
                    val = val + GetBalance(supp, ModuleHelper.enmBalanceType.Balance, ModuleHelper.enmYearIndicator.LastYear, i);
                //sum over this year
                for (int i = 1; i < period + 1; i++)
                    val = val + GetBalance(supp, ModuleHelper.enmBalanceType.Balance, ModuleHelper.enmYearIndicator.ThisYear, i);

                return val;
            }
            /// <summary>
            /// Chooses the field from balanceType and year and reads period slot n; n is cast to
            /// short, so it must fit that range.
            /// </summary>
            public Double GetBalance(CreditorT supp, ModuleHelper.enmBalanceType balanceType, ModuleHelper.enmYearIndicator year, int n)
            {
                double val = 0;

                if (balanceType == ModuleHelper.enmBalanceType.Balance)
                {
                    if (year == ModuleHelper.enmYearIndicator.ThisYear)
                        val = supp.get_Field(CreditorT_Fields.CRBalance_0, (short)n, 0);
                    else
                        val = supp.get_Field(CreditorT_Fields.CRLastBal_0, (short)n, 0);
                }
                else if (balanceType == ModuleHelper.enmBalanceType.CurrBal)
                {
                    if (year == ModuleHelper.enmYearIndicator.ThisYear)
                        val = supp.get_Field(CreditorT_Fields.CRCurrBalance_0, (short)n, 0);
                    else
                        val = supp.get_Field(CreditorT_Fields.CRCurrBalance_0, (short)n, 0);
                }
                else
                {
                    if (year == ModuleHelper.enmYearIndicator.ThisYear)
                        val = supp.get_Field(CreditorT_Fields.CRSalesBal_0, (short)n, 0);
                    else
                        val = supp.get_Field(CreditorT_Fields.CRLastSalesBal_0, (short)n, 0);
                }

                return val;
            }

            /// <summary>
            /// Sums the SalesBal field for this year's periods 1 through period; with period 13
            /// that is 13 reads, and with 0 or less it returns 0.
            /// </summary>
            public double PurchasesYTD(CreditorT btSupp, int period)
            {
                double curYear = 0;
                for (int i = 1; i < period + 1; i++)
                {
                    curYear = curYear + GetBalance(btSupp, ModuleHelper.enmBalanceType.SalesBal, ModuleHelper.enmYearIndicator.ThisYear, i);
                }
                return curYear;

            }
        }
        public FunctionClass Functions = new FunctionClass();
        #endregion

        private Parameters _parms = null;
        /// <summary>
        /// Only the string form of code is used; secondaryCode and period do not affect the lookup,
        /// and a null code throws when ToString is called.
        /// </summary>
        public object GetSearchObject(object code, string secondaryCode = "", int period = 13)
        {
            return GetSupplierSummary(code.ToString());
        }
        public DataTable GetSearchSummaryTable()
        {
            return GetSupplierSummaryTable();
        }

        /// <summary>
        /// Get all suppliers as a data table.
        /// </summary>
        /// <returns></returns>
        public DataTable GetSuppliers()
        {
            
            return ModuleHelper.GetDataTable<SupplierMasterT>(_creditor);
            
        }

        /// <summary>
        /// Gets a new supplier summary table.
        /// </summary>
        /// <returns></returns>
        public DataTable GetSupplierSummaryTable()
        {
            int index = 0;
            var objs = new object[] { _creditor, _suppCat };
            var func = new FunctionClass();

            // FromClass builds the columns from SupplierSummaryT, so the row column names set
            // below must match that type's members.
            var result = new DataTable().FromClass<SupplierSummaryT>();
            // The flag records whether this call opened the files, so that they are closed only in
            // that case and files already opened by the caller stay open.
            bool isOpenHere = ModuleHelper.OpenBtrieveFiles(objs);
            ModuleHelper.LoadCodeFile<SupplierCategoryT>(_suppCat, ref suppCategories);
            // Key index 0 is selected so MoveFirst/MoveNext walk the creditor file in that key's
            // order.
            _creditor.Set_KeyNumberIndex(0);
            if (_creditor.IsOpen)
            {
                _creditor.MoveFirst();
                // A non-zero STATUS_ after MoveFirst or MoveNext ends the walk, which also covers
                // an empty file.
                while (_creditor.STATUS_ == 0)
                {
                    DataRow row = result.NewRow();
                    // Balance and PurchasesYTD are passed period 13, so the summary covers all
                    // thirteen periods of this year.
                    row["Balance"] = func.CurrentBalance(_creditor, 13);
                    row["Blocked"] = _creditor.get_Field(CreditorT_Fields.CRBlocked, 0, 0);
                    row["CategoryCode"] = _creditor.get_Field(CreditorT_Fields.CRCategory, 0, 0);
                    index = (int)_creditor.get_Field(CreditorT_Fields.CRCategory, 0, 0);
                    // Category code 3 reads suppCategories[2]; code 0 leaves CategoryDescription
                    // as DBNull.
                    if (index != 0)
                        row["CategoryDescription"] = suppCategories[index - 1];
                    row["CellPhone"] = _creditor.get_Field(CreditorT_Fields.CRCellphone, 0, 0);
                    row["Code"] = _creditor.get_Field(CreditorT_Fields.CRNumber, 0, 0);
                    row["Contact"] = _creditor.get_Field(CreditorT_Fields.CRContact, 0, 0);
                    row["CountryCode"] = _creditor.get_Field(CreditorT_Fields.CRCountry, 0, 0);
                    row["CreditLimit"] = _creditor.get_Field(CreditorT_Fields.CRCreditLimit, 0, 0);
                    row["CurrencyCode"] = _creditor.get_Field(CreditorT_Fields.CRCurrencyCode, 0, 0);
                    row["Description"] = _creditor.get_Field(CreditorT_Fields.CRDesc, 0, 0);
                    row["Email"] = _creditor.get_Field(CreditorT_Fields.CREmail, 0, 0);
                    row["ExemptRef"] = _creditor.get_Field(CreditorT_Fields.CRExemptRef, 0, 0);
                    row["Fax"] = _creditor.get_Field(CreditorT_Fields.CRFax, 0, 0);
                    row["IncExc"] = _creditor.get_Field(CreditorT_Fields.CRIncExc, 0, 0);
                    row["LastCrAmount"] = _creditor.get_Field(CreditorT_Fields.CRLastCrAmount, 0, 0);
                    row["LastCrDate"] = _creditor.get_Field(CreditorT_Fields.CRLastCrDate, 0, 0);
                    row["OpenItem"] = _creditor.get_Field(CreditorT_Fields.CROpenItem, 0, 0);
                    row["PhysicalAddress01"] = _creditor.get_Field(CreditorT_Fields.CRDelAddress_01, 0, 0);
                    row["PhysicalAddress02"] = _creditor.get_Field(CreditorT_Fields.CRDelAddress_02, 0, 0);
                    row["PhysicalAddress03"] = _creditor.get_Field(CreditorT_Fields.CRDelAddress_03, 0, 0);
                    row["PhysicalAddress04"] = _creditor.get_Field(CreditorT_Fields.CRDelAddress_04, 0, 0);
                    row["PhysicalAddress05"] = _creditor.get_Field(CreditorT_Fields.CRDelAddress_05, 0, 0);
                    row["PostAddress01"] = _creditor.get_Field(CreditorT_Fields.CRAddress_01, 0, 0);
                    row["PostAddress02"] = _creditor.get_Field(CreditorT_Fields.CRAddress_02, 0, 0);
                    row["PostAddress03"] = _creditor.get_Field(CreditorT_Fields.CRAddress_03, 0, 0);
                    row["PostAddress04"] = _creditor.get_Field(CreditorT_Fields.CRAddress_04, 0, 0);
                    row["PostAddress05"] = _creditor.get_Field(CreditorT_Fields.CRAddress_05, 0, 0);
                    row["PurchasesYTD"] = func.PurchasesYTD(_creditor,13);                    
                    row["Telephone"] = _creditor.get_Field(CreditorT_Fields.CRTelephone, 0, 0);
                    row["UpdatedOn"] = _creditor.get_Field(CreditorT_Fields.CRUpdatedOn, 0, 0);
                    result.Rows.Add(row);
                    // Accepting changes right after the Add marks the row Unchanged, so the
                    // returned table reports no pending additions.
                    row.AcceptChanges();

                    _creditor.MoveNext();
                }
            }
            if (isOpenHere)
                ModuleHelper.CloseBtrieveFiles(objs);

            return result;
        }

        /// <summary>
        /// Gets the supplier master record for the given code/number.
        /// </summary>
        /// <param name="supplierCode"></param>
        /// <returns></returns>
        public SupplierMasterT GetSupplier(string supplierCode)
        {
            // Keys are space-padded to six characters, e.g. "ABC" becomes "ABC   "; longer codes
            // are not truncated.
            var key = supplierCode.PadRight(6, ' ');
            return ModuleHelper.GetObject<SupplierMasterT>(_creditor, 0, key);
        }

        /// <summary>
        /// Gets the codes of the suppliers whose permission has been deleted.
        /// </summary>
        /// <param name="GDPRPermissionCode"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<string> GetDeletedSupplierCodes(string GDPRPermissionCode)
        {
            // Security is built on the same company path and disposed when the lookup returns.
            using (Security security = new Security(dbPath))
            {
                return security.GetGDPRDeletedAccounts(Security.enmGDPRType.GDPRSupplier, GDPRPermissionCode);
            }
        }

        /// <summary>
        /// Cleans the supplier permissions for the given permission code.
        /// </summary>
        /// <param name="GDPRPermissionCode"></param>
        /// <returns></returns>
        public int CleanPermissions(string GDPRPermissionCode)
        {
            int result = 0;
            // The count returned by Security is passed straight back to the caller.
            using (Security security = new Security(dbPath))
            {
                result = security.CleanGDPRPermissions(Security.enmGDPRType.GDPRSupplier, GDPRPermissionCode);
            }
            return result;
        }

        /// <summary>
        /// Gets a new list of supplier summary objects.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<SupplierSummaryT> GetSupplierSummaryList(int period = 13, string GDPRPermissionCode = "", bool defaultPermission = false, bool deletedOnly = false)
        {
            bool showThis = false;
            // The GDPR file is opened along with the creditor and category files because each
            // supplier may need a permission lookup.
            var objs = new object[] { _creditor, _suppCat, _gdpr };
            var result = new System.Collections.Generic.List<SupplierSummaryT>();
            try
            {
                bool isOpenHere = ModuleHelper.OpenBtrieveFiles(objs);
                if (_creditor.IsOpen)
                {
                    // GDPR lookups below use key index 1, which must match the composite key built
                    // for each supplier.
                    _gdpr.Set_KeyNumberIndex(1);
                    ModuleHelper.LoadCodeFile<SupplierCategoryT>(_suppCat, ref suppCategories);
                    _creditor.set_KeyNumber(CreditorT_Keys.CreditorNumber);
                    _creditor.MoveFirst();
                    while (_creditor.STATUS_ == 0)
                    {
                        _creditor.FROMFILE();
                        // An empty permission code skips all GDPR checks and includes every
                        // supplier.
                        if (GDPRPermissionCode == string.Empty)
                            showThis = true;
                        else
                        {
                            var key = ((string)_creditor.get_Field(CreditorT_Fields.CRNumber, 0, 0)).PadRight(6, ' ');
                            // The key is 'C', the six-character supplier code and the upper-cased
                            // permission code padded to 25, e.g. code "ABC" and permission "mkt"
                            // give "CABC   MKT" plus 22 spaces, 32 characters in all.
                            key = 'C' + key + GDPRPermissionCode.ToUpper().PadRight(25, ' ');
                            var btStatus = _gdpr.GET_EQUAL(ref key);
                            // Status 0 is taken as a found permission record; with deletedOnly
                            // set, only suppliers whose stored value is false are included,
                            // otherwise only those whose value is true.
                            if (btStatus == 0)
                            {
                                _gdpr.FROMFILE();
                                if (deletedOnly)
                                    showThis = (bool)_gdpr.get_Field(GdprT_Fields.gdprValue) == false;
                                else
                                    showThis = _gdpr.get_Field(GdprT_Fields.gdprValue);
                            }
                            else
                            {
                                // With no permission record, the caller's defaultPermission
                                // decides inclusion.
                                showThis = defaultPermission;
                            }
                        }
                        if (showThis)
                        {
                            // The parameterless overload reads the record just loaded by FROMFILE
                            // above.
                            result.Add(GetSupplierSummary());
                        }
                        _creditor.MoveNext();
                    }
                    // Closing happens inside the IsOpen branch, after the walk has finished.
                    if (isOpenHere)
                        ModuleHelper.CloseBtrieveFiles(objs);
                }
            }
            catch (Exception ex) { throw ex; }

            return result;
        }
        /// <summary>
        /// Gets a new supplier summary object for the given code/number.
        /// </summary>
        /// <param name="supplierCode"></param>
        /// <returns></returns>
        public SupplierSummaryT GetSupplierSummary(string supplierCode)
        {
            int index = 0;
            var objs = new object[] { _creditor, _suppCat };
            SupplierSummaryT result = null;
            var func = new FunctionClass();

            bool isOpenHere = ModuleHelper.OpenBtrieveFiles(objs);
            ModuleHelper.LoadCodeFile<SupplierCategoryT>(_suppCat, ref suppCategories);
            _creditor.Set_KeyNumberIndex(0);
            if (_creditor.IsOpen)
            {
                var key = supplierCode.PadRight(6, ' ');
                // A non-zero status from the exact-match lookup leaves result null, so callers get
                // null for an unknown code.
                if (_creditor.GET_EQUAL(ref key) == 0)
                {
                    _creditor.FROMFILE();
                    result = GetSupplierSummary();
                }
            }
            // Close the btrieve file if it was opened within this method
            if (isOpenHere)
                ModuleHelper.CloseBtrieveFiles(objs);
            return result;
        }

        /// <summary>
        /// Gets a fully populated supplier summary object.
        /// </summary>
        /// <returns></returns>
        private SupplierSummaryT GetSupplierSummary()
        {
            int index = 0;
            SupplierSummaryT result = null;
            var func = new FunctionClass();

            result = new SupplierSummaryT();
            result.Balance = func.CurrentBalance(_creditor, 13);
            result.Blocked = _creditor.get_Field(CreditorT_Fields.CRBlocked, 0, 0);
            result.CategoryCode = _creditor.get_Field(CreditorT_Fields.CRCategory, 0, 0);
            index = (int)_creditor.get_Field(CreditorT_Fields.CRCategory, 0, 0);
            if (index != 0)
                result.CategoryDescription = suppCategories[index - 1];
            result.CellPhone = _creditor.get_Field(CreditorT_Fields.CRCellphone, 0, 0);
            result.Code = _creditor.get_Field(CreditorT_Fields.CRNumber, 0, 0);
            result.Contact = _creditor.get_Field(CreditorT_Fields.CRContact, 0, 0);
            result.CountryCode = _creditor.get_Field(CreditorT_Fields.CRCountry, 0, 0);
            result.CreditLimit = _creditor.get_Field(CreditorT_Fields.CRCreditLimit, 0, 0);
            result.CurrencyCode = _creditor.get_Field(CreditorT_Fields.CRCurrencyCode, 0, 0);
            result.Description = _creditor.get_Field(CreditorT_Fields.CRDesc, 0, 0);
            result.Email = _creditor.get_Field(CreditorT_Fields.CREmail, 0, 0);
            result.ExemptRef = _creditor.get_Field(CreditorT_Fields.CRExemptRef, 0, 0);
            result.Fax = _creditor.get_Field(CreditorT_Fields.CRFax, 0, 0);
            result.IncExc = _creditor.get_Field(CreditorT_Fields.CRIncExc, 0, 0);
            result.LastCrAmount = _creditor.get_Field(CreditorT_Fields.CRLastCrAmount, 0, 0);
            result.LastCrDate = _creditor.get_Field(CreditorT_Fields.CRLastCrDate, 0, 0);
            result.OpenItem = _creditor.get_Field(CreditorT_Fields.CROpenItem, 0, 0);
            result.PhysicalAddress01 = _creditor.get_Field(CreditorT_Fields.CRDelAddress_01, 0, 0);
            result.PhysicalAddress02 = _creditor.get_Field(CreditorT_Fields.CRDelAddress_02, 0, 0);
            result.PhysicalAddress03 = _creditor.get_Field(CreditorT_Fields.CRDelAddress_03, 0, 0);
            result.PhysicalAddress04 = _creditor.get_Field(CreditorT_Fields.CRDelAddress_04, 0, 0);
            result.PhysicalAddress05 = _creditor.get_Field(CreditorT_Fields.CRDelAddress_05, 0, 0);
            result.PostAddress01 = _creditor.get_Field(CreditorT_Fields.CRAddress_01, 0, 0);
            result.PostAddress02 = _creditor.get_Field(CreditorT_Fields.CRAddress_02, 0, 0);
            result.PostAddress03 = _creditor.get_Field(CreditorT_Fields.CRAddress_03, 0, 0);
            result.PostAddress04 = _creditor.get_Field(CreditorT_Fields.CRAddress_04, 0, 0);
            result.PostAddress05 = _creditor.get_Field(CreditorT_Fields.CRAddress_05, 0, 0);
            result.PurchasesYTD = func.PurchasesYTD(_creditor, 13);
            result.Telephone = _creditor.get_Field(CreditorT_Fields.CRTelephone, 0, 0);
            result.UpdatedOn = _creditor.get_Field(CreditorT_Fields.CRUpdatedOn, 0, 0);

            return result;
        }

        /// <summary>
        /// Opens the Btrieve data files that this object uses.
        /// This method must be called by the developer before any actions
        /// may be performed on this object.
        /// </summary>

        public void OpenFiles()
        {
            // Opens the creditor and category files together with the general parameter file held
            // by _parms; the GDPR file is not included.
            ModuleHelper.OpenBtrieveFiles(_creditor, _suppCat, _parms.btGenParm);
        }

        /// <summary>
        /// Closes the Btrieve data files that this object uses.
        /// THis method must be called by the user before exiting the
        /// application.
        /// </summary>
        public void CloseFiles()
        {
            ModuleHelper.CloseBtrieveFiles(_creditor, _suppCat,_parms.btGenParm);
        }

        /// <summary>
        /// Updates the data in Sage.
        /// </summary>
        /// <returns></returns>
        public int Update(object dataObj)
        {
            var result = 0;
            var key = string.Empty;
            var id = string.Empty;
            object btObj = null;

            // Test whether the object passed to this method is a
            // specific supplier object, or an instance of SupplierSummaryT
            if (dataObj.GetType() == typeof(SupplierMasterT))
            {
                SetClassSpecifics(dataObj, ref btObj, ref id, ref key);
                result = ModuleHelper.Update(dataObj, btObj, 0, key, _parms, Parameters.enmLinkTypes.ltSuppliers, id);
            }
            else if (dataObj.GetType() == typeof(SupplierSummaryT))
                result = UpdateSupplierSummary((SupplierSummaryT)dataObj);

            return result;
        }

        /// <summary>
        /// Updates a object of type SupplierSummaryT.
        /// </summary>
        /// <param name="suppSum"></param>
        /// <returns></returns>
        private int UpdateSupplierSummary(SupplierSummaryT suppSum)
        {
            var result = 0;
            var key = string.Empty;
            var id = string.Empty;
            object btObj = null;


            // The stored master record is read first so that fields absent from the summary keep
            // their saved values; an unknown code makes the method return 0.
            SupplierMasterT supp = GetSupplier(suppSum.Code);
            if (supp != null)
            {
                // Balance, PurchasesYTD, LastCrAmount, LastCrDate, IncExc, OpenItem and UpdatedOn
                // are not copied from the summary; UpdatedOn is set afresh by SetClassSpecifics.
                supp.Blocked = suppSum.Blocked;
                supp.Category = suppSum.CategoryCode;
                supp.CellPhone = suppSum.CellPhone;
                supp.Contact = suppSum.Contact;
                supp.CountryCode = suppSum.CountryCode;
                supp.CreditLimit = suppSum.CreditLimit;
                supp.CurrencyCode = suppSum.CurrencyCode;
                supp.Description = suppSum.Description;
                supp.Email = suppSum.Email;
                supp.ExemptRef = suppSum.ExemptRef;
                supp.Fax = suppSum.Fax;
                supp.DelAddress01 = suppSum.PhysicalAddress01;
                supp.DelAddress02 = suppSum.PhysicalAddress02;
                supp.DelAddress03 = suppSum.PhysicalAddress03;
                supp.DelAddress04 = suppSum.PhysicalAddress04;
                supp.DelAddress05 = suppSum.PhysicalAddress05;
                supp.PostAddress01 = suppSum.PostAddress01;
                supp.PostAddress02 = suppSum.PostAddress02;
                supp.PostAddress03 = suppSum.PostAddress03;
                supp.PostAddress04 = suppSum.PostAddress04;
                supp.PostAddress05 = suppSum.PostAddress05;
                supp.Telephone = suppSum.Telephone;

                // Fills btObj, id and key for the master record before it is written.
                SetClassSpecifics(supp, ref btObj, ref id, ref key);
                result = ModuleHelper.Update(supp, btObj, 0, key, _parms, Parameters.enmLinkTypes.ltSuppliers, id);
            }
            return result;
        }

        /// <summary>
        /// Stes the class specific data before the submit method is called
        /// </summary>
        /// <param name="dataObj"></param>
        /// <param name="btObj"></param>
        /// <param name="id"></param>
        /// <param name="key"></param>
        private static void SetClassSpecifics(dynamic dataObj, ref object btObj, ref string Id, ref string key)
        {
            // Only SupplierMasterT is handled; for any other type the ref arguments keep their
            // incoming values.
            if (dataObj.GetType() == typeof(SupplierMasterT))
            {
                var supp = (SupplierMasterT)dataObj;
                // UpdatedOn is stamped with local time on the object that will be written.
                supp.UpdatedOn = DateTime.Now;
                // Id holds the unpadded code, while key is padded to six characters to match the
                // creditor file's key 0.
                Id = supp.Code;
                key = supp.Code.PadRight(6, ' ');
                btObj = _creditor;
            }
        }

    }

}
