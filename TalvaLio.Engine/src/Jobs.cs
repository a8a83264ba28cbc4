using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TalvaLio.Model;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Engine
{
    /// <summary>A dataset known only by what the engine recorded of it (for resets of datasets no longer configured).</summary>
    public class DatasetReference : IDataset
    {
        public string Identifier { get; set; }
        public string GlobalIdentifier { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string InstallLocation { get; set; }
        public bool IsRoleEnabled { get; set; }
    }

    /// <summary>
    /// One data sync of a dataset between an app adapter's data-sync service and a connectivity
    /// adapter: each query's rows (only what changed since the delta state kept in the store) go
    /// to the connectivity adapter's upload context; the dataset's queued files are put in its
    /// store; then the verbs of its download context are applied by the verb writer, waiting
    /// verbs are polled, and the results are uploaded.
    /// </summary>
    public class DataSyncJob
    {
        private const string SyncDomain = "TalvaLio.Engine.DataSync";

        private readonly IServiceProvider _services;
        private readonly IObjectStore _store;

        public DataSyncJob(IServiceProvider services, IDataSyncAppService appService, IConnectivityAdapter connectivityAdapter, IDataset dataset)
        {
            _services = services;
            _store = services.GetService<IObjectStore>();
            AppService = appService;
            ConnectivityAdapter = connectivityAdapter;
            Dataset = dataset;
        }

        public IDataSyncAppService AppService { get; private set; }
        public IConnectivityAdapter ConnectivityAdapter { get; private set; }
        public IDataset Dataset { get; private set; }

        /// <summary>What the run uploaded: the query results, the files and the verb results.</summary>
        public List<DataQueryResult> QueryResults { get; } = new List<DataQueryResult>();
        public List<IFileItem> UploadedFiles { get; } = new List<IFileItem>();
        public List<VerbResult> VerbResults { get; } = new List<VerbResult>();

        public static IEnumerable<IDataQuery> GetQueries(IDataSyncAppService appService, IDataset dataset)
        {
            IDataSyncExtractor extractor = appService.GetExtractor();
            if (extractor == null)
                return Enumerable.Empty<IDataQuery>();
            return (extractor as IDataSyncExtractorForDataset)?.GetQueries(dataset) ?? extractor.GetQueries();
        }

        public async Task Run()
        {
            RecordDataset(_store, AppService.AppAdapter.Id, ConnectivityAdapter.Id, Dataset);
            var engine = _services as DataExchangeCoreEngine;
            IConnectivityAdapter before = engine?.CurrentConnectivityAdapter;
            if (engine != null)
                engine.CurrentConnectivityAdapter = ConnectivityAdapter;
            try
            {
                foreach (IDataQuery query in GetQueries(AppService, Dataset).ToList())
                    await UploadQuery(query);
                await UploadFiles();
                await ExchangeVerbs();
            }
            finally
            {
                if (engine != null)
                    engine.CurrentConnectivityAdapter = before;
            }
        }

        private async Task UploadQuery(IDataQuery query)
        {
            var context = new DataContext(_services, Dataset, query);
            QueryDeltaState stateBefore = query.Capabilities.HasFlag(DataQueryCapabilities.SupportsDelta)
                ? QueryDeltaState.Get(_store, Dataset.Identifier, query.Name) : null;
            DataQueryResult result = DataQueryResult.Read(query, context, stateBefore);
            IDataSyncUploadContext upload = await CreateUpload(context);
            try
            {
                await upload.UploadResults(new IResult[] { result });
                await upload.Complete();
            }
            finally
            {
                await upload.DisposeAsync();
            }
            if (!result.IsUploadCancelled && result.StateAfter != null)
                QueryDeltaState.Set(_store, Dataset.Identifier, query.Name, result.StateAfter);
            QueryResults.Add(result);
        }

        private async Task<IDataSyncUploadContext> CreateUpload(DataContext context)
        {
            IDataSyncUploadContext upload = await ConnectivityAdapter.CreateUpload(context);
            if (upload is ISupportsAsyncInitialisation initialisable)
                await initialisable.Initialise(_services);
            return upload;
        }

        private async Task UploadFiles()
        {
            IDataSyncFileExtractor extractor = (AppService as IDataSyncAppServiceWithFileSync)?.GetFileExtractor();
            if (extractor == null)
                return;
            foreach (IFileQuery query in extractor.GetFileQueries())
            {
                foreach (IFileItem item in query.GetFiles(Dataset).ToList())
                {
                    // The item's store path is the base of its file operation, so the store makes the folder.
                    IFileOperationContext files = await ConnectivityAdapter.CreateFileOperation(Dataset, item.StorePath ?? "");
                    string name;
                    try
                    {
                        name = await GetStoreFilename(files, item);
                        if (name != null)
                            await files.UploadFile(item.LocalPath, name);
                    }
                    finally
                    {
                        await files.DisposeAsync();
                    }
                    query.OnUploaded(Dataset, item);
                    if (name != null)
                        UploadedFiles.Add(item);
                }
            }
        }

        /// <summary>
        /// The name a queued file is put in the store under, by its conflict mode when the store
        /// already holds a file of its name: Skip gives null (the store's file stays), Rename the
        /// first free "name (n).ext"; otherwise (Replace) the store's file is replaced.
        /// </summary>
        private static async Task<string> GetStoreFilename(IFileOperationContext files, IFileItem item)
        {
            string mode = (item as FileUploadItem)?.ConflictMode, name = item.StoreFilename;
            if (mode != "Skip" && mode != "Rename")
                return name;
            var names = new HashSet<string>((await files.GetChildren("")).Select(e => e.Name), StringComparer.OrdinalIgnoreCase);
            for (int n = 1; names.Contains(name); n++)
            {
                if (mode == "Skip")
                    return null;
                name = string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(item.StoreFilename), n, Path.GetExtension(item.StoreFilename));
            }
            return name;
        }

        private string PendingKey => "pendingVerbs/" + ConnectivityAdapter.Id;

        private async Task ExchangeVerbs()
        {
            IDataSyncVerbWriter writer = AppService.GetVerbWriter();
            if (writer == null)
                return;
            var context = new DataContext(_services, Dataset);
            IDataSyncDownloadContext download = await ConnectivityAdapter.CreateDownload(context);
            string json;
            try
            {
                json = download == null ? null : await download.DownloadVerbs();
            }
            finally
            {
                if (download != null)
                    await download.DisposeAsync();
            }

            if (!_store.TryGetValue(SyncDomain + "/" + Dataset.Identifier, PendingKey, out List<VerbEnvelope> pending))
                pending = new List<VerbEnvelope>();
            var stillPending = new List<VerbEnvelope>();
            foreach (VerbEnvelope envelope in pending)
            {
                VerbResult state = writer.GetVerbState(envelope, Dataset, _services);
                if (state.State == VerbState.Unknown || state.State == VerbState.Waiting || state.State == VerbState.Accepted)
                    stillPending.Add(envelope);
                else
                    VerbResults.Add(state);
            }

            foreach (VerbEnvelope envelope in ParseVerbs(json))
            {
                VerbResult result = writer.ApplyVerb(envelope, Dataset, _services);
                if (result.State == VerbState.Waiting)
                    stillPending.Add(envelope);
                VerbResults.Add(result);
            }
            _store.SetValue(SyncDomain + "/" + Dataset.Identifier, PendingKey, stillPending.Count == 0 ? null : stillPending);

            if (VerbResults.Count == 0)
                return;
            IDataSyncUploadContext upload = await CreateUpload(context);
            try
            {
                await upload.UploadResults(VerbResults.Cast<IResult>().ToList());
                await upload.Complete();
            }
            finally
            {
                await upload.DisposeAsync();
            }
        }

        /// <summary>The verb envelopes of a downloaded JSON array; empty text gives none.</summary>
        public static List<VerbEnvelope> ParseVerbs(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return new List<VerbEnvelope>();
            return JArray.Parse(json).ToObject<List<VerbEnvelope>>();
        }

        /// <summary>Remembers that a dataset was synced with the adapters, so a reset can find it later.</summary>
        internal static void RecordDataset(IObjectStore store, string appAdapterId, string connectivityAdapterId, IDataset dataset)
        {
            List<DatasetReference> known = GetRecordedDatasets(store, appAdapterId, connectivityAdapterId);
            if (known.Any(d => d.Identifier == dataset.Identifier))
                return;
            known.Add(new DatasetReference { Identifier = dataset.Identifier, GlobalIdentifier = dataset.GlobalIdentifier, Name = dataset.Name });
            store.SetValue(SyncDomain, RecordKey(appAdapterId, connectivityAdapterId), known);
        }

        internal static List<DatasetReference> GetRecordedDatasets(IObjectStore store, string appAdapterId, string connectivityAdapterId)
        {
            return store.TryGetValue(SyncDomain, RecordKey(appAdapterId, connectivityAdapterId), out List<DatasetReference> known) ? known : new List<DatasetReference>();
        }

        private static string RecordKey(string appAdapterId, string connectivityAdapterId) => (appAdapterId + "|" + connectivityAdapterId).ToUpperInvariant();

        /// <summary>
        /// Clears the sync state of a dataset: the delta state of each query and what the
        /// connectivity adapter keeps of it, so the next sync uploads everything again. A hard reset
        /// also forgets the waiting verbs and everything else the store holds for the dataset.
        /// </summary>
        public static async Task Reset(IServiceProvider services, IDataSyncAppService appService, IConnectivityAdapter connectivityAdapter, IDataset dataset, ResetType resetType)
        {
            IObjectStore store = services.GetService<IObjectStore>();
            foreach (IDataQuery query in GetQueries(appService, dataset).ToList())
            {
                QueryDeltaState.Set(store, dataset.Identifier, query.Name, null);
                await connectivityAdapter.Reset(new DataContext(services, dataset, query), resetType);
            }
            if (resetType == ResetType.Hard)
            {
                var storage = services.GetService<SQLiteStorage>();
                storage?.DeleteDomain(dataset.Identifier);
                storage?.DeleteDomain(SyncDomain + "/" + dataset.Identifier);
            }
        }
    }

    /// <summary>
    /// One backup of a dataset: the app adapter's backup is made and its files are put in the
    /// connectivity adapter's store under Backups/dataset/time; a backup that asks for it has its
    /// local files deleted once uploaded.
    /// </summary>
    public class BackupJob
    {
        public const string BackupFolder = "Backups";

        public BackupJob(IBackupAppService appService, IConnectivityAdapter connectivityAdapter, IDataset dataset)
        {
            AppService = appService;
            ConnectivityAdapter = connectivityAdapter;
            Dataset = dataset;
        }

        public IBackupAppService AppService { get; private set; }
        public IConnectivityAdapter ConnectivityAdapter { get; private set; }
        public IDataset Dataset { get; private set; }
        public string NotificationText { get; private set; }

        public static string GetBasePath(IDataset dataset) => BackupFolder + "/" + dataset.Identifier;

        public async Task Run()
        {
            IBackup backup = AppService.GetBackupProcessor().CreateBackup(Dataset);
            if (!backup.Run(null, out string notificationText))
                throw new InvalidOperationException(string.Format("The backup of '{0}' failed. {1}", Dataset.Identifier, notificationText));
            NotificationText = notificationText;
            if (backup.FilesList.Count == 0)
                return;
            bool delete = (backup as IBackupWithOptionalDeletion)?.ShouldDeleteFiles == true;
            IFileOperationContext store = await ConnectivityAdapter.CreateFileOperation(Dataset, GetBasePath(Dataset) + "/" + DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            try
            {
                foreach (string file in backup.FilesList)
                {
                    await store.UploadFile(file, Path.GetFileName(file));
                    if (delete)
                        File.Delete(file);
                }
            }
            finally
            {
                await store.DisposeAsync();
            }
        }

        /// <summary>The backups in the store for the dataset, each with its files.</summary>
        public static async Task<IList<BackupStatus>> List(IConnectivityAdapter connectivityAdapter, IDataset dataset)
        {
            var list = new List<BackupStatus>();
            IFileOperationContext store = await connectivityAdapter.CreateFileOperation(dataset, GetBasePath(dataset));
            try
            {
                foreach (IFileElement folder in (await store.GetChildren("")).Where(e => e.IsFolder).OrderBy(e => e.Name, StringComparer.Ordinal))
                {
                    list.Add(new BackupStatus
                    {
                        Name = folder.Name,
                        Created = folder.LastModified,
                        Files = (await store.GetChildren(folder.Name)).Where(e => !e.IsFolder).Select(e => e.Name).ToList()
                    });
                }
            }
            finally
            {
                await store.DisposeAsync();
            }
            return list;
        }
    }

    /// <summary>A backup in a store and its files.</summary>
    public class BackupStatus
    {
        public string Name { get; set; }
        public DateTime Created { get; set; }
        public IList<string> Files { get; set; } = new List<string>();
    }
}
