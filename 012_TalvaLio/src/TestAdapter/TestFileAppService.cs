/*
 * File app service that exposes one local file queue as its storage and builds its dataset list
 * from the adapter's configuration. Each data source that has a name and has data exchange turned
 * on becomes a SQLiteDataset, and its path also serves as the install location.
 */
using System.Collections.Generic;
using System.IO;

using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.SQLite;
using Sage.Core.Common.Validation;

namespace TalvaLio.TestAdapter
{
    using TalvaLio.Model;

    internal class TestFileAppService : FileAppService
    {
        #region Protected Property Implementations
        protected override string OnGetId()
        {
            return "TalvaLio.TestFileAppService";
        }
        protected override string OnGetName()
        {
            return "Test File App Service";
        }
        protected override string OnGetDescription()
        {
            return "TalvaLio File Service for testing SydeMex.";
        }
        protected TestAppAdapter AppAdapter { get; }
        public ILocalFileQueue LocalFileQueue { get; }
        #endregion
        #region Protected IDataSyncFileAppService Implementations
        protected override System.Collections.Generic.IEnumerable<IFileStorage> OnGetFileStorage()
        {
            // Yields exactly one storage: the one belonging to the local queue.
            yield return LocalFileQueue.GetFileStorage();
        }
        Config GetConfig()
        {
            return AppAdapter.GetConfig(true);
        }
        public TestFileAppService(TestAppAdapter appAdapter)
        {
            this.AppAdapter = appAdapter;
            // The queue is created from the adapter's Id, so the adapter must be assigned on the
            // line before.
            this.LocalFileQueue = new LocalFileQueue(AppAdapter.Id);
        }
        protected override System.Collections.Generic.IEnumerable<IDataset> OnGetDatasets()
        {
            var retVal = new List<IDataset>();
            var config = GetConfig();
            if (config != null)
            {
                foreach (var item in config.DataSources)
                {
                    // Unnamed data sources and those without data exchange are skipped.
                    if (!string.IsNullOrEmpty(item.Name) && item.useDataExchange)
                    {
                        // The description is empty, and a missing GlobalIdentifier falls back to
                        // Identifier; for example, identifier "ds1" with no global id gives global
                        // id "ds1".
                        retVal.Add(new SQLiteDataset(item.Path, item.Identifier, item.Name, "", item.Path, string.IsNullOrEmpty(item.GlobalIdentifier) ? item.Identifier : item.GlobalIdentifier));
                    }
                }
            }
            return retVal;
        }
        #endregion
    }
}
