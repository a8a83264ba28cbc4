using SelmeVia.Kernal.NotifierFunc;
using Xunit;

namespace SelmeVia.Tests
{
    public class LocalNotifierTests : LocalDataFolder
    {
        [Fact]
        public void NotifierStartsOnlyOnAValidInstallationAndRegistersForStartUp()
        {
            Notifier notifier = new Notifier();
            Assert.Equal(Folder, notifier.DataDirectory);
            // The product is not installed here: the installation check refuses the start.
            Assert.False(notifier.IsEnabled);
            Assert.Equal(Notifier.StartStatus.Invalid_Installation, notifier.RunNotifier());
            Assert.Equal(Notifier.StartStatus.Invalid_Installation, notifier.NotifierStatus);

            Assert.True(notifier.RegisterForStartUp(Notifier.AutoRunFor.CurrentUser));
            Assert.True(notifier.IsStartUpShellRegistered(Notifier.AutoRunFor.CurrentUser));
            Assert.True(notifier.UnRegisterFromStartUp());
            Assert.False(notifier.IsStartUpShellRegistered(Notifier.AutoRunFor.CurrentUser));
        }
    }
}
