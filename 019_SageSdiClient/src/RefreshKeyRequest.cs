/*
 * Request body that pairs the initial API key with a secret, serialized as "initialApiKey" and
 * "secret".
 */
using Newtonsoft.Json;

namespace Sage.Sdi.Client
{
    public class RefreshKeyRequest
    {
        [JsonProperty(PropertyName = "initialApiKey")]
        public string InitialApiKey { get; set; }

        [JsonProperty(PropertyName = "secret")]
        public string Secret { get; set; }
    }
}
