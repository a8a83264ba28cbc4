/*
 * Represents a GL account lookup entry with a default tax rate, a sub-account flag and a tax type;
 * setting TaxType also recomputes TaxRateEnforced, which is true only for "2".
 */
using System.Windows.Forms;
using System.Data.SqlServerCe;
using CashbookImport.Helpers;
using CashbookImport.Exceptions;
using CashbookImport.Models.DTO.ComStructures;
namespace CashbookImport
{
    class GLAccount : LookupRecord
    {
        public string DefaultTaxRate { get; set; }
        public bool TaxRateEnforced { get; set; }
        public string TaxType
        {
            get => _TaxType;
            set
            {
                _TaxType = value;
                TaxRateEnforced = value == "2";
            }
        }
        public bool HasSubAccounts { get; set; }


        private string _TaxType;
    }
}
