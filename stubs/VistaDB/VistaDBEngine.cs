// Stand-in for VistaDB's direct data access (VistaDB.DDA) and its exception (VistaDB.Diagnostic):
// a database is made as an empty SQLite file and packed with SQLite's VACUUM.
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace VistaDB.DDA
{
    public delegate void OperationCallbackDelegate(string message);

    public interface IVistaDBDatabase : IDisposable
    {
        string Name { get; }
        void Close();
    }

    public interface IVistaDBDDA
    {
        /// <summary>
        /// Makes a new database file; an existing one is refused. The encryption phrase stays a
        /// placeholder and is not used.
        /// </summary>
        IVistaDBDatabase CreateDatabase(string fileName, bool stayOpen, string encryptionPhrase);

        /// <summary>
        /// Rewrites the file without its free pages; with backup, the file is first copied to
        /// fileName.bak.
        /// </summary>
        void PackDatabase(string fileName, string encryptionPhrase, bool backup, OperationCallbackDelegate callback);
    }

    public sealed class VistaDBEngineConnections
    {
        public IVistaDBDDA OpenDDA()
        {
            return new DirectDataAccess();
        }
    }

    public static class VistaDBEngine
    {
        public static readonly VistaDBEngineConnections Connections = new VistaDBEngineConnections();

        /// <summary>
        /// The callers write Windows paths; the native SQLite library needs this system's separators.
        /// </summary>
        internal static string LocalPath(string file)
        {
            return Path.DirectorySeparatorChar == '/' ? file.Replace('\\', '/') : file;
        }
    }

    sealed class DirectDataAccess : IVistaDBDDA
    {
        public IVistaDBDatabase CreateDatabase(string fileName, bool stayOpen, string encryptionPhrase)
        {
            string file = VistaDBEngine.LocalPath(fileName);
            if (File.Exists(file)) throw new VistaDB.Diagnostic.VistaDBException(VistaDB.Diagnostic.VistaDBException.DatabaseExists, "Database already exists: " + fileName);
            var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file }.ConnectionString);
            connection.Open();
            var database = new Database(fileName, connection);
            if (!stayOpen) database.Close();
            return database;
        }

        public void PackDatabase(string fileName, string encryptionPhrase, bool backup, OperationCallbackDelegate callback)
        {
            string file = VistaDBEngine.LocalPath(fileName);
            if (!File.Exists(file)) throw new VistaDB.Diagnostic.VistaDBException(VistaDB.Diagnostic.VistaDBException.DatabaseNotFound, "Database not found: " + fileName);
            if (backup) File.Copy(file, file + ".bak", true);
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file }.ConnectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand("VACUUM", connection)) command.ExecuteNonQuery();
            }
            if (callback != null) callback("Packed " + fileName);
        }
    }

    sealed class Database : IVistaDBDatabase
    {
        SQLiteConnection connection;

        internal Database(string name, SQLiteConnection connection)
        {
            Name = name;
            this.connection = connection;
        }

        public string Name { get; private set; }

        public void Close()
        {
            if (connection != null) connection.Dispose();
            connection = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}

namespace VistaDB.Diagnostic
{
    public class VistaDBException : DbException
    {
        /// <summary>
        /// The codes that callers test: 250 for a row whose key is already in its table.
        /// </summary>
        public const int DuplicateKey = 250;
        public const int DatabaseNotFound = 100;
        public const int DatabaseExists = 101;

        readonly int errorCode;

        public VistaDBException(int errorCode, string message, Exception inner = null) : base(message, inner)
        {
            this.errorCode = errorCode;
        }

        public override int ErrorCode { get { return errorCode; } }

        internal static VistaDBException From(SQLiteException ex)
        {
            int code;
            if (ex.ResultCode == SQLiteErrorCode.Constraint_PrimaryKey || ex.ResultCode == SQLiteErrorCode.Constraint_Unique) code = DuplicateKey;
            else if (ex.ResultCode == SQLiteErrorCode.CantOpen) code = DatabaseNotFound;
            else code = (int)ex.ResultCode;
            return new VistaDBException(code, ex.Message, ex);
        }
    }
}
