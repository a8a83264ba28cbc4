/*
 * Passes each call to a single System.Net.Http.HttpClient; values set through SetHeader go into
 * its default headers and so are sent with every request.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Sage.Sdi.Client
{
    /// <summary>
    /// IHttpClient over System.Net.Http.HttpClient.
    /// </summary>
    public class SdiHttpClient : IHttpClient
    {
        private readonly HttpClient _client = new HttpClient();

        public void SetHeader(string header, string value)
        {
            // The old value is removed first, so setting a header replaces it instead of adding a
            // second value; a null value leaves the header absent.
            _client.DefaultRequestHeaders.Remove(header);
            if (value != null)
            {
                _client.DefaultRequestHeaders.TryAddWithoutValidation(header, value);
            }
        }

        public Task<HttpResponseMessage> PutAsync(string trackingUrl, HttpContent content)
        {
            return _client.PutAsync(trackingUrl, content);
        }

        public Task<HttpResponseMessage> PostAsync(string uploadUrl, HttpContent content)
        {
            return _client.PostAsync(uploadUrl, content);
        }

        public Task<HttpResponseMessage> PatchAsync(string url, HttpContent content)
        {
            // PATCH is sent as a request message with an explicit method, carrying the given
            // content.
            return _client.SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = content });
        }

        public Task<HttpResponseMessage> GetAsync(string url)
        {
            return _client.GetAsync(url);
        }

        public Task<Stream> GetStreamAsync(string downloadUrl)
        {
            return _client.GetStreamAsync(downloadUrl);
        }

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage uploadRequest)
        {
            return _client.SendAsync(uploadRequest);
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
