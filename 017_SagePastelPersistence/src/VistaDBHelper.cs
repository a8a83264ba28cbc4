/*
 * Keeps a password-protected VistaDB file of statement-import data in the folder held by the
 * static SettingsPath, and offers create, seed, query and schema-change operations on it.
 * SettingsPath must be set before construction, because the constructor fixes both the connection
 * string and the file path from it. Setup goes through CreateVistaDatabase, then
 * InitializeSettings and PopulateReferenceSequenceTable, each of which does nothing if its data is
 * already there. Each public operation opens its own short-lived connection from ConnectionString,
 * so the methods share no open state and can be called in any order once the tables they touch
 * exist. The NorsaToTransactionTypes table is made by AddNorsaToTransactionTypes rather than at
 * creation, and the mapping methods read and flip its Mapped flag per ledger account.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.Common;
using VistaDB.DDA;
using VistaDB.Provider;
using Sage.Pastel.Persistence;
using System.Linq;
using Sage.Pastel.Persistence.DataAccess.DbProviders;

namespace Sage.Pastel.Persistence
{
    /// <summary>
    /// Holds only the connection string and file path; every call opens and closes its own
    /// connection, so one instance can be reused for many operations.
    /// </summary>
    public class VistaDBHelper
    {
        /// <summary>
        /// The file name and password feed both the connection string and the provider settings in
        /// the constructor, so changing either changes which file every method opens.
        /// </summary>
        private const string
            VISTADB_FILENAME = "StatementData.vdb5",
            VISTADB_KEY = "<VISTADB_PASSWORD>";

        /// <summary>
        /// Full path of the database file, used only for existence checks and for creation; it is
        /// filled in by the constructor.
        /// </summary>
        private string VISTADB_FILEPATH = "";

        /// <summary>
        /// If SettingsPath is null, String.Format and the concatenation both treat it as empty, so
        /// the path starts with a bare backslash instead of a folder.
        /// </summary>
        public VistaDBHelper()
        {
            // NonExclusiveReadWrite lets several connections have the file open at once, which the
            // per-call connections in this class rely on when calls overlap.
            ConnectionString = String.Format(@"Data Source={0}\{1};Password={2};Open Mode=NonExclusiveReadWrite",
                    SettingsPath, VISTADB_FILENAME, VISTADB_KEY);
            VistaDBProvider.SetVistaDBProviderSettings(VISTADB_FILENAME, SettingsPath, VISTADB_KEY);

            // The file name is repeated here as a literal, so it must stay equal to
            // VISTADB_FILENAME for DBExists and CreateVistaDatabase to look at the same file the
            // connection string opens.
            VISTADB_FILEPATH = SettingsPath + @"\StatementData.vdb5";
        }

        /// <summary>
        /// Only tests that the file is present at the stored path; it does not open it or check its
        /// tables.
        /// </summary>
        public bool DBExists()
        {
            return (File.Exists(VISTADB_FILEPATH));
        }

        public static string SettingsPath { get; set; }

        /// <summary>
        /// Does nothing if the file already exists, so an existing file is never rebuilt or given
        /// missing tables here; later schema changes go through AddTable, AlterTable and the
        /// version methods.
        /// </summary>
        public void CreateVistaDatabase()
        {
            if (!File.Exists(VISTADB_FILEPATH))
            {
                // Creates the empty, password-protected file through the direct data access
                // engine, then closes that handle before the provider connection below opens the
                // same file.
                var database = VistaDBEngine.Connections.OpenDDA().CreateDatabase(VISTADB_FILEPATH, true, VISTADB_KEY);
                database.Close();

                using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
                {
                    // Feed rows are keyed by their own GUID; NorsaToIdentifier groups them by
                    // account key, which the last-import-date queries filter on.
                    string create_norsatostatementfeeds_table = @"create table NorsaToFeeds
                        (
	                        NorsaToFeedID uniqueidentifier not null primary key,
	                        NorsaToIdentifier uniqueidentifier not null,
	                        StatementDate datetime not null,
	                        RequestDate datetime not null
                        )
                        ";

                    // Key/value pairs stored as text; InitializeSettings seeds them and
                    // GetDBVersion and UpdateVersion read and write the DBVersion row.
                    string create_settings_table = @"CREATE TABLE Settings (
                          Key nvarchar(100) NULL
                        , Value nvarchar(100) NULL
                        )
                        ";

                    // ID is the identity primary key; the other columns are nullable except
                    // BatchID, Date and Description, so inserts must always supply those three.
                    string create_norsatostatement_table = @"CREATE TABLE Statement (
                          BatchID int NOT NULL
                        , Date datetime NOT NULL
                        , Description nvarchar(100) NOT NULL
                        , Module int NULL
                        , Account nvarchar(50) NULL
                        , Reference nvarchar(20) NULL
                        , LedgerDescription nvarchar(50) NULL
                        , TaxRate nvarchar(10) NULL
                        , ID int IDENTITY (1,1) NOT NULL PRIMARY KEY
                        , Debit float NULL
                        , Credit float NULL
                        , UniqueID nvarchar(60) NULL
                        , Posted bit NULL
                        , Project nvarchar(20) NULL
                        , Batch int NULL
                        , RowNumber int NULL
                        , AutoMapped int DEFAULT 0 NULL
                        , Extra1 nvarchar(1000) NULL
                        , Extra2 nvarchar(1000) NULL
                        , Extra3 nvarchar(1000) NULL
                        )
                        ";

                    // DateRef is a four-character key; PopulateReferenceSequenceTable fills it
                    // with one month-day string per calendar day, each with Seq starting at 0.
                    string create_referencesequence_table = @"CREATE TABLE ReferenceSequences (
						   DateRef nvarchar(4) NOT NULL PRIMARY KEY
                        ,  Seq int DEFAULT (0) NOT NULL
                        )";

                    string create_matchrule_table = @"CREATE TABLE MatchRules (
						   Keywords nvarchar(100) NOT NULL
                        ,  Module int NULL
                        ,  Account nvarchar(20) NULL
                        ,  Reference nvarchar(20) NULL
                        ,  TaxRate nvarchar(10) NULL
                        ,  ID int IDENTITY (1, 1) NOT NULL PRIMARY KEY
                        ,  Priority int NULL
                        ,  Project nvarchar(20) NULL
                        ,  Effect int NULL
                        ,  CashbookID int NULL
                        ,  LastUsed datetime NULL
                        ,  LedgerDescription nvarchar(50) NULL
                        ,  Source nvarchar(50) NULL
                        )";

                    string create_ImportHistory_table = @"CREATE TABLE ImportHistory (
						   ID int IDENTITY (1, 1) NOT NULL PRIMARY KEY
                        ,  DateTime datetime NULL
                        ,  FileName nvarchar(100) NULL
                        ,  FileDateTime datetime NULL
                        ,  BatchID int NULL
                        )";

                    // All six statements reuse one command object on one open connection, run in
                    // this order; if one fails, the exception leaves the tables created so far in
                    // the file.
                    connection.Open();
                    DbCommand cmd = connection.CreateCommand();

                    cmd.CommandText = create_norsatostatementfeeds_table;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = create_settings_table;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = create_norsatostatement_table;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = create_referencesequence_table;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = create_matchrule_table;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = create_ImportHistory_table;
                    cmd.ExecuteNonQuery();

                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the Settings table only when it holds no keyed rows, so calling it again after
        /// setup adds no duplicates.
        /// </summary>
        public void InitializeSettings()
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                VistaDBCommand cmd = connection.CreateCommand();
                cmd.CommandText = "select count([Key]) from [Settings]";

                // count of [Key] skips rows whose Key is null, so a table holding only null-key
                // rows still counts as empty and gets seeded.
                int count = (int)cmd.ExecuteScalar();

                if (count == 0)
                {
                    // The DBVersion value written here is what GetDBVersion later parses as an
                    // integer.
                    cmd.CommandText = "INSERT INTO [Settings] ([Key],[Value]) VALUES ('DBVersion','17')";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "INSERT INTO [Settings] ([Key],[Value]) VALUES ('SelectedStatementType','00000000-0000-0000-0000-000000000000')";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "INSERT INTO [Settings] ([Key],[Value]) VALUES ('NorsaToLastImportDate','1970-01-01')";
                    cmd.ExecuteNonQuery();
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Fills ReferenceSequences with one row per day of a leap year, so the table ends with 366
        /// rows from "0101" to "1231", including "0229".
        /// </summary>
        public void PopulateReferenceSequenceTable()
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                try
                {
                    connection.Open();

                    // A leap year is chosen so the loop also produces February 29; the loop stops
                    // when AddDays rolls the date into the next year.
                    DateTime dt = new DateTime(2016, 1, 1);

                    VistaDBCommand cmd = connection.CreateCommand();

                    cmd.CommandText = "select count(dateref) from ReferenceSequences";

                    int count = (int)cmd.ExecuteScalar();

                    // Only an empty table is filled, so an existing table, even a partly filled
                    // one, is left as it is.
                    if (count == 0)
                    {
                        cmd.CommandText = "insert into ReferenceSequences(dateref,seq) values (@dateref,0)";

                        while (dt.Year == 2016)
                        {
                            // The parameter list is cleared each pass because AddWithValue
                            // appends, and a second @dateref would otherwise be added to the same
                            // command.
                            cmd.Parameters.Clear();
                            // Example: 29 February formats as "0229" and 31 December as "1231",
                            // each inserted with Seq 0.
                            cmd.Parameters.AddWithValue("@dateref", dt.ToString("MMdd"));
                            cmd.ExecuteNonQuery();
                            dt = dt.AddDays(1);
                        }
                    }
                }
                catch { }
                finally
                {
                    // Closes only if the open succeeded; the using block then disposes the
                    // connection either way.
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Copies feed requests for one account key from a separate data context into NorsaToFeeds,
        /// once only: if the table already has any row, for any key, nothing is copied.
        /// </summary>
        public void MigrateNorsaToFeeds(string key)
        {
            // A null or empty key returns quietly; a non-empty key that is not a GUID makes
            // Guid.Parse throw a FormatException, which the outer catch rethrows.
            if (key == null || key.Length == 0)
            {
                return;
            }

            try
            {
                Guid keyGuid = Guid.Parse(key);

                using (VistaDBConnection conn = new VistaDBConnection(ConnectionString))
                {
                    conn.Open();

                    DbCommand comm = conn.CreateCommand();
                    comm.CommandText = "select count(1) from NorsaToFeeds";

                    // The migration guard counts every row, so after the first migration or any
                    // SaveFeed call, later calls with other keys copy nothing.
                    if ((int)comm.ExecuteScalar() > 0)
                    {
                        conn.Close();
                        return;
                    }

                    using (var db = new SelmeVia.Models.Context())
                    {
                        // The query runs lazily as the foreach enumerates it, so the source
                        // context stays in use while rows are inserted into the VistaDB file.
                        var feeds = db.tblYodleeFeedsRequests.Where(f => f.BankAccGuid == keyGuid);

                        foreach (var item in feeds)
                        {
                            // The insert lists no columns, so values bind by table order: feed ID,
                            // account key, statement date, request date, as created in
                            // CreateVistaDatabase.
                            string insertFeed = "insert into NorsaToFeeds values (@feedid, @norsatokey, @statementdate, @requestdate)";

                            VistaDBCommand insertFeedCmd = conn.CreateCommand();
                            insertFeedCmd.CommandText = insertFeed;
                            insertFeedCmd.Parameters.AddWithValue("@feedid", item.FeedRequestID);
                            insertFeedCmd.Parameters.AddWithValue("@norsatokey", keyGuid);
                            // LastLiveStatusCheck becomes the StatementDate and dtRequested the
                            // RequestDate that the two last-import-date methods take maxima of.
                            insertFeedCmd.Parameters.AddWithValue("@statementdate", item.LastLiveStatusCheck);
                            insertFeedCmd.Parameters.AddWithValue("@requestdate", item.dtRequested);

                            try
                            {
                                insertFeedCmd.ExecuteNonQuery();
                            }
                            catch (VistaDB.Diagnostic.VistaDBException vdex)
                            {
                                // An error with ErrorCode 250 is ignored so the loop goes on to
                                // the next feed; any other VistaDB error stops the migration and
                                // propagates.
                                if (vdex.ErrorCode != 250)
                                {
                                    throw vdex;
                                }
                            }
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses the Settings value for DBVersion through its string form; if that row is missing,
        /// ExecuteScalar returns null and ToString throws, and non-numeric text makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public int GetDBVersion()
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                DbCommand getRowNumbersCmd = connection.CreateCommand();
                getRowNumbersCmd.CommandText = "select [Value] from [Settings] where [Key] = 'DBVersion'";

                int version = Convert.ToInt32(getRowNumbersCmd.ExecuteScalar().ToString());
                connection.Close();

                return version;
            }
        }

        public void InsertRecord(string table, VistaDBParameterCollection parameters, bool keepOpen)
        {
        }

        /// <summary>
        /// Adds one feed row under a fresh GUID and returns that GUID; a null key makes Guid.Parse
        /// throw ArgumentNullException and an invalid one a FormatException, both rethrown.
        /// </summary>
        public Guid SaveFeed(string key, DateTime statementDate, DateTime requestDate)
        {
            try
            {
                Guid statementFeedId = Guid.NewGuid();

                Guid keyGuid = Guid.Parse(key);

                using (VistaDBConnection conn = new VistaDBConnection(ConnectionString))
                {
                    conn.Open();

                    // Same column-order-dependent insert as the migration, so the four values must
                    // stay in the table's column order.
                    string insertFeed = "insert into NorsaToFeeds values (@feedid, @norsatokey, @statementdate, @requestdate)";

                    VistaDBCommand insertFeedCmd = conn.CreateCommand();
                    insertFeedCmd.CommandText = insertFeed;
                    insertFeedCmd.Parameters.AddWithValue("@feedid", statementFeedId);
                    insertFeedCmd.Parameters.AddWithValue("@norsatokey", keyGuid);
                    insertFeedCmd.Parameters.AddWithValue("@statementdate", statementDate);
                    insertFeedCmd.Parameters.AddWithValue("@requestdate", requestDate);

                    insertFeedCmd.ExecuteNonQuery();

                    conn.Close();
                }

                return statementFeedId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the latest RequestDate stored for the account key, with three fallbacks: a null
        /// or empty key gives default(DateTime), no rows give now minus 100 days, and any error,
        /// including an unparsable key, also gives now minus 100 days.
        /// </summary>
        public DateTime GetLastImportDate(string key)
        {
            if (key == null || key.Length == 0)
            {
                return new DateTime();
            }

            try
            {
                Guid keyGuid = Guid.Parse(key);

                using (VistaDBConnection conn = new VistaDBConnection(ConnectionString))
                {
                    conn.Open();

                    VistaDBCommand getLastFeedDate = conn.CreateCommand();

                    getLastFeedDate.CommandText = "select Max(RequestDate) from NorsaToFeeds where NorsaToIdentifier = @norsatokey";
                    getLastFeedDate.Parameters.AddWithValue("@norsatokey", keyGuid);

                    object result = getLastFeedDate.ExecuteScalar();

                    conn.Close();

                    // MAX over no matching rows yields DBNull rather than null, which is why the
                    // result is compared to DBNull.Value before the cast.
                    return result != DBNull.Value ? (DateTime)result : DateTime.Now.AddDays(-100);
                }
            }
            catch
            {
                return DateTime.Now.AddDays(-100);
            }
        }

        /// <summary>
        /// Creates one match rule per ledger account that still has unmapped transaction types,
        /// then marks every unmapped type as Mapped = 0 so the same ledgers are not picked up on
        /// the next call.
        /// </summary>
        public void AddNorsaToMappings()
        {
            // The list is read first, on its own connection, so the inserts below do not change
            // what is being iterated.
            List<String> unmappedNorsaToTypes = GetUnmappedNorsaToTypes();

            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                VistaDBCommand command = connection.CreateCommand();
                // Each rule gets module, effect and cashbook 0, priority 2 and empty account,
                // reference, tax rate and project; the ledger name goes into both
                // ledgerdescription and NorsaToLedgerAccount.
                command.CommandText = "insert into matchrules(keywords, module, priority, effect, cashbookid, ledgerdescription, NorsaToLedgerAccount,account,reference,taxrate,project) values (@norsatogroup,0,@priority,0,0,@ledger,@ledger,'','','','')";

                foreach (var item in unmappedNorsaToTypes)
                {
                    command.Parameters.Clear();
                    // Example: ledger "Salaries" gives a rule whose keywords are the fixed prefix,
                    // a dash and "Salaries".
                    command.Parameters.AddWithValue("@norsatogroup", "Netcash - " + item);
                    command.Parameters.AddWithValue("@ledger", item);
                    command.Parameters.AddWithValue("@priority", 2);
                    command.ExecuteNonQuery();
                }

                // Runs after all inserts, so a failed insert leaves the types still null and they
                // are offered again next time; the 'NO GL EFFECT' types excluded from the list are
                // also set to 0 here.
                command.CommandText = "update norsatotransactiontypes set mapped = 0 where mapped is null";
                command.Parameters.Clear();
                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Distinct ledger accounts whose types have Mapped null, leaving out 'NO GL EFFECT';
        /// several codes sharing one ledger yield a single entry.
        /// </summary>
        private List<string> GetUnmappedNorsaToTypes()
        {
            List<string> result = new List<string>();

            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                VistaDBCommand command = connection.CreateCommand();
                command.CommandText = "select distinct NorsaToLedgerAccount from NorsaToTransactionTypes where Mapped is null and NorsaToLedgerAccount != 'NO GL EFFECT'";
                VistaDBDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    result.Add(reader[0].ToString());
                }

                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns every transaction type as (Code, ledger account, Mapped), with Mapped null when
        /// the column is unset, so callers can tell new types from explicitly unmapped ones.
        /// </summary>
        public List<Tuple<string, string, bool?>> GetNorsaToTransactionTypes()
        {
            List<Tuple<string, string, bool?>> result = new List<Tuple<string, string, bool?>>();

            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                VistaDBCommand command = connection.CreateCommand();
                
                command.CommandText = "select Code, NorsaToLedgerAccount, Mapped from NorsaToTransactionTypes";
                VistaDBDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    result.Add(new Tuple<string, string, bool?>(
                        reader[0].ToString(),
                        reader[1].ToString(),
                        reader[2] == DBNull.Value ? (bool?)null : (bool)reader[2]
                        ));
                }

                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Inserts the given (code, description, ledger) types, then copies each ledger's existing
        /// Mapped state onto all its rows, so a new type joins as mapped if any type with the same
        /// ledger was already mapped.
        /// </summary>
        public void UpdateNorsaToTransactionTypes(List<Tuple<string, string, string>> newTypes)
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                VistaDBCommand insertCommand = connection.CreateCommand();
                insertCommand.CommandText = "insert into NorsaToTransactionTypes([Code],[Description],[NorsaToLedgerAccount]) values (@code, @desc, @ledger)";

                foreach (var type in newTypes)
                {
                    try
                    {
                        insertCommand.Parameters.Clear();
                        insertCommand.Parameters.AddWithValue("@code", type.Item1);
                        insertCommand.Parameters.AddWithValue("@desc", type.Item2);
                        insertCommand.Parameters.AddWithValue("@ledger", type.Item3);

                        // A duplicate code breaks the Code primary key; the exception is rethrown
                        // and stops the whole method, leaving earlier inserts in place.
                        insertCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                insertCommand.Parameters.Clear();

                Dictionary<string, bool> dictionary = new Dictionary<string, bool>();

                // Only rows with Mapped set take part; max over a ledger's flags is 1 if any of
                // its types is mapped. Example: "Debtors" rows with 1, 0 and a new null give 1, so
                // all three become 1 below, while a ledger whose rows are all null is not in the
                // result and stays null.
                insertCommand.CommandText = "select NorsaToLedgerAccount, max(mapped) as mapped from NorsaToTransactionTypes where mapped = 0 or mapped = 1 group by NorsaToLedgerAccount";

                // The reader is disposed before the updates reuse the same command and connection.
                using (VistaDBDataReader reader = insertCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GROUP BY makes each ledger appear once, so Dictionary.Add does not meet
                        // a duplicate key.
                        dictionary.Add(reader[0].ToString(), (bool)reader[1]);
                    }
                }

                insertCommand.CommandText = "update NorsaToTransactionTypes set [Mapped] = @map where [NorsaToLedgerAccount] = @ledger";

                foreach (var item in dictionary)
                {
                    try
                    {
                        insertCommand.Parameters.Clear();
                        insertCommand.Parameters.AddWithValue("@map", item.Value);
                        insertCommand.Parameters.AddWithValue("@ledger", item.Key);

                        insertCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Maps each transaction code to its ledger account; Code is the table's primary key, so
        /// Dictionary.Add sees no duplicate keys.
        /// </summary>
        public Dictionary<string, string> GetNorsaToTransactionTypeDictionary()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();
                VistaDBCommand command = connection.CreateCommand();

                command.CommandText = "select Code, NorsaToLedgerAccount from NorsaToTransactionTypes";
                VistaDBDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    result.Add(reader["code"].ToString(), reader["NorsaToLedgerAccount"].ToString());
                }

                reader.Close();
                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Same lookup and fallbacks as GetLastImportDate, but over StatementDate rather than
        /// RequestDate.
        /// </summary>
        public DateTime GetLastStatementImportDate(string key)
        {
            if (key == null || key.Length == 0)
            {
                return new DateTime();
            }

            try
            {
                Guid keyGuid = Guid.Parse(key);

                using (VistaDBConnection conn = new VistaDBConnection(ConnectionString))
                {
                    conn.Open();

                    VistaDBCommand getLastFeedDate = conn.CreateCommand();

                    getLastFeedDate.CommandText = "select Max(StatementDate) from NorsaToFeeds where NorsaToIdentifier = @norsatokey";
                    getLastFeedDate.Parameters.AddWithValue("@norsatokey", keyGuid);

                    object result = getLastFeedDate.ExecuteScalar();

                    conn.Close();

                    return result != DBNull.Value ? (DateTime)result : DateTime.Now.AddDays(-100);
                }
            }
            catch (Exception)
            {
                return DateTime.Now.AddDays(-100);
            }
        }

        /// <summary>
        /// Set once in the constructor and used by every method to open its connection.
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// Gives the same answer as DBExists.
        /// </summary>
        public bool Exists
        {
            get
            {
                return File.Exists(VISTADB_FILEPATH);
            }
        }

        /// <summary>
        /// Runs sql only when, after lower-casing, it begins with "alter table " including the
        /// trailing space; otherwise returns -1 without opening the database. Leading whitespace
        /// fails the check, and a null sql throws.
        /// </summary>
        public int AlterTable(string sql)
        {
            if (!sql.ToLower().StartsWith("alter table "))
            {
                return -1;
            }

            return ExecuteSql(sql);
        }

        /// <summary>
        /// Same prefix guard as AlterTable, for "create table ".
        /// </summary>
        public int AddTable(string sql)
        {
            if (!sql.ToLower().StartsWith("create table "))
            {
                return -1;
            }

            return ExecuteSql(sql);
        }

        /// <summary>
        /// Opens a fresh connection, runs one non-query and returns the count ExecuteNonQuery
        /// reports; exceptions propagate with the connection disposed by the using block.
        /// </summary>
        public int ExecuteSql(string sql)
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                DbCommand cmd = connection.CreateCommand();
                cmd.CommandText = sql;

                int result = cmd.ExecuteNonQuery();

                connection.Close();

                return result;
            }
        }

        /// <summary>
        /// Deletes every row of the named table, keeping its structure, and returns the deleted row
        /// count.
        /// </summary>
        public int ClearTable(string table)
        {
            // The name is wrapped in brackets and each "]" doubled so it stays one identifier; for
            // example "a]b" becomes "[a]]b]". A null name is treated as empty.
            string clearTableSql = "delete from [" + (table ?? "").Replace("]", "]]") + "]";
            return ExecuteSql(clearTableSql);
        }

        /// <summary>
        /// The integer goes into the text Value column of the DBVersion row, which GetDBVersion
        /// parses back; if that row is missing, nothing is updated and no error is raised.
        /// </summary>
        public void UpdateVersion(int final_version)
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                string sql = "update Settings set Value = @version where [Key] = 'DBVersion'";
                VistaDBCommand command = connection.CreateCommand();
                command.CommandText = sql;
                command.Parameters.AddWithValue("@version", final_version);

                command.ExecuteNonQuery();
                connection.Close();
            }
        }

        /// <summary>
        /// Drops the transaction type table and its data; the connection is closed by the using
        /// block's disposal since the method returns from inside it.
        /// </summary>
        public int DropNorsaToTransactionTypes()
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();
                DbCommand command = connection.CreateCommand();

                command.CommandText = "DROP TABLE NorsaToTransactionTypes";
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates the transaction type table and loads the fixed list of 47 codes; Mapped is left
        /// null on every row, so AddNorsaToMappings will treat each ledger as unmapped. If the
        /// table already exists, the CREATE throws and nothing is inserted.
        /// </summary>
        public int AddNorsaToTransactionTypes()
        {
            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();
                VistaDBCommand command = connection.CreateCommand();

                // Code is nvarchar(3), so every code in the list must be exactly three characters
                // or less, and it is the primary key, so codes must be unique.
                command.CommandText = "CREATE TABLE NorsaToTransactionTypes ([Code] nvarchar(3) not null primary key, [Description] nvarchar(100), [NorsaToLedgerAccount] nvarchar(100) not null, [Mapped] bit)";

                int resultint = command.ExecuteNonQuery();

                command.CommandText = "INSERT INTO NorsaToTransactionTypes ([Code],[Description], [NorsaToLedgerAccount]) VALUES (@code,@desc,@ledger)";

                // Each tuple is (code, description, ledger account); several codes share one
                // ledger, and the mapping methods act on the ledger, not the code.
                List<Tuple<string, string, string>> transactionValues = new List<Tuple<string, string, string>>()
                {
                    new Tuple<string, string, string>("ABR", "Account balance recovery","Business Bank Account"),
                    new Tuple<string, string, string>("ABU", "Account balance recovery return","Business Bank Account"),
                    new Tuple<string, string, string>("BTR", "Bank transfer to client","Business Bank Account"),
                    new Tuple<string, string, string>("BTU", "Bank transfer return","Business Bank Account"),
                    new Tuple<string, string, string>("CRP", "Same day creditor payment","Creditors"),
                    new Tuple<string, string, string>("CRU", "Creditor payment return","Creditors"),
                    new Tuple<string, string, string>("CSP", "Cash payment","Creditors"),
                    new Tuple<string, string, string>("DCD", "Debicheck disputed transaction","Debtors"),
                    new Tuple<string, string, string>("DCM", "Debicheck mandate request","Debtors"),
                    new Tuple<string, string, string>("DCP", "Dated creditor payment","Creditors"),
                    new Tuple<string, string, string>("DCS", "Debicheck successful transaction","Debtors"),
                    new Tuple<string, string, string>("DCT", "Debicheck tracking transaction","Debtors"),
                    new Tuple<string, string, string>("DCU", "Debit Order Credit Card Unpaid","Debtors"),
                    new Tuple<string, string, string>("DCX", "Debicheck unsuccessful transaction","Debtors"),
                    new Tuple<string, string, string>("DRU", "Debit order unpaid","Debtors"),
                    new Tuple<string, string, string>("DTR", "Deposit return","Business Bank Account"),
                    new Tuple<string, string, string>("DTT", "Deposit received","Business Bank Account"),
                    new Tuple<string, string, string>("IAT", "Inter-account transfer","Netcash Bank Account"),
                    new Tuple<string, string, string>("INP", "Interest paid to Netcash","Interest Paid Expense"),
                    new Tuple<string, string, string>("INR", "Interest paid to merchant","Interest Received"),
                    new Tuple<string, string, string>("IPR", "Interest paid to Netcash reversal","Interest Paid Expense"),
                    new Tuple<string, string, string>("IRR", "Interest paid to merchants reversal","Interest Received"),
                    new Tuple<string, string, string>("IST", "Inter-system transfer","Netcash Bank Account"),
                    new Tuple<string, string, string>("NSF", "Service fee","Netcash Fees (Service Fees)"),
                    new Tuple<string, string, string>("PIA", "iPay Auth","Debtors/Sales"),
                    new Tuple<string, string, string>("PIF", "iPay Failure","Debtors/Sales"),
                    new Tuple<string, string, string>("PIS", "iPay Success","Debtors/Sales"),
                    new Tuple<string, string, string>("PNA", "Card authorisation","Debtors/Sales"),
                    new Tuple<string, string, string>("PNC", "Credit card payment","Debtors/Sales"),
                    new Tuple<string, string, string>("PND", "Credit card dispute","Debtors/Sales"),
                    new Tuple<string, string, string>("PNE", "EFT payment","Debtors/Sales"),
                    new Tuple<string, string, string>("PNM", "MasterPass payment","Debtors/Sales"),
                    new Tuple<string, string, string>("PNP", "Cash payment","Debtors/Sales"),
                    new Tuple<string, string, string>("PNQ", "Cash payment return","Debtors/Sales"),
                    new Tuple<string, string, string>("PNR", "Credit card refund","Debtors/Sales"),
                    new Tuple<string, string, string>("PNU", "Credit card declined","Debtors/Sales"),
                    new Tuple<string, string, string>("PNW", "MasterPass unpaid","Debtors/Sales"),
                    new Tuple<string, string, string>("PNZ", "EFT payment return","Debtors/Sales"),
                    new Tuple<string, string, string>("REB", "Rebate","Debtors"),
                    new Tuple<string, string, string>("SAD", "Dated salary payment","Salaries"),
                    new Tuple<string, string, string>("SAL", "Same day salary payment","Salaries"),
                    new Tuple<string, string, string>("SDC", "Same day credit card debit order","Debtors"),
                    new Tuple<string, string, string>("SDD", "Same day debit order","Debtors"),
                    new Tuple<string, string, string>("SRU", "Salary payment return","Salaries"),
                    new Tuple<string, string, string>("TDC", "Two day credit card debit order","Debtors"),
                    new Tuple<string, string, string>("TDD", "Two day debit order ","Debtors"),
                    new Tuple<string, string, string>("VAT", "Value added tax","Input VAT")
                };

                foreach (var item in transactionValues)
                {
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@code", item.Item1);
                    command.Parameters.AddWithValue("@desc", item.Item2);
                    command.Parameters.AddWithValue("@ledger", item.Item3);

                    // resultint ends up as the row count of the last insert, so the method reports
                    // 1 on success rather than the 47 rows added.
                    resultint = command.ExecuteNonQuery();
                }

                connection.Close();

                return resultint;
            }
        }

        /// <summary>
        /// Marks every type with the given ledger account as mapped and returns how many rows
        /// changed; 0 means no type uses that ledger, and the -1 start is always replaced once the
        /// update runs.
        /// </summary>
        public int MapLedgerAccount(string account)
        {
            int result = -1;

            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                VistaDBCommand command = connection.CreateCommand();
                command.CommandText = "update NorsaToTransactionTypes set [Mapped] = 1 where [NorsaToLedgerAccount] = @ledger";
                command.Parameters.AddWithValue("@ledger", account);

                result = command.ExecuteNonQuery();

                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Clears the Mapped flag to 0 for every type on the ledger and returns the changed row
        /// count; 0 leaves the rows distinct from never-seen types, whose Mapped stays null.
        /// </summary>
        public int UnmapLedgerAccount(string account)
        {
            int result = -1;

            using (VistaDBConnection connection = new VistaDBConnection(ConnectionString))
            {
                connection.Open();

                VistaDBCommand command = connection.CreateCommand();
                command.CommandText = "update NorsaToTransactionTypes set [Mapped] = 0 where [NorsaToLedgerAccount] = @ledger";
                command.Parameters.AddWithValue("@ledger", account);

                result = command.ExecuteNonQuery();

                connection.Close();
            }

            return result;
        }
    }
}
