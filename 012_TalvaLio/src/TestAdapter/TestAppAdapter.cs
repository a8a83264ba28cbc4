/*
 * Adds a test application to the engine as an adapter that owns three services: data sync, backup
 * and file. The constructor creates the services, OnInitialise fetches the object store and then
 * initialises each service, and OnUninitialise tears them down. Config access therefore depends on
 * initialisation having run. Configuration is one Config object kept under a fixed domain and key;
 * reads pass a registration check and can be narrowed to data sources assigned to this machine.
 * Saving validates, timestamps and stores it, then asks the backup service to create any missing
 * databases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TalvaLio.Engine;
using TalvaLio.GraphExcelAPI;
using TalvaLio.Model;
using Sage.PartnerAccounting.Data;
using Sage.PartnerAccounting.Modules;
using TalvaLio.SQLite;

namespace TalvaLio.TestAdapter
{
    [AppAdapter]
    public class TestAppAdapter : AppAdapter
    {
        /// <summary>
        /// Object store domain and key under which the single Config is kept.
        /// </summary>
        internal const string Domain = "TestAppAdapter";
        internal const string KeyConfig = "Config";

        const string TestAppAdapterId = "TalvaLio.TestAppAdapter";

        TestDataSyncAppService _dataSyncAppService;
        TestBackupAppService _backupAppService;
        TestFileAppService _fileAppService;
        /// <summary>
        /// Assigned only in OnInitialise; GetConfig and SaveConfig read and write through it.
        /// </summary>
        IObjectStore _objectStore;

        public TestAppAdapter()
            : base()
        {
            this._dataSyncAppService = new TestDataSyncAppService(this);
            this._backupAppService = new TestBackupAppService(this);
            this._fileAppService = new TestFileAppService(this);
        }

        void FlagIfPreviousFailure()
        {
            var state = EngineLauncher.GetState(TestAppAdapterId, null);
            foreach (var item in state.JobStatuses)
            {
                if (item.JobState.LastRunSucceeded != null)
                {
                    if (!item.JobState.LastRunSucceeded.Value)
                    {
                        Sage.PartnerAccounting.Modules.Security security = new Sage.PartnerAccounting.Modules.Security("");
                        security.VBSaveSetting("Sage 50c ZA", "Office 365", "Auth", "1");
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <returns>The configuration.</returns>
        public Config GetConfig(bool thisComputerOnly = false)
        {
            // An unregistered installation gets null, the same result as when nothing is stored,
            // so callers cannot tell the two cases apart.
            if (!IsRegisteredForOffice365())
            {
                return null;
            }
            // A failed lookup is normalised to null so the checks below treat it as no config.
            if (!this._objectStore.TryGetValue<Config>(Domain, KeyConfig, out Config result))
            {
                result = null;
            }
            if (result != null)
            {
                // Sanitize runs on every successful read as well as before each save.
                result.Sanitize();

                if (thisComputerOnly == true)
                {
                    // Keeps only the sources whose data path names this machine as its sync
                    // computer, in their original order.
                    result.DataSources = RemoveOtherComputersDatasources(result.DataSources);
                }
            }

            return result;
        }

        DataSource[] RemoveOtherComputersDatasources(DataSource[] loadedDBs)
        {
            List<DataSource> retList = new List<DataSource>();
            foreach (var item in loadedDBs)
            {
                if (IsForThisComputer(item.Path))
                {
                    retList.Add(item);
                }
            }
            return retList.ToArray();
        }
        /// <summary>
        /// Gate for GetConfig: when this returns false, no configuration is read.
        /// </summary>
        bool IsRegisteredForOffice365()
        {
            return new Registration(35, 11).AddOnModuleRegistered(11);
        }
        /// <summary>
        /// Opens the parameters of the data at path and reads the user-defined CURRENTSYNCPC
        /// record. The source belongs to this computer only when that record's character column
        /// equals the machine name, ignoring case; a missing record means it does not.
        /// </summary>
        bool IsForThisComputer(string path)
        {
            using (Sage.PartnerAccounting.Modules.Parameters parameters = new Sage.PartnerAccounting.Modules.Parameters(path))
            {
                Sage.PartnerAccounting.Data.Parameters.GenericParmsT parm = parameters.GetGenParmRecord("CURRENTSYNCPC", Sage.PartnerAccounting.Modules.Parameters.enmLinkTypes.UserDefinedParm, "");
                if (parm != null)
                {
                    return string.Equals(parm.CharColumn, System.Environment.MachineName, StringComparison.CurrentCultureIgnoreCase);
                }
                return false;
            }
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <param name="config">Config.</param>
        public void SaveConfig(TalvaLio.TestAdapter.Config config)
        {
            // The order matters. The config is sanitized before validation, then LastModified is
            // stamped so the JSON provider's concurrency check sees the new time. Only after
            // storing is InitialiseDatasets called, because it reads the stored config through
            // GetConfig.
            config.Sanitize();
            
            // Throws InvalidOperationException when DataSources is null, and nothing is stored in
            // that case.
            this.ValidateConfig(config);

            config.LastModified = DateTime.Now;

            this._objectStore.SetValue<TalvaLio.TestAdapter.Config>(Domain, KeyConfig, config);

            // Creates and seeds a SQLite database for each backup dataset whose path does not
            // exist yet.
            this._backupAppService.InitialiseDatasets();
        }
        
        protected override void OnInitialise()
        {
            base.OnInitialise();

            this._objectStore = GetService<IObjectStore>();

            this._dataSyncAppService.Initialise(this);
            this._backupAppService.Initialise(this);
            this._fileAppService.Initialise(this);
        }

        protected override void OnUninitialise()
        {
            base.OnUninitialise();

            this._dataSyncAppService.Uninitialise();
            this._backupAppService.Uninitialise();
            this._fileAppService.Uninitialise();
        }

        /// <summary>
        /// Checks the requested type against each service interface in turn. A type derived from
        /// one of them gets that service cast with as, which yields null if the service does not
        /// implement the requested type. Any other type goes to the base.
        /// </summary>
        protected override TService OnGetService<TService>()
        {
            if (typeof(IDataSyncAppService).IsAssignableFrom(typeof(TService)))
            {
                return this._dataSyncAppService as TService;
            }

            if (typeof(IBackupAppService).IsAssignableFrom(typeof(TService)))
            {
                return this._backupAppService as TService;
            }

            if (typeof(IFileAppService).IsAssignableFrom(typeof(TService)))
            {
                return this._fileAppService as TService;
            }

            return base.OnGetService<TService>();
        }

        protected override string OnGetDescription()
        {
            return TalvaLio.TestDataAdapter.Properties.Resources.AdapterDescription;
        }

        protected override string OnGetId()
        {
            return TestAppAdapterId;
        }

        protected override string OnGetName()
        {
            return TalvaLio.TestDataAdapter.Properties.Resources.AdapterName;
        }

        protected override IEnumerable<IAutoUpdateProductDetails> OnGetAutoUpdateProducts()
        {
            return new[]
            {
                new AutoUpdateProductDetails
                {
                    ProductName = "Sage Overdrive Test Application",
                    ProductCode = "Sage.Global.Overdrive.TestAppAdapter",
                    KeyFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location,
                    Culture = "en-GB"
                }
            };
        }

        /// <summary>
        /// Gathers the base tasks plus those of the data sync and backup services; the file service
        /// adds none here.
        /// </summary>
        protected override IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
        {
            var tasks = new List<IPersistentScheduledTask>();

            tasks.AddRange(base.OnGetPersistentScheduledTasks());

            tasks.AddRange(this._dataSyncAppService.GetPersistentScheduledTasks());
            tasks.AddRange(this._backupAppService.GetPersistentScheduledTasks());


            return tasks;
        }

        protected override IEnumerable<IAppService> OnGetAppServices()
        {
            // Union drops duplicates, so a service the base already returns appears once; the file
            // service is not listed.
            return base.OnGetAppServices().Union(new IAppService[] { this._dataSyncAppService, this._backupAppService });
        }

        void ValidateConfig(TalvaLio.TestAdapter.Config config)
        {
            if (config.DataSources == null)
                throw new InvalidOperationException(TalvaLio.TestDataAdapter.Properties.Resources.DataSourcesNotSpecified);
        }

        /// <summary>
        /// Passes the source path as both the first and the fifth argument. The global identifier
        /// falls back to Identifier when empty: Identifier "A1" with a null GlobalIdentifier gives
        /// "A1" for both.
        /// </summary>
        internal static IDataset GetDataset(DataSource dataSource)
        {
            var dataset = new TestDataset(dataSource.Path,
                dataSource.Identifier,
                dataSource.Name,
                "",
                dataSource.Path,
                string.IsNullOrEmpty(dataSource.GlobalIdentifier) ? dataSource.Identifier : dataSource.GlobalIdentifier
                , dataSource.IsRoleEnabled);

            dataset.IncludeDashboardWorkbooks = dataSource.IncludeDashboardWorkbooks;

            return dataset;
        }
    }
}
