/*
 * Declares a feed request outcome as a success flag with an error code and description.
 */
namespace SelmeVia.Kernal.Yodlee
{
    public interface IYFeedRequestInfo
    {
        bool Success { get; set; }

        string ErrCode { get; set; }

        string ErrDescription { get; set; }
    }
}
