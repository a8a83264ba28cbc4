using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using TalvaLio.Model;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Engine
{
    /// <summary>
    /// The services the engine hands to the adapters from its storage: the object store, the
    /// storage itself, the task scheduler and the log writer.
    /// </summary>
    public class DataExchangeRealServiceProvider : IServiceProvider
    {
        private readonly SQLiteStorage _storage;
        private readonly PersistentTaskScheduler _scheduler;
        private readonly DbLogWriter _log;

        public DataExchangeRealServiceProvider(SQLiteStorage storage)
        {
            _storage = storage;
            _scheduler = new PersistentTaskScheduler(storage);
            _log = new DbLogWriter(null, storage);
        }

        public TService GetService<TService>() where TService : class
        {
            return _storage as TService ?? _scheduler as TService ?? _log as TService;
        }
    }

    /// <summary>
    /// Finds the [AppAdapter] and [ConnectivityAdapter] classes in the assemblies of the engine's
    /// AppAdapters and ConnectivityAdapters folders (beside TalvaLio.Engine.dll; an adapter sits in
    /// a sub-folder named after its assembly, with what it needs), creates them, hands them the
    /// engine as their service provider and initialises them.
    /// </summary>
    public class DataExchangeCoreEngine : IServiceProvider, IDisposable
    {
        public const string AppAdaptersFolderName = "AppAdapters";
        public const string ConnectivityAdaptersFolderName = "ConnectivityAdapters";

        private readonly IServiceProvider _services;
        private readonly string[] _folders;
        private readonly ICollection<string> _tags;
        private List<IAppAdapter> _appAdapters;
        private List<IConnectivityAdapter> _connectivityAdapters;

        /// <summary>The engine made last in this process and not yet disposed.</summary>
        public static DataExchangeCoreEngine Active { get; private set; }

        /// <summary>The folder of the engine assembly, from its code base (a shadow copy keeps the code base).</summary>
        public static string EngineDirectory => Path.GetDirectoryName(new Uri(typeof(DataExchangeCoreEngine).Assembly.CodeBase).LocalPath);

        /// <param name="serviceProvider">The storage's services; null gives those of the current storage.</param>
        /// <param name="appAdaptersPath">Where the app adapters are; null for AppAdapters beside the engine.</param>
        /// <param name="connectivityAdaptersPath">Where the connectivity adapters are; null for ConnectivityAdapters beside the engine.</param>
        /// <param name="requiredTags">When given, a tagged connectivity adapter is kept only if all its tags are among them.</param>
        public DataExchangeCoreEngine(IServiceProvider serviceProvider, string appAdaptersPath, string connectivityAdaptersPath, ICollection<string> requiredTags)
        {
            _services = serviceProvider ?? new DataExchangeRealServiceProvider(SQLiteStorage.GetCurrent());
            _folders = new[]
            {
                appAdaptersPath ?? Path.Combine(EngineDirectory, AppAdaptersFolderName),
                connectivityAdaptersPath ?? Path.Combine(EngineDirectory, ConnectivityAdaptersFolderName)
            };
            _tags = requiredTags;
            AppDomain.CurrentDomain.AssemblyResolve += ResolveFromAdapterFolders;
            Active = this;
        }

        public IEnumerable<IAppAdapter> GetInitializedAppAdapters()
        {
            Load();
            return _appAdapters;
        }

        public IEnumerable<IConnectivityAdapter> GetInitializedConnectivityAdapters()
        {
            Load();
            return _connectivityAdapters;
        }

        /// <summary>The connectivity adapter with the id (ignoring case), or null.</summary>
        public IConnectivityAdapter GetInitializedConnectivityAdapter(string id)
        {
            return GetInitializedConnectivityAdapters().FirstOrDefault(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The app adapter with the id (ignoring case), or null.</summary>
        public IAppAdapter GetInitializedAppAdapter(string id)
        {
            return GetInitializedAppAdapters().FirstOrDefault(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The connectivity adapter of the job running now (what adapters get as their IConnectivityAdapter service).</summary>
        public IConnectivityAdapter CurrentConnectivityAdapter { get; set; }

        public TService GetService<TService>() where TService : class
        {
            return this as TService ?? CurrentConnectivityAdapter as TService ?? _services.GetService<TService>();
        }

        private void Load()
        {
            if (_appAdapters != null)
                return;
            _appAdapters = new List<IAppAdapter>();
            _connectivityAdapters = new List<IConnectivityAdapter>();
            foreach (Type type in FindAdapterTypes())
            {
                try
                {
                    if (type.IsDefined(typeof(AppAdapterAttribute), false) && typeof(IAppAdapter).IsAssignableFrom(type))
                    {
                        var adapter = (IAppAdapter)Activator.CreateInstance(type);
                        adapter.Initialise(this);
                        _appAdapters.Add(adapter);
                    }
                    else if (type.IsDefined(typeof(ConnectivityAdapterAttribute), false) && typeof(IConnectivityAdapter).IsAssignableFrom(type))
                    {
                        var adapter = (IConnectivityAdapter)Activator.CreateInstance(type);
                        var tags = (adapter as ITagged)?.RequiredTags;
                        if (_tags != null && tags != null && !tags.All(_tags.Contains))
                            continue;
                        adapter.Initialise(this);
                        _connectivityAdapters.Add(adapter);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("The adapter {0} could not be started: {1}", type.FullName, ex);
                }
            }
        }

        /// <summary>
        /// The adapter classes of the adapter assemblies. An assembly whose name is already loaded
        /// (referenced by the program) is not loaded again.
        /// </summary>
        private IEnumerable<Type> FindAdapterTypes()
        {
            var types = new List<Type>();
            foreach (string folder in _folders.Where(Directory.Exists))
            {
                // The assemblies in the folder, and in each sub-folder the one named after it; the
                // others there are what that adapter needs, loaded first so they are at hand.
                var adapterFiles = new List<string>(Directory.EnumerateFiles(folder, "*.dll"));
                foreach (string subFolder in Directory.EnumerateDirectories(folder))
                {
                    string main = Path.Combine(subFolder, Path.GetFileName(subFolder) + ".dll");
                    foreach (string file in Directory.EnumerateFiles(subFolder, "*.dll").Where(f => f != main))
                        Load(file);
                    if (File.Exists(main))
                        adapterFiles.Add(main);
                }
                foreach (string file in adapterFiles.OrderBy(f => f, StringComparer.Ordinal))
                {
                    Assembly assembly = Load(file);
                    if (assembly == null)
                        continue;
                    Type[] found;
                    try
                    {
                        found = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        found = ex.Types.Where(t => t != null).ToArray();
                    }
                    types.AddRange(found.Where(t => t.IsClass && !t.IsAbstract &&
                        (t.IsDefined(typeof(AppAdapterAttribute), false) || t.IsDefined(typeof(ConnectivityAdapterAttribute), false))));
                }
            }
            return types.Distinct();
        }

        /// <summary>Loads an assembly file unless an assembly of its name is loaded; null for a file that is no managed assembly.</summary>
        private static Assembly Load(string file)
        {
            try
            {
                AssemblyName name = AssemblyName.GetAssemblyName(file);
                return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name.Name) ?? Assembly.LoadFrom(file);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
        }

        /// <summary>Finds an assembly an adapter needs in the adapter folders.</summary>
        private Assembly ResolveFromAdapterFolders(object sender, ResolveEventArgs args)
        {
            string fileName = new AssemblyName(args.Name).Name + ".dll";
            foreach (string folder in _folders.Where(Directory.Exists))
            {
                string file = Directory.EnumerateFiles(folder, fileName, SearchOption.AllDirectories).FirstOrDefault();
                if (file != null)
                    return Assembly.LoadFrom(file);
            }
            return null;
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= ResolveFromAdapterFolders;
            if (_appAdapters != null)
            {
                foreach (IAdapter adapter in _appAdapters.Cast<IAdapter>().Concat(_connectivityAdapters))
                {
                    try
                    {
                        adapter.Uninitialise();
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("The adapter {0} could not be stopped: {1}", adapter.Id, ex.Message);
                    }
                }
            }
            if (Active == this)
                Active = null;
        }
    }
}
