using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using TalvaLio.Model;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio
{
    /// <summary>Marks a class as an app adapter for the engine to find.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class AppAdapterAttribute : Attribute
    {
    }

    /// <summary>Marks a class as a connectivity adapter for the engine to find.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ConnectivityAdapterAttribute : Attribute
    {
    }

    /// <summary>
    /// What app and connectivity adapters share: names, the engine's services (handed over by
    /// Initialise) and the On* points the derived adapter overrides.
    /// </summary>
    public abstract class Adapter : IAdapter
    {
        private IServiceProvider _services;

        public string Id => OnGetId();
        public string Name => OnGetName();
        public string Description => OnGetDescription();
        public Image Logo => OnGetLogo();

        public void Initialise(IServiceProvider serviceProvider)
        {
            _services = serviceProvider;
            OnInitialise();
        }

        public void Uninitialise()
        {
            OnUninitialise();
        }

        public TService GetService<TService>() where TService : class
        {
            return OnGetService<TService>();
        }

        /// <summary>The base gives the adapter itself when it is a TService, else the engine's service.</summary>
        protected virtual TService OnGetService<TService>() where TService : class
        {
            return this as TService ?? _services?.GetService<TService>();
        }

        protected abstract string OnGetId();
        protected abstract string OnGetName();
        protected abstract string OnGetDescription();
        protected virtual Image OnGetLogo() => null;
        protected virtual void OnInitialise()
        {
        }
        protected virtual void OnUninitialise()
        {
        }
    }

    /// <summary>Base class of the app adapters.</summary>
    public abstract class AppAdapter : Adapter, IAppAdapter
    {
        protected AppAdapter()
        {
        }

        public IEnumerable<IAppService> AppServices => OnGetAppServices();
        public IEnumerable<IAutoUpdateProductDetails> AutoUpdateProducts => OnGetAutoUpdateProducts();

        public IEnumerable<IPersistentScheduledTask> GetPersistentScheduledTasks()
        {
            return OnGetPersistentScheduledTasks();
        }

        protected virtual IEnumerable<IAppService> OnGetAppServices() => Enumerable.Empty<IAppService>();
        protected virtual IEnumerable<IAutoUpdateProductDetails> OnGetAutoUpdateProducts() => Enumerable.Empty<IAutoUpdateProductDetails>();
        protected virtual IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks() => Enumerable.Empty<IPersistentScheduledTask>();
    }

    /// <summary>Base class of the connectivity adapters.</summary>
    public abstract class ConnectivityAdapter : Adapter, IConnectivityAdapter
    {
        public Task<IDataSyncUploadContext> CreateUpload(DataContext context) => OnCreateUpload(context);
        public Task<IDataSyncDownloadContext> CreateDownload(DataContext context) => OnCreateDownload(context);
        public Task<IFileOperationContext> CreateFileOperation(IDataset dataset, string basePath) => OnCreateFileOperation(dataset, basePath);
        public Task<IConnectivityManagementContext> CreateConnectivityManagement(DataContext context) => OnCreateConnectivityManagement(context);
        public Task Reset(DataContext context, ResetType resetType) => OnReset(context, resetType);

        protected abstract Task<IDataSyncUploadContext> OnCreateUpload(DataContext context);
        protected abstract Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context);
        protected virtual Task<IFileOperationContext> OnCreateFileOperation(IDataset dataset, string basePath) => Task.FromResult((IFileOperationContext)null);
        protected virtual Task<IConnectivityManagementContext> OnCreateConnectivityManagement(DataContext context) => Task.FromResult((IConnectivityManagementContext)null);
        /// <summary>Clears what the adapter keeps of a query's sync; the base keeps nothing.</summary>
        protected virtual Task OnReset(DataContext context, ResetType resetType) => Task.FromResult(false);
    }
}
