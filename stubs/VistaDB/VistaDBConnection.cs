// Stand-in for VistaDB's ADO.NET provider (VistaDB.Provider): a VistaDB database file is an SQLite
// file here, opened through System.Data.SQLite. Written from the callers in 005, 007, 017 and 020.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using VistaDB.Diagnostic;

namespace VistaDB.Provider
{
    public class VistaDBConnection : DbConnection
    {
        string connectionString = string.Empty;
        internal readonly SQLiteConnection Inner = new SQLiteConnection();

        public VistaDBConnection() { }

        public VistaDBConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// VistaDB's keys (Data Source, Open Mode, Password) as the callers write them. The file
        /// must exist: a database is made by IVistaDBDDA.CreateDatabase. The password stays a
        /// placeholder and is not used, as the SQLite file is not encrypted.
        /// </summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                object source;
                string file = builder.TryGetValue("Data Source", out source) ? source.ToString().Trim().Trim('\'') : string.Empty;
                Inner.ConnectionString = new SQLiteConnectionStringBuilder { DataSource = VistaDB.DDA.VistaDBEngine.LocalPath(file), FailIfMissing = true }.ConnectionString;
            }
        }

        public override string Database { get { return string.Empty; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        // A disposed connection is closed, as ADO.NET's connections say.
        bool disposed;
        public override ConnectionState State { get { return disposed ? ConnectionState.Closed : Inner.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public override void Open()
        {
            try
            {
                Inner.Open();
                // Extended codes tell a duplicate key from the other constraint failures.
                Inner.SetExtendedResultCodes(true);
            }
            catch (SQLiteException ex)
            {
                throw VistaDBException.From(ex);
            }
        }

        public override void Close()
        {
            Inner.Close();
        }

        public new VistaDBCommand CreateCommand()
        {
            return new VistaDBCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public new VistaDBTransaction BeginTransaction()
        {
            return new VistaDBTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new VistaDBTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbProviderFactory DbProviderFactory { get { return VistaDBProviderFactory.Instance; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            disposed = disposed || disposing;
            base.Dispose(disposing);
        }
    }

    public class VistaDBTransaction : DbTransaction
    {
        readonly VistaDBConnection connection;
        internal readonly SQLiteTransaction Inner;

        internal VistaDBTransaction(VistaDBConnection connection, SQLiteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class VistaDBProviderFactory : DbProviderFactory
    {
        public static readonly VistaDBProviderFactory Instance = new VistaDBProviderFactory();

        public override DbConnection CreateConnection() { return new VistaDBConnection(); }
        public override DbCommand CreateCommand() { return new VistaDBCommand(); }
        public override DbParameter CreateParameter() { return new VistaDBParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new VistaDBDataAdapter(); }
    }

    public class VistaDBDataAdapter : DbDataAdapter
    {
        public VistaDBDataAdapter() { }

        public new VistaDBCommand SelectCommand { get { return (VistaDBCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new VistaDBCommand InsertCommand { get { return (VistaDBCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new VistaDBCommand UpdateCommand { get { return (VistaDBCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new VistaDBCommand DeleteCommand { get { return (VistaDBCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }
    }
}
