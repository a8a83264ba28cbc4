using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Threading.Tasks;

namespace TalvaLio.Model
{
    /// <summary>A plug-in the engine finds, initialises and asks for services.</summary>
    public interface IAdapter : IServiceProvider
    {
        string Id { get; }
        string Name { get; }
        string Description { get; }
        Image Logo { get; }
        void Initialise(IServiceProvider serviceProvider);
        void Uninitialise();
    }

    /// <summary>An adapter over an application's data (the source of data syncs and backups).</summary>
    public interface IAppAdapter : IAdapter, IPersistentScheduledTaskProvider
    {
        IEnumerable<IAppService> AppServices { get; }
        IEnumerable<IAutoUpdateProductDetails> AutoUpdateProducts { get; }
    }

    /// <summary>How far a reset of a connectivity adapter's sync state goes.</summary>
    public enum ResetType
    {
        Soft,
        Hard
    }

    /// <summary>An adapter over a store that data is uploaded to and verbs come from.</summary>
    public interface IConnectivityAdapter : IAdapter
    {
        Task<IDataSyncUploadContext> CreateUpload(DataContext context);
        Task<IDataSyncDownloadContext> CreateDownload(DataContext context);
        Task<IFileOperationContext> CreateFileOperation(IDataset dataset, string basePath);
        Task<IConnectivityManagementContext> CreateConnectivityManagement(DataContext context);
        Task Reset(DataContext context, ResetType resetType);
    }

    /// <summary>An adapter that only runs where the listed tags are asked for.</summary>
    public interface ITagged
    {
        IEnumerable<string> RequiredTags { get; }
    }

    [Flags]
    public enum AdapterCapabilities
    {
        None = 0,
        /// <summary>The app service applies verbs.</summary>
        VerbWriter = 1
    }

    /// <summary>A service of an app adapter (data sync, backup, files).</summary>
    public interface IAppService
    {
        string Id { get; }
        string Name { get; }
        string Description { get; }
        IAppAdapter AppAdapter { get; }
    }

    public interface IDataSyncAppService : IAppService
    {
        AdapterCapabilities Capabilities { get; }
        IDataSyncExtractor GetExtractor();
        IDataSyncVerbWriter GetVerbWriter();
        IEnumerable<IDataset> GetDatasets();
        /// <summary>The id of the connectivity adapter the dataset syncs with.</summary>
        string GetConnectivityAdapter(IDataset dataset);
    }

    /// <summary>A data-sync service that also uploads files.</summary>
    public interface IDataSyncAppServiceWithFileSync : IDataSyncAppService
    {
        IDataSyncFileExtractor GetFileExtractor();
    }

    public interface IDataSyncFileExtractor
    {
        IEnumerable<IFileQuery> GetFileQueries();
    }

    /// <summary>A local file to be put in a store, at StorePath/StoreFilename.</summary>
    public interface IFileItem
    {
        string LocalPath { get; }
        string StorePath { get; }
        string StoreFilename { get; }
    }

    /// <summary>Files of a dataset that a data sync uploads.</summary>
    public interface IFileQuery
    {
        string Name { get; }
        IEnumerable<IFileItem> GetFiles(IDataset dataset);
        /// <summary>Called once a file has been put in the store.</summary>
        void OnUploaded(IDataset dataset, IFileItem item);
    }

    /// <summary>Files of a dataset that the file service offers.</summary>
    public interface IFileStorage
    {
        string Name { get; }
        IEnumerable<IFileItem> GetFiles(IDataset dataset);
    }

    /// <summary>A queue of local files waiting for upload, per app adapter.</summary>
    public interface ILocalFileQueue
    {
        IFileStorage GetFileStorage();
        IFileQuery GetFileQuery();
    }

    public interface IFileAppService : IAppService
    {
        IEnumerable<IDataset> GetDatasets();
        IEnumerable<IFileStorage> GetFileStorage();
    }

    public interface IBackupAppService : IAppService
    {
        IBackupProcessor GetBackupProcessor();
        IEnumerable<IDataset> GetDatasets();
        string GetConnectivityAdapter(IDataset dataset);
        List<string> ToNotificationAddresses(IDataset dataset);
        List<string> CcNotificationAddresses(IDataset dataset);
    }

    public interface IBackupProcessor
    {
        IBackup CreateBackup(IDataset dataset);
    }

    /// <summary>One backup run: it makes the files, which are then put in the store.</summary>
    public interface IBackup
    {
        IList<string> FilesList { get; }
        bool Run(INotifyProgress progress, out string notificationText);
    }

    /// <summary>A backup whose local files are deleted once uploaded, when asked.</summary>
    public interface IBackupWithOptionalDeletion : IBackup
    {
        bool ShouldDeleteFiles { get; }
    }

    public interface IAutoUpdateProductDetails
    {
        string ProductName { get; }
        string ProductCode { get; }
        string KeyFilePath { get; }
        string Culture { get; }
    }

    public class AutoUpdateProductDetails : IAutoUpdateProductDetails
    {
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public string KeyFilePath { get; set; }
        public string Culture { get; set; }
    }

    /// <summary>Reads and writes an adapter's configuration as JSON.</summary>
    public interface IJsonAdapterConfigurationProvider
    {
        string GetConfig(IAdapter adapter);
        void SetConfig(IAdapter adapter, string configJson);
    }

    /// <summary>
    /// Exports the class as IJsonAdapterConfigurationProvider under the adapter type's full name,
    /// so the engine can find the provider of an adapter.
    /// </summary>
    public class JsonConfiguresAdapterAttribute : ExportAttribute
    {
        public JsonConfiguresAdapterAttribute(Type adapterType)
            : base(adapterType.FullName, typeof(IJsonAdapterConfigurationProvider))
        {
            AdapterType = adapterType;
        }

        public Type AdapterType { get; private set; }
    }
}
