/*
 * Keeps one SDI installation per dataset. Initialise either loads it from the object store, keyed
 * by the dataset identifier and a fixed key, or registers a new one with a fresh random secret and
 * saves that. DoWithKey puts the current API key on a client and runs an action. If the action
 * fails with a 401 response, the key is refreshed from the initial key and secret, saved and put
 * on the client, and the action runs once more. Initialise has to run first, because CurrentApiKey
 * is null until an installation is loaded or registered.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Sage.Sdi.Client;
using TalvaLio.Model;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Registers the dataset as an SDI installation on first use, keeps its keys and secret in the
    /// object store, and refreshes the API key when the service refuses it.
    /// </summary>
    internal class SdiKeyManager : ISdiKeyManager
    {
        private const string Application = "TalvaLio";
        private const string InstallationKey = "SdiInstallation";
        private readonly SdiServiceProvider _services;
        private readonly SdiConnectivityAdapter _adapter;
        private readonly DataContext _context;
        /// <summary>
        /// The last installation loaded or saved. It is null before Initialise, and each Save
        /// replaces it, so this field and the store entry hold the same value.
        /// </summary>
        private Installation _installation;

        /// <summary>
        /// The installation as kept in the object store.
        /// </summary>
        internal class Installation
        {
            [JsonProperty("initialApiKey")]
            public string InitialApiKey { get; set; }

            [JsonProperty("apiKey")]
            public string ApiKey { get; set; }

            [JsonProperty("secret")]
            public string Secret { get; set; }
        }

        public SdiKeyManager(SdiServiceProvider services, SdiConnectivityAdapter adapter, DataContext context)
        {
            _services = services;
            _adapter = adapter;
            _context = context;
        }

        /// <summary>
        /// Each read wraps the stored key in a new ApiKey.
        /// </summary>
        public ApiKey CurrentApiKey => _installation == null ? null : new ApiKey(_installation.ApiKey);

        private IObjectStore ObjectStore => _services.GetService<IObjectStore>();

        private string Domain => _context.Dataset.Identifier;

        public async Task Initialise(IServiceProvider serviceProvider)
        {
            // A stored entry that reads back as null counts as absent and leads to a new
            // registration.
            if (ObjectStore.TryGetValue(Domain, InstallationKey, out Installation installation) && installation != null)
            {
                _installation = installation;
                return;
            }
            // The "N" format gives 32 hex digits without hyphens. RefreshKey later presents this
            // secret together with the initial key.
            var secret = Guid.NewGuid().ToString("N");
            var response = await _services.SageAppClient.RegisterInstallation(new PostInstallationRequest
            {
                Application = Application,
                Provider = _adapter.Id,
                Context = Domain,
                Secret = secret
            });
            // The initial key and the current key start out equal; only the current key changes on
            // a refresh.
            Save(new Installation { InitialApiKey = response.ApiKey, ApiKey = response.ApiKey, Secret = secret });
        }

        public async Task DoWithKey(ISdiClient client, Func<Task> action)
        {
            // The action is wrapped to return true, so both overloads share one retry path.
            await DoWithKey(client, async () => { await action(); return true; });
        }

        public async Task<T> DoWithKey<T>(ISdiClient client, Func<Task<T>> action)
        {
            // The key is set on every call, because a refresh may have replaced it since the
            // client last used it.
            client.ApiKey = CurrentApiKey;
            try
            {
                return await action();
            }
            catch (SdiApiException ex) when (ex.ApiResponse?.StatusCode == "401")
            {
                // Only an API error with status "401" is caught. Any other failure, and any
                // failure of the second attempt, reaches the caller.
                await RefreshKey();
                client.ApiKey = CurrentApiKey;
                return await action();
            }
        }

        private async Task RefreshKey()
        {
            var response = await _services.SageAppClient.RefreshApiKey(new RefreshKeyRequest
            {
                InitialApiKey = _installation.InitialApiKey,
                Secret = _installation.Secret
            });
            // A refresh keeps the initial key and the secret, so every later refresh presents the
            // same pair.
            Save(new Installation { InitialApiKey = _installation.InitialApiKey, ApiKey = response.ApiKey, Secret = _installation.Secret });
        }

        private void Save(Installation installation)
        {
            _installation = installation;
            // Writing to the store lets a refreshed key survive for later contexts of the same
            // dataset.
            ObjectStore.SetValue(Domain, InstallationKey, installation);
        }
    }
}
