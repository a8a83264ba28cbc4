/*
 * Holds a supplier category's integer Code and its Description, and an unset Code reads 0.
 */
namespace Sage.PartnerAccounting.Data.Suppliers
{
    public class SupplierCategoryT
    {
        #region Public Properties
        public int Code { get; set; }
        public string Description { get; set; }
        #endregion
    }
}
