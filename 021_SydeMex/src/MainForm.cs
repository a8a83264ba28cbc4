/*
 * Hosts the main window, which shows a tile for each initialized app and connectivity adapter and
 * runs data-sync and backup jobs after an adapter is configured. OnLoad builds the engine, creates
 * the tiles and fills both adapter drop-downs; OnShown registers auto-updates and scheduled tasks
 * the first time a config is created. Configuring a tile queues one job per dataset through DoJob,
 * which runs each job's engine launcher on a background thread. DoJob keeps a running list and a
 * pending list, and UpdateStatusText reads both. Closing is deferred while any job is running or
 * pending, and the form exits once the running list empties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalvaLio;
using TalvaLio.Engine;
using TalvaLio.Engine.Configuration;
using TalvaLio.Model;
using TalvaLio.UI;
using SydeMex.Properties;

namespace SydeMex
{
	public partial class MainForm : Form
	{
		public const string CoreDomain = "OverDriveCore";
		public const string CoreConfigKey = "CoreConfig";
		private static readonly Color AppAdapterTileColour = Color.FromArgb(60, 66, 79);
		private static readonly Color ConnectivityAdapterTileColour = Color.FromArgb(0, 164, 207);
		private const int DelayWhenMutexDeniedMs = 5000; // 5 seconds
		private const int NumTriesToSync = 3;
		/// <summary>
		/// Built and replaced by RefreshAdapters and cleared by DisposeEngine; it stays null if
		/// building fails, and OnShown and the drop-down source check for that case.
		/// </summary>
		private DataExchangeCoreEngine _engine;

		/// <summary>
		/// Initializes a new instance of the <see cref="MainForm"/> class.
		/// </summary>
		public MainForm()
		{
			// The job lists are created before UpdateStatusText runs, because it reads their
			// counts.
			InitializeComponent();
			RunningJobs = new List<RunningJob>();
			PendingJobs = new List<RunningJob>();
			UpdateStatusText();
		}

		public EngineCommandLineArgs Args { get; private set; }

		private List<RunningJob> RunningJobs { get; set; }
		private List<RunningJob> PendingJobs { get; set; }
		private bool ExitPending { get; set; }
		public SQLiteStorage Storage { get; private set; }

		/// <summary>
		/// Call this before the form is shown: OnLoad passes Storage to the engine's service
		/// provider.
		/// </summary>
		public void Initialize(EngineCommandLineArgs args, SQLiteStorage storage)
		{
			Args = args;
			Storage = storage;
		}

		protected override void OnLoad(EventArgs e)
		{
			// The engine has to exist before the drop-downs are filled, since their items come
			// from its connectivity adapters.
			RefreshAdapters();
			// Each combo gets its own list, so choosing an item in one does not move the selection
			// in the other.
			cboDataSyncAdapter.DataSource = GetConnectivityAdapterSource();
			cboBackupAdapter.DataSource = GetConnectivityAdapterSource();
			base.OnLoad(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			DisposeEngine();
			base.OnClosed(e);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (_engine == null)
				return;
			bool isNewConfig;
			// Scheduling and the first save happen only when the store held no auto-update config
			// yet, which sets isNewConfig; on later runs nothing is registered here.
			AutoUpdateConfig config = LoadAutoUpdateConfig(out isNewConfig);
			if (isNewConfig)
			{
				ScheduleAutoUpdates();
				SaveAutoUpdateConfig(config);
				ScheduleTasks();
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// While jobs remain, the close is cancelled and ExitPending is set; UpdateStatusText
			// then calls Application.Exit once the running list is empty.
			if (RunningJobs.Count > 0 || PendingJobs.Count > 0)
			{
				ExitPending = true;
				UpdateStatusText();
				e.Cancel = true;
			}
		}

        private void RefreshAdapters()
		{
			try
			{
				// The previous engine is disposed before a new one is built, so only one engine is
				// open at a time.
				DisposeEngine();
				_engine = new DataExchangeCoreEngine(
                    new DataExchangeRealServiceProvider(Storage), null, null, null);

				// Create icons for each app adapter...
				int index = 0;
				foreach (var appAdapter in _engine.GetInitializedAppAdapters())
				{
					// The third argument tells the tile whether a configuration provider was found
					// for this adapter; the adapter is kept in Tag so appIcon_Configure can get it
					// back.
					var appIcon = new AppIcon(appAdapter.Name, appAdapter.Logo, GetConfigurationProvider(appAdapter) != null);
					appIcon.Tag = appAdapter;
					appIcon.Configure += appIcon_Configure;
					appIcon.BackColor = AppAdapterTileColour;
					CreateTile(ref index, appIcon);
				}
				// And for each connectivity adapter...
				foreach (var connectivityAdapter in _engine.GetInitializedConnectivityAdapters())
				{
					var appIcon = new AppIcon(connectivityAdapter.Name, connectivityAdapter.Logo, GetConfigurationProvider(connectivityAdapter) != null);
					appIcon.Tag = connectivityAdapter;
					appIcon.Configure += appIcon_Configure;
					appIcon.BackColor = ConnectivityAdapterTileColour;
					CreateTile(ref index, appIcon);
				}
			}
			catch (Exception exc)
			{
				// Any failure, including building the engine, is shown as a message. Tiles created
				// before the failure stay in the panel.
				MessageBox.Show(string.Format(Resources.ErrorRefreshingAdapters, exc.Message), Resources.ErrorTitle,
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private object GetConnectivityAdapterSource()
		{
			List<ConnectivityAdapterDropDownItem> source = new List<ConnectivityAdapterDropDownItem>();
			// The first item wraps a null adapter. Because ValueMember is "Adapter", selecting it
			// gives a null SelectedValue, and GetConnectivityAdapter then falls back to the
			// dataset's own adapter.
			source.Add(new ConnectivityAdapterDropDownItem(null));
			if (_engine != null)
			foreach (IConnectivityAdapter connectivityAdapter in _engine.GetInitializedConnectivityAdapters())
			{
				source.Add(new ConnectivityAdapterDropDownItem(connectivityAdapter));
			}
			return source;
		}

		private void CreateTile(ref int index, AppIcon appIcon)
		{
			flowPanel.Controls.Add(appIcon);
		}

		private void DisposeEngine()
		{
			// The field is cleared before Dispose is called, so it is already null even if Dispose
			// throws.
			var engine = _engine;
			_engine = null;
			if (engine != null)
			{
				engine.Dispose();
			}
		}

		private IAdapterConfigurationProvider GetConfigurationProvider(IAdapter adapter)
		{
			return AdapterConfigurationProviderLoader.GetConfigurationProvider(adapter.GetType(), "");
		}

		/// <summary>
		/// Configure the specified adapter.
		/// </summary>
		/// <param name="adapter">Adapter to configure.</param>
		private bool ConfigureAdapter(IAdapter adapter)
		{
			if (adapter != null)
			{
				var configProvider = GetConfigurationProvider(adapter);
				// Jobs are started only when a provider exists and its Configure call returns
				// true.
				if (configProvider != null && configProvider.Configure(adapter))
				{
					var appAdapter = adapter as IAppAdapter;
					var dataSync = adapter.GetService<IDataSyncAppService>();
					var backup = adapter.GetService<IBackupAppService>();
					// The adapter's scheduled tasks are processed again before any job starts, so
					// the task ids that FindTaskId looks up are current.
					ScheduleTasks(adapter);
					if (appAdapter != null && dataSync != null && chkSyncAfterSave.Checked)
					{
						foreach (var dataset in dataSync.GetDatasets())
						{
							var adapterToUse = GetConnectivityAdapter(cboDataSyncAdapter, dataSync.GetConnectivityAdapter(dataset));
							var job = new RunningDataSyncJob(this,
								appAdapter,
								dataSync,
								dataset,
								adapterToUse,
								FindTaskId(AdapterJobType.DataSync, appAdapter, dataset));
							// DoJob returns at its first await, so each dataset's job is started,
							// or queued behind a matching job, before any of them finishes.
							DoJob(job);
						}
					}
					if (appAdapter != null && backup != null && chkBackupAfterSave.Checked)
					{
						foreach (var dataset in backup.GetDatasets())
						{
							var adapterToUse = GetConnectivityAdapter(cboBackupAdapter, backup.GetConnectivityAdapter(dataset));
							var job = new RunningBackupJob(this,
								appAdapter,
								backup,
								dataset,
								adapterToUse,
								FindTaskId(AdapterJobType.Backup, appAdapter, dataset));
							DoJob(job);
						}
					}
				}
			}
			return false;
		}

		private IConnectivityAdapter GetConnectivityAdapter(ComboBox combo, string defaultAdapterId)
		{
			// An explicit choice in the combo wins. For example, with the "dataset default" item
			// selected, SelectedValue is null and the adapter is looked up by the dataset's stored
			// id.
			return (combo.SelectedValue as IConnectivityAdapter) ?? _engine.GetInitializedConnectivityAdapter(defaultAdapterId);
		}

		private AutoUpdateConfig LoadAutoUpdateConfig(out bool isNew)
		{
			isNew = false;
			return AutoUpdateConfig.Get(_engine.GetService<IObjectStore>(), out isNew);
		}

		private AutoUpdateConfig LoadAutoUpdateConfig()
		{
			bool isNew; // Unused.
			return LoadAutoUpdateConfig(out isNew);
		}

		private void SaveAutoUpdateConfig(AutoUpdateConfig config)
		{
			IObjectStore objStore = _engine.GetService<IObjectStore>();
			config.Set(objStore);
		}

		private void ScheduleAutoUpdates()
		{
			// The wait cursor is restored in finally, even if updating the registrations throws.
			Cursor previousCursor = Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
				using (AutoUpdateEngine updater = new AutoUpdateEngine(_engine))
				{
					updater.UpdateAutoUpdateRegistrations();
				}
			}
			finally
			{
				Cursor = previousCursor;
			}
		}

		private void ScheduleTasks(IAdapter adapter)
		{
			using (SchedulingEngine scheduler = new SchedulingEngine(_engine))
			{
				// Only this adapter's persistent tasks are processed; the parameterless overload
				// processes every scheduled task.
				scheduler.ProcessScheduledTasksForProvider(adapter as IPersistentScheduledTaskProvider, adapter.Id);
			}
		}

        private void ScheduleTasks()
		{
			using (SchedulingEngine scheduler = new SchedulingEngine(_engine))
			{
				scheduler.ProcessAllScheduledTasks();
			}
		}

		/// <summary>
		/// Processes a job.
        /// This is done by putting the job in a queue.  If the job is already running, it will be put on a different queue.
        /// Once the job is done, it will be started again if it exists in that second queue.
		/// </summary>
		/// <param name="newJob">Job to process.</param>
        private async Task DoJob(RunningJob newJob)
        {
            // Jobs are matched with Equals, not by reference, so a new job object for the same
            // work counts as a duplicate. At most one copy is kept in PendingJobs.
            if (RunningJobs.Any(j => j.Equals(newJob)))
            {
                // This same job is already running.  Add it to the pending queue and return.
                if (!PendingJobs.Any(j => j.Equals(newJob)))
                {
                    PendingJobs.Add(newJob);
                    UpdateStatusText();
                }
                return;
            }
            // Start the job.
            RunningJobs.Add(newJob);
            UpdateStatusText();

            // Do the work.
            var exc = await DoSynchronizationWorker(newJob);
            if (exc != null)
            {
                using (ErrorForm errorForm = new ErrorForm(
                    new Exception(string.Format(Resources.SynchronizationFailed, 
                        newJob.AppAdapter.Name, newJob.Dataset.Name), exc)))
                {
                    errorForm.ShowDialog();
                }
            }

            // Remove the job from the running list.
            RunningJobs.Remove(newJob);
            // However many times the job was re-triggered while it ran, it runs only once more.
            // The recursive DoJob adds it to RunningJobs before UpdateStatusText below, so the
            // status never reads "ready" between the two runs.
            if (PendingJobs.Any(j => j.Equals(newJob)))
            {
                //The job was re-triggered while it was running, so run it again.
                PendingJobs.RemoveAll(j => j.Equals(newJob));
                DoJob(newJob);
            }

            UpdateStatusText();
        }

        private Guid FindTaskId(AdapterJobType jobName, IAppAdapter appAdapter, IDataset dataset)
        {
            IPersistentTaskScheduler taskScheduler = _engine.GetService<IPersistentTaskScheduler>();
            var task = taskScheduler.Get(appAdapter.Id, StandardJobNames.GetJobName(jobName, dataset.Identifier));
            // Guid.Empty means no persistent task exists for this adapter, job type and dataset.
            return task == null ? Guid.Empty : task.Id;
        }

        private static async Task<Exception> DoSynchronizationWorker(RunningJob job)
		{
			// Run the engine launcher on a background thread.
			return await Task.Factory.StartNew<Exception>(() =>
			{
				Exception exc = null;
				try
				{
				EngineLauncher launcher = new EngineLauncher(job.RunEngineType, EngineOperation.Run, 
                    job.AppAdapter.Id, job.PersistentTaskId);
				launcher.Arguments.Dataset = job.Dataset.Identifier;
				launcher.Arguments.ConnectivityAdapter = job.ConnectivityAdapter.Id;
				launcher.Arguments.DatabasePath = job.DatabasePath;
				{
					ITagged taggedConnAdapter = job.ConnectivityAdapter as ITagged;
					if (taggedConnAdapter != null && taggedConnAdapter.RequiredTags != null)
					{
						// Each tag the connectivity adapter requires is passed on to the launched
						// engine.
						foreach (string tag in taggedConnAdapter.RequiredTags)
						{
							launcher.Arguments.RequiredTags.Add(tag);
						}
					}
				}
					// The engine runs in its own launched process through EngineLauncher, and this
					// background thread waits on it.
					launcher.Launch(true);
				}
				catch (Exception runExc)
				{
					Trace.TraceError(runExc.Message);
					exc = runExc;
				}
				return exc;
			});
		}

		/// <summary>
		/// Updates the text of the engine status based on the current list of running jobs and pending jobs.
		/// </summary>
		private void UpdateStatusText()
		{
			StringBuilder statusText = new StringBuilder();
			bool isProgressBarVisible = true;
			// For example, two running jobs and one pending job give SynchronizingMultiple
			// formatted with 2, followed by SynchronizationsPending formatted with 1.
			if (RunningJobs.Count == 0)
			{
				statusText.Append(Resources.Ready);
				isProgressBarVisible = false;
			}
			else if (RunningJobs.Count == 1)
			{
				statusText.AppendFormat(Resources.SynchronizingAdapter,
					RunningJobs[0].AppAdapter.Name, RunningJobs[0].Dataset.Name, RunningJobs[0].ConnectivityAdapter.Name);
			}
			else
			{
				statusText.AppendFormat(Resources.SynchronizingMultiple, RunningJobs.Count);
			}

			if (PendingJobs.Count > 0)
			{
				statusText.Append(string.Format(Resources.SynchronizationsPending, PendingJobs.Count));
			}

			if (ExitPending)
			{
				// A exit was called while a job was running. If a job is still running, add a message and wait until the job finishes to close.
				if (isProgressBarVisible)
				{
					// The exit notice goes at the front of the text, ahead of the job status.
					statusText.Insert(0, Resources.ExitPending);
				}
				else
				{
					// No job is running so the form can be closed.
					Application.Exit();
				}
			}

			// Double the ampersands so that they render as text in the status label.
			statusText.Replace("&", "&&");
			lblStatus.Text = statusText.ToString();
			tsProgress.Visible = isProgressBarVisible;
		}

		#region UI events
		void appIcon_Configure(object sender, EventArgs e)
		{
			// Tag holds the adapter that RefreshAdapters assigned to this tile.
			var adapter = (sender as AppIcon).Tag as IAdapter;
			ConfigureAdapter(adapter);
		}

		void btnCommonSettings_Click(object sender, EventArgs e)
		{
			AutoUpdateConfigForm editConfigForm = new AutoUpdateConfigForm(_engine);
			editConfigForm.AutoUpdateConfig = LoadAutoUpdateConfig();
			// The config is saved and auto-updates are re-registered only when the dialog returns
			// OK and reports a change.
			if (editConfigForm.ShowDialog() == DialogResult.OK && editConfigForm.IsDirty)
			{
				SaveAutoUpdateConfig(editConfigForm.AutoUpdateConfig);
				ScheduleAutoUpdates();
			}
		}

		void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		void btnHelp_Click(object sender, System.EventArgs e)
		{
			OnlineHelpLauncher.LaunchOnlineHelp(Resources.HelpLinkOverview);
		}

		void btnLogs_Click(object sender, System.EventArgs e)
		{
			// The viewer is opened as a modal dialog and disposed as soon as it closes.
			using (LogViewerForm logViewer = new LogViewerForm(_engine))
			{
				logViewer.ShowDialog();
			}
		}

		#endregion

		/// <summary>
		/// Inner class that wraps IConnectivityAdapter with a default ToString method.
		/// </summary>
		private class ConnectivityAdapterDropDownItem
		{
			public ConnectivityAdapterDropDownItem(IConnectivityAdapter adapter)
			{
				Adapter = adapter;
				if (adapter == null)
				{
					Name = Resources.UseDatasetDefault;
				}
				else
				{
					StringBuilder name = new StringBuilder();
					name.Append(adapter.Name);
					{
						ITagged taggedAdapter = adapter as ITagged;
						// The tag list is appended only when it is not null and has at least one
						// entry; otherwise the item shows just the adapter name.
						if (taggedAdapter != null && taggedAdapter.RequiredTags != null && taggedAdapter.RequiredTags.Count() > 0)
						{
							name.AppendFormat(Resources.OnlyTags, string.Join(", ", taggedAdapter.RequiredTags));
						}
					}
					Name = name.ToString();
				}
			}

			public IConnectivityAdapter Adapter { get; set; }
			public string Name { get; set; }
		}
	}
}
