/*
 * Seed rows read from JSON, keyed by table name, with each row a column-to-value map.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalvaLio.TestAdapter
{
    public class SeedData
    {
        [JsonProperty("data")]
        public Dictionary<string, List<Dictionary<string,object>>> Data { get; set; }
    }
}
