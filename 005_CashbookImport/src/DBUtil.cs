/*
 * Brings the local cache database up to the current schema version. UpgradeDB is the entry point.
 * When the SQL Server Compact file exists, it first upgrades the file format, reads the stored
 * DBVersion and applies every schema step above that version. It then moves the data into the
 * VistaDB store through VistaDBHelper and renames the Compact file aside. Later steps then run
 * against the VistaDB store. Failures collected by execScript in the shared errors builder block
 * the final version stamp and are rethrown as one ImportUtilException.
 */
using System;
using System.Data; 
using System.IO;
using System.Data.SqlServerCe;
using CashbookImport.Exceptions;
using System.Text;
using System.Linq;

namespace CashbookImport
{
    using Sage.Pastel.Persistence;

    internal class DBUtil
    {
        /// <summary>
        /// Target schema version. It is the threshold of the last upgrade step and the value
        /// stamped into the store after an error-free run.
        /// </summary>
        public const int FINAL_VERSION = 21;

        /// <summary>
        /// The Compact file path is taken from this connection string by stripping "Data Source=",
        /// so the string must hold only that key and the path.
        /// </summary>
        SqlCeConnection connection;
        VistaDBHelper vistaDB;
        internal ImportUtil Util { get; set; }

        /// <summary>
        /// Collects messages from execScript. It is cleared at the start of UpgradeDB and checked
        /// at the end to decide between stamping the version and throwing.
        /// </summary>
        StringBuilder errors = new StringBuilder();
        byte[] data = new byte[FINAL_VERSION];

        public DBUtil(SqlCeConnection connection, ImportUtil util, String settingsPath)
        {
            this.connection = connection;
            // SettingsPath is static, so the value set here applies to every VistaDBHelper, and it
            // is assigned before this instance is created.
            VistaDBHelper.SettingsPath = settingsPath;
            this.vistaDB = new VistaDBHelper();
            this.Util = util;
        }

        /// <summary>
        /// Opens and closes the connection as a probe. Only a failure with the exact older-format
        /// message triggers the upgrade: the file is first copied to a ".35" backup (cache.sdf
        /// becomes cache.sdf.35), then upgraded in place. Any other exception is ignored, and a
        /// missing file is skipped.
        /// </summary>
        private void UpgradeDBFrom35to40()
        {
            string filename = connection.ConnectionString.Replace("Data Source=", "");
            if (!File.Exists(filename)) return;

            try
            {
                connection.Open();
                connection.Close();
            }
            catch (Exception ex)
            {
                if (ex.Message == "The database file has been created by an earlier version of SQL Server Compact. Please upgrade using SqlCeEngine.Upgrade() method.")
                {
                    string backup = filename + ".35";
                    File.Copy(filename, backup);
                    SqlCeEngine v40 = new SqlCeEngine(connection.ConnectionString);
                    v40.Upgrade(connection.ConnectionString);
                }
            }
        }

        /// <summary>
        /// Copies the Compact data into the VistaDB store, closes the connection so the file can be
        /// moved, then renames it with a yyMMddHHmmss timestamp and ".40" suffix. After the rename
        /// the file no longer exists at its path, so later File.Exists checks in UpgradeDB are
        /// false.
        /// </summary>
        private void MigrateToVistaDB()
        {
            var v4MigrationTool = new DataMigrator(connection.ConnectionString, vistaDB.ConnectionString);
            v4MigrationTool.MigrateSqlCeToVistaDB();

            if (connection.State == ConnectionState.Open)
                connection.Close();
            var filename = connection.ConnectionString.Replace("Data Source=", "");
            var backup = filename + "." + DateTime.Now.ToString("yyMMddHHmmss") + ".40";
            File.Move(filename, backup);
        }

        public void UpgradeDB()
        {
            // Runs first so that the file opened below is already in the current Compact format.
            UpgradeDBFrom35to40();

            errors.Clear();

            string filename = connection.ConnectionString.Replace("Data Source=", "");
            
            if (File.Exists(filename))
            {
                SqlCeCommand cmd = connection.CreateCommand();
                cmd.CommandText = "select Value from Settings where [Key] = 'DBVersion'";
                // The connection stays open for all the Compact steps that follow, which reuse
                // this one command.
                cmd.Connection.Open();

                int version = 0;

                // A missing DBVersion row makes ExecuteScalar return null, which Convert.ToInt32
                // turns into 0, so every step below runs.
                version = Convert.ToInt32(cmd.ExecuteScalar());

                // Each threshold is the version that introduced the step, so a database at version
                // 6 skips these and starts at the "< 7" block.
                if (version < 2)
                {
                    addField(cmd, "Statement", "UniqueID nvarchar(50)");
                    addField(cmd, "Statement", "Posted bit");
                }

                if (version < 3)
                {
                    addField(cmd, "ImportHistory", "FileDateTime DateTime");
                }

                if (version < 4)
                {
                    addField(cmd, "Statement", "IsPayment bit");
                }

                if (version < 5)
                {
                    addField(cmd, "MatchRules", "LastUsed DateTime");
                }

                if (version < 6)
                {
                    addField(cmd, "MatchRules", "LedgerDescription nvarchar(50)");
                }

                if (version < 7)
                {
                    execScript(cmd, "alter table Statement alter column UniqueID nvarchar(60)");
                }

                if (version < 8)
                {
                    addField(cmd, "Statement", "RowNumber int");
                }

                if (version < 9)
                {
                    addField(cmd, "MatchRules", "Source nvarchar(50)");
                }

                if (version < 11)
                {
                    addField(cmd, "Statement", "AutoMapped int");
                }

                if (version < 12)
                {
                    addReferenceSequenceTable(cmd);
                }

                // These statements run through ExecuteNonQuery directly, so a failure throws out
                // of UpgradeDB instead of being collected in errors.
                if (version < 13)
                {
                    cmd.CommandText = "INSERT INTO [Settings] ([Key],[Value]) VALUES ('SelectedStatementType','00000000-0000-0000-0000-000000000000')";
                    cmd.ExecuteNonQuery();
                }

                if (version < 14)
                {
                    cmd.CommandText = "ALTER TABLE [Statement] ADD [Extra1] nvarchar(50) NULL";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE [Statement] ADD [Extra2] nvarchar(50) NULL";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE [Statement] ADD [Extra3] nvarchar(50) NULL";
                    cmd.ExecuteNonQuery();
                }

                if (version < 15)
                {
                    cmd.CommandText = "ALTER TABLE [Statement] ALTER COLUMN [Extra1] nvarchar(1000) NULL";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE [Statement] ALTER COLUMN [Extra2] nvarchar(1000) NULL";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE [Statement] ALTER COLUMN [Extra3] nvarchar(1000) NULL";
                    cmd.ExecuteNonQuery();
                }

                if(version < 16)
                {
                    vistaDB.CreateVistaDatabase();
                    vistaDB.MigrateNorsaToFeeds(Util.NorsaToGuid);
                }

                bool migrationAlreadyCompleted = false;
                // Makes sure the VistaDB store exists before migrating, then initializes its
                // settings. MigrateToVistaDB renames the Compact file, so the File.Exists check
                // below is false on this path.
                if(version < 17)
                {
                    if (!vistaDB.DBExists())
                    {
                        vistaDB.CreateVistaDatabase();
                        vistaDB.MigrateNorsaToFeeds(Util.NorsaToGuid);
                    }

                    MigrateToVistaDB();
                    vistaDB.InitializeSettings();
                    migrationAlreadyCompleted = true;

                    connection.Close();
                }

                // Reached with the Compact file still present when the stored version was 17 or
                // higher.
                if(File.Exists(filename))
                {
                    vistaDB.CreateVistaDatabase();
                    vistaDB.MigrateNorsaToFeeds(Util.NorsaToGuid);
                    MigrateToVistaDB();
                }

                if (errors.Length == 0)
                {
                }
            }
            else if(!vistaDB.Exists)
            {
                // With neither a Compact file nor a VistaDB store, a new store is created and
                // initialized.
                vistaDB.CreateVistaDatabase();
                vistaDB.InitializeSettings();
                vistaDB.MigrateNorsaToFeeds(Util.NorsaToGuid);
            }

            // From here the version comes from the VistaDB store, whichever branch ran above.
            int dbVersion = vistaDB.GetDBVersion();
            if (dbVersion < 18)
            {
                // Exceptions in these steps are discarded and never reach errors, so they do not
                // stop the final version stamp.
                try
                {
                    vistaDB.AddNorsaToTransactionTypes();
                    vistaDB.AlterTable("ALTER TABLE [Statement] ADD [TransactionType] nvarchar(3) NULL");
                    vistaDB.AlterTable("ALTER TABLE [MatchRules] ADD [TransactionType] nvarchar(3) NULL");
                }
                catch (Exception) { }
            }
            if (dbVersion < 19)
            {
                try
                {
                    vistaDB.DropNorsaToTransactionTypes(); //we need to drop and add, in order to put the default values in, without this LINQ errors out
                    vistaDB.AddNorsaToTransactionTypes();
                    vistaDB.AlterTable("ALTER TABLE [Statement] ADD [NorsaToLedgerAccount] nvarchar(100) not null DEFAULT ''");
                    vistaDB.AlterTable("ALTER TABLE [MatchRules] ADD [NorsaToLedgerAccount] nvarchar(100) not null DEFAULT ''");
                }
                catch { }
            }
            // Not wrapped in a try, so a failed drop or add here propagates out of UpgradeDB.
            if (dbVersion < 20)
            {
                vistaDB.AlterTable("ALTER TABLE [Statement] DROP COLUMN [NorsaToLedgerAccount]");
                vistaDB.AlterTable("ALTER TABLE [MatchRules] DROP COLUMN [NorsaToLedgerAccount]");
                vistaDB.AlterTable("ALTER TABLE [Statement] ADD [NorsaToLedgerAccount] nvarchar(100) not null DEFAULT ''");
                vistaDB.AlterTable("ALTER TABLE [MatchRules] ADD [NorsaToLedgerAccount] nvarchar(100) not null DEFAULT ''");
            }
            // With FINAL_VERSION at 21, any store below 21 gets the CloudOrganisation table.
            if (dbVersion < FINAL_VERSION)
            {
                var sql = @"CREATE TABLE CloudOrganisation
                        (
	                        OrganisationID uniqueidentifier NOT NULL PRIMARY KEY,
	                        Token varchar(100) NULL,
                            TokenModifiedDate datetime NULL,
	                        DateCreated datetime NOT NULL DEFAULT GETDATE()
                        )";
                vistaDB.ExecuteSql(sql);
            }

            if (errors.Length == 0)
            {
                // Stamped only when no execScript failure was recorded, so a failed run repeats
                // its steps on the next call.
                vistaDB.UpdateVersion(FINAL_VERSION);
            }

            if (errors.Length > 0)
                throw new ImportUtilException("Some errors were encountered while upgrading the local cache:\n" + errors.ToString());
        }

        /// <summary>
        /// Creates a table keyed by four-character MMdd strings and inserts one zero-sequence row
        /// per day. The loop walks a leap year, so it adds 366 keys from "0101" through "1231",
        /// including "0229".
        /// </summary>
        void addReferenceSequenceTable(SqlCeCommand cmd)
        {
            execScript(cmd, "create table ReferenceSequences(dateref nvarchar(4) primary key not null, seq int not null default(0))");
            for (DateTime dt = new DateTime(2016, 1, 1); dt.Year.Equals(2016); dt = dt.AddDays(1))
                execScript(cmd, String.Format("insert into ReferenceSequences(dateref,seq) values ('{0}',0)", dt.ToString("MMdd")));
        }

        /// <summary>
        /// For example, ("Statement", "Posted bit") produces "alter table Statement add Posted
        /// bit".
        /// </summary>
        void addField(SqlCeCommand cmd, string table, string specifier) 
        {
            execScript(cmd, string.Format("alter table {0} add {1}", table, specifier));
        }

        /// <summary>
        /// Reuses the caller's command. A failure is recorded as "Error executing script `...`:
        /// message" and the caller carries on, so later steps still run.
        /// </summary>
        void execScript(SqlCeCommand cmd, string script)
        {
            try
            {
                cmd.CommandText = script;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                errors.AppendFormat("Error executing script `{0}`: {1}\n", script, ex.Message);
            }
        }
    }
}
