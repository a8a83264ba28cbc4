using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace TalvaLio.Model
{
    /// <summary>A set of data an app adapter exchanges, such as one company.</summary>
    public interface IDataset
    {
        string Identifier { get; }
        string GlobalIdentifier { get; }
        string Name { get; }
        string Description { get; }
        string InstallLocation { get; }
        bool IsRoleEnabled { get; }
    }

    /// <summary>
    /// What a query or a connectivity context works on: the dataset, the query (when there is
    /// one) and the services of the run.
    /// </summary>
    public class DataContext
    {
        public DataContext(IServiceProvider serviceProvider, IDataset dataset, IDataQuery query = null)
        {
            ServiceProvider = serviceProvider;
            Dataset = dataset;
            Query = query;
        }

        public IServiceProvider ServiceProvider { get; private set; }
        public IDataset Dataset { get; private set; }
        public IDataQuery Query { get; private set; }
    }

    /// <summary>What a verb is applied with: the verb's id, type and user.</summary>
    public class VerbDataContext : DataContext
    {
        public VerbDataContext(IServiceProvider serviceProvider, IDataset dataset, IVerbType verbType, Guid verbId, string userId)
            : base(serviceProvider, dataset)
        {
            VerbType = verbType;
            VerbId = verbId;
            UserId = userId;
        }

        public IVerbType VerbType { get; private set; }
        public Guid VerbId { get; private set; }
        public string UserId { get; private set; }
        /// <summary>The id of the object the verb created, set by the verb.</summary>
        public string LastCreatedId { get; set; }
    }

    /// <summary>Takes the results of a data sync up to the connectivity adapter's store.</summary>
    public interface IDataSyncUploadContext : IDisposableAsync
    {
        Task UploadResults(IEnumerable<IResult> results);
        Task Complete();
    }

    /// <summary>Brings verbs (a JSON array of verb envelopes) down from the store.</summary>
    public interface IDataSyncDownloadContext : IDisposableAsync
    {
        Task<string> DownloadVerbs();
        Task<string> DownloadVerbs(string location);
    }

    /// <summary>Base class of upload contexts.</summary>
    public abstract class DataSyncUploadContext : IDataSyncUploadContext, ISupportsAsyncInitialisation
    {
        public Task Initialise(IServiceProvider serviceProvider) => OnInitialise(serviceProvider);
        public Task UploadResults(IEnumerable<IResult> results) => OnUploadResults(results);
        public Task Complete() => OnComplete();
        public Task DisposeAsync() => OnDisposeAsync();

        protected virtual Task OnInitialise(IServiceProvider serviceProvider) => Task.FromResult(false);
        protected abstract Task OnUploadResults(IEnumerable<IResult> results);
        protected virtual Task OnComplete() => Task.FromResult(false);
        protected virtual Task OnDisposeAsync() => Task.FromResult(false);
    }

    /// <summary>Base class of download contexts.</summary>
    public abstract class DataSyncDownloadContext : IDataSyncDownloadContext
    {
        public Task<string> DownloadVerbs() => OnDownloadVerbs();
        public Task<string> DownloadVerbs(string location) => OnDownloadVerbs(location);
        public Task DisposeAsync() => OnDisposeAsync();

        protected abstract Task<string> OnDownloadVerbs();
        protected abstract Task<string> OnDownloadVerbs(string source);
        protected virtual Task OnDisposeAsync() => Task.FromResult(false);
    }

    /// <summary>Direct management of the connectivity adapter's store.</summary>
    public interface IConnectivityManagementContext : IDisposableAsync
    {
    }

    /// <summary>A file or folder in a store.</summary>
    public interface IFileElement
    {
        string Name { get; }
        bool IsFolder { get; }
        long Size { get; }
        DateTime LastModified { get; }
    }

    /// <summary>A file or folder of the local file system as a store element.</summary>
    public class FileElement : IFileElement
    {
        public FileElement(FileSystemInfo info)
        {
            Name = info.Name;
            IsFolder = info is DirectoryInfo;
            Size = info is FileInfo file ? file.Length : 0;
            LastModified = info.LastWriteTimeUtc;
        }

        public string Name { get; private set; }
        public bool IsFolder { get; private set; }
        public long Size { get; private set; }
        public DateTime LastModified { get; private set; }
    }

    /// <summary>File operations on a connectivity adapter's store.</summary>
    public interface IFileOperationContext : IDisposableAsync
    {
        Task UploadFile(string localFilePath, string storeFilePath);
        Task<IList<IFileElement>> GetChildren(string storeFilePath);
        Task<byte[]> GetFile(string storeFilePath, string storeFileName);
    }

    /// <summary>Base class of file operation contexts.</summary>
    public abstract class FileOperationContext : IFileOperationContext
    {
        public Task UploadFile(string localFilePath, string storeFilePath) => OnUploadFile(localFilePath, storeFilePath);
        public Task<IList<IFileElement>> GetChildren(string storeFilePath) => OnGetChildren(storeFilePath);
        public Task<byte[]> GetFile(string storeFilePath, string storeFileName) => OnGetFile(storeFilePath, storeFileName);
        public Task DisposeAsync() => OnDisposeAsync();

        public abstract Task OnUploadFile(string localFilePath, string storeFilePath);
        protected abstract Task<IList<IFileElement>> OnGetChildren(string storeFilePath);
        protected abstract Task<byte[]> OnGetFile(string storeFilePath, string storeFileName);
        protected virtual Task OnDisposeAsync() => Task.FromResult(false);
    }
}
