using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelmeVia.Kernal.Data;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.NotifierFunc
{
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class Feeds:IFeeds
    {
        /// <summary>
        /// The news items of the products, kept as the feed poll brings them.
        /// </summary>
        public static readonly LocalTable<Feed> FeedsTable = new LocalTable<Feed>("tblFeeds", "FeedID");

        /// <summary>
        /// The feeds of the products named in the filter (names parted by commas); every product's
        /// when it is empty.
        /// </summary>
        static List<Feed> SelectFeeds(string ProductNameFilter)
        {
            object[] names = string.IsNullOrEmpty(ProductNameFilter) ? new object[0] : ProductNameFilter.Split(',').Select(name => (object)name.Trim()).ToArray();
            return FeedsTable.Select(names.Length == 0 ? null : "[ProductName] IN (@p" + string.Join(", @p", Enumerable.Range(0, names.Length)) + ")", names);
        }

        /// <summary>
        /// The new feeds of the products of the settings' RSS filter.
        /// </summary>
        public int NewFeedsCount
        {
            get
            {
                return GetNewFeedsCount(SettingsConf.CurrentSettings.RssRowFilter);
            }
        }

        public int GetNewFeedsCount(string ProductNameFilter)
        {
            return SelectFeeds(ProductNameFilter).Count(feed => feed.IsNew);
        }

        /// <summary>
        /// The feeds of the settings' RSS filter, newest first; those shown are no longer new.
        /// </summary>
        public void ShowFeedsWindow()
        {
            List<Feed> feeds = SelectFeeds(SettingsConf.CurrentSettings.RssRowFilter).OrderByDescending(feed => feed.PubDate).ToList();
            foreach (Feed feed in SelectFeeds(SettingsConf.CurrentSettings.RssRowFilter).Where(feed => feed.IsNew))
            {
                feed.IsNew = false;
                FeedsTable.Save(feed);
            }
            GridWindow window = new GridWindow("Feeds", feeds);
            window.Hidden.Add("FeedID");
            window.ShowDialog();
        }

        /// <summary>
        /// The settings' EnableFeedsUpdate, as DBUtil.FeedsUpdateEnabled.
        /// </summary>
        public bool FeedsUpdateEnabled
        {
            get
            {
                return DBUtil.FeedsUpdateEnabled;
            }
        }
    }
}
