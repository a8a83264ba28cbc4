/*
 * Lists files under "files" as IdentifierBase entries, so the element type declares no File-only
 * fields such as size.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class GetFilesResponse
    {
        [JsonProperty(PropertyName = "files")]
        public List<IdentifierBase> Files { get; set; }
    }
}
