/*
 * Describes an upload: the target URL, the HTTP verb and headers to use, and the URLs that
 * complete or cancel it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class DataTrackingResponse
    {
        [JsonProperty(PropertyName = "uploadUrl")]
        public string UploadUrl { get; set; }

        [JsonProperty(PropertyName = "uploadHttpVerb")]
        public string UploadHttpVerb { get; set; }

        [JsonProperty(PropertyName = "uploadHttpHeaders")]
        public Dictionary<string, string> UploadHttpHeaders { get; set; }

        [JsonProperty(PropertyName = "completeUrl")]
        public string CompleteUrl { get; set; }

        /// <summary>
        /// The setter is internal, so code outside this assembly cannot assign the value, but
        /// Json.NET still sets it because the property carries JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName = "cancelUrl")]
        public string CancelUrl { get; internal set; }
    }
}
