/*
 * Reads query rows from SQLite database files. A SQLiteDataset turns its path into a connection
 * string and opens a connection on demand. JsonSQLiteDataQuery is loaded from JSON and builds its
 * ObjectSchema from the listed properties. When run, it opens a connection on the dataset,
 * executes its SQL and wraps the result in a DbDataReader. That reader owns both the connection
 * and the ADO.NET reader, copies each row into one array sized to the schema, and closes both when
 * disposed, so the caller must dispose it after reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using TalvaLio.Model;
using IDataReader = TalvaLio.Model.IDataReader;

namespace TalvaLio.SQLite
{
    /// <summary>A dataset whose data is reached through a database connection.</summary>
    public interface IDbDataset : IDataset
    {
        string GetConnectionString();
        IDbConnection CreateConnection();
    }

    /// <summary>A dataset at a path: a SQLite database file (or the company folder there).</summary>
    public class SQLiteDataset : IDbDataset
    {
        public SQLiteDataset(string path, string identifier, string name, string description, string installLocation, string globalIdentifier, bool isRoleEnabled = false)
        {
            Path = path;
            Identifier = identifier;
            Name = name;
            Description = description;
            InstallLocation = installLocation;
            GlobalIdentifier = globalIdentifier;
            IsRoleEnabled = isRoleEnabled;
        }

        public string Path { get; private set; }
        public string Identifier { get; private set; }
        public string GlobalIdentifier { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string InstallLocation { get; private set; }
        public bool IsRoleEnabled { get; private set; }

        public string GetConnectionString()
        {
            // Only the data source is set, so the path alone locates the database and every other
            // connection option stays at the provider's default.
            return new SQLiteConnectionStringBuilder { DataSource = Path }.ToString();
        }

        public IDbConnection CreateConnection()
        {
            // The connection is returned already open and the caller takes ownership of it; the
            // caller must dispose it.
            var connection = new SQLiteConnection(GetConnectionString());
            connection.Open();
            return connection;
        }
    }

    /// <summary>The queries of an app service, in the order they run.</summary>
    public class DataQueries : List<IDataQuery>
    {
    }

    /// <summary>Extractor whose derived class lists the queries of an app service.</summary>
    public abstract class SQLiteDataExtractor<TAppService> : IDataSyncExtractor where TAppService : IDataSyncAppService
    {
        protected SQLiteDataExtractor(TAppService appService)
        {
            AppService = appService;
        }

        public TAppService AppService { get; private set; }

        public IEnumerable<IDataQuery> GetQueries() => OnGetQueries();

        protected abstract IEnumerable<IDataQuery> OnGetQueries();
    }

    /// <summary>A query that reads its rows with SQL over the dataset's connection.</summary>
    public interface IDbDataQuery : IDataQuery
    {
        string Sql { get; }
        ObjectSchema Schema { get; }
    }

    /// <summary>
    /// A query defined in JSON: its name, SQL and the properties (in the column order of the
    /// SQL), with the key property named by "key".
    /// </summary>
    public class JsonSQLiteDataQuery : DataQuery, IDbDataQuery
    {
        public class JsonProperty
        {
            [Newtonsoft.Json.JsonProperty("name")]
            public string Name { get; set; }
            /// <summary>
            /// A property whose JSON gives no type is read as a string.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("type")]
            public string Type { get; set; } = "System.String";
            [Newtonsoft.Json.JsonProperty("sensitive")]
            public bool Sensitive { get; set; }
        }

        [Newtonsoft.Json.JsonProperty("name")]
        public string QueryName { get; set; }
        [Newtonsoft.Json.JsonProperty("sql")]
        public string Sql { get; set; }
        [Newtonsoft.Json.JsonProperty("key")]
        public string KeyName { get; set; }
        [Newtonsoft.Json.JsonProperty("nameNormalization")]
        public NameNormalization NameNormalization { get; set; }
        [Newtonsoft.Json.JsonProperty("properties")]
        public JsonProperty[] JsonProperties { get; set; } = new JsonProperty[0];

        [JsonIgnore]
        public ObjectSchema Schema
        {
            get
            {
                // Type.GetType resolves a bare name such as "System.Int32" only for core library
                // types, otherwise it needs an assembly-qualified name; any name it cannot resolve
                // falls back to string rather than failing. The whole schema is built anew on each
                // read of this property.
                PropertySchema[] properties = JsonProperties.Select(p => new PropertySchema(p.Name, System.Type.GetType(p.Type) ?? typeof(string), NameNormalization)
                {
                    SecurityCategory = p.Sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default
                }).ToArray();
                // The key is matched on the raw name as written in the JSON, before normalisation;
                // a key name that matches no property leaves Key null, and GetDeltaKeyIndex then
                // gives -1.
                return new ObjectSchema { Name = QueryName, Properties = properties, Key = properties.FirstOrDefault(p => p.RawName == KeyName) };
            }
        }

        public static JsonSQLiteDataQuery LoadFrom(IDataSyncAppService adapter, Stream stream)
        {
            return LoadFrom<JsonSQLiteDataQuery>(adapter, stream);
        }

        public static T LoadFrom<T>(IDataSyncAppService adapter, Stream stream) where T : JsonSQLiteDataQuery
        {
            using (var reader = new StreamReader(stream))
            {
                // The default serializer settings are used here, not
                // JsonSerializerHelper.Settings. Disposing the StreamReader at the end also closes
                // the stream passed in.
                T query = JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                query.Adapter = adapter;
                return query;
            }
        }

        protected override string OnGetName() => QueryName;

        protected override IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // The dataset must be an IDbDataset, or the cast throws; the connection it opens is
            // handed to the reader, which disposes it.
            IDbConnection connection = ((IDbDataset)context.Dataset).CreateConnection();
            IDbCommand command = connection.CreateCommand();
            command.CommandText = Sql;
            // A delta state is passed only when the query declares SupportsDelta: a clone of
            // stateBefore, or a new state on a first run; otherwise the reader reports null.
            return new DbDataReader(connection, command.ExecuteReader(), Schema, Capabilities.HasFlag(DataQueryCapabilities.SupportsDelta) ? (QueryDeltaState)(stateBefore?.Clone() ?? new QueryDeltaState()) : null);
        }

        private class DbDataReader : IDataReader
        {
            private readonly IDbConnection _connection;
            private readonly System.Data.IDataReader _reader;
            private readonly ObjectSchema _schema;
            private readonly QueryDeltaState _state;
            private readonly object[] _values;

            public DbDataReader(IDbConnection connection, System.Data.IDataReader reader, ObjectSchema schema, QueryDeltaState state)
            {
                _connection = connection;
                _reader = reader;
                _schema = schema;
                _state = state;
                // One buffer of schema length is reused for every row, so values taken from
                // GetValues must be copied before the next Read overwrites them.
                _values = new object[schema.Properties.Length];
            }

            public ObjectSchema GetSchema() => _schema;
            public QueryDeltaState GetState() => _state;
            public object[] GetValues() => _values;

            public bool Read()
            {
                if (!_reader.Read())
                    return false;
                // ADO.NET GetValues copies no more fields than the array holds, so the SQL's
                // columns must come in the order of the schema's properties; columns past the last
                // property are dropped, and properties past the last column keep what they held
                // before.
                _reader.GetValues(_values);
                return true;
            }

            public void Dispose()
            {
                // The reader is closed before the connection it reads from.
                _reader.Dispose();
                _connection.Dispose();
            }
        }
    }
}
