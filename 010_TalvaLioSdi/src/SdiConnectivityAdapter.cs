using System.Collections.Generic;
using System.Threading.Tasks;
using TalvaLio.Model;
using TalvaLio.Sdi.Properties;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Connectivity adapter over the SDI integration service: query results are uploaded as SDI
    /// files (one per domain and scope), verb files come down as verb envelopes and their results
    /// go back to SDI.
    /// </summary>
    [ConnectivityAdapter]
    public class SdiConnectivityAdapter : ConnectivityAdapter
    {
        private readonly HashSet<string> _changedDatasets = new HashSet<string>();

        /// <summary>
        /// Asked as a file of changes is uploaded: whether the dataset had already uploaded
        /// changes through this adapter (the dataset is remembered from now on).
        /// </summary>
        public bool AnyChangesInLastSync(IDataset dataset)
        {
            lock (_changedDatasets)
            {
                return !_changedDatasets.Add(dataset.Identifier);
            }
        }

        protected override async Task<IDataSyncUploadContext> OnCreateUpload(DataContext context)
        {
            var upload = new UploadContext(this, context);
            await upload.Initialise(context.ServiceProvider);
            return upload;
        }

        protected override async Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context)
        {
            var download = new SdiDownloadContext(this, context);
            await download.Initialise(await CreateServices(context, context.ServiceProvider));
            return download;
        }

        /// <summary>
        /// Forgets the processing state of the verb files SDI still holds for the dataset, so the
        /// next download takes them afresh.
        /// </summary>
        protected override async Task OnReset(DataContext context, ResetType resetType)
        {
            await base.OnReset(context, resetType);

            var services = await CreateServices(context, context.ServiceProvider);
            var store = services.GetService<IObjectStore>();
            var files = await services.KeyManager.DoWithKey(services.FileClient, () => services.FileClient.ListFiles());
            foreach (var file in files)
            {
                FileProcessingState.Get(store, context.Dataset, file.Domain, file.Scope, file.IntegrationId)?.Delete(store);
            }
            await services.DisposeAsync();
        }

        /// <summary>
        /// The SDI services (clients, key manager) of a context; the given services answer first.
        /// </summary>
        private async Task<SdiServiceProvider> CreateServices(DataContext context, IServiceProvider overrides)
        {
            var services = new SdiServiceProvider(this, context, overrides);
            await services.Initialise(overrides);
            return services;
        }

        /// <summary>
        /// Whoever initialises the upload context (this adapter, and the engine's sync again) hands
        /// in its own services; the writers need the SDI services, put in front of those.
        /// </summary>
        private class UploadContext : SdiUploadContext
        {
            public UploadContext(SdiConnectivityAdapter adapter, DataContext context)
                : base(adapter, context)
            {
            }

            protected override async Task OnInitialise(IServiceProvider serviceProvider)
            {
                await base.OnInitialise(await Adapter.CreateServices(Context, serviceProvider));
            }
        }

        protected override string OnGetId()
        {
            return "TalvaLio.Sdi";
        }

        protected override string OnGetName()
        {
            return Resources.AdapterName;
        }

        protected override string OnGetDescription()
        {
            return Resources.AdapterDescription;
        }
    }
}
