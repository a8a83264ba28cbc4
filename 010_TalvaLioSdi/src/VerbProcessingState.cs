using TalvaLio.Model;
using Newtonsoft.Json;
using System;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Tracks the state of execution of verbs against a dataset.
    /// </summary>
    public class VerbProcessingState
    {
        /// <summary>
        /// Get or sets the unique Id of the entry.
        /// </summary>
        [JsonProperty("id")]
        public Guid Id { get; set; }
  
        /// <summary>
        /// Get or sets the request envelope that has been applied.
        /// </summary>
        [JsonProperty("envelope")]        
        public VerbEnvelope Request { get; set; }

        /// <summary>
        /// Get or sets the result envelope that has been applied.
        /// </summary>
        [JsonProperty("result")]
        public VerbResponse Response { get; set; }
    }
}
