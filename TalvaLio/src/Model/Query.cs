using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalvaLio.Model
{
    /// <summary>What a query can do.</summary>
    [Flags]
    public enum DataQueryCapabilities
    {
        None = 0,
        /// <summary>A run given the state of the run before returns only what changed.</summary>
        SupportsDelta = 1,
        /// <summary>Single objects can be read on their own, so they may be written one by one.</summary>
        SelectiveRead = 2
    }

    /// <summary>How a connectivity adapter should lay out a query's data.</summary>
    [Flags]
    public enum DataFormatting
    {
        None = 0,
        /// <summary>One file per object, named by its key.</summary>
        SingleObject = 1,
        /// <summary>New and changed objects of an upload in one numbered file.</summary>
        CombineFiles = 2,
        /// <summary>All objects of an upload in one file.</summary>
        Multiple = 4
    }

    /// <summary>A query an app adapter runs to extract one kind of object.</summary>
    public interface IDataQuery
    {
        string Name { get; }
        DataQueryCapabilities Capabilities { get; }
        DataFormatting Formatting { get; }
        IDataReader Run(DataContext context, QueryDeltaState stateBefore);
    }

    /// <summary>
    /// Base class of the queries: the derived class names the query and reads the rows.
    /// </summary>
    public abstract class DataQuery : IDataQuery
    {
        /// <summary>The app service the query belongs to.</summary>
        public IDataSyncAppService Adapter { get; protected set; }

        public string Name => OnGetName();
        public DataQueryCapabilities Capabilities => OnGetCapabilities();
        public DataFormatting Formatting => OnGetFormatting();

        public IDataReader Run(DataContext context, QueryDeltaState stateBefore)
        {
            return OnRun(context, stateBefore);
        }

        protected abstract string OnGetName();

        protected abstract IDataReader OnRun(DataContext context, QueryDeltaState stateBefore);

        protected virtual DataQueryCapabilities OnGetCapabilities()
        {
            return DataQueryCapabilities.SupportsDelta;
        }

        protected virtual DataFormatting OnGetFormatting()
        {
            return DataFormatting.None;
        }
    }

    /// <summary>
    /// Rows of a query run, each as values in the schema's property order.
    /// </summary>
    public interface IDataReader : IDisposable
    {
        ObjectSchema GetSchema();
        bool Read();
        object[] GetValues();
        /// <summary>The delta state to start the next run from; null when the query keeps none.</summary>
        QueryDeltaState GetState();
    }

    /// <summary>Whether a row is new, changed or the same as in the run before.</summary>
    public enum DeltaChange
    {
        Added,
        Changed,
        Unchanged
    }

    /// <summary>
    /// What a query returned on its last run: a hash of each row, by the row's delta key. A run
    /// started from it reports only rows that are new or whose hash differs.
    /// </summary>
    public class QueryDeltaState : ICloneable
    {
        public Dictionary<string, string> Rows { get; set; } = new Dictionary<string, string>();

        public object Clone()
        {
            return new QueryDeltaState { Rows = new Dictionary<string, string>(Rows) };
        }

        /// <summary>Records the row's hash and tells how the row stands against the state before.</summary>
        public DeltaChange Track(string key, string hash)
        {
            string before;
            bool known = Rows.TryGetValue(key, out before);
            Rows[key] = hash;
            return !known ? DeltaChange.Added : before == hash ? DeltaChange.Unchanged : DeltaChange.Changed;
        }

        /// <summary>The state kept for a query of a dataset, or null.</summary>
        public static QueryDeltaState Get(IObjectStore store, string datasetId, string queryName)
        {
            return store.TryGetValue(datasetId, queryName + "#delta", out QueryDeltaState state) ? state : null;
        }

        /// <summary>Keeps (or, with null, removes) the state of a query of a dataset.</summary>
        public static void Set(IObjectStore store, string datasetId, string queryName, QueryDeltaState state)
        {
            store.SetValue(datasetId, queryName + "#delta", state);
        }
    }

    /// <summary>Reads objects as rows of the named members (FastMember).</summary>
    public static class ObjectReader
    {
        public static System.Data.IDataReader Create<T>(IEnumerable<T> source, params string[] members)
        {
            return FastMember.ObjectReader.Create(source, members);
        }
    }

    /// <summary>A result handed to a connectivity adapter for upload.</summary>
    public interface IResult
    {
    }

    /// <summary>The data of one query run, as JSON arrays of new and of changed objects.</summary>
    public interface IDataQueryResult : IResult
    {
        ObjectSchema Schema { get; }
        string NewJsonArray { get; }
        string ExistingJsonArray { get; }
        void OnUploadComplete();
        void OnUploadCancelled();
    }

    /// <summary>
    /// Runs a query and turns its rows into JSON objects keyed by the properties' normalised
    /// names. With a delta state, unchanged rows are left out and changed rows are kept apart
    /// from new ones.
    /// </summary>
    public class DataQueryResult : IDataQueryResult
    {
        public DataQueryResult(IDataQuery query, ObjectSchema schema, string newJsonArray, string existingJsonArray, QueryDeltaState stateAfter)
        {
            Query = query;
            Schema = schema;
            NewJsonArray = newJsonArray;
            ExistingJsonArray = existingJsonArray;
            StateAfter = stateAfter;
        }

        public IDataQuery Query { get; private set; }
        public ObjectSchema Schema { get; private set; }
        public string NewJsonArray { get; private set; }
        public string ExistingJsonArray { get; private set; }
        /// <summary>The state to keep once the upload is complete (null: the query keeps none).</summary>
        public QueryDeltaState StateAfter { get; private set; }
        public bool IsUploadComplete { get; private set; }
        public bool IsUploadCancelled { get; private set; }
        public int Count { get; private set; }

        public void OnUploadComplete()
        {
            IsUploadComplete = true;
        }

        public void OnUploadCancelled()
        {
            IsUploadCancelled = true;
        }

        public static DataQueryResult Read(IDataQuery query, DataContext context, QueryDeltaState stateBefore)
        {
            using (IDataReader reader = query.Run(context, stateBefore))
            {
                ObjectSchema schema = reader.GetSchema();
                QueryDeltaState state = reader.GetState();
                int keyIndex = schema.GetDeltaKeyIndex();
                var added = new JArray();
                var changed = new JArray();
                while (reader.Read())
                {
                    object[] values = reader.GetValues();
                    var obj = new JObject();
                    for (int i = 0; i < schema.Properties.Length && i < values.Length; i++)
                    {
                        object value = values[i] is DBNull ? null : values[i];
                        obj[schema.Properties[i].Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                    }
                    if (state == null)
                    {
                        added.Add(obj);
                        continue;
                    }
                    string hash = Hash(obj.ToString(Formatting.None));
                    string key = keyIndex >= 0 && values[keyIndex] != null && !(values[keyIndex] is DBNull)
                        ? Convert.ToString(values[keyIndex], CultureInfo.InvariantCulture) : hash;
                    switch (state.Track(key, hash))
                    {
                        case DeltaChange.Added: added.Add(obj); break;
                        case DeltaChange.Changed: changed.Add(obj); break;
                    }
                }
                return new DataQueryResult(query, schema, added.ToString(Formatting.None), changed.ToString(Formatting.None), state)
                {
                    Count = added.Count + changed.Count
                };
            }
        }

        private static string Hash(string text)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }

    /// <summary>Gives the queries of a data-sync app service.</summary>
    public interface IDataSyncExtractor
    {
        IEnumerable<IDataQuery> GetQueries();
    }

    /// <summary>An extractor whose queries depend on the dataset.</summary>
    public interface IDataSyncExtractorForDataset : IDataSyncExtractor
    {
        IEnumerable<IDataQuery> GetQueries(IDataset dataset);
    }
}
