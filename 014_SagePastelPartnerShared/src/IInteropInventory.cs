using Sage.Pastel.Partner.Shared;


namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// Contract the host uses to open the stock listing screen; the connection is set before the
    /// listing is shown.
    /// </summary>
    public interface IInteropInventory
    {
        /// <summary>
        /// Used to specify PastelDatabaseConnection
        /// </summary>
        PastelDatabaseConnection DatabaseConnection
        {
            get;
            set;
        }

        /// <summary>
        /// To show Inventory Listing
        /// </summary>
        void ShowInventoryListing();
        /// <summary>
        /// Declared on the interface itself rather than through IDisposable, so callers release the
        /// module through this contract.
        /// </summary>
        void Dispose();
    }
}
