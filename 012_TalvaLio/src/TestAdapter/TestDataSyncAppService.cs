/*
 * Data sync service over SQLite test datasets that exposes a query extractor, a verb writer and a
 * file extractor, each built in the constructor around this service. Datasets and their refresh
 * schedules come from the app adapter's configuration, read again on each call. Initialisation
 * must run before extraction or verb writing, since it is what loads the query and verb lists.
 */
using TalvaLio.Model;
using TalvaLio.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace TalvaLio.TestAdapter
{
    public class TestDataSyncAppService : DataSyncAppService, IDataSyncAppServiceWithFileSync
    {
        private TestAppAdapter _appAdapter;
        private TestDataSyncExtractor _extractor;
        private TestDataSyncVerbWriter _verbWriter;
        private TestDataSyncFileExtractor _fileExtractor;

        private IDbDataQuery _companyQuery;
        private IObjectStore _objectStore;

        protected override string OnGetId()
        {
            return "TalvaLio.TestDataSyncAppService";
        }

        protected override string OnGetName()
        {
            return "Test Data Sync App Service";
        }

        protected override string OnGetDescription()
        {
            return "SQLite-based data sync service for testing SydeMex.";
        }

        protected override IDataSyncExtractor OnGetExtractor()
        {
            return _extractor;
        }

        protected override IDataSyncVerbWriter OnGetVerbWriter()
        {
            return _verbWriter;
        }

        public IDataSyncFileExtractor GetFileExtractor()
        {
            return _fileExtractor;
        }

        protected override AdapterCapabilities OnGetCapabilities()
        {
            // Only verb writing is advertised as a capability.
            return AdapterCapabilities.VerbWriter;
        }

        private Config GetConfig()
        {
            return _appAdapter.GetConfig(true);
        }

        public TestDataSyncAppService(TestAppAdapter appAdapter)
            : base(appAdapter)
        {
            _appAdapter = appAdapter;
            _extractor = new TestDataSyncExtractor(this);
            _verbWriter = new TestDataSyncVerbWriter(this);
            _fileExtractor = new TestDataSyncFileExtractor(this);
        }

        protected override IEnumerable<IDataset> OnGetDatasets()
        {
            List<IDataset> datasets = new List<IDataset>();

            Config config = GetConfig();
            // A missing configuration yields no datasets rather than an error; only sources with a
            // non-empty name and data exchange turned on are listed.
            if (config != null)
            {
                foreach (DataSource source in config.DataSources)
                {
                    if (!string.IsNullOrEmpty(source.Name) && source.useDataExchange)
                    {
                        datasets.Add(TestAppAdapter.GetDataset(source));
                    }
                }
            }

            return datasets;
        }

        protected override string OnGetConnectivityAdapter(IDataset dataset)
        {
            // First throws if no configured data source has the dataset's identifier.
            return GetConfig().DataSources.First(ds => ds.Identifier == dataset.Identifier).DataSyncConnectivityAdapter;
        }

        protected override void OnInitialise()
        {
            // Base initialisation runs before the object store is fetched and before the extractor
            // and writer load their fixed query and verb lists.
            base.OnInitialise();

            _objectStore = GetService<IObjectStore>();

            _extractor.Initialise();
            _verbWriter.Initialise();
        }

        protected override IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
        {
            List<IPersistentScheduledTask> tasks = new List<IPersistentScheduledTask>();

            // Base tasks are kept, and each listed dataset adds one refresh task using its
            // matching source's interval and start time.
            tasks.AddRange(base.OnGetPersistentScheduledTasks());

            Config config = GetConfig();

            foreach (IDataset dataset in GetDatasets())
            {
                DataSource source = config.DataSources.FirstOrDefault(x => x.Identifier == dataset.Identifier);
                tasks.Add(GetDataRefreshTask(dataset, source.DataRefreshInterval, source.DataRefreshStart));
            }

            return tasks;
        }
    }
}
