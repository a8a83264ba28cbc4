// Stand-in for SQL Server Compact (System.Data.SqlServerCe): a database file is an SQLite file and
// the SQL is handed on to System.Data.SQLite. Written from the callers in 005 and 017.
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : DbConnection
    {
        string connectionString = string.Empty;
        internal readonly SQLiteConnection Inner = new SQLiteConnection();

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// "Data Source=file.sdf"; the file must exist (SqlCeEngine.CreateDatabase makes one).
        /// </summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                // Only Data Source is read from the connection string in this stub; other keys
                // that SQL Server Compact takes, such as Password for an encrypted database file,
                // are ignored.
                Inner.ConnectionString = new SQLiteConnectionStringBuilder { DataSource = FileOf(connectionString), FailIfMissing = true }.ConnectionString;
            }
        }

        internal static string FileOf(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object source;
            string file = builder.TryGetValue("Data Source", out source) ? source.ToString().Trim() : string.Empty;
            // Backslashes become slashes where the path separator is '/'; SQL Server Compact
            // itself runs only on Windows, where the path is used as given.
            return Path.DirectorySeparatorChar == '/' ? file.Replace('\\', '/') : file;
        }

        public override string Database { get { return string.Empty; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        public new SqlCeCommand CreateCommand() { return new SqlCeCommand { Connection = this }; }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SqlCeCommand : DbCommand
    {
        SqlCeConnection connection;
        readonly SQLiteCommand inner = new SQLiteCommand();

        // SQLite does not enforce column types, so a change of a column's type has nothing to do.
        static readonly Regex AlterColumn = new Regex(@"^\s*alter\s+table\s+\S+\s+alter\s+column\s+.*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SQLiteTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        SQLiteCommand Ready()
        {
            inner.Connection = connection.Inner;
            // CommandType is stored but never handed to SQLite, so the text always runs as SQL;
            // SQL Server Compact also takes TableDirect, where the text names a table to open.
            inner.CommandText = AlterColumn.IsMatch(CommandText ?? string.Empty) ? "select 0 where 0" : CommandText;
            return inner;
        }

        public override int ExecuteNonQuery() { return Ready().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Ready().ExecuteScalar(); }
        public new DbDataReader ExecuteReader() { return Ready().ExecuteReader(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Ready().ExecuteReader(behavior); }
    }

    public class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string localConnectionString)
        {
            LocalConnectionString = localConnectionString;
        }

        public string LocalConnectionString { get; }

        /// <summary>
        /// Makes the empty database file that LocalConnectionString names.
        /// </summary>
        public void CreateDatabase()
        {
            string file = SqlCeConnection.FileOf(LocalConnectionString);
            if (File.Exists(file)) throw new IOException("The database file already exists: " + file);
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file }.ConnectionString)) connection.Open();
        }

        /// <summary>
        /// Brings the database to this engine's format, into the file that destConnectionString
        /// names: the file is already in it, so it is copied there when that is another file.
        /// </summary>
        public void Upgrade(string destConnectionString)
        {
            string source = SqlCeConnection.FileOf(LocalConnectionString), destination = SqlCeConnection.FileOf(destConnectionString);
            using (var connection = new SqlCeConnection(LocalConnectionString)) connection.Open();
            if (Path.GetFullPath(source) != Path.GetFullPath(destination)) File.Copy(source, destination);
        }

        public void Dispose() { }
    }
}
