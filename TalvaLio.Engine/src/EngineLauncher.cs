using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TalvaLio.Engine.Configuration;
using TalvaLio.Model;

namespace TalvaLio.Engine
{
    /// <summary>The kind of job an engine run does.</summary>
    public enum EngineType
    {
        DataExchange,
        Backup
    }

    /// <summary>What an engine run does with the job.</summary>
    public enum EngineOperation
    {
        Run,
        Reset,
        HardReset
    }

    /// <summary>
    /// What an engine run is given. On the command line each is a switch "/name:value" with the
    /// name in any case: /appAdapter, /connectivityAdapter, /dataset, /databasePath, and the
    /// repeatable /logs (also comma-separated). A repeated single switch keeps its last value;
    /// other arguments are ignored. The rest is set by the program that launches the run.
    /// </summary>
    public class EngineCommandLineArgs
    {
        private static readonly Regex Switch = new Regex(@"^/(?<name>[^:]+)(:(?<value>.*))?$");

        public EngineCommandLineArgs()
        {
        }

        public EngineCommandLineArgs(string[] args)
        {
            foreach (string arg in args ?? new string[0])
            {
                Match match = Switch.Match(arg);
                if (!match.Success)
                    continue;
                string value = match.Groups["value"].Value;
                switch (match.Groups["name"].Value.ToLowerInvariant())
                {
                    case "appadapter": AppAdapter = value; break;
                    case "connectivityadapter": ConnectivityAdapter = value; break;
                    case "dataset": Dataset = value; break;
                    case "databasepath": DatabasePath = value; break;
                    case "logs": Logs.AddRange(value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim())); break;
                }
            }
        }

        public string AppAdapter { get; set; }
        public string ConnectivityAdapter { get; set; }
        public string Dataset { get; set; }
        /// <summary>The storage file; null for the default.</summary>
        public string DatabasePath { get; set; }
        public EngineType EngineType { get; set; }
        public EngineOperation Operation { get; set; }
        /// <summary>The scheduled task being run (Guid.Empty for none); its state is kept under this id.</summary>
        public Guid TaskId { get; set; }
        public List<string> Logs { get; } = new List<string>();
        public List<string> RequiredTags { get; } = new List<string>();
    }

    /// <summary>An error as the engine reports it (as JSON) to whoever started it.</summary>
    public class EngineError
    {
        public EngineError(Exception ex)
        {
            Exception inner = ex is AggregateException aggregate && aggregate.InnerExceptions.Count == 1 ? aggregate.InnerException : ex;
            Type = inner.GetType().FullName;
            Message = inner.Message;
            Details = inner.ToString();
        }

        public string Type { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }
    }

    /// <summary>
    /// Runs an engine operation on the adapters: in this process, on the engine already running
    /// here (when there is one over the same storage) or on a new one over the storage at
    /// Arguments.DatabasePath. The static helpers are the operations adapters and programs ask for.
    /// </summary>
    public class EngineLauncher
    {
        public EngineLauncher(EngineType engineType, EngineOperation operation, string appAdapterId, Guid persistentTaskId = default(Guid))
        {
            Arguments = new EngineCommandLineArgs
            {
                EngineType = engineType,
                Operation = operation,
                AppAdapter = appAdapterId,
                TaskId = persistentTaskId,
                DatabasePath = SQLiteStorage.Current?.DatabasePath
            };
        }

        public EngineCommandLineArgs Arguments { get; private set; }

        /// <summary>Runs the operation; without waitForExit it runs in the background.</summary>
        public void Launch(bool waitForExit)
        {
            if (waitForExit)
                Execute();
            else
                Task.Run(() => Execute());
        }

        private void Execute()
        {
            WithEngine(Arguments.DatabasePath, Arguments.RequiredTags, engine =>
            {
                IAppAdapter appAdapter = GetAppAdapter(engine, Arguments.AppAdapter);
                if (Arguments.ConnectivityAdapter != null)
                    GetConnectivityAdapter(engine, null);
                if (Arguments.Operation == EngineOperation.Run)
                    RunJobs(engine, appAdapter);
                else
                    ResetJobs(engine, appAdapter, Arguments.Operation == EngineOperation.HardReset ? ResetType.Hard : ResetType.Soft);
                return true;
            });
        }

        private IEnumerable<IDataset> SelectDatasets(IEnumerable<IDataset> datasets)
        {
            return (datasets ?? Enumerable.Empty<IDataset>()).Where(d => Arguments.Dataset == null || d.Identifier == Arguments.Dataset).ToList();
        }

        private IConnectivityAdapter GetConnectivityAdapter(DataExchangeCoreEngine engine, string configuredId)
        {
            string id = Arguments.ConnectivityAdapter ?? configuredId;
            return engine.GetInitializedConnectivityAdapter(id)
                ?? throw new ArgumentException(string.Format("There is no connectivity adapter '{0}'.", id));
        }

        private void RunJobs(DataExchangeCoreEngine engine, IAppAdapter appAdapter)
        {
            SQLiteStorage storage = engine.GetService<SQLiteStorage>();
            if (Arguments.EngineType == EngineType.Backup)
            {
                IBackupAppService backup = appAdapter.GetService<IBackupAppService>();
                foreach (IDataset dataset in SelectDatasets(backup?.GetDatasets()))
                {
                    var job = new BackupJob(backup, GetConnectivityAdapter(engine, backup.GetConnectivityAdapter(dataset)), dataset);
                    RunRecorded(storage, appAdapter.Id, AdapterJobType.Backup, dataset, () => job.Run(), Arguments.TaskId);
                }
                return;
            }
            IDataSyncAppService dataSync = appAdapter.GetService<IDataSyncAppService>();
            foreach (IDataset dataset in SelectDatasets(dataSync?.GetDatasets()))
            {
                var job = new DataSyncJob(engine, dataSync, GetConnectivityAdapter(engine, dataSync.GetConnectivityAdapter(dataset)), dataset);
                RunRecorded(storage, appAdapter.Id, AdapterJobType.DataSync, dataset, () => job.Run(), Arguments.TaskId);
            }
        }

        /// <summary>
        /// Runs a job of a dataset under its task's mutex (the given task, else the standard task of
        /// the job), keeping its phase while it runs and then
        /// when it ran and whether it succeeded. A failure is kept and thrown on.
        /// </summary>
        public static void RunRecorded(SQLiteStorage storage, string appAdapterId, AdapterJobType jobType, IDataset dataset, Func<Task> job, Guid taskId = default(Guid))
        {
            string name = StandardJobNames.GetJobName(jobType, dataset.Identifier);
            var status = new JobStatus
            {
                TaskId = taskId != Guid.Empty ? taskId : new PersistentScheduledTask(appAdapterId, name, jobType, dataset.Identifier, null).Id,
                ProviderId = appAdapterId,
                Name = name,
                DatasetIdentifier = dataset.Identifier
            };
            PersistentTaskState before = storage.GetTaskStates(appAdapterId, null, status.TaskId).FirstOrDefault()?.JobState;
            if (before != null)
                status.JobState = before;
            using (PersistentTaskMutex mutex = PersistentTaskMutex.TryAcquire(storage, status.TaskId))
            {
                if (mutex == null)
                    throw new InvalidOperationException(string.Format("The job '{0}' is already running.", name));
                status.JobState.CurrentPhase = "Running";
                storage.SetTaskState(status);
                Trace.TraceInformation("{0} of {1} started.", name, appAdapterId);
                try
                {
                    job().GetAwaiter().GetResult();
                    status.JobState.LastRunSucceeded = true;
                    status.JobState.Message = null;
                    Trace.TraceInformation("{0} of {1} succeeded.", name, appAdapterId);
                }
                catch (Exception ex)
                {
                    status.JobState.LastRunSucceeded = false;
                    status.JobState.Message = ex.Message;
                    Trace.TraceError("{0} of {1} failed: {2}", name, appAdapterId, ex);
                    throw;
                }
                finally
                {
                    status.JobState.CurrentPhase = null;
                    status.JobState.LastRun = DateTime.Now;
                    storage.SetTaskState(status);
                }
            }
        }

        private void ResetJobs(DataExchangeCoreEngine engine, IAppAdapter appAdapter, ResetType resetType)
        {
            IDataSyncAppService dataSync = appAdapter.GetService<IDataSyncAppService>();
            if (dataSync == null)
                return;
            IObjectStore store = engine.GetService<IObjectStore>();
            var datasets = SelectDatasets(dataSync.GetDatasets()).ToList();
            foreach (IDataset dataset in DataSyncJob.GetRecordedDatasets(store, appAdapter.Id, Arguments.ConnectivityAdapter))
            {
                if ((Arguments.Dataset == null || dataset.Identifier == Arguments.Dataset) && !datasets.Any(d => d.Identifier == dataset.Identifier))
                    datasets.Add(dataset);
            }
            foreach (IDataset dataset in datasets)
            {
                IConnectivityAdapter connectivityAdapter = GetConnectivityAdapter(engine, Arguments.ConnectivityAdapter == null ? dataSync.GetConnectivityAdapter(dataset) : null);
                DataSyncJob.Reset(engine, dataSync, connectivityAdapter, dataset, resetType).GetAwaiter().GetResult();
                if (resetType == ResetType.Hard)
                    engine.GetService<SQLiteStorage>().DeleteTaskStates(appAdapter.Id, dataset.Identifier);
            }
        }

        private static IAppAdapter GetAppAdapter(DataExchangeCoreEngine engine, string id)
        {
            return engine.GetInitializedAppAdapter(id) ?? throw new ArgumentException(string.Format("There is no app adapter '{0}'.", id));
        }

        /// <summary>
        /// Runs the action on the engine running in this process over the storage at the path (or
        /// the current storage, for null), else on a new engine that is disposed afterwards.
        /// </summary>
        private static T WithEngine<T>(string databasePath, ICollection<string> requiredTags, Func<DataExchangeCoreEngine, T> action)
        {
            SQLiteStorage storage = SQLiteStorage.GetCurrent(databasePath);
            DataExchangeCoreEngine engine = DataExchangeCoreEngine.Active;
            if (engine != null && engine.GetService<SQLiteStorage>()?.DatabasePath == storage.DatabasePath)
                return action(engine);
            using (engine = new DataExchangeCoreEngine(new DataExchangeRealServiceProvider(storage), null, null, requiredTags?.Count > 0 ? requiredTags : null))
                return action(engine);
        }

        // The operations adapters and programs ask for.

        /// <summary>Syncs each dataset of the app adapter now, with the given connectivity adapter (null: the dataset's own).</summary>
        public static void RunDataSync(string appAdapterId, string connectivityAdapterId)
        {
            new EngineLauncher(EngineType.DataExchange, EngineOperation.Run, appAdapterId) { Arguments = { ConnectivityAdapter = connectivityAdapterId } }.Launch(true);
        }

        /// <summary>Clears the sync state of the app adapter's datasets with the connectivity adapter.</summary>
        public static void ResetDataSync(string appAdapterId, string connectivityAdapterId)
        {
            new EngineLauncher(EngineType.DataExchange, EngineOperation.Reset, appAdapterId) { Arguments = { ConnectivityAdapter = connectivityAdapterId } }.Launch(true);
        }

        /// <summary>The state of the app adapter's jobs (of one dataset when given), from the storage.</summary>
        public static AdapterStatus GetState(string appAdapterId, string datasetIdentifier = null)
        {
            return new AdapterStatus
            {
                AdapterId = appAdapterId,
                JobStatuses = SQLiteStorage.GetCurrent().GetTaskStates(appAdapterId, datasetIdentifier)
            };
        }

        /// <summary>The backups of a dataset in the connectivity adapter's store; empty when there is no such adapter.</summary>
        public static IList<BackupStatus> ListBackup(string appAdapterId, string connectivityAdapterId, string datasetIdentifier)
        {
            return WithEngine(null, null, engine =>
            {
                IConnectivityAdapter connectivityAdapter = engine.GetInitializedConnectivityAdapter(connectivityAdapterId);
                if (connectivityAdapter == null)
                    return (IList<BackupStatus>)new List<BackupStatus>();
                IDataset dataset = engine.GetInitializedAppAdapter(appAdapterId)?.GetService<IBackupAppService>()?.GetDatasets().FirstOrDefault(d => d.Identifier == datasetIdentifier)
                    ?? new DatasetReference { Identifier = datasetIdentifier };
                return BackupJob.List(connectivityAdapter, dataset).GetAwaiter().GetResult();
            });
        }

        /// <summary>Puts the items in the app adapter's local file queue for the dataset (storage at the path; null for the current one).</summary>
        public static void SetFileItems(string appAdapterId, string datasetIdentifier, IEnumerable<FileUploadItem> items, string databasePath)
        {
            new LocalFileQueue(appAdapterId, SQLiteStorage.GetCurrent(databasePath)).Add(datasetIdentifier, items);
        }

        /// <summary>The app adapter's configuration as JSON ("null" when it gives none).</summary>
        public static string GetAppAdapterConfigAsJson(string appAdapterId)
        {
            return WithEngine(null, null, engine => GetConfigAsJson(GetAppAdapter(engine, appAdapterId)));
        }

        /// <summary>The connectivity adapter's configuration as JSON ("null" when it gives none).</summary>
        public static string GetConnectivityAdapterConfigAsJson(string connectivityAdapterId)
        {
            return WithEngine(null, null, engine => GetConfigAsJson(engine.GetInitializedConnectivityAdapter(connectivityAdapterId)
                ?? throw new ArgumentException(string.Format("There is no connectivity adapter '{0}'.", connectivityAdapterId))));
        }

        private static string GetConfigAsJson(IAdapter adapter)
        {
            IJsonAdapterConfigurationProvider provider = AdapterConfigurationProviderLoader.GetJsonConfigurationProvider(adapter.GetType());
            return provider?.GetConfig(adapter) ?? "null";
        }
    }
}
