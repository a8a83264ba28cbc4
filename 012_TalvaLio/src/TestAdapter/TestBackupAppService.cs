/*
 * Backup service for the test adapter. It turns the stored config, narrowed to this computer, into
 * datasets, notification addresses, connectivity adapter names and scheduled backup tasks. It
 * hands backups to a TestBackupProcessor created in the constructor. Only data sources that have a
 * name and have useCloudBackup set become datasets. InitialiseDatasets, called after each config
 * save, creates and seeds the SQLite database for any dataset whose path is missing.
 */
using System.Collections.Generic;
using System.Linq;
using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestAdapter
{
    public class TestBackupAppService : BackupAppService
    {
        TestBackupProcessor BackupProcesor { get; set; }

        protected override string OnGetId()
        {
            return "TalvaLio.TestBackupAppService";
        }

        protected override string OnGetName()
        {
            return "Test Backup Adapter";
        }

        protected override string OnGetDescription()
        {
           return "SQLite-based backup service for testing SydeMex.";
        }

        protected TestAppAdapter MyAppAdapter
        {
            get { return (TestAppAdapter)this.AppAdapter; }
        }

        protected override IBackupProcessor OnGetBackupProcessor()
        {
            return this.BackupProcesor;
        }

        /// <summary>
        /// Always filtered to this computer, so every lookup in this class sees only local data
        /// sources.
        /// </summary>
        internal Config GetConfig()
        {
            return this.MyAppAdapter.GetConfig(thisComputerOnly:true);
        }

        public TestBackupAppService(TestAppAdapter appAdapter)
            : base(appAdapter)
        {
            this.BackupProcesor = new TestBackupProcessor(this);
        }

        /// <summary>
        /// First throws InvalidOperationException when no source has the dataset's identifier; a
        /// null address list becomes an empty one.
        /// </summary>
        protected override List<string> OnToNotificationAddresses(IDataset dataset)
        {
            return GetConfig().DataSources.First(ds => ds.Identifier == dataset.Identifier).ToNotificationAddresses ?? new List<string>();
        }

        protected override List<string> OnCcNotificationAddresses(IDataset dataset)
        {
            return GetConfig().DataSources.First(ds => ds.Identifier == dataset.Identifier).CcNotificationAddresses ?? new List<string>();
        }

        /// <summary>
        /// Returns an empty list when there is no config, and skips sources that have no name or do
        /// not use cloud backup.
        /// </summary>
        protected override IEnumerable<IDataset> OnGetDatasets()
        {
            var datasets = new List<IDataset>();
            var config = this.GetConfig();

            if (config != null)
            {
                foreach (var dataSource in config.DataSources)
                {

                    if (!string.IsNullOrEmpty(dataSource.Name))
                    {
                        if (dataSource.useCloudBackup)
                        {
                            var dataset = TestAppAdapter.GetDataset(dataSource);

                            datasets.Add(dataset);
                        }
                    }
                }
            }
            
            return datasets;
        }

        protected override string OnGetConnectivityAdapter(IDataset dataset)
        {
            return this.GetConfig().DataSources.First(ds => ds.Identifier == dataset.Identifier).CloudBackupConnectivityAdapter;
        }

        /// <summary>
        /// Each dataset's source, found by identifier, supplies its ScheduledBackups, which become
        /// backup tasks added after the base tasks.
        /// </summary>
        protected override IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
        {
            var tasks = new List<IPersistentScheduledTask>();

            tasks.AddRange(base.OnGetPersistentScheduledTasks());

            var config = GetConfig();

            foreach (var dataset in GetDatasets())
            {
                var dataSourceConfig = config.DataSources.FirstOrDefault(x => x.Identifier == dataset.Identifier);

                tasks.AddRange(GetDataBackupTasks(dataset, dataSourceConfig.ScheduledBackups));
            }

            return tasks;
        }

        /// <summary>
        /// Only datasets with nothing at their path are built, so existing databases and their data
        /// are left untouched. The foreach casts each dataset to SQLiteDataset and throws if one is
        /// of another type. Schema and seed data come from the matching source through
        /// AdapterCommon.
        /// </summary>
        internal void InitialiseDatasets()
        {
            var dbManager = new DbManager();

            foreach (SQLiteDataset dataset in GetDatasets())
            {
                if (!dbManager.DatabaseExists(dataset))
                {
                    var dataSourceConfig = GetDataSourceConfig(dataset);
                    
                    var schema = AdapterCommon.GetDbDefinition(dataSourceConfig);
                    var data = AdapterCommon.GetSeedData(dataSourceConfig);

                    dbManager.SetupDatabase(dataset, schema, data);
                }
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when no local source has this identifier.
        /// </summary>
        private DataSource GetDataSourceConfig(SQLiteDataset dataset)
        {
            return GetConfig().DataSources.First(x => x.Identifier == dataset.Identifier);
        }
    }
}
