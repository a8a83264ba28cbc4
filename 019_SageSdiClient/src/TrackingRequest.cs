/*
 * Request body that carries a tracking status string, serialized as "status".
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class TrackingRequest
    {
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
}
