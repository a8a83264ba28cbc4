/*
 * Declares one sync step for live transactions that reports its outcome as a bool.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYodleeData
    {
        bool SyncYodleeLiveTransactions();
    }
}
