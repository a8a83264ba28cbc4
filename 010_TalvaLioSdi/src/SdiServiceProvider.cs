using TalvaLio.Model;
using Sage.Sdi.Client;
using System.Threading.Tasks;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// SDI service provider.
    /// This should be the main extension point for SDI data processing and integration.
    /// </summary>
    internal class SdiServiceProvider : IServiceProvider, ISupportsAsyncInitialisation, IDisposableAsync
    {
        private ISdiFileClient _fileClient = null;
        private ISdiSageAppClient _sageAppClient = null;
        private SdiKeyManager _keyManager;

        /// <summary>
        /// Initializes the service provider object.
        /// </summary>
        public SdiServiceProvider(SdiConnectivityAdapter adapter, DataContext context, IServiceProvider overrides)
        {
            Adapter = adapter;
            Context = context;
            Overrides = overrides;
        }

        public SdiConnectivityAdapter Adapter { get; private set; }
        public DataContext Context { get; private set; }
        private IServiceProvider Overrides { get; set; }

        #region Services
        /// <summary>
        /// Gets the services file client.
        /// </summary>
        public ISdiFileClient FileClient => _fileClient ?? (_fileClient = new SdiFileClient(KeyManager.CurrentApiKey));

        public ISdiSageAppClient SageAppClient => _sageAppClient ?? (_sageAppClient = new SdiSageAppClient());

        public SdiKeyManager KeyManager => _keyManager ?? (_keyManager = new SdiKeyManager(this, Adapter, Context));
        #endregion

        /// <summary>
        /// Provides support for query engines requesting services provided by the service provider.
        /// </summary>
        /// <typeparam name="TService">The type of service requested.</typeparam>
        /// <returns>An instance to use to interact with the service.</returns>
        public TService GetService<TService>() where TService : class
        {
            // Overrides take priority over every built-in service, so a caller can replace the
            // file client, app client or key manager.
            var service = Overrides?.GetService<TService>();
            if (service != null)
                return service;
            // IsAssignableFrom also matches a base type of the interface, so a request for object
            // is answered with the file client.
            if (typeof(TService).IsAssignableFrom(typeof(ISdiFileClient)))
                return FileClient as TService;
            if (typeof(TService).IsAssignableFrom(typeof(ISdiSageAppClient)))
                return SageAppClient as TService;
            if (typeof(TService).IsAssignableFrom(typeof(ISdiKeyManager)))
                return KeyManager as TService;

            // Any service that is not an SDI one falls through to the data context, then to the
            // adapter, and is null if neither supplies it.
            return Context?.ServiceProvider?.GetService<TService>() ?? Adapter?.GetService<TService>();
        }

        public async Task Initialise(IServiceProvider serviceProvider)
        {
            // Initialising the key manager also creates it lazily if it does not exist yet.
            await KeyManager.Initialise(serviceProvider);
        }

        public Task DisposeAsync()
        {
            // Only the file client is released, and the field is cleared so the next access
            // creates a new client.
            if (_fileClient != null)
            {
                _fileClient.Dispose();
                _fileClient = null;
            }
            return Task.FromResult(false);
        }
    }
}
