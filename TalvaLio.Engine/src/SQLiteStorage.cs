/*
 * Persists the engine's object store, log and job states in one SQLite file, creating the file's
 * folder and its three tables on construction. Every read and write goes through Execute or Query,
 * which open a fresh connection with a 30-second busy timeout and close it before returning, so no
 * connection or transaction spans two calls. Values are bound by position as @p0, @p1 … by
 * Command, and Text turns a database NULL back into null. Times are stored as round-trip "o"
 * strings and durations as constant "c" strings, which the read methods parse back. GetNewInstance
 * records each storage it makes in Current, which GetCurrent reuses while the requested path
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using TalvaLio.Common;
using TalvaLio.Model;

namespace TalvaLio.Engine
{
    /// <summary>
    /// The engine's storage: one SQLite file at DatabasePath holding the object store (table
    /// objects), the log (table log) and the state of the jobs (table taskstate). Each call opens
    /// its own connection, so several engines and processes can share the file.
    /// </summary>
    public class SQLiteStorage : ObjectStore
    {
        /// <summary>The storage made last in this process (what the engine's static helpers use).</summary>
        public static SQLiteStorage Current { get; private set; }

        /// <summary>
        /// Resolves to a TalvaLio folder under the user's local application data folder.
        /// </summary>
        public static string DefaultDatabasePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TalvaLio", "TalvaLio.Engine.sqlite");

        /// <summary>Opens (creating when missing) the storage at the path; null gives the default path.</summary>
        public static SQLiteStorage GetNewInstance(string databasePath)
        {
            // An empty string selects the default path just as null does.
            var storage = new SQLiteStorage(string.IsNullOrEmpty(databasePath) ? DefaultDatabasePath : databasePath);
            // Current is replaced on every call, even when a storage for the same file already
            // exists, so the storage made last wins.
            Current = storage;
            return storage;
        }

        /// <summary>The current storage, or a new one at the default path when there is none.</summary>
        public static SQLiteStorage GetCurrent(string databasePath = null)
        {
            SQLiteStorage current = Current;
            // The requested path is made absolute and compared with the stored absolute path by
            // ordinal, case-sensitive equality, so two spellings of one file that differ only in
            // letter case yield a new storage.
            if (current != null && (string.IsNullOrEmpty(databasePath) || string.Equals(Path.GetFullPath(databasePath), current.DatabasePath)))
                return current;
            return GetNewInstance(databasePath);
        }

        private SQLiteStorage(string databasePath)
        {
            // Kept absolute so that GetCurrent can compare paths; a relative path resolves against
            // the current directory at this moment.
            DatabasePath = Path.GetFullPath(databasePath);
            string folder = Path.GetDirectoryName(DatabasePath);
            // SQLite creates a missing database file when it opens, but not missing folders;
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            // IF NOT EXISTS lets every construction run this against an existing file without
            // error, and it leaves an existing table's columns as they are. The (domain, key)
            // primary key holds one JSON text per pair, and the log's AUTOINCREMENT id gives the
            // ever-increasing order that GetLogEntries sorts by.
            Execute(@"CREATE TABLE IF NOT EXISTS objects (domain TEXT NOT NULL, key TEXT NOT NULL, json TEXT NOT NULL, PRIMARY KEY (domain, key));
CREATE TABLE IF NOT EXISTS log (id INTEGER PRIMARY KEY AUTOINCREMENT, time TEXT NOT NULL, level TEXT, source TEXT, message TEXT,
  connectivityadapter TEXT, enginetype TEXT, operation TEXT, severity TEXT, dataset TEXT, stacktrace TEXT, duration TEXT);
CREATE TABLE IF NOT EXISTS taskstate (id TEXT PRIMARY KEY, provider TEXT, name TEXT, dataset TEXT, phase TEXT, lastrun TEXT, succeeded INTEGER, message TEXT);");
        }

        public string DatabasePath { get; private set; }

        private SQLiteConnection Open()
        {
            // BusyTimeout is in milliseconds: a command waits up to 30 seconds for a lock held by
            // another connection or process before it fails.
            var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = DatabasePath, BusyTimeout = 30000 }.ToString());
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Returns the number of rows changed.
        /// </summary>
        private int Execute(string sql, params object[] values)
        {
            using (SQLiteConnection connection = Open())
            using (SQLiteCommand command = Command(connection, sql, values))
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// All rows are copied out before the connection closes, so callers use the results after
        /// it is gone; each row is an object[] in the order of the SELECT's columns, with DBNull
        /// for NULL.
        /// </summary>
        private List<object[]> Query(string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (SQLiteConnection connection = Open())
            using (SQLiteCommand command = Command(connection, sql, values))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>A command whose values are the parameters @p0, @p1, ...</summary>
        private static SQLiteCommand Command(SQLiteConnection connection, string sql, object[] values)
        {
            // Parameter names follow the position of the value, so one SQL text may use the same
            // @pN more than once, as GetTaskStates does.
            var command = new SQLiteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        /// <summary>
        /// Expects the column to hold text or NULL; any other stored value makes the cast throw.
        /// </summary>
        private static string Text(object value) => value is DBNull ? null : (string)value;

        // The object store.

        protected override string OnRead(string domain, string key)
        {
            // Returns null when the pair is absent; json is NOT NULL, so a found row always
            // carries text.
            List<object[]> rows = Query("SELECT json FROM objects WHERE domain = @p0 AND key = @p1", domain, key);
            return rows.Count == 0 ? null : Text(rows[0][0]);
        }

        protected override void OnWrite(string domain, string key, string json)
        {
            // INSERT OR REPLACE on the (domain, key) primary key overwrites an earlier value, so
            // writing twice keeps only the second.
            Execute("INSERT OR REPLACE INTO objects (domain, key, json) VALUES (@p0, @p1, @p2)", domain, key, json);
        }

        protected override void OnDelete(string domain, string key)
        {
            Execute("DELETE FROM objects WHERE domain = @p0 AND key = @p1", domain, key);
        }

        /// <summary>The keys held in a domain.</summary>
        public IList<string> GetKeys(string domain)
        {
            var keys = new List<string>();
            // ORDER BY uses SQLite's default binary collation, so keys sort case-sensitively by
            // their bytes.
            foreach (object[] row in Query("SELECT key FROM objects WHERE domain = @p0 ORDER BY key", domain))
                keys.Add(Text(row[0]));
            return keys;
        }

        /// <summary>Deletes everything held in a domain.</summary>
        public void DeleteDomain(string domain)
        {
            Execute("DELETE FROM objects WHERE domain = @p0", domain);
        }

        // The log.

        public void WriteLog(LogEntry entry)
        {
            // Time is written with the round-trip "o" format and Duration with the invariant "c"
            // format, for example 90 seconds as "00:01:30"; Severity is stored by its enum name,
            // or NULL.
            Execute("INSERT INTO log (time, level, source, message, connectivityadapter, enginetype, operation, severity, dataset, stacktrace, duration) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                entry.Time.ToString("o"), entry.Level, entry.Source, entry.Message, entry.ConnectivityAdapter, entry.EngineType, entry.Operation,
                entry.Severity?.ToString(), entry.Dataset, entry.StackTrace, entry.Duration.ToString("c"));
        }

        /// <summary>The latest log entries, oldest first.</summary>
        public IList<LogEntry> GetLogEntries(int maximum = 1000)
        {
            var entries = new List<LogEntry>();
            // The inner query takes the highest ids, meaning the newest entries, and the outer one
            // puts them back in ascending order; with ids 1–1500 and maximum 1000 the result is
            // ids 501–1500, oldest first. A negative maximum means no limit in SQLite.
            foreach (object[] row in Query("SELECT time, level, source, message, connectivityadapter, enginetype, operation, severity, dataset, stacktrace, duration " +
                "FROM (SELECT * FROM log ORDER BY id DESC LIMIT @p0) ORDER BY id", maximum))
            {
                string severity = Text(row[7]), duration = Text(row[10]);
                // RoundtripKind gives back the DateTimeKind the "o" string records; Enum.Parse
                // throws on a stored name that is not a LogSeverity member, a NULL severity stays
                // null and a NULL duration becomes zero.
                entries.Add(new LogEntry
                {
                    Time = DateTime.Parse(Text(row[0]), null, System.Globalization.DateTimeStyles.RoundtripKind),
                    Level = Text(row[1]),
                    Source = Text(row[2]),
                    Message = Text(row[3]),
                    ConnectivityAdapter = Text(row[4]),
                    EngineType = Text(row[5]),
                    Operation = Text(row[6]),
                    Severity = severity == null ? (LogSeverity?)null : (LogSeverity)Enum.Parse(typeof(LogSeverity), severity),
                    Dataset = Text(row[8]),
                    StackTrace = Text(row[9]),
                    Duration = duration == null ? TimeSpan.Zero : TimeSpan.Parse(duration, System.Globalization.CultureInfo.InvariantCulture)
                });
            }
            return entries;
        }

        // The state of the jobs.

        public void SetTaskState(JobStatus status)
        {
            // Relies on JobState being set; JobStatus creates one by default.
            PersistentTaskState state = status.JobState;
            // One row per TaskId, stored as its Guid string, so a later call for the same task
            // replaces the earlier state; LastRunSucceeded is stored as 1, 0 or NULL.
            Execute("INSERT OR REPLACE INTO taskstate (id, provider, name, dataset, phase, lastrun, succeeded, message) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                status.TaskId.ToString(), status.ProviderId, status.Name, status.DatasetIdentifier, state.CurrentPhase,
                state.LastRun?.ToString("o"), state.LastRunSucceeded.HasValue ? (object)(state.LastRunSucceeded.Value ? 1 : 0) : null, state.Message);
        }

        /// <summary>The states of the jobs of a provider (all providers for null), of one dataset when given.</summary>
        public IList<JobStatus> GetTaskStates(string providerId, string datasetIdentifier = null, Guid? taskId = null)
        {
            var states = new List<JobStatus>();
            // Each "@pN IS NULL OR …" test turns a null filter into match-all. The provider is
            // compared with NOCASE, which folds ASCII letters only, while the dataset and id must
            // match exactly. The id is passed as Guid.ToString(), the same form SetTaskState
            // writes, so a call such as GetTaskStates(null, null, id) finds at most one row.
            foreach (object[] row in Query("SELECT id, provider, name, dataset, phase, lastrun, succeeded, message FROM taskstate " +
                "WHERE (@p0 IS NULL OR provider = @p0 COLLATE NOCASE) AND (@p1 IS NULL OR dataset = @p1) AND (@p2 IS NULL OR id = @p2) ORDER BY name",
                providerId, datasetIdentifier, taskId?.ToString()))
            {
                string lastRun = Text(row[5]);
                // An INTEGER column comes back as a long, so Convert.ToInt64 reads it and any
                // nonzero value counts as success.
                states.Add(new JobStatus
                {
                    TaskId = Guid.Parse(Text(row[0])),
                    ProviderId = Text(row[1]),
                    Name = Text(row[2]),
                    DatasetIdentifier = Text(row[3]),
                    JobState = new PersistentTaskState
                    {
                        CurrentPhase = Text(row[4]),
                        LastRun = lastRun == null ? (DateTime?)null : DateTime.Parse(lastRun, null, System.Globalization.DateTimeStyles.RoundtripKind),
                        LastRunSucceeded = row[6] is DBNull ? (bool?)null : Convert.ToInt64(row[6]) != 0,
                        Message = Text(row[7])
                    }
                });
            }
            return states;
        }

        /// <summary>Forgets the job states of a provider's dataset.</summary>
        public void DeleteTaskStates(string providerId, string datasetIdentifier)
        {
            // Both conditions must hold; a null datasetIdentifier deletes nothing, because
            // "dataset = NULL" is never true in SQL.
            Execute("DELETE FROM taskstate WHERE provider = @p0 COLLATE NOCASE AND dataset = @p1", providerId, datasetIdentifier);
        }
    }
}
