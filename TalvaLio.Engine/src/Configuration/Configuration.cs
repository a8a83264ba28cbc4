using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using TalvaLio.Model;

namespace TalvaLio.Engine.Configuration
{
    /// <summary>Configures an adapter interactively; true when a configuration was made.</summary>
    public interface IAdapterConfigurationProvider
    {
        bool Configure(IAdapter adapter);
    }

    /// <summary>
    /// Exports the class as IAdapterConfigurationProvider under the adapter type's full name, where
    /// AdapterConfigurationProviderLoader looks for it.
    /// </summary>
    public class ConfiguresAdapterAttribute : System.ComponentModel.Composition.ExportAttribute
    {
        public ConfiguresAdapterAttribute(Type adapterType)
            : base(adapterType.FullName, typeof(IAdapterConfigurationProvider))
        {
        }
    }

    /// <summary>Loads the MEF exports of a contract from the assemblies of folders.</summary>
    public interface ITypeLoader
    {
        IEnumerable<object> Load(IEnumerable<string> paths);
    }

    /// <summary>
    /// Loads the TContract exports made for the adapter TAdapter (contract name: the adapter
    /// type's full name) from the assemblies in the folders.
    /// </summary>
    public class TypeLoader<TAdapter, TContract> : ITypeLoader
    {
        public IEnumerable<object> Load(IEnumerable<string> paths)
        {
            return LoadExports(paths).Cast<object>().ToList();
        }

        public IEnumerable<TContract> LoadExports(IEnumerable<string> paths)
        {
            var exports = new List<TContract>();
            foreach (string path in paths.Where(Directory.Exists))
            {
                using (var catalog = new DirectoryCatalog(path))
                using (var container = new CompositionContainer(catalog))
                    exports.AddRange(container.GetExportedValues<TContract>(typeof(TAdapter).FullName));
            }
            return exports;
        }
    }

    /// <summary>Finds the configuration providers of an adapter type beside its assembly (or in a given folder).</summary>
    public static class AdapterConfigurationProviderLoader
    {
        /// <param name="path">The folder to look in; empty for the adapter assembly's folder.</param>
        public static IAdapterConfigurationProvider GetConfigurationProvider(Type adapterType, string path)
        {
            return Load<IAdapterConfigurationProvider>(adapterType, path);
        }

        public static IJsonAdapterConfigurationProvider GetJsonConfigurationProvider(Type adapterType, string path = "")
        {
            return Load<IJsonAdapterConfigurationProvider>(adapterType, path);
        }

        private static TContract Load<TContract>(Type adapterType, string path) where TContract : class
        {
            if (string.IsNullOrEmpty(path))
                path = Path.GetDirectoryName(new Uri(adapterType.Assembly.CodeBase).LocalPath);
            var loader = (ITypeLoader)Activator.CreateInstance(typeof(TypeLoader<,>).MakeGenericType(adapterType, typeof(TContract)));
            return loader.Load(new[] { path }).FirstOrDefault() as TContract;
        }
    }
}
