/*
 * Declares a refresh status: success, a numeric code with description and message, and flags for
 * needing a refresh or a change of credentials.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYRefreshStatusInfo
    {
        bool Success { get; set; }

        int StatusCode { get; set; }

        string StatusDecription { get; set; }

        string StatusMessage { get; set; }

        bool NeedsRefresh { get; set; }

        bool ChangeCredentials { get; set; }
    }
}
