/*
 * Checks how the test app adapter's JSON configuration provider stores and refuses configuration,
 * and how embedded schema and seed data build a SQLite test database. The config tests write
 * through TestAppAdapterJsonConfigurationProvider, then read back from the adapter, its services
 * and the in-memory object store of the Company fixture. The database tests each use their own
 * temporary file and delete it in finally, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalvaLio.Model;
using TalvaLio.SQLite;
using TalvaLio.TestAdapter;
using Xunit;

namespace TalvaLio.TestDataAdapter.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// The identifier, name and path carry angle brackets, a control character and a pipe, and
        /// the stored DataSource must come back without them.
        /// </summary>
        private const string ConfigJson = "{\"dataSources\":[{\"identifier\":\"company<1>\",\"name\":\"Company\\u0007 1\",\"path\":\"/tmp/co|1\",\"useDataExchange\":true,\"useCloudBackup\":true}]}";

        [Fact]
        public void WhileRegistrationIsRefusedGetConfigIsNullAndNoDatasetIsOffered()
        {
            using (var company = new Company())
            {
                var provider = new TestAppAdapterJsonConfigurationProvider();
                provider.SetConfig(company.Adapter, ConfigJson);

                // Even after SetConfig, the adapter reports no config, and the provider serialises
                // that as the JSON literal null. The sync, backup and file services then offer no
                // datasets.
                Assert.Null(company.Adapter.GetConfig());
                Assert.Equal("null", provider.GetConfig(company.Adapter));
                Assert.Empty(company.DataSync.GetDatasets());
                Assert.Empty(company.Adapter.GetService<IBackupAppService>().GetDatasets());
                Assert.Empty(company.Adapter.GetService<IFileAppService>().GetDatasets());
            }
        }

        [Fact]
        public void SetConfigKeepsTheCleanedConfigWithItsStampAndRefusesOneWithoutDataSources()
        {
            using (var company = new Company())
            {
                var provider = new TestAppAdapterJsonConfigurationProvider();
                DateTime before = DateTime.Now;
                provider.SetConfig(company.Adapter, ConfigJson);

                // The saved config lives in the object store under the adapter name and the key
                // Config.
                Assert.True(company.Store.TryGetValue("TestAppAdapter", "Config", out Config saved));
                DataSource source = saved.DataSources.Single();
                Assert.Equal("company1", source.Identifier);
                Assert.Equal("Company 1", source.Name);
                Assert.Equal("/tmp/co1", source.Path);
                // LastModified is stamped when the config is saved, so it cannot be earlier than
                // the time taken just before the call.
                Assert.True(saved.LastModified >= before);

                // A config with no dataSources throws. The earlier stored config stays in place,
                // as its unchanged stamp shows.
                var refused = Assert.Throws<InvalidOperationException>(() => provider.SetConfig(company.Adapter, "{\"lastModified\":\"2020-01-01T00:00:00\"}"));
                Assert.StartsWith("Data Sources not specified.", refused.Message);
                Assert.True(company.Store.TryGetValue("TestAppAdapter", "Config", out Config kept));
                Assert.Equal(saved.LastModified, kept.LastModified);
            }
        }

        [Fact]
        public void EmbeddedSchemaAndSeedDataBuildTheTestDatabase()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            try
            {
                var dataset = new SQLiteDataset(file, "db1", "Db 1", "", file, "db1");
                var source = new DataSource { SchemaName = "dbSchema.json", SeedDataName = "dataset1.json" };
                // AdapterCommon resolves the embedded schema and seed data by name, then DbManager
                // creates the tables and inserts the seed rows.
                new DbManager().SetupDatabase(dataset, AdapterCommon.GetDbDefinition(source), AdapterCommon.GetSeedData(source));

                using (var connection = new DbManager().GetConnection(dataset))
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT name FROM contact WHERE id = '1'";
                    Assert.Equal("Alice Adams", command.ExecuteScalar());
                    command.CommandText = "SELECT COUNT(*) FROM [transaction]";
                    // SQLite gives COUNT as a long, hence 0L. The table name transaction is
                    // bracketed because it is an SQL keyword.
                    Assert.Equal(0L, command.ExecuteScalar());
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ATableNeedsNoKeyAndAnExistingDatabaseIsNotOverwritten()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            try
            {
                var dataset = new SQLiteDataset(file, "db1", "Db 1", "", file, "db1");
                var line = new FieldDefinition { DataType = "System.String" };
                // One table with one string field and no key must still be creatable.
                var schema = new DbDefinition { Tables = new Dictionary<string, TableDefinition> { ["log"] = new TableDefinition { Fields = new Dictionary<string, FieldDefinition> { ["line"] = line } } } };

                new DbManager().CreateDatabase(dataset, schema);
                // A second CreateDatabase on the same file throws instead of rebuilding the
                // database.
                Assert.Throws<ApplicationException>(() => new DbManager().CreateDatabase(dataset, schema));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
