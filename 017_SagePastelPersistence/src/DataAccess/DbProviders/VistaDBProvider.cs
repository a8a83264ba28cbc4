/*
 * Builds and caches a VistaDB connection string from static settings, and hands out provider
 * connections that use it. SetVistaDBProviderSettings should run before ConnectionString is first
 * read, because the getter builds the string once from the file name, directory and password and
 * then keeps it for every instance. On that first build the getter creates the directory if it is
 * missing, then opens and closes a test connection, packing the file when the open fails with the
 * in-use error. PackVistaDB packs the same file on demand.
 */
using System;
using System.IO;
using System.Data.Common;
using VistaDB.DDA;
using VistaDB.Diagnostic;
using VistaDB.Provider;
using DataUtil.DbProviders;

namespace Sage.Pastel.Persistence.DataAccess.DbProviders
{
    public class VistaDBProvider : IDbProvider
    {
        #region Members
        /// <summary>
        /// Default file name, replaced by SetVistaDBProviderSettings; all these settings are static
        /// and shared by every instance.
        /// </summary>
        private static string VistaDBFile = "StatementData.vdb5";
        private static DbProviderFactory _factory;
        private static object objLock = new object();
        private static string _ConnectionString;
        private static string DBDirectory;
        private static string DBPassword;
        #endregion

        #region Constructor

        public VistaDBProvider()
        {
        }

        /// <summary>
        /// Only stores the values; a connection string already cached is not rebuilt from them
        /// unless ConnectionString is first set to null.
        /// </summary>
        public static void SetVistaDBProviderSettings(string vistaDBFile, string dBDirectory, string dBPassword)
        {
            VistaDBFile = vistaDBFile;
            DBDirectory = dBDirectory;
            DBPassword = dBPassword;
        }

        #endregion

        public string ConnectionString
        {
            get
            {
                // With file a.vdb5, directory C:\Data and password x, the cached value becomes
                // "Data Source=C:\Data\a.vdb5; Open Mode = NonExclusiveReadWrite; Password=x".
                if (_ConnectionString == null)
                {
                    // The first build runs under a shared lock, so only one caller at a time
                    // creates the directory and runs the test open.
                    lock (objLock)
                    {
                        string dataDir = this.DataDirectory;
                        if (!System.IO.Directory.Exists(dataDir))
                        {
                            System.IO.Directory.CreateDirectory(dataDir);
                        }
                        dataDir = System.IO.Path.Combine(dataDir, VistaDBFile);
                        _ConnectionString = "Data Source=" + dataDir + "; Open Mode = NonExclusiveReadWrite; Password=" + DBPassword;

                        // Test open against the file to see whether it can be opened before the
                        // string is handed out.
                        var conn = new VistaDBConnection("Data Source=" + dataDir + "; Open Mode = NonExclusiveReadWrite; Password=<vistadb-password>");
                        try
                        {
                            conn.Open();
                        }
                        catch (VistaDBException vEx)
                        {
                            //this means the file was in use and required to be packed
                            if (vEx.ErrorCode == 117)
                            {
                                IVistaDBDDA vistaDDA = VistaDBEngine.Connections.OpenDDA();

                                //pack the database if it exisits
                                if (File.Exists(dataDir))
                                {
                                    vistaDDA.PackDatabase(
                                        dataDir,
                                        "<vistadb-password>",
                                        false,
                                        null);
                                }
                                else
                                {
                                    // Error 117 with no file on disk leaves nothing to pack, so
                                    // the exception goes to the caller.
                                    throw vEx;
                                }
                            }
                            // Reached after a pack or for any other error code; if this second
                            // open fails, its exception leaves the getter.
                            conn.Open();
                        }
                        conn.Close();
                    }
                }
                return _ConnectionString;
            }
            set
            {
                _ConnectionString = value;
            }
        }

        private string DataDirectory
        {
            get {
                return DBDirectory;
            }
        }

        /// <summary>
        /// Reading ConnectionString here means the first call triggers the directory creation and
        /// test open in the getter.
        /// </summary>
        public DbConnection CreateNewConn()
        {
            if (ConnectionString == null)
            {
                throw new Exception("Connection string was not initialised");
            }
            return CreateNewConn(this.ConnectionString);
        }

        /// <summary>
        /// Creates a new connection based on the Vista Provider
        /// </summary>
        /// <returns></returns>
        public DbConnection CreateNewConn(string DefaultConnStr)
        {
            //instantiate the new vista connection
            DbConnection dbConn = DBProviderFactory.CreateConnection();
            //Initialise the connection instance with the connection string
            dbConn.ConnectionString = DefaultConnStr;
            return dbConn;
        }

        /// <summary>
        /// Caches the VistaDB factory singleton in a static field on first read; assigning the
        /// property throws NotSupportedException.
        /// </summary>
        public DbProviderFactory DBProviderFactory
        {
            get
            {
                if (_factory == null)
                {
                    _factory = VistaDBProviderFactory.Instance;
                    return _factory;
                }
                else
                {
                    return _factory;
                }
            }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Packs the configured file only if it exists, and otherwise does nothing; a new instance
        /// is created only to read the private DataDirectory.
        /// </summary>
        public static void PackVistaDB()
        {
            string dataDir = new VistaDBProvider().DataDirectory;
            dataDir = System.IO.Path.Combine(dataDir, VistaDBFile);
            IVistaDBDDA vistaDDA = VistaDBEngine.Connections.OpenDDA();

            //pack the database if it exisits
            if (File.Exists(dataDir))
            {
                vistaDDA.PackDatabase(
                    dataDir,
                    "<vistadb-password>",
                    false,
                    null);
            }
        }
    }
}
