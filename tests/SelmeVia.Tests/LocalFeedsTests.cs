/*
 * Checks that Feeds counts new feeds by product and that showing the feeds window clears the new
 * mark only from some rows. Three new rows count 3 with no RSS filter. Once a Partner filter is
 * set and feeds updating is enabled, the count drops to 2.
 */
using System;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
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
            foreach (string product in new[] { "Partner", "Partner", "Payroll" })
                Feeds.FeedsTable.Save(new Feed { FeedID = Guid.NewGuid().ToString(), ProductName = product, Title = "News", PubDate = DateTime.Now, IsNew = true });
            Assert.Equal(3, feeds.NewFeedsCount);
            Settings settings = new Settings();
            settings.AddUserRSSFilter(15, "Partner", "17.1", "SN-15");
            settings.AddUserRSSFilter(15, "Partner", "17.2", "SN-15");
            // Two filters for the same product leave one product name in the row filter, not a
            // repeat.
            Assert.Equal("Partner", settings.CurrentUserSettings.RssRowFilter);
            Settings.CurrentSettings.EnableFeedsUpdate = true;
            Settings.UpdateSettings(Settings.CurrentSettings);
            Assert.True(feeds.FeedsUpdateEnabled);
            Assert.Equal(2, feeds.NewFeedsCount);
            // GetNewFeedsCount takes its own comma-separated product list instead of the user's
            // filter.
            Assert.Equal(3, feeds.GetNewFeedsCount("Partner, Payroll"));
            Assert.Equal(0, feeds.GetNewFeedsCount("Evolution"));

            CloseWindows(feeds.ShowFeedsWindow);
            // Only the two Partner rows lose their new mark; the Payroll row stays new.
            Assert.Equal(0, feeds.NewFeedsCount);
            Assert.Equal(1, feeds.GetNewFeedsCount("Payroll"));
        }
    }
}
