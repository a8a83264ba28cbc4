using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Sage.PartnerAccounting.Data;
using Sage.PartnerAccounting.Data.GeneralLedger;

namespace Sage.PartnerAccounting.Modules
{
    public class GeneralLedger : IPastelModule, IDisposable
    {
        #region BTRIEVE OBJECTS

        // This Class holds all the btrieve objects used by the module, there is one object for each file - this helps with
        // manipulating the datafiles. If you need a file that is not mentioned here .. go find it and then put in here and recompile
        // the Pastel.Partner.Btrieve.dll file.

        // RULE 1 :: We keep all objects static so we have a single link into btrieve.. if we need more we declare more objects here :-)

        // RULE 2 :: We only reference object names directly to files we are 100% sure will not be replaced on a "program" upgrade, ie. if we get hold
        // of Debtors then we cannot hard reference it since we do not know what the programmers are going to call him next year. BUT we can reference
        // CompanyInfo, since that will not change.

        private static BTCALL_VerX.AccountT _account = null;
        private static BTCALL_VerX.FinCodeFileT _finCat = null;
        private static BTCALL_VerX.GParmT _gParm = null;
        private static BTCALL_VerX.TParmT _tParm = null;
        private static BTCALL_VerX.BatchTrnT _batchTrn = null;        
        private static string[] finCats = null;
        private static BTCALL_VerX.TrnT _trn = null;
        private static BTCALL_VerX.STParmT _stParm = null;

        private static BTCALL_VerX.TParmTaxBoxDescT _taxBoxDesc = null;

        #endregion
        #region PROPERTIES

        public string dbPath { get; set; }
        public string InstallPath { get; set; } = string.Empty;
        public String LanguageFile { get; set; }

        #endregion
        public enum enmTrnAutoCalcMethod
        {
            DoNotCalculate,
            AsHomeCurrencyNoTax
        }
        public enum enmGDCIndicator
        {
            GLAccount = 0,
            CustomerAccount = 1,
            SupplierAccount = 2,
            C = CustomerAccount,
            D = SupplierAccount
        }
        public enum enmFinancialCategory
        {
            UnallocatedBalanceSheet = 5,
            ShareCapital = 10,
            RetainedIncome = 15,
            ShareholderLoans = 20,
            LongTermBorrowings = 25,
            OtherLongTermLiabilities = 30,
            FixedAssets = 35,
            Investments = 40,
            OtherFixedAssets = 45,
            Inventory = 50,
            AccountsReceivable = 55,
            Bank = 60,
            OtherCurrentAssets = 65,
            AccountsPayable = 70,
            Taxation = 75,
            OtherCurrentLiabilities = 80,
            UnallocatedIncomeStatement = 85,
            Sales = 90,
            CostOfSale = 95,
            OtherIncome = 100,
            Expenses = 105,
            Tax = 110,
            Dividends = 115,
            Assets_105 = 105
        }
        public enum enmAccountTypes
        {
            atAll = 0,
            atBalanceSheetOnly = 1,
            atIncomeStatementOnly = 2
        }
        public enum enmMainSub
        {
            msAny = 0,
            msMainAccountsOnly = 1,
            msSubAccountsOnly = 2
        }
        public enum enmPostability
        {
            pbAny = 0,
            pbPostableOnly = 1,
            pbUnostableOnly = 2,
            Postable = pbPostableOnly
        }

        #region FUNCTION CLASSES

        public FunctionClass Functions = new FunctionClass();

        public class FunctionClass
        {
        }

        #endregion

        #region CONSTRUCTOR DECONSTRUCTOR

        public GeneralLedger(string CompanyPath)
        {
            dbPath = CompanyPath;

            // Set up all the Btrieve Objects, pointing each file at the company folder
            
            _account = new BTCALL_VerX.AccountT();
            // Keeps the file name of each object and replaces its folder with the company folder.
            _account.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_account.FileName));
            _finCat = new BTCALL_VerX.FinCodeFileT();
            _finCat.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_finCat.FileName));
            _gParm = new BTCALL_VerX.GParmT();
            _gParm.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_gParm.FileName));

            _trn = new BTCALL_VerX.TrnT();
            _trn.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_trn.FileName));
            _trn.ConvertData = true;

            // The batch object gets no file name here; each batch method sets it from the user and
            // entry type.
            _batchTrn = new BTCALL_VerX.BatchTrnT();
            _batchTrn.ConvertData = true;

            _account.ConvertData = true;
            _finCat.ConvertData = true;
            _gParm.ConvertData = true;
            _stParm = new BTCALL_VerX.STParmT();
            _stParm.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_stParm.FileName));
            _tParm = new BTCALL_VerX.TParmT();
            _tParm.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_tParm.FileName));
            _tParm.ConvertData = true;
            _taxBoxDesc = new BTCALL_VerX.TParmTaxBoxDescT();
            _taxBoxDesc.FileName = System.IO.Path.Combine(CompanyPath, System.IO.Path.GetFileName(_taxBoxDesc.FileName));
            _taxBoxDesc.ConvertData = true;

        }

        /// <summary>
        /// Ensure that the BtObjects get disposed of properly
        /// </summary>
        public void Dispose()
        {
            try
            {
                //Dispose of the btobjects if they exist
                ModuleHelper.DisposeOfBtObs(new object[] { _account, _finCat, _gParm, _batchTrn, _trn, _stParm, _taxBoxDesc });
            }
            catch { }
            finally
            {
                // Forces collection so the released COM objects are freed now; any error while
                // disposing is swallowed.
                GC.Collect();
            }
        }

        #endregion
        /// <summary>
        /// Gets all the Accounts from the Ledger
        /// </summary> 
        public List<Data.GeneralLedger.LedgerMasterT> GetAccountsList()
        {
            return ModuleHelper.GetList<LedgerMasterT>(_account);
        }
        /// <summary>
        /// Gets all the Financial Catogories from
        /// </summary>
        /// <returns></returns>
        public List<Data.GeneralLedger.FinancialCategoriesT> GetFinancialCatogoriesList()
        {
            return ModuleHelper.GetList<FinancialCategoriesT>(_finCat);
        }
        /// <summary>
        /// Gets all the Accounts from the Ledger
        /// </summary>        
        /// <returns></returns>
        public System.Data.DataTable GetAccountsTable()
        {
            return ModuleHelper.GetDataTable<LedgerMasterT>(_account);
        }
        /// <summary>
        /// Gets all the Financial Catogories from
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetFinancialCatogoriesTable()
        {
            return ModuleHelper.GetDataTable<FinancialCategoriesT>(_finCat);
        }
        /// <summary>
        /// This function returns a special DataTable containing account information
        /// </summary>
        /// <param name="accountType"></param>
        /// <param name="mainSub"></param>
        /// <param name="postability"></param>
        /// <returns></returns>
        public System.Data.DataTable GetAccountSummaryTable(enmAccountTypes accountType = enmAccountTypes.atAll, enmMainSub mainSub = enmMainSub.msAny, enmPostability postability = enmPostability.pbAny)
        {
            DataTable table = ExtensionMethods.FromClass<GLAccountSummaryT>(new DataTable());
            
            object[] bstObs = new object[] { _account, _finCat};                  
            bool Opened = ModuleHelper.OpenBtrieveFiles(bstObs);            
            if (_account.IsOpen && _finCat.IsOpen)
            {
                //Fill the array if required
                if (finCats == null)
                {
                    // finCats is static and filled once, so categories edited after the first call
                    // are not seen until the process restarts.
                    finCats = FillFinancialCategories(_finCat);
                }
                // Set eith accountt.cre account number (the 0) or finct.fil's cat number (the 1) as the key segment
                _account.Set_KeyNumberIndex(0);
                _account.MoveFirst();
                while (_account.STATUS_ == 0)
                {
                    DataRow row = table.NewRow();
                    int catNumber = _account.get_Field(BTCALL_VerX.AccountT_Fields.AFinCat, 0, 0);
                    // Categories below 85 are balance-sheet codes and 85 upward are
                    // income-statement codes; 85 is the first income-statement value in
                    // enmFinancialCategory, so moving that boundary changes every B/I split.
                    string bs_is = (catNumber < 85 ? "B" : "I");                  
                    string accNumber = _account.get_Field(BTCALL_VerX.AccountT_Fields.ANumber, 0, 0);
                    // Characters 4 to 6 of the account number hold the sub-account part; "000"
                    // marks a main account, e.g. "1000000" is main and "1000010" is a sub-account.
                    // Numbers shorter than six characters make Substring throw.
                    bool subAccount = accNumber.Substring(3, 3) != "000";
                    bool blocked = _account.get_Field(BTCALL_VerX.AccountT_Fields.ABlocked, 0, 0);
                    // An account is postable when it is not blocked and it is either a sub-account
                    // or a main account with no sub-accounts; a main account that has sub-accounts
                    // is never postable.
                    bool postAcc = (!blocked) && (subAccount || _account.get_Field(BTCALL_VerX.AccountT_Fields.ANumberSubAccs, 0, 0) == 0);
                    
                    // nasty little snippet to establish this.............                    
                    if (((int)accountType == 0 || (accountType == enmAccountTypes.atBalanceSheetOnly && bs_is == "B") || (accountType == enmAccountTypes.atIncomeStatementOnly && bs_is == "I")) &&
                        (mainSub == enmMainSub.msAny || (mainSub == enmMainSub.msMainAccountsOnly && subAccount == false) || (mainSub == enmMainSub.msSubAccountsOnly && subAccount != false)) &&
                        (((int)postability == 0) || ((postability == enmPostability.pbPostableOnly) && (postAcc)) || ((postability == enmPostability.pbUnostableOnly) && (postAcc == false))))
                    {                       
                        row["Type"] = bs_is;
                        row["Code"] = _account.get_Field(BTCALL_VerX.AccountT_Fields.ANumber, 0, 0);
                        row["Description"] = _account.get_Field(BTCALL_VerX.AccountT_Fields.ADesc, 0, 0);
                        // finCats has 200 slots indexed by category code, so a code of 200 or more
                        // throws here, and a code missing from the category file gives a null
                        // description.
                        row["FinancialCategory"] = finCats[catNumber];
                        row["ExternalReference"] = _account.get_Field(BTCALL_VerX.AccountT_Fields.ALinkCode, 0, 0);
                        row["IsSubAccount"] = subAccount; //new in v19                        
                        row["Blocked"] = blocked; //new in v19
                        row["Postable"] = postAcc; //new in v19
                        table.Rows.Add(row);                        
                        row.AcceptChanges();
                    }
                    //Move on...
                    _account.MoveNext();
                }               
            }
            //Close Btrieve files if they were opened by this method.
            if (Opened)ModuleHelper.CloseBtrieveFiles(bstObs);

            return table;
        }

        /// <summary>
        /// Returns a list of GLAccountSummary Objects
        /// </summary>
        /// <param name="financialCategory"></param>
        /// <param name="postability"></param>
        /// <returns></returns>
        public List<GLAccountSummaryT> GetAccountSummaryList(enmFinancialCategory financialCategory, enmPostability postability = enmPostability.pbAny)
        {
            List<GLAccountSummaryT> list = GetAccountSummaryList(enmAccountTypes.atAll, enmMainSub.msAny, postability);
            // Filtering happens after the full read, so every account is read even when one
            // category is wanted.
            return list.FindAll(x => x.FinancialCategoryCode == (int)financialCategory);
            
        }
        /// <summary>
        /// Returns a list of GLAccountSummary Objects
        /// </summary>
        /// <param name="accountType"></param>
        /// <param name="mainSub"></param>
        /// <param name="postability"></param>
        /// <returns></returns>
        public List<GLAccountSummaryT> GetAccountSummaryList(enmAccountTypes accountType = enmAccountTypes.atAll, enmMainSub mainSub = enmMainSub.msAny, enmPostability postability = enmPostability.pbAny)
        {
            List<GLAccountSummaryT> list = new List<GLAccountSummaryT>();
          
            object[] bstObs = new object[] { _account, _finCat };           
            bool Opened = ModuleHelper.OpenBtrieveFiles(bstObs);
            if (_account.IsOpen && _finCat.IsOpen)
            {
                //Fill the array if required
                if (finCats == null)
                {
                    finCats = FillFinancialCategories(_finCat);
                }
                // Set eith accountt.cre account number (the 0) or finct.fil's cat number (the 1) as the key segment
                _account.Set_KeyNumberIndex(0);
                _account.MoveFirst();
                while (_account.STATUS_ == 0)
                {
                    GLAccountSummaryT glas = new GLAccountSummaryT();
                    int catNumber = _account.get_Field(BTCALL_VerX.AccountT_Fields.AFinCat, 0, 0);
                    // Same balance-sheet/income-statement split as the table version: codes below
                    // 85 are "B".
                    string bs_is = (catNumber < 85 ? "B" : "I");
                    string accNumber = _account.get_Field(BTCALL_VerX.AccountT_Fields.ANumber, 0, 0);
                    // Characters 4 to 6 of the account number; "000" means a main account.
                    bool subAccount = accNumber.Substring(3, 3) != "000";
                    bool blocked = _account.get_Field(BTCALL_VerX.AccountT_Fields.ABlocked, 0, 0);
                    // Postable only when not blocked and either a sub-account or a main account
                    // with no sub-accounts.
                    bool postAcc = (!blocked) && (subAccount || _account.get_Field(BTCALL_VerX.AccountT_Fields.ANumberSubAccs, 0, 0) == 0);

                    // nasty little snippet to establish this.............                    
                    if (((int)accountType == 0 || (accountType == enmAccountTypes.atBalanceSheetOnly && bs_is == "B") || (accountType == enmAccountTypes.atIncomeStatementOnly && bs_is == "I")) &&
                        (mainSub == enmMainSub.msAny || (mainSub == enmMainSub.msMainAccountsOnly && subAccount == false) || (mainSub == enmMainSub.msSubAccountsOnly && subAccount != false)) &&
                        (((int)postability == 0) || ((postability == enmPostability.pbPostableOnly) && (postAcc)) || ((postability == enmPostability.pbUnostableOnly) && (postAcc == false))))
                    {
                        glas.Type = bs_is;
                        glas.Code = _account.get_Field(BTCALL_VerX.AccountT_Fields.ANumber, 0, 0);
                        glas.Description = _account.get_Field(BTCALL_VerX.AccountT_Fields.ADesc, 0, 0);
                        glas.FinancialCategoryCode = catNumber;
                        // Indexes the 200-slot static array by category code, so a code of 200 or
                        // more throws.
                        glas.FinancialCategory = finCats[catNumber];
                        glas.ExternalReference = _account.get_Field(BTCALL_VerX.AccountT_Fields.ALinkCode, 0, 0);
                        glas.IsSubAccount = subAccount; 
                        glas.Blocked = blocked; 
                        glas.Postable = postAcc;
                        list.Add(glas);                        
                    }
                    //Move on...
                    _account.MoveNext();
                }
            }
            //Close Btrieve files if they were opened by this method.
            if (Opened) ModuleHelper.CloseBtrieveFiles(bstObs);

            return list;
        }

        /// <summary>
        /// Returns an Account Object, given its code.
        /// </summary>
        /// <param name="accountCode"></param>
        /// <returns></returns>
        public LedgerMasterT GetAccount(string accountCode)
        {
            // Account keys are seven characters wide, so shorter codes are space-padded to match
            // the stored key; e.g. "1000" becomes "1000   ".
            string accCode = accountCode.PadRight(7, ' ');
            object getObj = ModuleHelper.GetObject<LedgerMasterT>(_account, 0, accCode);          
            return (LedgerMasterT)getObj;
        }
        /// <summary>
        /// Returns the account for the given code
        /// </summary>
        /// <param name="code"></param>
        /// <param name="secondaryCode"></param>
        /// <param name="period"></param>
        public object GetSearchObject(object code, string secondaryCode = "", int period = 13)
        {
            return GetAccount(code.ToString());
        }
        /// <summary>
        /// Returns an array of financial category descriptions, indexed by category code
        /// </summary>
        /// <param name="btFinCat"></param>
        /// <returns></returns>
        public String[] FillFinancialCategories(object btFinCat)
        {
            List<FinancialCategoriesT> list = GetFinancialCatogoriesList();
            int count = list.Count;           
            // Fixed at 200 slots so category codes can serve as direct indexes; a code of 200 or
            // more throws IndexOutOfRange. The btFinCat argument is not read here.
            String[] finCats = new String[200];
           
            foreach (FinancialCategoriesT f in list)
            {
                finCats[f.Code] = f.Description;
            }
            return finCats;
        }
        /// <summary>
        /// Returns the summary table of all accounts
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetSearchSummaryTable()
        {
            return GetAccountSummaryTable(enmAccountTypes.atAll, enmMainSub.msAny, enmPostability.pbAny);           
        }
        public void OpenFiles()
        {
            ModuleHelper.OpenBtrieveFiles(new object[] { _account, _finCat });
        }
        public void CloseFiles()
        {
            ModuleHelper.CloseBtrieveFiles(new object[] { _account, _finCat });
        }

        /// <summary>
        /// This method returns a period for any date, or 0 if the date falls in none of the periods
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int PeriodFromDate(DateTime date, out bool currentFinancialYear)
        {
            int retVal = 0;
            currentFinancialYear = false;
            List<FinancialPeriodsT> periods = GetFinancialPeriodsList();
            // Takes the first period whose range holds the date; the list has last year (Year 0)
            // before this year (Year 1), so if ranges overlap the earlier year wins.
            FinancialPeriodsT thePeriod = periods.Find(x => (date >= x.StartDate && date <= x.EndDate));
            if (thePeriod != null)
            {
                retVal = thePeriod.Period;
                // Year 1 holds this year's periods, Year 0 last year's.
                currentFinancialYear = (thePeriod.Year == 1);
            }
            //If retVal=0 then either the date is not within the periods of the current financial year, 
            //or is between the company's financial year settings  

            return retVal;
        }

        /// <summary>
        /// Creates a list of all financial period periods for this year and last year
        /// </summary>
        /// <returns></returns>
        public List<FinancialPeriodsT> GetFinancialPeriodsList()
        {
            List<FinancialPeriodsT> list = new List<FinancialPeriodsT>();

            // The file is opened and closed here, so callers that then read _gParm fields read a
            // closed file's buffer.
            _gParm.OPEN_();
            if (_gParm.IsOpen)
            {
                _gParm.GET_LOWEST();
                _gParm.FROMFILE();

                // y 0 reads the "Last" year fields and y 1 the "This" year fields; p runs from 1
                // to 13, giving 26 entries.
                for (Int16 y = 0; y < 2; y++)
                {
                    for (Int16 p = 1; p < 14; p++)
                    {
                        FinancialPeriodsT FinancialPeriodsT = new FinancialPeriodsT();
                        FinancialPeriodsT.Year = y;
                        FinancialPeriodsT.Period = p;

                        if (y == 0)
                        {
                            FinancialPeriodsT.Description = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.PerDescLast_0, p, 0);
                            FinancialPeriodsT.StartDate = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.PerSDateLast_0, p, 0);
                            FinancialPeriodsT.EndDate = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.PerEDateLast_0, p, 0);
                        }
                        else
                        {
                            FinancialPeriodsT.Description = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.PerDescThis_0, p, 0);
                            FinancialPeriodsT.StartDate = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.PerSDateThis_0, p, 0);
                            FinancialPeriodsT.EndDate = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.PerEDateThis_0, p, 0);
                        }
                        list.Add(FinancialPeriodsT);
                    }

                }
                _gParm.CLOSE_();
            }
            return list;
        }

        public Boolean InCurrentFinancialYear(DateTime? date, List<FinancialPeriodsT> periods)
        {
            int index = 0;
            int retVal = 0;
            if (date != null)
            {
                // Drops the time of day, so a date at 23:59 on the end date still falls inside
                // that period.
                var realDate = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day);
                index = periods.FindIndex(x => x.Year == 1 && (realDate >= x.StartDate && realDate <= x.EndDate));
                if (index >= 0)
                {
                    retVal = periods[index].Period;
                    //Check financial yr's setting
                    int financialYrPeriods = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.NumberPeriods_01, 0, 0);
                    // Periods numbered above the company's configured period count are treated as
                    // outside the year, e.g. period 13 when only 12 periods are set.
                    if (retVal > financialYrPeriods)
                    {
                        retVal = 0;
                    }
                }
            }
            return retVal>0;
        }


        #region cash book stuff into here


        public List<EntryTypesT> GetCashBookEntryTypes(String DC)
        {
            // Entry types with a cash book number above zero and the given debit/credit flag, e.g.
            // "D".
            List<EntryTypesT> list = GetEntryTypesList().Where(x => x.CBNumber > 0 && x.DrCr == DC).ToList();
            return list;
        }

        public List<CashbookT> GetCashbooksList()
        {
            object[] btObjs = new object[] { _account, _gParm  };
            bool opened = ModuleHelper.OpenBtrieveFiles(btObjs);
            // Set before the loop so GET_EQUAL looks up by account number.
            _account.set_KeyNumber(BTCALL_VerX.AccountT_Keys.AccountNumber);            
            List<CashbookT> list = new List<CashbookT>();
           
            //Debit entry types
            List<EntryTypesT> entryTypes = GetCashBookEntryTypes("D");
            foreach(EntryTypesT type in entryTypes)
            {
                //Get the account description              
                string bankAccount = type.BankAccount;
                // Entry types whose bank account is not found are left out of the list without a
                // message.
                if(_account.GET_EQUAL(ref bankAccount) == 0)
                {
                    _account.FROMFILE();
                    list.Add(new CashbookT { CBNumber = type.CBNumber, EntryType = type.EntryType, Account=type.BankAccount, CurrencyCode=type.CurrencyCode, Description = _account.get_Field(BTCALL_VerX.AccountT_Fields.ADesc, 0, 0) });
                }
            }
            if (opened) ModuleHelper.CloseBtrieveFiles(btObjs);
            return list;
        }

        /// <summary>
        /// Returns a list of type EntryTypesT.. used to fill the pop up list in Cashbook...
        /// </summary>
        /// <returns></returns>
        public List<EntryTypesT> GetCashBookEntryTypes()
        {
            List<EntryTypesT> list = GetEntryTypesList().Where(x => x.CBNumber > 0).ToList();
            return list;
        }


        public List<EntryTypesT> GetEntryTypesList()
        {
            List<EntryTypesT> list = new List<EntryTypesT>();           
            _gParm.OPEN_();
                       
            if (_gParm.IsOpen)
            {
                _gParm.GET_LOWEST();
                _gParm.FROMFILE();

                // Entry types are numbered 1 to 90; slots with an empty description are unused and
                // skipped.
                for (Int16 t = 1; t < 91; t++)
                {                   
                    string desc = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.TypeDesc_0, t, 0);
                    if (desc != string.Empty)
                    {
                        string dc = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.TypeDrCr_0, t, 0);
                        string allowGDC = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.AllowGDC_0, t, 0);

                        //this means we have entry type + raw setting..
                        string perOrDate = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.PerOrDate_0, t, 0);                       
                        // Must run while _gParm is open and loaded, since it reads field indexes
                        // from the same record.
                        int cbNum = GetCashbookNumber(t);

                        list.Add(new EntryTypesT 
                        {
                          EntryType = t, 
                          Description = desc, 
                          DrCr = dc, 
                          DefaultGDC = allowGDC,
                          GenerateDetails = _gParm.get_Field(BTCALL_VerX.GParmT_Fields.GenerateDetails_0, t, 0),
                          PeriodOrDate = perOrDate,
                          CBNumber = cbNum                          
                        });

                        if (cbNum > 0)
                        {
                            //These indicies have been provided by Pastel Developers                          
                            int bankAccountFieldStartIndex = 122;
                            int currencyFieldStartIndex = 152;
                            
                            // Bank account and currency fields are stored in consecutive fields
                            // per cash book, so cash book n reads field 122 + n - 1 and 152 + n -
                            // 1; e.g. cash book 3 reads fields 124 and 154.
                            list[list.Count - 1].BankAccount = _gParm.Get_FieldByIndex((Int16)(bankAccountFieldStartIndex + cbNum - 1));
                            list[list.Count - 1].CurrencyCode = (Int32)_gParm.Get_FieldByIndex((Int16)(currencyFieldStartIndex + cbNum -1));                            
                        }
                    }
                }
                _gParm.CLOSE_();
            }
            return list;

        }

        public int GetCashbookNumber(int entryType)
        {
            int cashBookEntryType = 0;
            //Need to go through the Gparm since the cash book number is determined by the entry type assigned.
            int baseCashBookEntryIndex = 92;
            //Can only have 30 cashbooks..                                    
            for (int i = 0; i < 30; i++)
            {
                Int16 index = (Int16)(i + baseCashBookEntryIndex);
                int tempEntryType = 0;
                int.TryParse(_gParm.Get_FieldByIndex(index).ToString(), out tempEntryType);
                //Can use either the contra type entry (n) or the normal D (n-1)
                if (tempEntryType == entryType || tempEntryType == entryType - 1)
                {
                    // Cash book numbers are one-based; 0 is returned when no cash book uses the
                    // entry type.
                    cashBookEntryType = i + 1;
                    break;
                }

            }
            return cashBookEntryType;
        }
        /// <summary>
        /// Returns a Single Batch Line, based on LINENUM
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="entryType"></param>
        /// <param name="lineNum"></param>
        /// <returns></returns>
        public GLBatchTrnT GetGLBatchTrnLine(int userId, int entryType, int lineNum)
        {
            GLBatchTrnT batchLine = null;
            string fileName = MakeBatchFileName(userId, entryType);

            // _batchTrn is shared, so the file name is re-pointed per call; the user and entry
            // type decide which batch file is used.
            _batchTrn.FileName = System.IO.Path.Combine(dbPath, fileName);
            if (System.IO.File.Exists(_batchTrn.FileName))
            {
                bool Opened = ModuleHelper.OpenBtrieveFile(_batchTrn);
                _batchTrn.set_KeyNumber(BTCALL_VerX.BatchTrnT_Keys.BatchLineNumber);
                // The key buffer is filled with the line number and read back as raw key bytes for
                // GET_EQUAL.
                _batchTrn.set_Field(BTCALL_VerX.BatchTrnT_Fields.LineNum, 0, 0, lineNum);

                String searchString = _batchTrn.RawKeyValue(0);
                if (_batchTrn.GET_EQUAL(ref searchString) == 0)
                {
                    _batchTrn.FROMFILE();
                    batchLine = new GLBatchTrnT();
                    ModuleHelper.AssignBtrieveObjectToClass(_batchTrn, batchLine);
                }
                // Only closes the file when this method opened it, leaving a caller's open file
                // alone.
                if (Opened) _batchTrn.CLOSE_();
            }
            return batchLine;
        }
        /// <summary>
        /// Returns all the Batch Lines
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="entryType"></param>
        /// <returns></returns>
        public DataTable GetGLBatchTrnLines(int userId, int entryType)
        {
            DataTable lines = ExtensionMethods.FromClass<GLBatchTrnT>(new DataTable());
            string fileName = MakeBatchFileName(userId, entryType);

            _batchTrn.FileName = System.IO.Path.Combine(dbPath, fileName);
            if (System.IO.File.Exists(_batchTrn.FileName))
            {
                bool Opened = ModuleHelper.OpenBtrieveFile(_batchTrn);
                _batchTrn.set_KeyNumber(BTCALL_VerX.BatchTrnT_Keys.BatchLineNumber);
                _batchTrn.GET_LOWEST();
                while (_batchTrn.STATUS_ == 0)
                {
                    _batchTrn.FROMFILE();
                    DataRow row = lines.NewRow();
                    ModuleHelper.AssignBtrieveObjectToRow(_batchTrn, row);
                    lines.Rows.Add(row);
                    row.AcceptChanges();

                    //Move on
                    _batchTrn.GET_NEXT();
                }
                if (Opened) _batchTrn.CLOSE_();
            }
            return lines;
        }
        /// <summary>
        /// Make up the Batch trn filename given entrytype and user id
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="entryType"></param>
        /// <returns></returns>
        private static string MakeBatchFileName(int userId, int entryType)
        {
            // The entry type goes before the dot and the user id is padded to three digits after
            // it, e.g. user 7 and entry type 5 give "ACCBTN5.007".
            string fileName = "ACCBTN" + entryType.ToString() + "." + userId.ToString("000");
            return fileName;
        }
        /// <summary>
        /// Adds a line to the batch file of the transaction's user and entry type
        /// </summary>
        /// <param name="trn"></param>
        /// <returns></returns>
        public int InsertBatchTrn(GLBatchTrnT trn, enmTrnAutoCalcMethod AutoCalcMethod = enmTrnAutoCalcMethod.DoNotCalculate)
        {
            int insert = -99;
            string fileName = MakeBatchFileName(trn.UserID, trn.EntryType);
            _batchTrn.FileName = System.IO.Path.Combine(dbPath, fileName);

            // The batch file is copied from the installed template when missing; if that copy
            // cannot be made the next check throws.
            if(!System.IO.File.Exists(_batchTrn.FileName))
            {
                CreateEmptyBatchFile(trn.EntryType, trn.UserID);
            }

            if (System.IO.File.Exists(_batchTrn.FileName))
            {
                bool Opened = ModuleHelper.OpenBtrieveFile(_batchTrn);
                if (_batchTrn.IsOpen)
                {
                    _batchTrn.ConvertData = true;
                    // Key 0 orders by line number, so MoveLast yields the highest line number in
                    // use.
                    _batchTrn.Set_KeyNumberIndex(0);
                    _batchTrn.MoveLast();
                    Int16 lastLineNum = 0;
                    if (_batchTrn.STATUS_ == 0)
                    {
                        lastLineNum = _batchTrn.get_Field(BTCALL_VerX.BatchTrnT_Fields.LineNum, 0, 0);
                    }
                    // A new line takes the highest existing number plus one, starting at 1 for an
                    // empty file. The value is Int16, so it wraps past 32767.
                    lastLineNum++;
                    trn.LineNum = lastLineNum;

                    // Copies the home amounts into the current-currency and bank fields, treating
                    // the line as home currency.
                    if (AutoCalcMethod == enmTrnAutoCalcMethod.AsHomeCurrencyNoTax)
                    {
                        trn.ThisCurrAmount = trn.Amount;
                        trn.ThisCurrTaxAmount = trn.TaxAmount;
                        trn.BankCurrAmount = trn.Amount;
                        trn.BankTaxAmount = trn.TaxAmount;
                    }

                    // Lines whose amount and tax sum to zero are not written and return -100; -99
                    // means the file would not open.
                    if (!((trn.Amount + trn.TaxAmount) == 0))
                    {
                        insert = ModuleHelper.Insert(trn, _batchTrn, null, Parameters.enmLinkTypes.ltUnspecified, "");
                    }
                    else
                    {
                        insert = -100;
                        //Transaction is blank.. so dont save it.
                    }
                }
                if (Opened)
                {                   
                    _batchTrn.CLOSE_();
                }
            }
            else
            {
                //Otherwise we have an error
                string error = "The batch file " + _batchTrn.FileName + " was not found. Check for the existence of this file before calling InsertBatchTrn. If the file is not found then copy ACCBTN.DB from the Pastel installation folder into the data folder renamed as ACCBTNX.UUU, where X is the Entry Type number, and UUU is the user code";
                throw new Exception(error);
            }

            return insert;
        }
        public void CreateEmptyBatchFile(int entryType,int userId)
        {
            try
            {
                // With no install path set nothing is copied, and InsertBatchTrn then throws
                // because the file is still missing.
                if (InstallPath != string.Empty)
                {
                    if (System.IO.Directory.Exists(InstallPath))
                    {
                        String sourceFile = System.IO.Path.Combine(InstallPath, "ACCBTN.DB");
                        String destFile = System.IO.Path.Combine(dbPath, MakeBatchFileName(userId, entryType));
                        if (System.IO.File.Exists(sourceFile) && !System.IO.File.Exists(destFile))
                        {
                            // Overwrite is off and the destination is checked first, so an
                            // existing batch file is never replaced. Any copy error is swallowed.
                            System.IO.File.Copy(sourceFile, destFile, false);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// This function gets the most recent transactions (Limited by maxrec) for the indicated account
        /// of the indicated document type, occuring since the indicated date.
        /// </summary>
        /// <param name="documentType"></param>
        /// <param name="accountNumber"></param>
        /// <param name="fromDate"></param>
        /// <param name="maxRecs"></param>
        /// <param name="currCode"></param>
        /// <returns></returns>
        public List<LedgerTransactionsT> GetRecentTransactionList(enmDocumentType documentType, string accountNumber, DateTime fromDate, Int32 maxRecs, Int32? currCode = 0)
        {
            //    list recent transactions for the indicated customer id.

            //Get the list of entry types for the documents
            _docEntryTypes = GetDocumentEntryTypes();
            // Find returns null when the document type is not in the list, e.g. when the
            // stationery file did not open, and the next line then throws.
            DocumentEntryTypes docEntryType = _docEntryTypes.Find(x => x.DocumentType == documentType);
            
            var list = GetRecentTransactionList(docEntryType.GDC, accountNumber, docEntryType.EntryType, fromDate, maxRecs, currCode,false);
            
            return list;

        }
        /// <summary>
        /// This function gets the most recent transactions (Limited by maxrec) for the indicated account
        /// of the indicated gdc ,and customer/supplier(if applicable) tranactions occuring since the indicated date.
        /// </summary>
        /// <param name="GDC"></param>
        /// <param name="accountNumber"></param>
        /// <param name="fromDate"></param>
        /// <param name="maxRecs"></param>
        /// <param name="DrCr"></param>
        /// <returns></returns>
        public List<LedgerTransactionsT> GetRecentCashbookTransactionList(enmGDCIndicator GDC, string accountNumber, DateTime fromDate, Int32 maxRecs, String DrCr = "")
        {
            return GetRecentCashbookTransactionList(GDC, accountNumber, fromDate, maxRecs, DrCr, 0, false);
        }

        public List<LedgerTransactionsT> GetRecentCashbookTransactionList(enmGDCIndicator GDC, string accountNumber, DateTime fromDate, Int32 maxRecs, String DrCr = "", Int32? currCode = 0,Boolean includeDiscountLines = false)
        {
            //Get the list of entry types for cash book transactions
            List<EntryTypesT> cashBookTypes;
            if (DrCr == "")
                cashBookTypes = GetCashBookEntryTypes();
            else
                cashBookTypes = GetCashBookEntryTypes(DrCr);
           
            List<LedgerTransactionsT> multiples = new List<LedgerTransactionsT>();
            foreach (var cbt in cashBookTypes)
            {
                multiples.AddRange(GetRecentTransactionList(GDC, accountNumber, cbt.EntryType, fromDate, maxRecs, currCode, includeDiscountLines));                              
            }
            // Each entry type already returned up to maxRecs lines, so the merged list is sorted
            // and cut again to keep maxRecs overall.
            List<LedgerTransactionsT> list = multiples.OrderByDescending(x => x.Date).ThenByDescending(x => x.Reference).Take(maxRecs).ToList();
            return list;
        }
        /// <summary>
        /// Returns a list of the most recents transactions (Limited by NumRecs) of the indicated entryType 
        /// </summary>
        /// <param name="GDC"></param>
        /// <param name="accountNumber"></param>
        /// <param name="entryType"></param>
        /// <param name="fromDate"></param>
        /// <param name="NumRecs"></param>
        /// <returns></returns>
        public List<LedgerTransactionsT> GetRecentTransactionList(enmGDCIndicator GDC, string accountNumber, int entryType, DateTime fromDate, Int32 NumRecs, Int32? currCode = 0, Boolean includeDiscountLines = false)
        {
            // First thing we need is the correct GDC based on the above input
            string searchString;
            String gdc = GetGDCIndicator(GDC);
            String tempGdc;
            String tempAcc = "";
            DateTime tranDate;
            int tranTyp = 0;
            int tranCurr = 0;
            string discFlag = "";
            List<LedgerTransactionsT> preResults = new List<LedgerTransactionsT>();
            List<LedgerTransactionsT> finalResult = new List<LedgerTransactionsT>();

            _trn.OPEN_();
            if (_trn.IsOpen)
            {
                // Key 5 orders by GDC, account, entry type, period, reference and date, so the
                // search starts at the first record for this account and type.
                _trn.Set_KeyNumberIndex(5);

                _trn.set_Field(BTCALL_VerX.TrnT_Fields.TRNGDC, 0, 0, gdc);
                _trn.set_Field(BTCALL_VerX.TrnT_Fields.TRNAcc, 0, 0, accountNumber);
                _trn.set_Field(BTCALL_VerX.TrnT_Fields.TRNTyp, 0, 0, entryType);
                // Period 1 and a blank reference set the lowest start for the key, so GET_NEAREST
                // lands on the first matching record or the next key after it.
                _trn.set_Field(BTCALL_VerX.TrnT_Fields.TRNPer, 0, 0, 1);
                _trn.set_Field(BTCALL_VerX.TrnT_Fields.TRNRef, 0, 0, "        ");
                _trn.set_Field(BTCALL_VerX.TrnT_Fields.TRNDt, 0, 0, fromDate);

                searchString = _trn.RawKeyValue(5);
                _trn.GET_NEAREST(ref searchString);

                if (_trn.STATUS_ == 0)
                {
                    _trn.FROMFILE();
                    //Get the trimmed versions of undetlying variables required
                    tempGdc = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNGDC, 0, 0);
                    // Stored account numbers are trimmed before comparing, so accountNumber must
                    // be passed without padding.
                    tempAcc = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNAcc, 0, 0).Trim();
                    tranTyp = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNTyp, 0, 0);
                    tranDate = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNDt, 0, 0);
                    tranCurr = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNCurrCode, 0, 0);
                    discFlag = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNDiscFlag, 0, 0);

                    // Stops at the first record of another account, GDC or entry type, since key 5
                    // groups them together.
                    while (_trn.STATUS_ == 0 && tempAcc == accountNumber && tempGdc == gdc && tranTyp == entryType)
                    {
                        //Get prev transactions are placed at the head of the search list..
                        if (tranDate >= fromDate && ((tranCurr == currCode) || (currCode == null)) && (discFlag == "N" || includeDiscountLines))
                        {
                            LedgerTransactionsT trn = new LedgerTransactionsT();
                            ModuleHelper.AssignBtrieveObjectToClass(_trn, trn);
                            preResults.Add(trn);
                        }

                        _trn.MoveNext();
                        if (_trn.STATUS_ == 0)
                        {
                            tempGdc = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNGDC, 0, 0);
                            tempAcc = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNAcc, 0, 0).Trim();
                            tranTyp = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNTyp, 0, 0);
                            tranDate = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNDt, 0, 0);
                            tranCurr = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNCurrCode, 0, 0);
                            discFlag = _trn.get_Field(BTCALL_VerX.TrnT_Fields.TRNDiscFlag, 0, 0);
                            
                        }
                    }
                    //If there are transactions we want to select, do the following..
                    if (preResults.Count > 0)
                    {
                        // Records are in key order, not date order, so all matches are sorted
                        // newest first before taking NumRecs.
                        finalResult = preResults.OrderByDescending(x => x.Date).ThenByDescending(x => x.Reference).Take(NumRecs).ToList();
                    }
                    //else..the finalResult variable is empty which means no results..
                }
            }
            // Called even when the open failed.
            _trn.CLOSE_();
            return finalResult;
        }

        private static String GetGDCIndicator(enmGDCIndicator GDC)
        {
            String gdc;
            // Customer accounts use "D", supplier accounts "C", and everything else "G" for the
            // general ledger.
            if (GDC == enmGDCIndicator.CustomerAccount) gdc = "D";
            else
                if (GDC == enmGDCIndicator.SupplierAccount) gdc = "C";
                else
                    gdc = "G";
            return gdc;
        }
        /// <summary>
        /// Gets the list of stationary/document type entry types.. example for customer invoices this is
        /// normally entry 13. This stuff is setup in the StationaryParameters and only in there can it be set.
        /// </summary>
        /// <returns></returns>
        public List<DocumentEntryTypes> GetDocumentEntryTypes()
        {
            List<DocumentEntryTypes> list = new List<DocumentEntryTypes>();
            _stParm.OPEN_();
            if (_stParm.IsOpen)
            {
                // Entry types for the ten document types are read from the first record only, in
                // enum order.
                _stParm.MoveFirst();
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.CustomerQuotation, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_01, 0, 0), GDC = enmGDCIndicator.CustomerAccount });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.CustomerSalesOrder, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_02, 0, 0), GDC = enmGDCIndicator. CustomerAccount });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.CustomerInvoice, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_03, 0, 0), GDC = enmGDCIndicator.CustomerAccount });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.CustomerCreditNote, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_04, 0, 0), GDC = enmGDCIndicator.CustomerAccount });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.CustomerDebitNote, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_05, 0, 0), GDC = enmGDCIndicator.CustomerAccount  });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.SupplierPurchaseOrder, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_06, 0, 0), GDC = enmGDCIndicator.SupplierAccount  });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.SupplierGRN, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_07, 0, 0), GDC = enmGDCIndicator.SupplierAccount  });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.SupplierInvoice, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_08, 0, 0), GDC = enmGDCIndicator.SupplierAccount  });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.SupplierReturn, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_09, 0, 0), GDC = enmGDCIndicator.SupplierAccount  });
                list.Add(new DocumentEntryTypes { DocumentType = enmDocumentType.SupplierCredit, 
                    EntryType = (int)_stParm.get_Field(BTCALL_VerX.STParmT_Fields.InvType_10, 0, 0), GDC = enmGDCIndicator.SupplierAccount  });
            }
            _stParm.CLOSE_();
            return list;
        }

        private static List<DocumentEntryTypes> _docEntryTypes = new List<DocumentEntryTypes>();


        public enum enmDocumentType
        {
            //Customer Orders..
            CustomerQuotation = 1,
            CustomerSalesOrder = 2,
            CustomerInvoice = 3,
            CustomerCreditNote = 4,
            CustomerDebitNote = 5,
            //Supplier Orders
            SupplierPurchaseOrder = 6,
            SupplierGRN = 7,
            SupplierInvoice = 8,
            SupplierReturn = 9,
            SupplierCredit = 10
        }


        public class DocumentEntryTypes
        {
            public enmDocumentType DocumentType { get; set; }
            public Int32 EntryType { get; set; }
            public enmGDCIndicator GDC { get; set; }           
        }

        #endregion

        public Int32 Insert(dynamic dataObj)
        {
            object btClass = null;
            int retVal = -99;
            SetClassSpecifics(dataObj, ref btClass);
            // Objects of other types leave btClass null, and -99 is returned without inserting.
            if (btClass != null)
            {
                retVal = ModuleHelper.Insert(dataObj, btClass);
            }
            return retVal;
        }

        private void SetClassSpecifics(dynamic dataObj, ref object btObj)
        {
            //Look at the type and return the correct object as a reference type
            if (dataObj.GetType() == typeof(GLBatchTrnT))
            {
                btObj = _batchTrn;
                //Sort out the batch file name..                
                GLBatchTrnT glBatch = (GLBatchTrnT)dataObj;
                string batchFileName = System.IO.Path.Combine(dbPath, MakeBatchFileName(glBatch.UserID, glBatch.EntryType));
                if (_batchTrn.FileName != batchFileName)
                {
                    _batchTrn.FileName = batchFileName;
                }
            }

            //if new BtObj is null then no BtObject specific type was found and we should return
        }

        public List<TaxTypeT> GetTaxTypeList()
        {
            Int16 fieldIndex = 0;

            List<TaxTypeT> list = new List<TaxTypeT>();
            object[] btObs = new object[] { _taxBoxDesc, _tParm };
            bool Opened = ModuleHelper.OpenBtrieveFiles(btObs);

            String taxName = string.Empty;
            if (_taxBoxDesc.IsOpen && _tParm.IsOpen)
            {               
                _taxBoxDesc.MoveFirst();                              
                 _tParm.MoveFirst();
                //Tax Box numbers in Pastel are 1 to 100
                for (int i = 1; i < 100; i++)
                {
                    fieldIndex = BTCALL_VerX.TParmTaxBoxDescT_Fields.TaxDesc_01.GetFieldIndex(i);
                    taxName = _taxBoxDesc.Get_FieldByIndex(fieldIndex);
                    // Boxes with an empty description are unused and skipped.
                    if (taxName != string.Empty)
                    {
                        fieldIndex = BTCALL_VerX.TParmT_Fields.TaxPercent_01.GetFieldIndex(i);
                        // Stored rates are percentages (15 for 15%).
                        double taxRate = Convert.ToDouble(_tParm.Get_FieldByIndex(fieldIndex));
                        fieldIndex = BTCALL_VerX.TParmT_Fields.TaxSDate_01.GetFieldIndex(i);
                        DateTime taxSDate = _tParm.Get_FieldByIndex(fieldIndex);
                        fieldIndex = BTCALL_VerX.TParmT_Fields.TaxEDate_01.GetFieldIndex(i);
                        DateTime taxEDate = _tParm.Get_FieldByIndex(fieldIndex);
                        list.Add(new TaxTypeT() { Code = i, Description = taxName, Percentage = taxRate , StartDate = taxSDate, EndDate = taxEDate });
                    }
                }
            }
            if (Opened) ModuleHelper.CloseBtrieveFiles(btObs);
            return list;
        }

    }
}
