/*
 * Holds the domain, scope and integration id that identify an item; File extends this type and
 * GetFilesResponse lists it.
 */
using Newtonsoft.Json;

namespace Sage.Sdi.Client
{
    public class IdentifierBase
    {
        [JsonProperty(PropertyName = "domain")]
        public string Domain { get; set; }

        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; set; }

        [JsonProperty(PropertyName = "integrationId")]
        public string IntegrationId { get; set; }

        /// <summary>
        /// Overwrites all three identifier fields with those of other; a null other throws
        /// NullReferenceException.
        /// </summary>
        public void CopyIdentifierFrom(IdentifierBase other)
        {
            Domain = other.Domain;
            Scope = other.Scope;
            IntegrationId = other.IntegrationId;            
        }
    }
}
