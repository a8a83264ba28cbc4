/*
 * Loads JSON documents embedded as manifest resources in this assembly and turns them into typed
 * objects. The schema and seed-data helpers build each resource name from a fixed prefix plus the
 * name held in a DataSource.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using TalvaLio.Engine;

namespace TalvaLio.TestAdapter
{
    public static class AdapterCommon
    {
        public static TResult GetResource<TResult>(string resourceName)
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            // First throws if no resource name matches exactly, so a misspelled SchemaName or
            // SeedDataName fails here rather than returning null.
            var fullResourceName = asm.GetManifestResourceNames().First(r => r == resourceName);
            using (var stream = asm.GetManifestResourceStream(fullResourceName))
            using (var reader = new StreamReader(stream))
            using (var jreader = new Newtonsoft.Json.JsonTextReader(reader))
            {
                // Keeps date-like strings as plain strings instead of letting the reader turn them
                // into DateTime values.
                jreader.DateParseHandling = Newtonsoft.Json.DateParseHandling.None;
                var serializer = new Newtonsoft.Json.JsonSerializer();
                return serializer.Deserialize<TResult>(jreader);
            }
        }
        public static DbDefinition GetDbDefinition(DataSource datasetConfig)
        {
            return AdapterCommon.GetResource<DbDefinition>("TalvaLio.TestDataAdapter.DatabaseSchema." + datasetConfig.SchemaName);
        }
        public static SeedData GetSeedData(DataSource dataSourceConfig)
        {
            return AdapterCommon.GetResource<SeedData>("TalvaLio.TestDataAdapter.SeedDataSets." + dataSourceConfig.SeedDataName);
        }
    }
}
