/*
 * Adds the initial API key and the new secret, serialized as "initialApiKey" and "newSecret", to
 * the inherited post-installation fields.
 */
using Newtonsoft.Json;

namespace Sage.Sdi.Client
{
    public class ChangeSecretRequest : PostInstallationRequest
    {
        [JsonProperty(PropertyName = "initialApiKey")]
        public string InitialApiKey { get; set; }

        [JsonProperty(PropertyName = "newSecret")]
        public string NewSecret { get; set; }
    }
}
