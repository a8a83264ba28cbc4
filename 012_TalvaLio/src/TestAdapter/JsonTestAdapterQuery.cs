using System.IO;
using Newtonsoft.Json;
using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestAdapter
{
    /// <summary>
    /// This class mimics the query definition json format.
    /// </summary>
    public class JsonTestAdapterQuery : JsonSQLiteDataQuery
    {
        // Unique to our test adapter
        [JsonProperty("filterStrings")]
        public string[] FilterStrings { get; set; }
        /// <summary>
        /// Hides the base LoadFrom so callers get this type, including FilterStrings.
        /// </summary>
        public new static JsonTestAdapterQuery LoadFrom(IDataSyncAppService adapter, Stream stream)
        {
            return JsonSQLiteDataQuery.LoadFrom<JsonTestAdapterQuery>(adapter, stream);
        }
    }
}
