/*
 * Supplies code and description lists for a company's data folder: cost codes, tax types,
 * cashbooks, entry types, periods, categories, inventory groups and stores, and ledger accounts.
 * Most getters create the matching module for the folder, read one list and dispose the module at
 * once. Cost codes and accounts are read here by opening the file objects directly.
 * GetTaxTypesFormatted and GetGLAccountsList take lists that were already read and build display
 * entries from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sage.PartnerAccounting.Data.Projects;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Customers;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Data.Inventory;
using Sage.PartnerAccounting.Data;

namespace Sage.PartnerAccounting.Modules
{
    public class CodeDescClass
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class IntDescClass
    {
        public int Code { get; set; }
        public string Description { get; set; }
    }
    public class CodeLists
    {
        private string _companyPath = string.Empty;
        public CodeLists(string companyPath)
        {
            _companyPath = companyPath;
        }

        public List<Data.Projects.CostCodesT> GetCostCodes()
        {
            List<Data.Projects.CostCodesT> costCodesList = new List<Data.Projects.CostCodesT>();

            BTCALL_VerX.JobCodeT _jc = new BTCALL_VerX.JobCodeT();
            _jc.ConvertData = true;
            // Only the file name is kept from the default FileName, so the file is taken from the
            // company folder.
            _jc.FileName = System.IO.Path.Combine(_companyPath, System.IO.Path.GetFileName(_jc.FileName));

            ModuleHelper.OpenBtrieveFile(_jc);
            if (_jc.IsOpen == true)
            {
                _jc.MoveFirst();

                while (_jc.STATUS_ == 0)
                {
                    Data.Projects.CostCodesT _jcClass = new Data.Projects.CostCodesT()
                    {
                        Code = _jc.get_Field(BTCALL_VerX.JobCodeT_Fields.JCode, 0, 0),
                        Description = _jc.get_Field(BTCALL_VerX.JobCodeT_Fields.JDesc, 0, 0),
                        Blocked = _jc.get_Field(BTCALL_VerX.JobCodeT_Fields.JBlocked, 0, 0)
                    };
                    costCodesList.Add(_jcClass);
                    _jc.MoveNext();
                }
                // The file is closed only on the path where it was opened.
                _jc.CLOSE_();
            }

            return costCodesList;
        }

        public List<TaxTypeT> GetTaxTypes()
        {
            // Each wrapper below disposes its module as soon as the list is returned, so no file
            // object stays open between calls.
            using (Sage.PartnerAccounting.Modules.GeneralLedger gl = new GeneralLedger(_companyPath))
                return gl.GetTaxTypeList();
        }

        public List<CashbookT> GetCashBooks()
        {
            using (Sage.PartnerAccounting.Modules.GeneralLedger gl = new GeneralLedger(_companyPath))
                return gl.GetCashbooksList();
        }

        public List<EntryTypesT> GetEntryTypes()
        {
            using (Sage.PartnerAccounting.Modules.GeneralLedger gl = new GeneralLedger(_companyPath))
                return gl.GetEntryTypesList();
        }

        public List<FinancialPeriodsT> GetFinancialPeriods()
        {
            using (Sage.PartnerAccounting.Modules.GeneralLedger gl = new GeneralLedger(_companyPath))
                return gl.GetFinancialPeriodsList();
        }

        public List<FinancialCategoriesT> GetFinancialCategories()
        {
            using (Sage.PartnerAccounting.Modules.GeneralLedger gl = new GeneralLedger(_companyPath))
                return gl.GetFinancialCatogoriesList();
        }

        public List<CustomerCategoryT> GetCustomerCategories()
        {
            using (Sage.PartnerAccounting.Modules.Customer cust = new Customer(_companyPath))
                return cust.GetCustomerCategoriesList();
        }

        public List<InventoryCategoryT> GetInventoryCategories()
        {
            using (Sage.PartnerAccounting.Modules.Inventory inv = new Inventory(_companyPath))
                return inv.GetInventoryCategoryList();
        }

        public List<InventoryGroupT> GetInventoryGroups()
        {
            using (Sage.PartnerAccounting.Modules.Inventory inv = new Inventory(_companyPath))
                return inv.GetInventoryGroupsList();
        }

        public List<MultiStoreT> GetInventoryStores()
        {
            using (Sage.PartnerAccounting.Modules.Inventory inv = new Inventory(_companyPath))
                return inv.GetStoreList();
        }

        public List<CostCodesT> GetProjects()
        {
            using (Sage.PartnerAccounting.Modules.Project proj = new Project(_companyPath))
                return proj.GetCostCodeList();
        }

        public List<LedgerMasterT> GetAccountsList()
        {
            BTCALL_VerX.AccountT _account = new BTCALL_VerX.AccountT();
            _account.FileName = Path.Combine(_companyPath, _account.FileName);
            _account.ConvertData = true;
            bool success = ModuleHelper.OpenBtrieveFile(_account);
            List<Data.GeneralLedger.LedgerMasterT> _accList = ModuleHelper.GetList<Data.GeneralLedger.LedgerMasterT>(_account);
            if (success)
                ModuleHelper.CloseBtrieveFile(_account);
            _account = null;
            return _accList;
        }

        public List<Data.GeneralLedger.TaxTypeT> GetTaxTypesFormatted(List<Data.GeneralLedger.TaxTypeT> unformattedTaxTypesList)
        {
            List<Data.GeneralLedger.TaxTypeT> taxFormattedTaxList = new List<Data.GeneralLedger.TaxTypeT>();
            foreach (Data.GeneralLedger.TaxTypeT tax in unformattedTaxTypesList)
            {
                taxFormattedTaxList.Add(new Data.GeneralLedger.TaxTypeT()
                {
                    Code = tax.Code,
                    Description = string.Format("{0} - {1} ({2}%)", tax.Code.ToString("00"), tax.Description.Trim(), tax.Percentage),
                    Percentage = tax.Percentage,
                    StartDate = tax.StartDate,
                    EndDate = tax.EndDate
                });
            }
            return taxFormattedTaxList;
        }

        public List<CodeDescClass> GetGLAccountsList(enmGLAccountTypes accounType, List<Data.GeneralLedger.LedgerMasterT> accountsList)
        {
           List<CodeDescClass> gLAccountList = new List<CodeDescClass>();
           List<Data.GeneralLedger.LedgerMasterT> accList = new List<Data.GeneralLedger.LedgerMasterT>();
            try
            {
                foreach (Data.GeneralLedger.LedgerMasterT acc in accountsList)
                {
                    if (accounType == enmGLAccountTypes.atAll || (accounType == enmGLAccountTypes.atSalesTax && acc.FinancialCategory >= 85) || (accounType == enmGLAccountTypes.atBalanceSheet && acc.FinancialCategory < 85) || (accounType == enmGLAccountTypes.atExpense && acc.FinancialCategory == 105) || (accounType == enmGLAccountTypes.atIncome && acc.FinancialCategory == 100) || (accounType == enmGLAccountTypes.atBank && acc.FinancialCategory == 60))
                    {
                        gLAccountList.Add(new CodeDescClass()
                        {
                            Code = acc.Code,
                            Description = (acc.Code.FormatAsGLCode() + " - " + acc.Description.Trim())
                        });
                    }
                }
            }
            catch
            {
                throw;
            }
            return gLAccountList;
        }
    }
}
