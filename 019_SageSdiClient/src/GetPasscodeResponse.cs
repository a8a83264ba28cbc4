/*
 * The passcode lookup reply: developer and application details as untyped maps, which go unchanged
 * into a ConsentRequest.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class GetPasscodeResponse
    {
        [JsonProperty(PropertyName = "developer")]
        public Dictionary<string, object> Developer { get; set; }

        [JsonProperty(PropertyName = "application")]
        public Dictionary<string, object> Application { get; set; }
    }
}
