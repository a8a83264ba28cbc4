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
            Notifier notifier = new Notifier();
            Assert.False(notifier.IsRunningInstance());
            // In a domain of its own: Windows Forms (Mono) posts every window thread's calls through
            // one control, made on the first thread that used them.
            AppDomain domain = AppDomain.CreateDomain("notifier", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                NotifierRun run = (NotifierRun)domain.CreateInstanceAndUnwrap(typeof(NotifierRun).Assembly.FullName, typeof(NotifierRun).FullName);
                run.Start(Folder);
                for (int i = 0; i < 100 && !notifier.IsRunningInstance(); i++) Thread.Sleep(100);
                Assert.True(new Kernal.CSClient.Control().ShowOptionsWindow());
                for (int i = 0; i < 50 && run.OpenWindows == 0; i++) Thread.Sleep(100);
                Assert.Equal(1, run.OpenWindows);
                notifier.StopNotifier();
                Assert.True(run.Join(10000));
                Assert.False(notifier.IsRunningInstance());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>
    /// The notifier's run (bin/SelmeViaNotifier) behind the installation check, which refuses its
    /// start here.
    /// </summary>
    public class NotifierRun : MarshalByRefObject
    {
        Thread run;

        public void Start(string folder)
        {
            // Mono's registry of this domain has not read the data folder that the test's names.
            Microsoft.Win32.Registry.SetValue(Globals.UserRegPath, "ESSDataPath", folder);
            Type context = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "SelmeViaNotifier", "SelmeViaNotifier.exe")).GetType("SelmeVia.Notifier.NotifierContext");
            run = new Thread(() => Application.Run((ApplicationContext)Activator.CreateInstance(context, true))) { IsBackground = true };
            run.SetApartmentState(ApartmentState.STA);
            run.Start();
        }

        public int OpenWindows
        {
            get { return Application.OpenForms.Count; }
        }

        public bool Join(int milliseconds)
        {
            return run.Join(milliseconds);
        }
    }
}
