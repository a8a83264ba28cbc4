/*
 * Describes one column as read from JSON: whether it is part of the primary key, its type name and
 * a length.
 */
using Newtonsoft.Json;

namespace TalvaLio.TestAdapter
{
    public class FieldDefinition
    {
        [JsonProperty("primaryKey")]
        public bool PrimaryKey { get; set; }

        [JsonProperty("dataType")]
        public string DataType { get; set; }

        [JsonProperty("length")]
        public int Length { get; set; }
    }
}
