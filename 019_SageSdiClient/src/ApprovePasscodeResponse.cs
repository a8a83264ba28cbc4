/*
 * The result of approving a passcode, with the integration id read from "integrationId".
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class ApprovePasscodeResponse
    {
        [JsonProperty(PropertyName = "integrationId")]
        public string IntegrationId { get; set; }
    }
}
