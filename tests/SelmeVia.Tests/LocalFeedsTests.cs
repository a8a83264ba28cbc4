using System;
using SelmeVia.Kernal.Data;
using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalFeedsTests : LocalDataFolder
    {
        [Fact]
        public void NewFeedsAreCountedByProductUntilTheWindowShowsThem()
        {
            Feeds feeds = new Feeds();
            Assert.Equal(0, feeds.NewFeedsCount);
            using (var conn = Globals.DBConn)
            {
                foreach (string product in new[] { "Partner", "Partner", "Payroll" })
                    LocalTables.Insert(conn, "tblFeeds", LocalTables.Values("FeedID", Guid.NewGuid().ToString(), "ProductName", product, "Title", "News", "PubDate", DateTime.Now, "IsNew", true));
            }
            Assert.Equal(3, feeds.NewFeedsCount);
            Settings.CurrentSettings.RssRowFilter = "Partner";
            Settings.CurrentSettings.EnableFeedsUpdate = true;
            Settings.UpdateSettings(Settings.CurrentSettings);
            Assert.True(feeds.FeedsUpdateEnabled);
            Assert.Equal(2, feeds.NewFeedsCount);
            Assert.Equal(3, feeds.GetNewFeedsCount("Partner, Payroll"));
            Assert.Equal(0, feeds.GetNewFeedsCount("Evolution"));

            CloseWindows(feeds.ShowFeedsWindow);
            Assert.Equal(0, feeds.NewFeedsCount);
            Assert.Equal(1, feeds.GetNewFeedsCount("Payroll"));
        }
    }
}
