/*
 * Which kinds of bank feed apply: both, indirect or direct.
 */
namespace CashbookImport.Enumerations
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum BankFeedsType
    {
        both,
        indirect,
        direct
    }
}
