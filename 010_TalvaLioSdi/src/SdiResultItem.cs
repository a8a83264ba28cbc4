using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// One entry of a result file sent back to SDI for a processed verb.
    /// </summary>
    public class SdiResultItem
    {
        [JsonProperty("originatorIdentifier")]
        public string OriginatorIdentifier { get; set; }

        [JsonProperty("productIdentifier")]
        public string ProductIdentifier { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("failureReason", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> FailureReason { get; set; }
    }
}
