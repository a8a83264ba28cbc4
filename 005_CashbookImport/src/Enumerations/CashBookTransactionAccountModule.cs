/*
 * Unknown is -1, so GL starts the implicit numbering at 0.
 */
namespace CashbookImport.Enumerations
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum CashBookTransactionAccountModule
    {
        Unknown = -1,
        GL,
        Customers,
        Suppliers
    }
}
