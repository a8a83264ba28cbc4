using System;
using System.Collections.Generic;
using System.Linq;
using TalvaLio.Model;
using Newtonsoft.Json;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Tracks progress of executing asynchronous verbs for a file.
    /// </summary>
    /// <remarks>
    /// A file query is split into multiple equal sized files.
    /// Each file contains multiple verben entries. Each verb entry has a unique Guid. The files are uploaded
    /// but nothing is known about the progress of the actual execution of the verb.
    /// This instance tracks each verb entry by storing its Guid and the envelope sent to the Sdi-Integration-API.
    /// Once all verb entries have had a result stored against them, a result file of all the entries is uploaded.
    /// </remarks>
    public class FileProcessingState
    {
        /// <summary>
        /// Get the verb states.
        /// </summary>
        [JsonProperty("verbStates")]
        public Dictionary<Guid, VerbProcessingState> VerbStates { get; set; } = new Dictionary<Guid, VerbProcessingState>();

        /// <summary>
        /// Parameterless constructor for JSON deserialization; Dataset stays null until Get assigns
        /// it.
        /// </summary>
        public FileProcessingState() { }
        /// <summary>
        /// Domain, scope and integration id together form the store key, so they must be set before
        /// Save or Delete.
        /// </summary>
        public FileProcessingState(IDataset dataset, string domain, string scope, string integrationId)
        {
            Dataset = dataset;
            Domain = domain;
            Scope = scope;
            IntegrationId = integrationId;
        }

        /// <summary>
        /// Gets the tracking id (guid) of the processing state.
        /// </summary>
        /// <remarks>
        /// A value is automatically assigned the first time that the instance is saved.
        /// </remarks>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets the dataset being processed.
        /// </summary>
        /// <remarks>
        /// This value is not serialized but is used when persisting the instance.
        /// </remarks>
        [JsonIgnore]
        public IDataset Dataset { get; set; }

        /// <summary>
        /// Gets the domain of the file being processed.
        /// </summary>
        [JsonProperty("domain")]
        public string Domain { get; set; }

        /// <summary>
        /// Gets the scope of the file being processed.
        /// </summary>
        [JsonProperty("scope")]
        public string Scope { get; set; }

        /// <summary>
        /// Gets the integration id of the file being processed.
        /// </summary>
        [JsonProperty("integrationId")]
        public string IntegrationId { get; set; }

        /// <summary>
        /// Gets the href of the file state
        /// </summary>
        [JsonProperty("trackingUrl")]
        public string TrackingUrl { get; internal set; } // externally set

        /// <summary>
        /// Get if the verb file is not able to be parsed.
        /// </summary>
        [JsonProperty("isInvalid")]
        public bool IsInvalid { get; set; }

        /// <summary>
        /// Gets whether processing has completed for the file.
        /// </summary>
        /// <remarks>
        /// Each verb entry within a file must have a corresponding result entry before processing completion.
        /// </remarks>
        [JsonIgnore]
        public bool IsComplete
        {
            get
            {
                // An unparseable file counts as complete so it can still be reported and removed.
                if (IsInvalid)
                    return true;

                // An empty VerbStates map counts as complete, since Any over no entries is false.
                return !VerbStates.Any(pair => pair.Value.Response == null);
            }
        }

        /// <summary>
        /// Get the file processing state for the a specific dataset, domain, scope and integration id.
        /// </summary>
        /// <param name="store"></param>
        /// <param name="dataset"></param>
        /// <param name="domain"></param>
        /// <param name="scope"></param>
        /// <param name="integrationId"></param>
        /// <returns></returns>
        public static FileProcessingState Get(IObjectStore store, IDataset dataset, string domain, string scope, string integrationId)
        {
            // The dataset is not serialized, so it is reattached here; Save and Delete need it to
            // build the store domain.
            if (store.TryGetValue(GetDomain(dataset), GetKey(domain, scope, integrationId), out FileProcessingState value)) {
                value.Dataset = dataset;
                return value;
            }
            return null;
        }
        /// <summary>
        /// Saves the processing state.
        /// </summary>
        /// <param name="store">Object store responsible for persisting the state.</param>
        public void Save(IObjectStore store)
        {
            // The id is assigned only once, so later saves keep the same tracking id.
            if (string.IsNullOrEmpty(Id)) {
                Id = Guid.NewGuid().ToString();
            }
            store.SetValue(GetDomain(Dataset), GetKey(Domain, Scope, IntegrationId), this);
        }

        public void Delete(IObjectStore store)
        {
            // Writing null under the same key is how the state is removed from the store.
            store.SetValue<FileProcessingState>(GetDomain(Dataset), GetKey(Domain, Scope, IntegrationId), null);
        }
        private static string GetDomain(IDataset dataset)
        {
            // Each dataset has its own store domain, so equal keys in different datasets do not
            // collide.
            return dataset.Identifier;
        }
        private static string GetKey(string domain, string scope, string integrationId)
        {
            // For example domain "d", scope "s" and integration id "i" give
            // "FileProcessingState.d.s.i". A null part becomes an empty segment.
            return $"FileProcessingState.{domain}.{scope}.{integrationId}";
        }
    }
}
