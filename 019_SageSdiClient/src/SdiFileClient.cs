/*
 * Works on service files through the base class's JSON helpers. A data upload takes three calls:
 * posting the identifier returns a DataTrackingResponse, the stream is sent to its upload address
 * with its verb and headers, and then its complete address is posted. If the upload step fails,
 * the cancel address is posted when one is given, and the error is rethrown. A result upload PUTs
 * a status to the tracking address, then uploads and completes only where the answer gives
 * addresses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Sage.Sdi.Client
{
    /// <summary>
    /// Lists, downloads and uploads SDI files. An upload asks the file address for a tracking
    /// answer, sends the content where it says and then calls its complete (or cancel) address;
    /// a result goes the same way through the file's tracking address.
    /// </summary>
    public class SdiFileClient : SdiClient, ISdiFileClient
    {
        public SdiFileClient(ApiKey apiKey, IHttpClient httpClient = null) : base(apiKey, httpClient)
        {
        }

        public async Task<IEnumerable<IdentifierBase>> ListFiles()
        {
            var response = await Get<GetFilesResponse>(UrlFactory.GetFiles());
            // A missing answer or a missing file list gives an empty sequence instead of null.
            return response?.Files ?? Enumerable.Empty<IdentifierBase>();
        }

        public Task<File> GetFile(IdentifierBase fileIdentifier)
        {
            return Get<File>(WithIntegrationId(UrlFactory.GetFile(fileIdentifier), fileIdentifier));
        }

        public Task<Stream> GetFileContent(File file)
        {
            // The download goes straight to DownloadUrl and not through DoHttp, so failures
            // surface as HttpRequestException, not as Sdi exceptions.
            return HttpClient.GetStreamAsync(file.DownloadUrl);
        }

        public async Task PostDataFile(IdentifierBase fileIdentifier, Stream content)
        {
            var url = WithIntegrationId(UrlFactory.PostFile(fileIdentifier), fileIdentifier);
            var tracking = await Post<IdentifierBase, DataTrackingResponse>(url, fileIdentifier);
            try
            {
                await Upload(tracking.UploadUrl, tracking.UploadHttpVerb, tracking.UploadHttpHeaders, content);
            }
            catch
            {
                if (tracking.CancelUrl != null)
                {
                    await Post(tracking.CancelUrl);
                }
                // The upload's own exception is rethrown after the cancel call; the complete
                // address is not called.
                throw;
            }
            // Complete is posted only after the upload has succeeded.
            await Post(tracking.CompleteUrl);
        }

        public async Task PostResultFile(string trackingUrl, OperationState state, Stream content)
        {
            // The status is the enum member's name.
            var request = new TrackingRequest { Status = state.ToString() };
            // Sent as a PUT through DoHttp, so it gets the same JSON handling and error mapping as
            // the other calls.
            var tracking = await DoHttp<TrackingRequest, ResultTrackingResponse>(request, c => HttpClient.PutAsync(trackingUrl, c));
            if (tracking?.UploadResultUrl != null)
            {
                await Upload(tracking.UploadResultUrl, tracking.UploadResultHttpVerb, tracking.UploadResultHttpHeaders, content);
            }
            if (tracking?.CompleteResultUrl != null)
            {
                await Post(tracking.CompleteResultUrl);
            }
        }

        private Task Upload(string url, string verb, Dictionary<string, string> headers, Stream content)
        {
            // The verb defaults to PUT. The stream is wrapped as it is and read only when the
            // request is sent.
            var message = new HttpRequestMessage(new HttpMethod(verb ?? "PUT"), url) { Content = new StreamContent(content) };
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // Headers that the request refuses, such as content headers like Content-Type,
                    // are added to the content instead.
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    {
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            // The message already carries its content, so the content argument from DoHttp, which
            // is null here, is ignored.
            return DoHttp<object, object>(null, c => HttpClient.SendAsync(message));
        }

        private static string WithIntegrationId(string url, IdentifierBase fileIdentifier)
        {
            // For example, ".../files/5" with IntegrationId "a b" becomes
            // ".../files/5?integrationId=a%20b". The url must not already hold a query string.
            return string.IsNullOrEmpty(fileIdentifier.IntegrationId) ? url
                : url + "?integrationId=" + Uri.EscapeDataString(fileIdentifier.IntegrationId);
        }
    }
}
