/*
 * Drives the MainForm window on its own STA thread: its tiles and adapter combos, the Configure
 * button, job queueing, close while a job runs, the error dialog and first-start settings. Private
 * members are reached by reflection, and a custom SynchronizationContext collects what the form's
 * awaits post back, running it only when Pump drains it. GatedDataset holds each job's worker
 * thread until the test calls Open, which lets a test look at running and pending jobs before they
 * end. Each test gets a new temp folder for the engine's SQLite file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalvaLio.Engine;
using TalvaLio.Engine.Configuration;
using TalvaLio.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SydeMex.Tests
{
    /// <summary>
    /// Each test instance makes its own temp folder, so engine databases never carry over between
    /// tests.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "SydeMex.Tests." + Guid.NewGuid().ToString("N"));

        public MainFormTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // An IOException is ignored, so a file still held open does not fail the test after it
            // has passed.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void Window_shows_a_tile_per_app_adapter_then_per_connectivity_adapter()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                var tiles = Field<FlowLayoutPanel>(form, "flowPanel").Controls.OfType<AppIcon>().ToList();

                // App adapter tiles come before connectivity adapter tiles; the adapter each tile
                // stands for is kept in its Tag.
                Assert.Equal(new[] { "TalvaLio.TestAppAdapter", "TalvaLio.OneDrive", "TalvaLio.Sdi" }, tiles.Select(t => ((IAdapter)t.Tag).Id));
                Assert.IsAssignableFrom<IAppAdapter>(tiles[0].Tag);
                Assert.Equal(Color.FromArgb(60, 66, 79), tiles[0].BackColor);
                Assert.IsAssignableFrom<IConnectivityAdapter>(tiles[1].Tag);
                Assert.Equal(Color.FromArgb(0, 164, 207), tiles[1].BackColor);
                Assert.Equal(((IAdapter)tiles[1].Tag).Name, tiles[1].Controls["lblName"].Text);
                // 011 beside 012 configures the test adapter; OneDrive has no configuration provider.
                Assert.True(tiles[0].Controls["btnConfigure"].Enabled);
                Assert.False(tiles[1].Controls["btnConfigure"].Enabled);

                // Each combo: "use dataset default" (no adapter), then the connectivity adapters.
                var combo = Field<ComboBox>(form, "cboDataSyncAdapter");
                // One item for the dataset default plus the two connectivity adapters gives 3.
                Assert.Equal(3, combo.Items.Count);
                combo.SelectedIndex = 0;
                // Index 0 is the dataset-default item, whose value is null.
                Assert.Null(combo.SelectedValue);
                combo.SelectedIndex = 1;
                // The combo's values are the same adapter objects the tiles hold.
                Assert.Same(tiles[1].Tag, combo.SelectedValue);
                Assert.Equal(0, Field<ComboBox>(form, "cboBackupAdapter").SelectedIndex);
                form.Close();
            });
        }

        [Fact]
        public void Configure_on_the_test_adapter_tile_says_not_registered_and_starts_no_job()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                AppIcon tile = Field<FlowLayoutPanel>(form, "flowPanel").Controls.OfType<AppIcon>().First();
                string caption = null;
                // The message box runs its own loop; the timer ticks in it and presses OK.
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // The message box is found by its type name among the open forms; setting
                        // DialogResult closes it and ends its modal loop.
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        if (box != null)
                        {
                            caption = box.Text;
                            box.DialogResult = DialogResult.OK;
                        }
                    };
                    // The timer has to be running before PerformClick, because the click blocks
                    // until the message box is closed.
                    timer.Start();
                    ((Button)tile.Controls["btnConfigure"]).PerformClick();
                }

                Assert.Equal("Not registered", caption);
                // The refusal means no job was started.
                Assert.Empty(Jobs(form, "RunningJobs"));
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
                // All three requests below use the same dataset, and only the first one starts.
                RunningJob job = NewDataSyncJob(form, dataset);

                Task first = DoJob(form, job);
                // While the first job is blocked in GatedDataset, two more requests for the same
                // dataset leave one pending entry, not two.
                DoJob(form, NewDataSyncJob(form, dataset));
                DoJob(form, NewDataSyncJob(form, dataset));

                Assert.Single(Jobs(form, "RunningJobs"));
                Assert.Single(Jobs(form, "PendingJobs"));
                // The status text ends with the pending count, here " (1 waiting)".
                Assert.EndsWith(" (1 waiting)", Field<ToolStripStatusLabel>(form, "lblStatus").Text);
                Assert.True(Field<ToolStripProgressBar>(form, "tsProgress").Visible);

                // Another dataset is another job: it runs beside the first.
                var other = new GatedDataset("company2");
                DoJob(form, NewDataSyncJob(form, other));
                Assert.Equal(2, Jobs(form, "RunningJobs").Count);

                dataset.Open();
                other.Open();
                // Pump runs the posted continuations, so the pending job can start and finish
                // after the first one.
                Pump(() => Jobs(form, "RunningJobs").Count == 0);
                Assert.True(first.IsCompleted);
                Assert.Empty(Jobs(form, "PendingJobs"));
                // Two launches: the first run and the one queued run. The gate is already open by
                // then, so the second run does not wait.
                Assert.Equal(2, dataset.Launches);
                Assert.Equal(1, other.Launches);
                // With nothing running or pending, the status goes back to "Ready".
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
                // A timeout under 1000 ms makes Pump return without throwing, so this is a plain
                // 200 ms wait while the job is blocked.
                Pump(() => false, 200);
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);
                Assert.StartsWith("Closing when the running jobs finish.", Field<ToolStripStatusLabel>(form, "lblStatus").Text);

                dataset.Open();
                // Opening the gate lets the job end, and the deferred close then goes ahead.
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
                        // The count is taken while the dialog is open, which shows the failed job
                        // is still counted as running.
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
                    // The timer stays in scope until the job has ended, since the dialog opens at
                    // some point during this Pump.
                    Pump(() => Jobs(form, "RunningJobs").Count == 0);
                }

                // Exactly one job, the failed one, was running while the dialog was open.
                Assert.Equal(1, runningWhileShown);
                Assert.Contains("Missing adapter", shownMessage);
                Assert.Contains("company1", shownMessage);
                Assert.Contains("There is no app adapter 'Missing.Adapter'.", shownMessage);
                form.Close();
            });
        }

        [Fact]
        public void Saved_configuration_starts_a_job_per_dataset_for_each_ticked_kind_through_the_chosen_adapter()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                var adapter = new ConfiguredAppAdapter(new GatedDataset("company1"), new GatedDataset("company2"));
                IConnectivityAdapter oneDrive = Engine(form).GetInitializedConnectivityAdapter("TalvaLio.OneDrive");
                // Index 1 is the first connectivity adapter; index 0 on the backup combo means the
                // dataset default.
                Field<ComboBox>(form, "cboDataSyncAdapter").SelectedIndex = 1;
                Field<ComboBox>(form, "cboBackupAdapter").SelectedIndex = 0;

                ConfigureAdapter(form, adapter);
                var jobs = Jobs(form, "RunningJobs").Cast<RunningJob>().ToList();
                // The DataSync kind's type name is rewritten with Replace, so the list reads a
                // sync job then a backup job for each dataset, in dataset order.
                Assert.Equal(new[] { "DataSync company1", "DataSync company2", "Backup company1", "Backup company2" },
                    jobs.Select(j => j.RunEngineType.ToString().Replace("DataExchange", "DataSync") + " " + j.Dataset.Name));
                // Backup falls back to the dataset default, and ConfiguredAppAdapter names the
                // same adapter for every dataset, so all four jobs share it.
                Assert.All(jobs, j => Assert.Same(oneDrive, j.ConnectivityAdapter));
                Assert.All(jobs, j => Assert.Same(adapter, j.AppAdapter));

                // Saving again while they run queues each once; with backup unticked only the syncs.
                Field<CheckBox>(form, "chkBackupAfterSave").Checked = false;
                ConfigureAdapter(form, adapter);
                // Each dataset's sync job is already running, so each is queued once; no backups
                // are queued now that the box is unticked.
                Assert.Equal(new[] { "company1", "company2" }, Jobs(form, "PendingJobs").Cast<RunningJob>().Select(j => j.Dataset.Name));

                // The adapter is not one the engine found, so each run fails; the error dialogs are closed.
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    // Each failed run opens an ErrorForm, and each tick closes one so the jobs can
                    // finish.
                    timer.Tick += (s, e) => Application.OpenForms.OfType<ErrorForm>().FirstOrDefault()?.Close();
                    timer.Start();
                    foreach (GatedDataset dataset in adapter.Datasets)
                        dataset.Open();
                    Pump(() => Jobs(form, "RunningJobs").Count == 0);
                }
                form.Close();
            });
        }

        [Fact]
        public void First_start_stores_the_common_settings_and_registers_the_adapters_products_for_update()
        {
            OnUiThread(() =>
            {
                MainForm form = OpenForm();
                IObjectStore store = form.Storage;
                // Common settings are written asynchronously after start, so the test waits until
                // AutoUpdateConfig is in the store.
                Pump(() => store.TryGetValue("TalvaLio.Engine", "AutoUpdateConfig", out AutoUpdateConfig stored));
                Assert.True(store.TryGetValue(AutoUpdateEngine.Domain, "Sage.Global.Overdrive.TestAppAdapter", out AutoUpdateEngine.Registration registration));
                Assert.Equal("Sage Overdrive Test Application", registration.ProductName);
                form.Close();

                // Once settings are stored, a later start registers nothing again.
                store.SetValue<AutoUpdateEngine.Registration>(AutoUpdateEngine.Domain, "Sage.Global.Overdrive.TestAppAdapter", null);
                form = OpenForm();
                // A short fixed wait under 1000 ms, which returns without throwing, gives a second
                // start time to register if it were going to.
                Pump(() => false, 300);
                Assert.False(store.TryGetValue(AutoUpdateEngine.Domain, "Sage.Global.Overdrive.TestAppAdapter", out registration));
                form.Close();
            });
        }

        // The form as Program.MainWorker makes it, shown, with its engine over a storage in the temp folder.
        private MainForm OpenForm()
        {
            // The database lives in this test's folder, so each test starts with a new engine
            // store.
            string databasePath = Path.Combine(_folder, "engine.sqlite");
            var args = new EngineCommandLineArgs(new[] { "/databasePath:" + databasePath });
            var form = new MainForm();
            form.Initialize(args, SQLiteStorage.GetNewInstance(args.DatabasePath));
            form.Show();
            // The engine field is set after Show, so callers wait here until it is non-null before
            // using Engine(form).
            Pump(() => Engine(form) != null);
            return form;
        }

        private static RunningJob NewDataSyncJob(MainForm form, IDataset dataset)
        {
            DataExchangeCoreEngine engine = Engine(form);
            // Single() requires the engine to have found exactly one initialized app adapter.
            IAppAdapter appAdapter = engine.GetInitializedAppAdapters().Single();
            return new RunningDataSyncJob(form, appAdapter, appAdapter.GetService<IDataSyncAppService>(), dataset,
                engine.GetInitializedConnectivityAdapter("TalvaLio.OneDrive"), Guid.Empty);
        }

        private static void ConfigureAdapter(MainForm form, IAdapter adapter)
        {
            // Reflection on a private method: renaming it in MainForm makes GetMethod return null
            // and this call fail.
            typeof(MainForm).GetMethod("ConfigureAdapter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { adapter });
        }

        private static Task DoJob(MainForm form, RunningJob job)
        {
            // The private DoJob returns a Task, which lets a test check whether the run has
            // completed.
            return (Task)typeof(MainForm).GetMethod("DoJob", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { job });
        }

        private static DataExchangeCoreEngine Engine(MainForm form) => Field<DataExchangeCoreEngine>(form, "_engine");

        private static IList Jobs(MainForm form, string name)
        {
            // RunningJobs and PendingJobs are private properties read as IList, so a test can
            // count them or cast their items.
            return (IList)typeof(MainForm).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static T Field<T>(object owner, string name)
        {
            // Only instance fields declared on the owner's runtime type are found by this lookup.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Pump(Func<bool> until, int timeoutMs = 20000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!until())
            {
                if (DateTime.UtcNow > end)
                {
                    // Timeouts under 1000 ms are used as fixed waits that return quietly; longer
                    // ones mean the awaited condition never came true.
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
                // Turning off AutoInstall stops WinForms from replacing the queue context when the
                // first control is created.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new QueueSynchronizationContext());
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A body that never ends fails after 60 seconds rather than hanging the run.
            if (!thread.Join(60000))
                throw new TimeoutException("The test did not end.");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private class QueueSynchronizationContext : SynchronizationContext
        {
            private readonly System.Collections.Concurrent.ConcurrentQueue<Tuple<SendOrPostCallback, object>> _posted =
                new System.Collections.Concurrent.ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

            /// <summary>
            /// Post only enqueues, so nothing posted runs until RunPending is called on the test
            /// thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue(Tuple.Create(d, state));

            public void RunPending()
            {
                // Callbacks posted while the queue is being drained are run in the same call,
                // because the loop keeps going until the queue is empty.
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
            /// <summary>
            /// Stored at construction, so reads made on the thread that created the dataset, such
            /// as names shown in the form, neither wait nor count.
            /// </summary>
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
                    // Only reads from other threads are counted and gated; once Open has been
                    // called the event stays set, so any later run goes straight through.
                    if (Thread.CurrentThread.ManagedThreadId != _testThread)
                    {
                        Interlocked.Increment(ref _launches);
                        // Waiting at most 30 seconds keeps a test that never calls Open from
                        // blocking a worker forever.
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

        internal class MissingAppAdapter : TalvaLio.AppAdapter
        {
            /// <summary>
            /// No adapter with this id is known to the engine, so a job built on it fails when
            /// launched.
            /// </summary>
            protected override string OnGetId() => "Missing.Adapter";
            protected override string OnGetName() => "Missing adapter";
            protected override string OnGetDescription() => "";
        }
    }

    /// <summary>
    /// An app adapter with a data sync and a backup service over the given datasets, whose
    /// datasets connect through OneDrive, and a configuration provider (below) that saves.
    /// </summary>
    public class ConfiguredAppAdapter : TalvaLio.AppAdapter, IDataSyncAppService, IBackupAppService
    {
        /// <summary>
        /// The datasets are given by the test, which later opens the gate on each one so the jobs
        /// can end.
        /// </summary>
        public ConfiguredAppAdapter(params IDataset[] datasets)
        {
            Datasets = datasets;
        }

        public IDataset[] Datasets { get; }
        protected override string OnGetId() => "SydeMex.Tests.Configured";
        protected override string OnGetName() => "Configured";
        protected override string OnGetDescription() => "";
        public IAppAdapter AppAdapter => this;
        public AdapterCapabilities Capabilities => AdapterCapabilities.None;
        public IDataSyncExtractor GetExtractor() => null;
        public IDataSyncVerbWriter GetVerbWriter() => null;
        public IEnumerable<IDataset> GetDatasets() => Datasets;
        /// <summary>
        /// Every dataset names the same connectivity adapter, which is the one the dataset-default
        /// backup uses.
        /// </summary>
        public string GetConnectivityAdapter(IDataset dataset) => "TalvaLio.OneDrive";
        public IBackupProcessor GetBackupProcessor() => null;
        public List<string> ToNotificationAddresses(IDataset dataset) => null;
        public List<string> CcNotificationAddresses(IDataset dataset) => null;
    }

    /// <summary>
    /// Exported under a contract name for composition; Configure returns true for whichever adapter
    /// it is given.
    /// </summary>
    [Export("SydeMex.Tests.ConfiguredAppAdapter", typeof(IAdapterConfigurationProvider))]
    public class ConfiguredAppAdapterConfigurationProvider : IAdapterConfigurationProvider
    {
        public bool Configure(IAdapter adapter) => true;
    }
}
