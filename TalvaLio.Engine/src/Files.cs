using System.Collections.Generic;
using System.Linq;
using TalvaLio.Model;

namespace TalvaLio.Engine
{
    /// <summary>
    /// A local file queued for upload: it goes to the store as LinkType/LinkId/Type/StoreFilename.
    /// </summary>
    public class FileUploadItem : IFileItem
    {
        public FileUploadItem()
        {
        }

        public FileUploadItem(string id, string linkId, string linkType, string type, string storeFilename, string localPath, string conflictMode)
        {
            Id = id;
            LinkId = linkId;
            LinkType = linkType;
            Type = type;
            StoreFilename = storeFilename;
            LocalPath = localPath;
            ConflictMode = conflictMode;
        }

        public string Id { get; set; }
        public string LinkId { get; set; }
        public string LinkType { get; set; }
        public string Type { get; set; }
        public string StoreFilename { get; set; }
        public string LocalPath { get; set; }
        /// <summary>What to do when the store already holds the file, as chosen by the user.</summary>
        public string ConflictMode { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public string StorePath => LinkType + "/" + LinkId + "/" + Type;
    }

    /// <summary>
    /// The files of an app adapter waiting for upload, per dataset, kept in the storage's object
    /// store. The data sync puts them in the store and takes them off the queue.
    /// </summary>
    public class LocalFileQueue : ILocalFileQueue, IFileStorage, IFileQuery
    {
        private readonly string _appAdapterId;
        private readonly SQLiteStorage _storage;

        /// <summary>The queue of the app adapter in the current storage.</summary>
        public LocalFileQueue(string appAdapterId)
            : this(appAdapterId, null)
        {
        }

        public LocalFileQueue(string appAdapterId, SQLiteStorage storage)
        {
            _appAdapterId = appAdapterId;
            _storage = storage;
        }

        private SQLiteStorage Storage => _storage ?? SQLiteStorage.Current;
        private string Domain => "TalvaLio.Engine.LocalFileQueue/" + _appAdapterId;

        public string Name => "LocalFileQueue";

        public IFileStorage GetFileStorage() => this;
        public IFileQuery GetFileQuery() => this;

        public IEnumerable<IFileItem> GetFiles(IDataset dataset) => GetItems(dataset.Identifier);

        public List<FileUploadItem> GetItems(string datasetIdentifier)
        {
            if (Storage != null && Storage.TryGetValue(Domain, datasetIdentifier, out List<FileUploadItem> items))
                return items;
            return new List<FileUploadItem>();
        }

        /// <summary>Queues the items; an item with the id of one queued replaces it.</summary>
        public void Add(string datasetIdentifier, IEnumerable<FileUploadItem> items)
        {
            List<FileUploadItem> queued = GetItems(datasetIdentifier);
            foreach (FileUploadItem item in items)
            {
                queued.RemoveAll(q => q.Id == item.Id);
                queued.Add(item);
            }
            Storage.SetValue(Domain, datasetIdentifier, queued);
        }

        public void OnUploaded(IDataset dataset, IFileItem item)
        {
            List<FileUploadItem> queued = GetItems(dataset.Identifier);
            queued.RemoveAll(q => q.Id == (item as FileUploadItem)?.Id);
            Storage.SetValue(Domain, dataset.Identifier, queued.Count == 0 ? null : queued);
        }
    }
}
