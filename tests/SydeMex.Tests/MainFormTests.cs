using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalvaLio.Engine;
using TalvaLio.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SydeMex.Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "SydeMex.Tests." + Guid.NewGuid().ToString("N"));

        public MainFormTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void Window_shows_a_tile_per_app_adapter_then_per_connectivity_adapter()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                var tiles = Field<FlowLayoutPanel>(form, "flowPanel").Controls.OfType<AppIcon>().ToList();

                Assert.Equal(new[] { "TalvaLio.TestAppAdapter", "TalvaLio.OneDrive" }, tiles.Select(t => ((IAdapter)t.Tag).Id));
                Assert.IsAssignableFrom<IAppAdapter>(tiles[0].Tag);
                Assert.Equal(Color.FromArgb(60, 66, 79), tiles[0].BackColor);
                Assert.IsAssignableFrom<IConnectivityAdapter>(tiles[1].Tag);
                Assert.Equal(Color.FromArgb(0, 164, 207), tiles[1].BackColor);
                Assert.Equal(((IAdapter)tiles[1].Tag).Name, tiles[1].Controls["lblName"].Text);
                // Neither adapter has an IAdapterConfigurationProvider beside it, so Configure is off.
                Assert.All(tiles, t => Assert.False(t.Controls["btnConfigure"].Enabled));

                // Each combo: "use dataset default" (no adapter), then the connectivity adapter.
                var combo = Field<ComboBox>(form, "cboDataSyncAdapter");
                Assert.Equal(2, combo.Items.Count);
                combo.SelectedIndex = 0;
                Assert.Null(combo.SelectedValue);
                combo.SelectedIndex = 1;
                Assert.Same(tiles[1].Tag, combo.SelectedValue);
                Assert.Equal(0, Field<ComboBox>(form, "cboBackupAdapter").SelectedIndex);
                form.Close();
            });
        }

        [Fact]
        public void Job_requested_again_while_it_runs_is_queued_once_and_run_once_more()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                var dataset = new GatedDataset("company1");
                RunningJob job = NewDataSyncJob(form, dataset);

                Task first = DoJob(form, job);
                DoJob(form, NewDataSyncJob(form, dataset));
                DoJob(form, NewDataSyncJob(form, dataset));

                Assert.Single(Jobs(form, "RunningJobs"));
                Assert.Single(Jobs(form, "PendingJobs"));
                Assert.EndsWith(" (1 waiting)", Field<ToolStripStatusLabel>(form, "lblStatus").Text);
                Assert.True(Field<ToolStripProgressBar>(form, "tsProgress").Visible);

                // Another dataset is another job: it runs beside the first.
                var other = new GatedDataset("company2");
                DoJob(form, NewDataSyncJob(form, other));
                Assert.Equal(2, Jobs(form, "RunningJobs").Count);

                dataset.Open();
                other.Open();
                Pump(() => Jobs(form, "RunningJobs").Count == 0);
                Assert.True(first.IsCompleted);
                Assert.Empty(Jobs(form, "PendingJobs"));
                Assert.Equal(2, dataset.Launches);
                Assert.Equal(1, other.Launches);
                Assert.Equal("Ready", Field<ToolStripStatusLabel>(form, "lblStatus").Text);
                form.Close();
            });
        }

        [Fact]
        public void Close_waits_while_a_job_runs_and_closes_when_it_ends()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                var dataset = new GatedDataset("company1");
                DoJob(form, NewDataSyncJob(form, dataset));

                form.Close();
                Pump(() => false, 200);
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);
                Assert.StartsWith("Closing when the running jobs finish.", Field<ToolStripStatusLabel>(form, "lblStatus").Text);

                dataset.Open();
                Pump(() => form.IsDisposed || !form.Visible);
                Assert.Empty(Jobs(form, "RunningJobs"));
            });
        }

        [Fact]
        public void Failed_job_opens_ErrorForm_while_it_still_counts_as_running()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                var dataset = new GatedDataset("company1");
                // A job whose app adapter the engine does not have fails in EngineLauncher.
                RunningJob job = new RunningDataSyncJob(form, new MissingAppAdapter(), null, dataset,
                    Engine(form).GetInitializedConnectivityAdapter("TalvaLio.OneDrive"), Guid.Empty);
                string shownMessage = null;
                int runningWhileShown = -1;
                EventHandler closeErrorForm = (s, e) =>
                {
                    ErrorForm errorForm = Application.OpenForms.OfType<ErrorForm>().FirstOrDefault();
                    if (errorForm != null && errorForm.Visible)
                    {
                        shownMessage = errorForm.Controls["txtMessage"].Text;
                        runningWhileShown = Jobs(form, "RunningJobs").Count;
                        errorForm.Close();
                    }
                };
                // The timer ticks in the dialog's own message loop.
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += closeErrorForm;
                    timer.Start();
                    DoJob(form, job);
                    dataset.Open();
                    Pump(() => Jobs(form, "RunningJobs").Count == 0);
                }

                Assert.Equal(1, runningWhileShown);
                Assert.Contains("Missing adapter", shownMessage);
                Assert.Contains("company1", shownMessage);
                Assert.Contains("There is no app adapter 'Missing.Adapter'.", shownMessage);
                form.Close();
            });
        }

        // The form as Program.MainWorker makes it, shown, with its engine over a storage in the temp folder.
        private MainForm OpenForm()
        {
            string databasePath = Path.Combine(_folder, "engine.sqlite");
            var args = new EngineCommandLineArgs(new[] { "/databasePath:" + databasePath });
            var form = new MainForm();
            form.Initialize(args, SQLiteStorage.GetNewInstance(args.DatabasePath));
            form.Show();
            Pump(() => Engine(form) != null);
            return form;
        }

        private static RunningJob NewDataSyncJob(MainForm form, IDataset dataset)
        {
            DataExchangeCoreEngine engine = Engine(form);
            IAppAdapter appAdapter = engine.GetInitializedAppAdapters().Single();
            return new RunningDataSyncJob(form, appAdapter, appAdapter.GetService<IDataSyncAppService>(), dataset,
                engine.GetInitializedConnectivityAdapter("TalvaLio.OneDrive"), Guid.Empty);
        }

        private static Task DoJob(MainForm form, RunningJob job)
        {
            return (Task)typeof(MainForm).GetMethod("DoJob", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { job });
        }

        private static DataExchangeCoreEngine Engine(MainForm form) => Field<DataExchangeCoreEngine>(form, "_engine");

        private static IList Jobs(MainForm form, string name)
        {
            return (IList)typeof(MainForm).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Pump(Func<bool> until, int timeoutMs = 20000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!until())
            {
                if (DateTime.UtcNow > end)
                {
                    if (timeoutMs >= 1000)
                        throw new TimeoutException();
                    return;
                }
                (SynchronizationContext.Current as QueueSynchronizationContext)?.RunPending();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the test on its own STA thread, with its own message queue. What the form's awaits
        /// post back to the thread runs when Pump runs it (as the program's message loop would).
        /// </summary>
        private static void OnUiThread(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new QueueSynchronizationContext());
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(60000))
                throw new TimeoutException("The test did not end.");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private class QueueSynchronizationContext : SynchronizationContext
        {
            private readonly System.Collections.Concurrent.ConcurrentQueue<Tuple<SendOrPostCallback, object>> _posted =
                new System.Collections.Concurrent.ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue(Tuple.Create(d, state));

            public void RunPending()
            {
                while (_posted.TryDequeue(out Tuple<SendOrPostCallback, object> item))
                    item.Item1(item.Item2);
            }
        }

        /// <summary>
        /// A dataset whose Identifier, read by the job's worker thread, waits until Open is called,
        /// so a job keeps running until the test lets it go; each such read is one launch.
        /// </summary>
        private class GatedDataset : IDataset
        {
            private readonly ManualResetEventSlim _gate = new ManualResetEventSlim(false);
            private readonly int _testThread = Thread.CurrentThread.ManagedThreadId;
            private readonly string _identifier;
            private int _launches;

            public GatedDataset(string identifier)
            {
                _identifier = identifier;
            }

            public int Launches => _launches;
            public void Open() => _gate.Set();

            public string Identifier
            {
                get
                {
                    if (Thread.CurrentThread.ManagedThreadId != _testThread)
                    {
                        Interlocked.Increment(ref _launches);
                        _gate.Wait(30000);
                    }
                    return _identifier;
                }
            }

            public string GlobalIdentifier => _identifier;
            public string Name => _identifier;
            public string Description => _identifier;
            public string InstallLocation => null;
            public bool IsRoleEnabled => true;
        }

        private class MissingAppAdapter : TalvaLio.AppAdapter
        {
            protected override string OnGetId() => "Missing.Adapter";
            protected override string OnGetName() => "Missing adapter";
            protected override string OnGetDescription() => "";
        }
    }
}
