/*
 * A table's columns as read from JSON, keyed by column name, each with its FieldDefinition.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalvaLio.TestAdapter
{
    public class TableDefinition
    {
        [JsonProperty("fields")]
        public Dictionary<string, FieldDefinition> Fields { get; set; }
    }
}
