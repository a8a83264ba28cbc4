/*
 * Holds one group's Code and Description, seven account strings and two tax-type integers as plain
 * settable properties, with no checks and no defaults beyond the language's own.
 */
namespace Sage.PartnerAccounting.Data.Inventory
{
    public class InventoryGroupT
    {
        #region Public Properties
        public string Code { get; set; }
        public string Description { get; set; }
        public string SalesAcc { get; set; }
        public string PurchAcc { get; set; }
        public string COSAcc { get; set; }
        public string Adjustment { get; set; }
        public string StockCtl { get; set; }
        public string Variance { get; set; }
        public string PurchVariance { get; set; }
        /// <summary>
        /// SalesTaxType and PurchTaxtype default to 0, so an unset value can't be told from an
        /// explicit 0.
        /// </summary>
        public int SalesTaxType { get; set; }
        public int PurchTaxtype { get; set; }
        #endregion
    }
}
