/*
 * File operations against the service: list file identifiers, fetch a file's metadata, stream its
 * content, upload a data file, and post a state-tagged result to a tracking URL.
 */
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;

namespace Sage.Sdi.Client
{
    public interface ISdiFileClient : ISdiClient
    {
        Task<IEnumerable<IdentifierBase>> ListFiles();

        Task<File> GetFile(IdentifierBase fileIdentifier);

        Task<Stream> GetFileContent(File file);

        Task PostDataFile(IdentifierBase fileIdentifier, Stream content);

        Task PostResultFile(string trackingUrl, OperationState state, Stream content);
    }
}
