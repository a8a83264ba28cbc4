/*
 * Pairs a Storecode and an Itemcode as private strings that only code inside the class can reach.
 */
namespace Sage.PartnerAccounting.Data.Inventory
{
    internal class InventoryLink
    {
        #region Properties
        private string Storecode { get; set; }
        private string Itemcode { get; set; }
        #endregion
    }
}
