using SelmeVia.Kernal.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelmeVia.Kernal.NotifierFunc
{
    /// <summary>
    /// The interface through which COM clients reach Feeds.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IFeeds
    {
        int NewFeedsCount { get; }
        int GetNewFeedsCount(string ProductNameFilter);
        void ShowFeedsWindow();
        bool FeedsUpdateEnabled { get; }
    }
}
