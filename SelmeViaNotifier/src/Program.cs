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
        /// /exit asks the running notifier to end; else runs the notifier until it is asked to end.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            SelmeVia.Kernal.NotifierFunc.Notifier notifier = new SelmeVia.Kernal.NotifierFunc.Notifier();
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
        bool showing, exiting;
        Form[] closed = new Form[0];

        public NotifierContext()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ui = SynchronizationContext.Current;
            service.MessageReceived += message => { if (message == "Exit") ui.Post(delegate { Exit(); }, null); };
            service.StartHttpService(service.FreePort);
            poll.Interval = Math.Max(1, Settings.CurrentSettings.PollRemindersInterval) * 60000;
            poll.Tick += delegate { if (exiting) Exit(); else ShowDueReminders(); };
            poll.Start();
            ui.Post(delegate { ShowDueReminders(); }, null);
        }

        /// <summary>
        /// Not once the notifier is ending: the call posted at its start may run after the exit
        /// (Mono), and a window shown then would take the end of the run for its own.
        /// </summary>
        void ShowDueReminders()
        {
            Settings.RefreshCurrentSettings();
            if (exiting || showing || !Settings.CurrentSettings.EnableReminders || reminders.DueRemindersCount == 0) return;
            showing = true;
            reminders.ShowRemindersWindow();
            showing = false;
        }

        /// <summary>
        /// Ends the notifier, its open windows first.
        /// </summary>
        void Exit()
        {
            exiting = true;
            Form[] open = Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToArray();
            foreach (Form form in open) form.Close();
            closed = closed.Concat(open).ToArray();
            // A window's own loop would take the end of the run for its own, and it ends on a message
            // that is not a posted call: the poll looks again until the closed windows' loops have returned.
            if (closed.Any(form => form.Modal)) poll.Interval = 100;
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
