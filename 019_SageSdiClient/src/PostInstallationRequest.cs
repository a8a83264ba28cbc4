using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class PostInstallationRequest
    {
        /// <summary>
        /// IgnoreDataMember marks Application and Provider as not part of the body under
        /// data-contract serialization; they carry no JsonProperty name.
        /// </summary>
        [IgnoreDataMember]
        public string Application { get; set; }

        [IgnoreDataMember]
        public string Provider { get; set; }

        /// <summary>
        /// A context for the installed application.
        /// </summary>
        [JsonProperty(PropertyName = "context")]
        public string Context { get; set; }

        /// <summary>
        /// Attributes for the installed application.
        /// </summary>
        [JsonProperty(PropertyName = "attributes")]
        public IDictionary<string, string> Attributes { get; set; }

        /// <summary>
        /// The App Installation secret used to validate the incoming call.
        /// </summary>
        [JsonProperty(PropertyName = "secret")]
        public string Secret { get; set; }

        /// <summary>
        /// Explicit JsonProperty names control the JSON keys for these members.
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }
    }
}
