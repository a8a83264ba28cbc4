/*
 * Carries a category's Code and Description as strings, both null until set.
 */
namespace Sage.PartnerAccounting.Data.Inventory
{
    public class InventoryCategoryT
    {
        #region Public Properties
        public string Code { get; set; }
        public string Description { get; set; }
        #endregion
    }
}
