/*
 * The result counterpart of DataTrackingResponse: the URL, HTTP verb and headers for uploading a
 * result, and the URL that completes it. Unlike DataTrackingResponse, it has no cancel URL.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class ResultTrackingResponse
    {
        [JsonProperty(PropertyName = "uploadResultUrl")]
        public string UploadResultUrl { get; set; }

        [JsonProperty(PropertyName = "uploadResultHttpVerb")]
        public string UploadResultHttpVerb { get; set; }

        [JsonProperty(PropertyName = "uploadResultHttpHeaders")]
        public Dictionary<string, string> UploadResultHttpHeaders { get; set; }

        [JsonProperty(PropertyName = "completeResultUrl")]
        public string CompleteResultUrl { get; set; }
    }
}
