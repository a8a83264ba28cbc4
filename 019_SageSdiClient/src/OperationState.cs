/*
 * Result states for an operation; each member carries a JsonProperty name that is the same
 * lowercase text as the member itself.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Sage.Sdi.Client
{
    [DataContract]
    public enum OperationState
    {
        [JsonProperty(PropertyName = "accepted")]
        accepted,
        [JsonProperty(PropertyName = "failed")]
        failed,
        [JsonProperty(PropertyName = "badrequest")]
        badrequest,
        [JsonProperty(PropertyName = "processing")]
        processing
    };
}
