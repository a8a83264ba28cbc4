/*
 * Shape of an embedded database schema document: a name and its table definitions keyed by table
 * name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalvaLio.TestAdapter
{
    public class DbDefinition
    {
        #region Public Properties
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("tables")]
        public Dictionary<string, TableDefinition> Tables { get; set; }
        #endregion
    }
}
