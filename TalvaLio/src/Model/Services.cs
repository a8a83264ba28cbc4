using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace TalvaLio.Model
{
    /// <summary>
    /// Hands out the services that adapters, contexts and queries ask for by type.
    /// </summary>
    public interface IServiceProvider
    {
        TService GetService<TService>() where TService : class;
    }

    /// <summary>
    /// Service provider over a fixed list of service objects: the first that is a TService is
    /// returned, otherwise the parent provider (if any) is asked.
    /// </summary>
    public class ServiceProvider : IServiceProvider
    {
        private readonly object[] _services;
        private readonly IServiceProvider _parent;

        public ServiceProvider(IServiceProvider parent, params object[] services)
        {
            _parent = parent;
            _services = services ?? new object[0];
        }

        public TService GetService<TService>() where TService : class
        {
            return _services.OfType<TService>().FirstOrDefault() ?? _parent?.GetService<TService>();
        }
    }

    /// <summary>
    /// Key/value store of objects, grouped by domain. Setting null deletes the entry.
    /// </summary>
    public interface IObjectStore
    {
        bool TryGetValue<T>(string domain, string key, out T value);
        void SetValue<T>(string domain, string key, T value);
    }

    /// <summary>
    /// Object store that keeps each value as JSON text; storing null deletes the entry. A storage
    /// (memory, SQLite) supplies the reads and writes of the text.
    /// </summary>
    public abstract class ObjectStore : IObjectStore
    {
        public bool TryGetValue<T>(string domain, string key, out T value)
        {
            string json = OnRead(domain, key);
            if (json == null)
            {
                value = default(T);
                return false;
            }
            value = JsonConvert.DeserializeObject<T>(json, JsonSerializerHelper.Settings);
            return true;
        }

        public void SetValue<T>(string domain, string key, T value)
        {
            if (value == null)
                OnDelete(domain, key);
            else
                OnWrite(domain, key, JsonConvert.SerializeObject(value, JsonSerializerHelper.Settings));
        }

        /// <summary>Returns the stored text, or null when there is none.</summary>
        protected abstract string OnRead(string domain, string key);
        protected abstract void OnWrite(string domain, string key, string json);
        protected abstract void OnDelete(string domain, string key);
    }

    /// <summary>
    /// Serialises the JSON configuration of adapters and the values of the object store.
    /// </summary>
    public static class JsonSerializerHelper
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings();

        public static string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value, typeof(T), Formatting.Indented, Settings);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }
    }

    /// <summary>An object that is made ready asynchronously with the services it needs.</summary>
    public interface ISupportsAsyncInitialisation
    {
        Task Initialise(IServiceProvider serviceProvider);
    }

    /// <summary>An object that releases its resources asynchronously.</summary>
    public interface IDisposableAsync
    {
        Task DisposeAsync();
    }

    /// <summary>Progress reports of a long job (a backup).</summary>
    public interface INotifyProgress
    {
        void ReportProgress(int percent, string message);
    }
}
