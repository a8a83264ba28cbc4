using System;
using System.Threading.Tasks;
using Sage.Sdi.Client;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Holds the API key of the installation and runs SDI calls with it.
    /// </summary>
    public interface ISdiKeyManager
    {
        ApiKey CurrentApiKey { get; }

        Task Initialise(IServiceProvider serviceProvider);

        /// <summary>
        /// Runs the action with the client holding the current key; when the service refuses the
        /// key, the key is refreshed and the action runs once more.
        /// </summary>
        Task DoWithKey(ISdiClient client, Func<Task> action);

        Task<T> DoWithKey<T>(ISdiClient client, Func<Task<T>> action);
    }
}
