/*
 * Calls the installation and API key endpoints of the service and returns ApiKeyResponse results.
 * Registration and secret changes build their own HttpRequestMessage inside a DoHttp callback so
 * they can add the x-application and x-provider headers. Key refresh goes through the base class's
 * Patch helper instead, so it adds no such headers here.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Sage.Sdi.Client.Properties;

namespace Sage.Sdi.Client
{
    public class SdiSageAppClient : SdiClient, ISdiSageAppClient
    {
        /// <summary>
        /// Both arguments default to null and are passed unchanged to the SdiClient constructor.
        /// </summary>
        public SdiSageAppClient(ApiKey apiKey = null, IHttpClient httpClient = null)
            : base(apiKey, httpClient)
        {
        }

        public async Task<ApiKeyResponse> RegisterInstallation(PostInstallationRequest request)
        {
            string url = UrlFactory.Installations();

            // DoHttp supplies the body as HttpContent; the callback wraps it in a POST to the
            // installations URL, adds the two identifying headers from the request and sends it
            // through the shared HttpClient.
            return await DoHttp<PostInstallationRequest, ApiKeyResponse>(request, async content =>
            {
                HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, url);
                message.Content = content;
                message.Headers.Add(SdiHeaders.XApplication, request.Application);
                message.Headers.Add(SdiHeaders.XProvider, request.Provider);
                return await HttpClient.SendAsync(message);
            });
        }

        public async Task<ApiKeyResponse> RefreshApiKey(RefreshKeyRequest request)
        {
            string url = UrlFactory.RefreshApiKey();

            // Uses the base Patch helper with the apikeys URL rather than building a message by
            // hand.
            return await Patch<RefreshKeyRequest, ApiKeyResponse>(url, request);
        }

        public async Task<ApiKeyResponse> UpdateSecret(ChangeSecretRequest request)
        {
            string url = UrlFactory.Installations();

            // Mirrors RegisterInstallation with the PATCH verb on the same installations URL,
            // carrying the application and provider headers from the change request.
            return await DoHttp<PostInstallationRequest, ApiKeyResponse>(request, async content =>
            {
                HttpRequestMessage message = new HttpRequestMessage(new HttpMethod("PATCH"), url);
                message.Content = content;
                message.Headers.Add(SdiHeaders.XApplication, request.Application);
                message.Headers.Add(SdiHeaders.XProvider, request.Provider);
                return await HttpClient.SendAsync(message);
            });
        }
    }
}
