/*
 * Abstracts the HTTP transport so clients send requests through an injectable implementation.
 * SdiSageAppClient builds its own messages and sends them via SendAsync. It is IDisposable, so
 * whoever owns it disposes it.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;

namespace Sage.Sdi.Client
{
    public interface IHttpClient : IDisposable
    {
        void SetHeader(string header, string value);

        Task<HttpResponseMessage> PutAsync(string trackingUrl, HttpContent content);

        Task<HttpResponseMessage> PostAsync(string uploadUrl, HttpContent content);

        Task<HttpResponseMessage> PatchAsync(string url, HttpContent content);

        Task<HttpResponseMessage> GetAsync(string url);

        Task<Stream> GetStreamAsync(string downloadUrl);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage uploadRequest);
    }
}
