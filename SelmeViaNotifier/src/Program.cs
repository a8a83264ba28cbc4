using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SelmeVia.Kernal.Http;
using SelmeVia.Kernal.NotifierFunc;

namespace SelmeVia.Notifier
{
    static class Program
    {
        /// <summary>
        /// Exit 2 (Invalid_Installation) while the installation check fails; /exit asks the
        /// running notifier to end; else runs the notifier until it is asked to end.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            SelmeVia.Kernal.NotifierFunc.Notifier notifier = new SelmeVia.Kernal.NotifierFunc.Notifier();
            if (!notifier.IsEnabled) return (int)SelmeVia.Kernal.NotifierFunc.Notifier.StartStatus.Invalid_Installation;
            if (args.Any(arg => arg.Equals("/exit", StringComparison.OrdinalIgnoreCase)))
            {
                notifier.SendMsgToExit();
                return 0;
            }
            if (notifier.IsRunningInstance()) return 0;
            Application.Run(new NotifierContext());
            return 0;
        }
    }

    /// <summary>
    /// The notifier's run: the local HTTP service on a free port, and every PollRemindersInterval
    /// minutes the reminders window while reminders are due and enabled.
    /// </summary>
    class NotifierContext : ApplicationContext
    {
        readonly HttpServiceCOM service = new HttpServiceCOM();
        readonly System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer();
        readonly Reminders reminders = new Reminders();
        readonly SynchronizationContext ui;
        bool showing;

        public NotifierContext()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ui = SynchronizationContext.Current;
            service.MessageReceived += message => { if (message == "Exit") ui.Post(delegate { Exit(); }, null); };
            service.StartHttpService(service.FreePort);
            poll.Interval = Math.Max(1, Settings.CurrentSettings.PollRemindersInterval) * 60000;
            poll.Tick += delegate { ShowDueReminders(); };
            poll.Start();
            ui.Post(delegate { ShowDueReminders(); }, null);
        }

        void ShowDueReminders()
        {
            Settings.RefreshCurrentSettings();
            if (showing || !Settings.CurrentSettings.EnableReminders || reminders.DueRemindersCount == 0) return;
            showing = true;
            reminders.ShowRemindersWindow();
            showing = false;
        }

        /// <summary>
        /// Ends the notifier, its open windows first.
        /// </summary>
        void Exit()
        {
            Form[] open = Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToArray();
            foreach (Form form in open) form.Close();
            // A window's own loop would take the end of the run for its own: it ends once they are closed.
            if (open.Length > 0) ui.Post(delegate { Exit(); }, null);
            else ExitThread();
        }

        protected override void ExitThreadCore()
        {
            poll.Stop();
            service.StopHttpService();
            base.ExitThreadCore();
        }
    }
}
