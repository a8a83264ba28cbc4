/*
 * Cashbook batch kinds: collective, payments or receipts.
 */
namespace CashbookImport.Enumerations
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum CashBookBatch
    {
        Collective,
        Payments,
        Receipts
    }
}
