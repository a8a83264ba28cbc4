/*
 * Holds the API key that a response returns, read from the "apikey" property.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class ApiKeyResponse
    {
        [JsonProperty(PropertyName = "apikey")]
        public string ApiKey { get; set; }
    }
}
