using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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

        [Fact]
        public void NotifierEndsWhenAskedAfterItsServiceOpenedAWindow()
        {
            // The notifier's run (bin/SelmeViaNotifier) behind the installation check, which refuses its start here.
            Type context = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "SelmeViaNotifier", "SelmeViaNotifier.exe")).GetType("SelmeVia.Notifier.NotifierContext");
            Notifier notifier = new Notifier();
            Assert.False(notifier.IsRunningInstance());
            Thread run = new Thread(() => Application.Run((ApplicationContext)Activator.CreateInstance(context, true))) { IsBackground = true };
            run.SetApartmentState(ApartmentState.STA);
            run.Start();
            for (int i = 0; i < 100 && !notifier.IsRunningInstance(); i++) Thread.Sleep(100);
            Assert.True(new Kernal.CSClient.Control().ShowOptionsWindow());
            for (int i = 0; i < 50 && Application.OpenForms.Count == 0; i++) Thread.Sleep(100);
            Assert.Equal(1, Application.OpenForms.Count);
            notifier.StopNotifier();
            Assert.True(run.Join(10000));
            Assert.False(notifier.IsRunningInstance());
        }
    }
}
