using System;
using TalvaLio.Model;

namespace TalvaLio.Model
{
    /// <summary>The fields the platform adds to uploaded objects: their names start with '$'.</summary>
    public static class SpecialFields
    {
        public const string Prefix = "$";

        public static bool IsOverDriveSpecialField(string name)
        {
            return name != null && name.StartsWith(Prefix, StringComparison.Ordinal);
        }
    }

    /// <summary>Reads the source of a verb, written "domain.scope".</summary>
    public static class SourceHelper
    {
        /// <summary>Splits at the last '.'; false when either part would be empty.</summary>
        public static bool TryParseSource(string source, out string domain, out string scope)
        {
            int dot = source?.LastIndexOf('.') ?? -1;
            if (dot <= 0 || dot == source.Length - 1)
            {
                domain = scope = null;
                return false;
            }
            domain = source.Substring(0, dot);
            scope = source.Substring(dot + 1);
            return true;
        }
    }
}

namespace TalvaLio.Engine
{
    /// <summary>How the products of the adapters are kept up to date, kept in the object store.</summary>
    public class AutoUpdateConfig
    {
        private const string Domain = "TalvaLio.Engine";
        private const string Key = "AutoUpdateConfig";

        public bool Enabled { get; set; } = true;
        /// <summary>How often updates are looked for.</summary>
        public TimeSpan CheckInterval { get; set; } = TimeSpan.FromDays(1);

        /// <summary>The stored configuration, or a new default one (isNew) when none is stored.</summary>
        public static AutoUpdateConfig Get(IObjectStore store, out bool isNew)
        {
            isNew = !store.TryGetValue(Domain, Key, out AutoUpdateConfig config) || config == null;
            return isNew ? new AutoUpdateConfig() : config;
        }

        public void Set(IObjectStore store)
        {
            store.SetValue(Domain, Key, this);
        }
    }
}
