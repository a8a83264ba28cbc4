/*
 * Declares a refresh result: success, an error message, whether refreshing is still going on, and
 * the refresh data container.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYRefreshResponse
    {
        bool Success { get; set; }

        string ErrMessage { get; set; }

        bool IsRefreshing { get; set; }

        YRefreshDataContainer RefreshContainer { get; set; }
    }
}
