using System;
using System.IO;
using System.Threading.Tasks;
using TalvaLio.Model;

namespace TalvaLio.GraphExcelAPI
{
    /// <summary>
    /// An artefact in a store: the file Filename in the folder LinkType/LinkId/Type.
    /// </summary>
    public class ArtefactResourceSpecificationWithFilename
    {
        public ArtefactResourceSpecificationWithFilename(string linkType, string linkId, string type, string filename)
        {
            LinkType = linkType;
            LinkId = linkId;
            Type = type;
            Filename = filename;
        }

        public string LinkType { get; private set; }
        public string LinkId { get; private set; }
        public string Type { get; private set; }
        public string Filename { get; private set; }
        public string StorePath => LinkType + "/" + LinkId + "/" + Type;
    }

    /// <summary>
    /// Fetches artefacts from a connectivity adapter's store: the adapter given, or, for an app
    /// adapter, the connectivity adapter its services hand out (the engine's, for the running sync).
    /// </summary>
    public class FileResourceService
    {
        private readonly IAdapter _adapter;

        public FileResourceService(IAdapter adapter)
        {
            _adapter = adapter;
        }

        public async Task DownloadArtefactAsync(IDataset dataset, ArtefactResourceSpecificationWithFilename resource, string destinationPath)
        {
            IConnectivityAdapter store = _adapter as IConnectivityAdapter ?? _adapter.GetService<IConnectivityAdapter>();
            if (store == null)
                throw new InvalidOperationException(string.Format("No connectivity adapter holds the artefacts of '{0}'.", _adapter.Id));
            IFileOperationContext files = await store.CreateFileOperation(dataset, "");
            try
            {
                byte[] data = await files.GetFile(resource.StorePath, resource.Filename);
                File.WriteAllBytes(destinationPath, data);
            }
            finally
            {
                await files.DisposeAsync();
            }
        }
    }
}
