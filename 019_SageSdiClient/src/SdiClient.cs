/*
 * Base for the service clients: it turns typed requests into JSON over an IHttpClient and turns
 * JSON answers back into typed results. Get, Post and Patch only choose the verb and hand the call
 * to DoHttp. DoHttp maps transport failures to SdiNoNetworkException and non-success statuses to
 * SdiApiException, whose message GetErrorResponse builds. Setting ApiKey writes it into the
 * client's headers, so every later request carries the new key. Dispose disposes the HTTP client,
 * including one passed in by the caller.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Sdi.Client.Properties;

namespace Sage.Sdi.Client
{
    /// <summary>
    /// Base of the SDI clients: holds the API key and the HTTP client, and sends JSON requests to
    /// the service, turning failures into SdiApiException / SdiNoNetworkException.
    /// </summary>
    public abstract class SdiClient : ISdiClient
    {
        private ApiKey _apiKey;

        /// <summary>
        /// Root address of the service: the "SdiServiceRoot" application setting, else the
        /// production address.
        /// </summary>
        public static string ServiceRoot { get; set; } =
            ConfigurationManager.AppSettings["SdiServiceRoot"] ?? SdiUrls.GetUrl(SdiEnvironment.Production);

        protected SdiClient(ApiKey apiKey, IHttpClient httpClient)
        {
            // HttpClient must be assigned before ApiKey, because the ApiKey setter writes to it. A
            // null client gives a new SdiHttpClient.
            HttpClient = httpClient ?? new SdiHttpClient();
            ApiKey = apiKey;
        }

        /// <summary>
        /// The API key sent as the x-apikey header of every request.
        /// </summary>
        public ApiKey ApiKey
        {
            get { return _apiKey; }
            set
            {
                _apiKey = value;
                // A null key passes null as the header value.
                HttpClient.SetHeader(SdiHeaders.XApiKey, value?.Key);
            }
        }

        protected IHttpClient HttpClient { get; private set; }

        protected Task<TResponse> Get<TResponse>(string url)
        {
            // A null request means DoHttp sends no body, so the content argument is null here.
            return DoHttp<object, TResponse>(null, content => HttpClient.GetAsync(url));
        }

        protected Task Post(string url)
        {
            return DoHttp<object, object>(null, content => HttpClient.PostAsync(url, content));
        }

        protected Task<TResponse> Post<TRequest, TResponse>(string url, TRequest request)
        {
            return DoHttp<TRequest, TResponse>(request, content => HttpClient.PostAsync(url, content));
        }

        protected Task<TResponse> Patch<TRequest, TResponse>(string url, TRequest request)
        {
            return DoHttp<TRequest, TResponse>(request, content => HttpClient.PatchAsync(url, content));
        }

        /// <summary>
        /// Serialises the request (if any) to JSON, sends it and reads the JSON answer.
        /// </summary>
        protected async Task<TResponse> DoHttp<TRequest, TResponse>(TRequest request, Func<HttpContent, Task<HttpResponseMessage>> send)
        {
            // With a null request no content is sent. Otherwise the request is sent as UTF-8 JSON
            // with the application/json content type.
            HttpContent content = request == null ? null
                : new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            try
            {
                response = await send(content);
            }
            catch (HttpRequestException)
            {
                // Only HttpRequestException is mapped; other failures, such as a timeout's
                // TaskCanceledException, propagate unchanged.
                throw new SdiNoNetworkException();
            }
            // The response is disposed on every path, after its body has been read.
            using (response)
            {
                string body = response.Content == null ? null : await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    throw new SdiApiException(GetErrorResponse(response, body));
                }
                // An empty or whitespace body gives default(TResponse), which is null for classes,
                // so callers must allow for null.
                if (string.IsNullOrWhiteSpace(body))
                {
                    return default(TResponse);
                }
                return JsonConvert.DeserializeObject<TResponse>(body);
            }
        }

        /// <summary>
        /// Reads "detail" and "instance" from a JSON object body. A body that is not JSON becomes
        /// the detail as is, and a JSON array leaves both null. For example, 404 with
        /// {"detail":"Not found","instance":"/files/7"} gives StatusCode "404" and a message built
        /// from "404", "Not found" and "/files/7".
        /// </summary>
        private static SdiErrorResponse GetErrorResponse(HttpResponseMessage response, string body)
        {
            string detail = null, instance = null;
            try
            {
                var problem = string.IsNullOrWhiteSpace(body) ? null : JToken.Parse(body) as JObject;
                detail = (string)problem?["detail"];
                instance = (string)problem?["instance"];
            }
            catch (JsonException)
            {
                detail = body;
            }
            var status = ((int)response.StatusCode).ToString();
            return new SdiErrorResponse
            {
                StatusCode = status,
                Message = string.Format(Resources.ErrorSdiApiResponseStatus, status, detail, instance)
            };
        }

        public void Dispose()
        {
            HttpClient.Dispose();
        }
    }
}
