/*
 * Extends the inherited domain, scope and integration id with an optional size, an optional
 * creation date, and URLs for downloading, tracking and uploading the file.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class File : IdentifierBase
    {
        /// <summary>
        /// Size and CreationDate are nullable, so they stay null when the JSON leaves them out.
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public long? Size { get; set; }

        [JsonProperty(PropertyName = "creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty(PropertyName = "downloadUrl")]
        public string DownloadUrl { get; set; }

        /// <summary>
        /// The C# names here differ from the JSON keys: DownloadTrackingUrl maps to "trackingUrl",
        /// and the two upload URLs below map to "completeUrl" and "cancelUrl".
        /// </summary>
        [JsonProperty(PropertyName = "trackingUrl")]
        public string DownloadTrackingUrl { get; set; }

        [JsonProperty(PropertyName = "uploadUrl")]
        public string UploadUrl { get; set; }

        [JsonProperty(PropertyName = "completeUrl")]
        public string UploadCompleteUrl { get; set; }

        [JsonProperty(PropertyName = "cancelUrl")]
        public string UploadCancelUrl { get; set; }
    }
}
