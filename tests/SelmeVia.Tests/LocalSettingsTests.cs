/*
 * Checks the default user settings of a fresh data folder. It also checks that a change written
 * with UpdateUserSettings is read back after RefreshCurrentSettings, both through Settings and
 * through SettingsConf.
 */
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalSettingsTests : LocalDataFolder
    {
        [Fact]
        public void NewSettingsHaveTheirDefaultsAndChangesAreReadBack()
        {
            Settings settings = new Settings();
            SettingsDefinition current = settings.CurrentUserSettings;
            Assert.Equal(60, current.PollFeedsInterval);
            Assert.Equal(5, current.PollRemindersInterval);
            Assert.True(current.ProxyUseSystemProxy);
            Assert.False(current.EnableReminders);

            // The change is made on a clone of the settings that were read, and that clone is what
            // gets written.
            SettingsDefinition changed = (SettingsDefinition)current.Clone();
            changed.EnableReminders = true;
            changed.ProxyServer = "proxy.local";
            settings.UpdateUserSettings(changed);
            // Reloads the current settings that are held in memory, so the reads below see the
            // stored change.
            Settings.RefreshCurrentSettings();
            Assert.True(settings.CurrentUserSettings.EnableReminders);
            Assert.Equal("proxy.local", SettingsConf.CurrentSettings.ProxyServer);
        }

    }
}
