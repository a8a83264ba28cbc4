/*
 * Pairs a passcode with the developer and application details that a passcode lookup returned.
 * SdiPasscodeClient.SubmitPasscode fills it from a GetPasscodeResponse. Both detail maps are
 * untyped key/value dictionaries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class ConsentRequest
    {
        [JsonProperty(PropertyName = "passcode")]
        public Passcode Passcode { get; set; }

        [JsonProperty(PropertyName = "developer")]
        public Dictionary<string, object> Developer { get; set; }

        [JsonProperty(PropertyName = "application")]
        public Dictionary<string, object> Application { get; set; }
    }
}
