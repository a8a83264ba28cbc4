/*
 * Abstract bases for app services, where each public member passes straight to a protected On...
 * hook that a derived class fills in. AppService keeps the owning app adapter, taken from the
 * constructor or replaced by Initialise, and uses it both to look up services and to stamp the
 * adapter's id on the scheduled tasks it builds. The data-sync and backup bases add helpers that
 * turn a dataset plus one or more schedules into persistent tasks. Backup processors keep their
 * service, and each Backup collects the paths of the files its run produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalvaLio.Model
{
    /// <summary>
    /// Base of the app services: names, the app adapter they belong to (set again by Initialise),
    /// its services, and the scheduled tasks they add.
    /// </summary>
    public abstract class AppService : IAppService
    {
        /// <summary>
        /// With this constructor AppAdapter stays null until Initialise is called; until then
        /// GetService returns null and CreateTask gives tasks a null adapter id.
        /// </summary>
        protected AppService()
        {
        }

        protected AppService(IAppAdapter appAdapter)
        {
            AppAdapter = appAdapter;
        }

        public IAppAdapter AppAdapter { get; private set; }
        public string Id => OnGetId();
        public string Name => OnGetName();
        public string Description => OnGetDescription();

        public void Initialise(IAppAdapter appAdapter)
        {
            // The adapter is set before OnInitialise runs, so the hook already sees the adapter
            // passed here, which replaces any adapter given to the constructor.
            AppAdapter = appAdapter;
            OnInitialise();
        }

        public void Uninitialise()
        {
            OnUninitialise();
        }

        public TService GetService<TService>() where TService : class
        {
            // The null-conditional call means a service with no adapter yet gets null instead of
            // an exception.
            return AppAdapter?.GetService<TService>();
        }

        public IEnumerable<IPersistentScheduledTask> GetPersistentScheduledTasks()
        {
            return OnGetPersistentScheduledTasks();
        }

        protected abstract string OnGetId();
        protected abstract string OnGetName();
        protected abstract string OnGetDescription();

        protected virtual void OnInitialise()
        {
        }

        protected virtual void OnUninitialise()
        {
        }

        protected virtual IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
        {
            return Enumerable.Empty<IPersistentScheduledTask>();
        }

        /// <summary>A task of this service's app adapter for a job on a dataset.</summary>
        protected IPersistentScheduledTask CreateTask(AdapterJobType jobType, IDataset dataset, PlatformTaskSchedule schedule, int index = 0)
        {
            // The dataset is dereferenced here, so a null dataset throws. The job name is built
            // from the job type and the dataset's identifier.
            string name = StandardJobNames.GetJobName(jobType, dataset.Identifier);
            // Index 0 keeps the plain job name, and any other index is appended after '#', so
            // several tasks of one job and dataset get distinct names (index 2 gives name#2).
            return new PersistentScheduledTask(AppAdapter?.Id, index == 0 ? name : name + "#" + index, jobType, dataset.Identifier, schedule);
        }
    }

    /// <summary>Base of the data-sync services: datasets, queries (extractor) and verbs (verb writer).</summary>
    public abstract class DataSyncAppService : AppService, IDataSyncAppService
    {
        protected DataSyncAppService(IAppAdapter appAdapter)
            : base(appAdapter)
        {
        }

        public AdapterCapabilities Capabilities => OnGetCapabilities();
        public IDataSyncExtractor GetExtractor() => OnGetExtractor();
        public IDataSyncVerbWriter GetVerbWriter() => OnGetVerbWriter();
        public IEnumerable<IDataset> GetDatasets() => OnGetDatasets();
        public string GetConnectivityAdapter(IDataset dataset) => OnGetConnectivityAdapter(dataset);

        /// <summary>
        /// By default a data-sync service declares no VerbWriter capability, and the next hooks
        /// return no verb writer.
        /// </summary>
        protected virtual AdapterCapabilities OnGetCapabilities() => AdapterCapabilities.None;
        protected abstract IDataSyncExtractor OnGetExtractor();
        protected virtual IDataSyncVerbWriter OnGetVerbWriter() => null;
        protected abstract IEnumerable<IDataset> OnGetDatasets();
        protected abstract string OnGetConnectivityAdapter(IDataset dataset);

        /// <summary>The task that syncs a dataset every interval, from start (or now).</summary>
        protected IPersistentScheduledTask GetDataRefreshTask(IDataset dataset, TimeSpan interval, DateTime? start)
        {
            // The schedule built here is always enabled; Start passes through unchanged, null
            // included.
            return CreateTask(AdapterJobType.DataSync, dataset, new PlatformTaskSchedule { Start = start, Interval = interval, Enabled = true });
        }
    }

    /// <summary>Base of the backup services.</summary>
    public abstract class BackupAppService : AppService, IBackupAppService
    {
        protected BackupAppService(IAppAdapter appAdapter)
            : base(appAdapter)
        {
        }

        public IBackupProcessor GetBackupProcessor() => OnGetBackupProcessor();
        public IEnumerable<IDataset> GetDatasets() => OnGetDatasets();
        public string GetConnectivityAdapter(IDataset dataset) => OnGetConnectivityAdapter(dataset);
        public List<string> ToNotificationAddresses(IDataset dataset) => OnToNotificationAddresses(dataset);
        public List<string> CcNotificationAddresses(IDataset dataset) => OnCcNotificationAddresses(dataset);

        protected abstract IBackupProcessor OnGetBackupProcessor();
        protected abstract IEnumerable<IDataset> OnGetDatasets();
        protected abstract string OnGetConnectivityAdapter(IDataset dataset);
        protected virtual List<string> OnToNotificationAddresses(IDataset dataset) => new List<string>();
        protected virtual List<string> OnCcNotificationAddresses(IDataset dataset) => new List<string>();

        /// <summary>One backup task per schedule of the dataset (none for a null list).</summary>
        protected IEnumerable<IPersistentScheduledTask> GetDataBackupTasks(IDataset dataset, PlatformTaskSchedule[] schedules)
        {
            // Select's index numbers the tasks in schedule order, so three schedules give name,
            // name#1 and name#2. ToList calls CreateTask for every schedule at once, not when the
            // result is enumerated.
            return (schedules ?? new PlatformTaskSchedule[0]).Select((schedule, index) => CreateTask(AdapterJobType.Backup, dataset, schedule, index)).ToList();
        }
    }

    /// <summary>Makes the backups of a backup service.</summary>
    public abstract class BackupProcessor : IBackupProcessor
    {
        protected BackupProcessor(IBackupAppService appService)
        {
            AppService = appService;
        }

        public IBackupAppService AppService { get; private set; }

        public abstract IBackup CreateBackup(IDataset dataset);
    }

    /// <summary>One backup run; the derived class makes the files and lists them in FilesList.</summary>
    public abstract class Backup : IBackup
    {
        protected Backup()
        {
        }

        /// <summary>
        /// Each Backup starts with its own empty list, which is never replaced; OnRun in the
        /// derived class adds the paths of the files it makes.
        /// </summary>
        public IList<string> FilesList { get; } = new List<string>();

        public bool Run(INotifyProgress progress, out string notificationText)
        {
            // Both the success flag and the notification text come straight from OnRun.
            return OnRun(progress, out notificationText);
        }

        protected abstract bool OnRun(INotifyProgress progress, out string NotificationText);
    }

    /// <summary>Base of the file services.</summary>
    public abstract class FileAppService : AppService, IFileAppService
    {
        /// <summary>
        /// File services only have the parameterless constructor, so their adapter comes solely
        /// from Initialise.
        /// </summary>
        protected FileAppService()
        {
        }

        public IEnumerable<IDataset> GetDatasets() => OnGetDatasets();
        public IEnumerable<IFileStorage> GetFileStorage() => OnGetFileStorage();

        protected abstract IEnumerable<IDataset> OnGetDatasets();
        protected abstract IEnumerable<IFileStorage> OnGetFileStorage();
    }
}
