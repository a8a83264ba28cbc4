/*
 * Wraps the data-exchange engine for the launcher. The constructor builds one engine over the
 * given storage and captures its initialized app and connectivity adapters, which the id lookups
 * here and in Program search. Configuration uses a custom provider found next to the adapter's
 * assembly, or falls back to the default provider. Sync, reset, config, state and hard-reset
 * requests are handed to EngineLauncher, while scheduling and the log viewer use the held engine.
 * DisposeEngine and Dispose both release that engine, and either may run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using TalvaLio;
using TalvaLio.Engine;
using TalvaLio.GraphExcelAPI;
using TalvaLio.Engine.Configuration;
using TalvaLio.Model;
using TalvaLio.UI;
using TorlaLinInterfaces;

namespace TorlaLin
{
    internal class AdapterManager : IDisposable
    {
        private EngineCommandLineArgs _args;
        private SQLiteStorage _storage;
        private DataExchangeCoreEngine _engine;

        internal IEnumerable<IAdapter> Adapters { get; }
        internal IEnumerable<IConnectivityAdapter> Connectivity { get; }

        internal AdapterManager(EngineCommandLineArgs args, SQLiteStorage storage)
        {
            _args = args;
            _storage = storage;

            // The adapter lists are read once here and are never refreshed by this class.
            _engine = new DataExchangeCoreEngine(new DataExchangeRealServiceProvider(_storage), null, null,
                null);
            Adapters = _engine.GetInitializedAppAdapters();
            Connectivity = _engine.GetInitializedConnectivityAdapters();
        }

        internal bool ConfigureAdapter(IAdapter adapter, object args = null)
        {
            if (adapter == null)
            {
                return false;
            }

            var customConfigProvider = GetCustomConfigurationProvider(adapter.GetType());

            // The custom provider is used only when one exists and args is non-null and not an
            // empty array. A non-array object also qualifies, because (args as Array)?.Length is
            // then null, which is not 0. From the launcher args is a string[], so no
            // /appAdapterArgs values gives an empty array and the default provider.
            if (customConfigProvider != null && args != null && (args as Array)?.Length != 0)
            {
                return customConfigProvider.Configure(adapter, args);
            }
            else
            {
                var configProvider = GetConfigurationProvider(adapter);
                // A missing default provider counts as a failed configuration rather than an
                // error.
                return configProvider != null && configProvider.Configure(adapter);
            }
        }

        private IAdapterConfigurationProvider GetConfigurationProvider(IAdapter adapter)
        {
            return AdapterConfigurationProviderLoader.GetConfigurationProvider(adapter.GetType(), "");
        }

        private ICustomConfiguration GetCustomConfigurationProvider(Type adapterType)
        {
            // Providers are looked for in the folder holding the adapter's assembly.
            var pathConfig = GetCodeBaseDirectory(adapterType.Assembly.CodeBase);

            // Load the custom configuration providers from the adapter's directory.
            var loader =
                Activator.CreateInstance(typeof(TypeLoader<,>).MakeGenericType(adapterType, typeof(ICustomConfiguration)))
                    as ITypeLoader;
            // The loader, built by reflection from TypeLoader closed over the adapter type,
            // searches only pathConfig. Nothing is cached, so each ConfigureAdapter call repeats
            // the search.
            var assemblyConfigurationAssemblies = loader.Load(new[] { pathConfig });

            // Only the first provider found is returned. With none the result is null, and
            // ConfigureAdapter falls back to the default provider.
            foreach (var process in assemblyConfigurationAssemblies)
            {
                return (ICustomConfiguration)process;
            }

            return null;
        }

        internal void ScheduleTasks(IAdapter adapter)
        {
            // A scheduling engine is created per call and disposed right after the tasks are
            // processed. An adapter that is not an IPersistentScheduledTaskProvider is passed as
            // null.
            using (SchedulingEngine schedulingEngine = new SchedulingEngine(_engine))
            {
                schedulingEngine.ProcessScheduledTasksForProvider(adapter as IPersistentScheduledTaskProvider, adapter.Id);
            }
        }

        internal void ShowLog()
        {
            // Blocks until the modal log window is closed.
            using (LogViewerForm logViewer = new LogViewerForm(_engine))
            {
                logViewer.ShowDialog();
            }
        }

        internal void RunSyncNow(string appAdapterId, string conAdapterId)
        {
            EngineLauncher.RunDataSync(appAdapterId, conAdapterId);
        }

        internal string GetAppAdapterConfig(string appAdapterId)
        {
            return EngineLauncher.GetAppAdapterConfigAsJson(appAdapterId);
        }

        internal string GetConAdapterConfig(string conAdapterId)
        {
            return EngineLauncher.GetConnectivityAdapterConfigAsJson(conAdapterId);
        }

        internal void ResetDataSync(string appAdapterId, string conAdapterId)
        {
            EngineLauncher.ResetDataSync(appAdapterId, conAdapterId);
        }

        internal void HardReset(string appAdapterId, string conAdapterId)
        {
            EngineLauncher launcher = new EngineLauncher(EngineType.DataExchange, EngineOperation.HardReset, appAdapterId)
            {
                Arguments =
                {
                    Dataset = null, // purge all datasets
                    ConnectivityAdapter = conAdapterId
                }
            };
            launcher.Launch(true);
        }

        internal AdapterStatus GetAppAdapterState(string appAdapterId)
        {
            return EngineLauncher.GetState(appAdapterId);
        }

        /// <summary>
        /// The caller waits for the returned task; an unknown adapter is an error.
        /// </summary>
        internal async System.Threading.Tasks.Task Download(string appAdapterId, string conAdapterId, string sourcePath, string destPath)
        {
            // Ids are matched case-insensitively by upper-casing both sides.
            IAdapter appAdapter = Adapters.FirstOrDefault(x => x.Id.ToUpper() == appAdapterId.ToUpper());
            if (appAdapter == null)
            {
                throw new ArgumentException(string.Format("There is no app adapter '{0}'.", appAdapterId));
            }

            IConnectivityAdapter conAdapter = Connectivity.FirstOrDefault(x => x.Id.ToUpper() == conAdapterId.ToUpper());
            if (conAdapter == null)
            {
                throw new ArgumentException(string.Format("There is no connectivity adapter '{0}'.", conAdapterId));
            }

            // The source path must have exactly four slash-separated parts, mapped in order onto
            // the artefact specification. For example, "a/b/c/d" downloads, while "a/b/c" returns
            // without doing anything.
            string[] pathParts = sourcePath.Split('/');
            if (pathParts.Length != 4)
            {
                return;
            }

            FileResourceService frs = new FileResourceService(conAdapter);
            ArtefactResourceSpecificationWithFilename raw = new ArtefactResourceSpecificationWithFilename(pathParts[0], pathParts[1], pathParts[2], pathParts[3]);
            // Any existing file at the destination is removed before the download starts.
            if (File.Exists(destPath))
            {
                File.Delete(destPath);
            }

            // Only the app adapter's first dataset is used.
            IDataset dataset = appAdapter.GetService<IDataSyncAppService>().GetDatasets().FirstOrDefault();
            await frs.DownloadArtefactAsync(dataset, raw, destPath);
        }

        internal void DisposeEngine()
        {
            // The field is cleared before disposing, so a later call finds null and does nothing.
            // An example is Dispose running after the launcher's explicit DisposeEngine.
            var engine = _engine;
            _engine = null;
            engine?.Dispose();
        }

        public void Dispose()
        {
            DisposeEngine();
        }

        private string GetCodeBaseDirectory(string rawCodeBase)
        {
            // A file URI is turned into its local path (C:\... on Windows, /... elsewhere); other
            // code bases are used as they are.
            if (rawCodeBase.StartsWith(@"file:///"))
            {
                rawCodeBase = new Uri(rawCodeBase).LocalPath;
            }
            return Path.GetDirectoryName(rawCodeBase);
        }
    }
}
