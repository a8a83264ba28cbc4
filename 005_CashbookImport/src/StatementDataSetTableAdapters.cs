/*
 * Reads and writes the cashbook's VistaDB tables through one adapter class per table, all built on
 * a shared base. Each subclass lists its SQL texts in Queries, with the select first, and sets the
 * data adapter's row commands in InitAdapter. The base turns each text into a command whose
 * "@Name" parameters are found in the text. It creates the connection, the data adapter and the
 * command array lazily on first use and keeps them for the life of the instance, so parameter
 * objects and their values are reused between calls. Fill runs one of the selects into a typed
 * table, Execute runs any other query, and Update writes a table's changed rows back through the
 * adapter's insert, update and delete commands.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using VistaDB.Provider;

namespace CashbookImport.StatementDataSetTableAdapters
{
    /// <summary>
    /// What the table adapters share: the connection to the cashbook database named by the
    /// StatementDataConnectionString setting (ImportUtil.SettingsPath sets it), the data adapter of
    /// the table, and the adapter's further queries in CommandCollection.
    /// </summary>
    [DesignerCategory("code")]
    public abstract class TableAdapterBase : Component
    {
        /// <summary>
        /// Created from the connection string setting on the first read of Connection, unless a
        /// caller assigns one first. Each command captures the connection when it is built, so a
        /// connection assigned after the commands exist is not used by them.
        /// </summary>
        private VistaDBConnection connection;
        private VistaDBDataAdapter adapter;
        private VistaDBCommand[] commandCollection;

        /// <summary>
        /// When true, Fill empties the target table before loading, so the table holds only the
        /// result of the last select; when false, the fetched rows go into whatever the table
        /// already holds.
        /// </summary>
        public bool ClearBeforeFill { get; set; } = true;

        public VistaDBConnection Connection
        {
            get
            {
                if (connection == null)
                    connection = new VistaDBConnection(CashbookImport.Properties.Settings.Default.StatementDataConnectionString);
                return connection;
            }
            set { connection = value; }
        }

        /// <summary>
        /// Built once, on first access, and InitAdapter runs then; since every subclass reads
        /// CommandCollection[0] there, the command array is built by this call at the latest.
        /// </summary>
        protected internal VistaDBDataAdapter Adapter
        {
            get
            {
                if (adapter == null)
                {
                    adapter = new VistaDBDataAdapter();
                    InitAdapter(adapter);
                }
                return adapter;
            }
        }

        /// <summary>
        /// Holds one command per text of Queries, in the same order, so the index a subclass passes
        /// to Fill or Execute is the position of its text in that array.
        /// </summary>
        protected VistaDBCommand[] CommandCollection
        {
            get
            {
                if (commandCollection == null)
                    commandCollection = Queries().Select(q => Command(q)).ToArray();
                return commandCollection;
            }
        }

        /// <summary>The adapter's select, insert, update and delete commands.</summary>
        protected abstract void InitAdapter(VistaDBDataAdapter adapter);

        /// <summary>The adapter's queries; the first is its select.</summary>
        protected abstract string[] Queries();

        /// <summary>A command on the connection; each "@Name" of the text is a parameter, and a
        /// parameter of an insert or update takes its value from the row's column of that name.</summary>
        protected VistaDBCommand Command(string sql, string originalKey = null)
        {
            // Parameters are added in the order their names first appear in the text, and a
            // repeated name gets only one parameter; Fill and Execute set values by that position,
            // so callers must pass values in first-appearance order. Each SourceColumn is the name
            // without "@", which is how the adapter's Update fills the parameter from the row. For
            // example, "WHERE ID = @Original_ID" with originalKey "ID" yields a parameter read
            // from the ID column's original value, so an edited row is still found by the key it
            // was loaded with.
            var command = new VistaDBCommand(sql, Connection);
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"@(\w+)"))
            {
                if (command.Parameters.Contains(m.Value)) continue;
                var parameter = new VistaDBParameter(m.Value, null) { SourceColumn = m.Groups[1].Value };
                if (m.Groups[1].Value == "Original_" + originalKey)
                {
                    parameter.SourceColumn = originalKey;
                    parameter.SourceVersion = DataRowVersion.Original;
                }
                command.Parameters.Add(parameter);
            }
            return command;
        }

        protected int Fill(DataTable dataTable, int query, params object[] values)
        {
            // The chosen query replaces the adapter's select and is not set back to query 0
            // afterwards.
            Adapter.SelectCommand = CommandCollection[query];
            // Only the first values.Length parameters are set, by position; any parameter beyond
            // them keeps the value from an earlier call, because the command is cached. A null
            // value is sent as DBNull.
            for (int i = 0; i < values.Length; i++)
                Adapter.SelectCommand.Parameters[i].Value = values[i] ?? DBNull.Value;
            if (ClearBeforeFill)
                dataTable.Clear();
            // Returns the number of rows the adapter added to or refreshed in the table.
            return Adapter.Fill(dataTable);
        }

        /// <summary>
        /// The new table is empty, so ClearBeforeFill has nothing to clear here; the caller gets a
        /// fresh table on each call.
        /// </summary>
        protected T GetData<T>(int query, params object[] values) where T : DataTable, new()
        {
            var dataTable = new T();
            Fill(dataTable, query, values);
            return dataTable;
        }

        protected object Execute(VistaDBCommand command, bool scalar, params object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                command.Parameters[i].Value = values[i] ?? DBNull.Value;
            // The connection is opened here only if it was closed, and closed again only if it was
            // opened here, so a caller that already holds it open keeps it open.
            bool wasOpen = command.Connection.State == ConnectionState.Open;
            if (!wasOpen) command.Connection.Open();
            try
            {
                // A scalar call returns the first column of the first row as an object (null when
                // there are no rows). Otherwise the call returns the affected row count as a boxed
                // int, which callers unbox with (int).
                return scalar ? command.ExecuteScalar() : command.ExecuteNonQuery();
            }
            finally
            {
                if (!wasOpen) command.Connection.Close();
            }
        }

        public virtual int Update(DataTable dataTable)
        {
            // Each added, modified or deleted row goes through the adapter's insert, update or
            // delete command, so a table can only save the kinds of change for which the subclass
            // set a command; returns the count of rows written.
            return Adapter.Update(dataTable);
        }
    }

    public partial class StatementTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// These are the columns of every Statement select; ID is among them, though the insert
        /// below leaves it out.
        /// </summary>
        private const string Columns = "BatchID, [Date], Description, Module, Account, Reference, LedgerDescription, TaxRate, ID, Debit, Credit, UniqueID, Posted, Project, Batch, RowNumber, AutoMapped, Extra1, Extra2, Extra3, TransactionType, NorsaToLedgerAccount";

        protected override void InitAdapter(VistaDBDataAdapter adapter)
        {
            adapter.SelectCommand = CommandCollection[0];
            // The insert lists every column but ID.
            adapter.InsertCommand = Command("INSERT INTO Statement (BatchID, [Date], Description, Module, Account, Reference, LedgerDescription, TaxRate, Debit, Credit, UniqueID, Posted, Project, Batch, RowNumber, AutoMapped, Extra1, Extra2, Extra3, TransactionType, NorsaToLedgerAccount) " +
                "VALUES (@BatchID, @Date, @Description, @Module, @Account, @Reference, @LedgerDescription, @TaxRate, @Debit, @Credit, @UniqueID, @Posted, @Project, @Batch, @RowNumber, @AutoMapped, @Extra1, @Extra2, @Extra3, @TransactionType, @NorsaToLedgerAccount)");
            // Writes every column but ID and finds the row by the ID it had when loaded.
            adapter.UpdateCommand = Command("UPDATE Statement SET BatchID = @BatchID, [Date] = @Date, Description = @Description, Module = @Module, Account = @Account, Reference = @Reference, LedgerDescription = @LedgerDescription, TaxRate = @TaxRate, " +
                "Debit = @Debit, Credit = @Credit, UniqueID = @UniqueID, Posted = @Posted, Project = @Project, Batch = @Batch, RowNumber = @RowNumber, AutoMapped = @AutoMapped, Extra1 = @Extra1, Extra2 = @Extra2, Extra3 = @Extra3, " +
                "TransactionType = @TransactionType, NorsaToLedgerAccount = @NorsaToLedgerAccount WHERE ID = @Original_ID", "ID");
            adapter.DeleteCommand = Command("DELETE FROM Statement WHERE ID = @Original_ID", "ID");
        }

        /// <summary>
        /// Indexes used below: 0 selects all lines, 1 deletes all unposted lines, 2 deletes the
        /// unposted lines of one batch, 3 selects by the posted flag, and 4 selects posted lines
        /// only.
        /// </summary>
        protected override string[] Queries()
        {
            return new[]
            {
                "SELECT " + Columns + " FROM Statement",
                "DELETE FROM Statement WHERE Posted = 0",
                "DELETE FROM Statement WHERE Posted = 0 AND Batch = @Batch",
                "SELECT " + Columns + " FROM Statement WHERE Posted = @Posted",
                "SELECT " + Columns + " FROM Statement WHERE Posted = 1",
            };
        }

        public virtual int Fill(StatementDataSet.StatementDataTable dataTable) { return Fill(dataTable, 0); }

        /// <summary>The lines with the posted flag given: false, the workspace's; true, the history.</summary>
        public virtual int FillByPosted(StatementDataSet.StatementDataTable dataTable, bool? Posted) { return Fill(dataTable, 3, Posted); }

        /// <summary>
        /// Gives the same rows as FillByPosted with true, through a query that has no parameter.
        /// </summary>
        public virtual int FillHistory(StatementDataSet.StatementDataTable dataTable) { return Fill(dataTable, 4); }

        /// <summary>
        /// Returns how many unposted lines were deleted; posted lines are kept.
        /// </summary>
        public virtual int DeleteUnposted() { return (int)Execute(CommandCollection[1], false); }

        /// <summary>
        /// Batch is the only parameter of query 2.
        /// </summary>
        public virtual int DeleteUnpostedByBatch(int Batch) { return (int)Execute(CommandCollection[2], false, Batch); }
    }

    public partial class MatchRulesTableAdapter : TableAdapterBase
    {
        protected override void InitAdapter(VistaDBDataAdapter adapter)
        {
            adapter.SelectCommand = CommandCollection[0];
            // The text is shared with query 2, but this builds a separate command, so the
            // adapter's insert and the Insert method never share parameter values.
            adapter.InsertCommand = Command(InsertSql);
            // Writes every column but ID and finds the rule by the ID it had when loaded.
            adapter.UpdateCommand = Command("UPDATE MatchRules SET Keywords = @Keywords, Module = @Module, Account = @Account, Reference = @Reference, TaxRate = @TaxRate, Priority = @Priority, Project = @Project, Effect = @Effect, " +
                "CashbookID = @CashbookID, LastUsed = @LastUsed, LedgerDescription = @LedgerDescription, Source = @Source, TransactionType = @TransactionType, NorsaToLedgerAccount = @NorsaToLedgerAccount WHERE ID = @Original_ID", "ID");
            adapter.DeleteCommand = Command("DELETE FROM MatchRules WHERE ID = @Original_ID", "ID");
        }

        /// <summary>
        /// The parameter order here is the order in which Insert passes its values.
        /// </summary>
        private const string InsertSql = "INSERT INTO MatchRules (Keywords, Module, Account, LedgerDescription, Reference, Priority, Project, TaxRate, Effect, CashbookID, LastUsed, Source, TransactionType, NorsaToLedgerAccount) " +
            "VALUES (@Keywords, @Module, @Account, @LedgerDescription, @Reference, @Priority, @Project, @TaxRate, @Effect, @CashbookID, @LastUsed, @Source, @TransactionType, @NorsaToLedgerAccount)";

        /// <summary>
        /// 0 selects all rules, 1 counts the rules with given keywords, and 2 inserts one rule.
        /// </summary>
        protected override string[] Queries()
        {
            return new[]
            {
                "SELECT Keywords, Module, Account, Reference, TaxRate, ID, Priority, Project, Effect, CashbookID, LastUsed, LedgerDescription, Source, TransactionType, NorsaToLedgerAccount FROM MatchRules",
                "SELECT COUNT(*) FROM MatchRules WHERE Keywords = @Keywords",
                InsertSql,
            };
        }

        public virtual int Fill(StatementDataSet.MatchRulesDataTable dataTable) { return Fill(dataTable, 0); }

        public virtual StatementDataSet.MatchRulesDataTable GetData() { return GetData<StatementDataSet.MatchRulesDataTable>(0); }

        /// <summary>How many rules have these keywords.</summary>
        public virtual int GetMappingExists(string Keywords) { return Convert.ToInt32(Execute(CommandCollection[1], true, Keywords)); }

        public virtual int Insert(string Keywords, int Module, string Account, string LedgerDescription, string Reference, int Priority, string Project, string TaxRate, int Effect, int CashbookID, DateTime LastUsed, string Source)
        {
            // Fourteen values for the fourteen parameters of InsertSql, in the same order:
            // TransactionType is stored as NULL and NorsaToLedgerAccount as an empty string.
            // Returns 1, the single row inserted.
            return (int)Execute(CommandCollection[2], false, Keywords, Module, Account, LedgerDescription, Reference, Priority, Project, TaxRate, Effect, CashbookID, LastUsed, Source, null, string.Empty);
        }
    }

    public partial class ImportHistoryTableAdapter : TableAdapterBase
    {
        private const string Columns = "ID, [DateTime], FileName, FileDateTime, BatchID";

        protected override void InitAdapter(VistaDBDataAdapter adapter)
        {
            adapter.SelectCommand = CommandCollection[0];
            // A fresh command on the text of query 3, so the adapter's insert binds its own
            // parameters to row columns while Insert sets query 3's parameters by position.
            adapter.InsertCommand = Command(CommandCollection[3].CommandText);
        }

        /// <summary>
        /// 0 selects all imports; 1 gives at most one row, the newest import of a batch; 2 lists
        /// the imports of a file with that modified time into a batch, oldest first; 3 inserts a
        /// record.
        /// </summary>
        protected override string[] Queries()
        {
            return new[]
            {
                "SELECT " + Columns + " FROM ImportHistory",
                "SELECT TOP 1 " + Columns + " FROM ImportHistory WHERE BatchID = @BatchID ORDER BY [DateTime] DESC",
                "SELECT " + Columns + " FROM ImportHistory WHERE FileName = @FileName AND FileDateTime = @FileDateTime AND BatchID = @BatchID ORDER BY [DateTime]",
                "INSERT INTO ImportHistory ([DateTime], FileName, FileDateTime, BatchID) VALUES (@DateTime, @FileName, @FileDateTime, @BatchID)",
            };
        }

        public virtual int Fill(StatementDataSet.ImportHistoryDataTable dataTable) { return Fill(dataTable, 0); }

        /// <summary>The cashbook's last import.</summary>
        public virtual StatementDataSet.ImportHistoryDataTable GetLastImport(int BatchID) { return GetData<StatementDataSet.ImportHistoryDataTable>(1, BatchID); }

        /// <summary>The imports of this file, as it was then modified, into the cashbook.</summary>
        public virtual StatementDataSet.ImportHistoryDataTable GetFileImported(string FileName, DateTime FileDateTime, int BatchID)
        {
            // The values follow query 2's parameter order: FileName, FileDateTime, BatchID. An
            // empty table means this version of the file was not imported into the cashbook.
            return GetData<StatementDataSet.ImportHistoryDataTable>(2, FileName, FileDateTime, BatchID);
        }

        public virtual int Insert(DateTime DateTime, string FileName, DateTime FileDateTime, int BatchID)
        {
            // Returns 1, the single row inserted.
            return (int)Execute(CommandCollection[3], false, DateTime, FileName, FileDateTime, BatchID);
        }
    }

    public partial class ReferenceSequenceTableAdapter : TableAdapterBase
    {
        protected override void InitAdapter(VistaDBDataAdapter adapter)
        {
            adapter.SelectCommand = CommandCollection[0];
            adapter.InsertCommand = Command("INSERT INTO ReferenceSequences (DateRef, Seq) VALUES (@dateref, @seq)");
            // Only Seq is written, and the row is found by the dateref it had when loaded.
            adapter.UpdateCommand = Command("UPDATE ReferenceSequences SET Seq = @seq WHERE DateRef = @Original_dateref", "dateref");
            adapter.DeleteCommand = Command("DELETE FROM ReferenceSequences WHERE DateRef = @Original_dateref", "dateref");
        }

        protected override string[] Queries()
        {
            // The aliases give the table the lower-case columns dateref and seq, which are the
            // source columns of the adapter's parameters.
            return new[] { "SELECT DateRef AS dateref, Seq AS seq FROM ReferenceSequences" };
        }

        public virtual int Fill(StatementDataSet.ReferenceSequenceDataTable dataTable) { return Fill(dataTable, 0); }
    }

    public partial class SettingsTableAdapter : TableAdapterBase
    {
        protected override void InitAdapter(VistaDBDataAdapter adapter)
        {
            // Only a select is set, so Update can save no added, changed or deleted setting
            // through this adapter.
            adapter.SelectCommand = CommandCollection[0];
        }

        protected override string[] Queries()
        {
            return new[] { "SELECT [Key], [Value] FROM Settings" };
        }

        public virtual int Fill(StatementDataSet.SettingsDataTable dataTable) { return Fill(dataTable, 0); }
    }

    /// <summary>
    /// The mappings that the host imported (ImportUtil.ImportMapping) for every cashbook, by their
    /// format; UpdateCashbook moves a format's mappings to one cashbook.
    /// </summary>
    public partial class MappingMigrationTableAdapter : TableAdapterBase
    {
        protected override void InitAdapter(VistaDBDataAdapter adapter)
        {
            adapter.SelectCommand = CommandCollection[0];
        }

        protected override string[] Queries()
        {
            // Query 0 lists each non-empty Source among rules not yet assigned (CashbookID 0),
            // with their count and a constant CashbookID column of 0; query 1 assigns those rules
            // to a cashbook.
            return new[]
            {
                "SELECT Source, COUNT(*) AS RecordCount, 0 AS CashbookID FROM MatchRules WHERE CashbookID = 0 AND Source IS NOT NULL AND Source <> '' GROUP BY Source",
                "UPDATE MatchRules SET CashbookID = @CashbookID WHERE CashbookID = 0 AND Source = @Source",
            };
        }

        public virtual int Fill(StatementDataSet.MappingMigrationDataTable dataTable) { return Fill(dataTable, 0); }

        public virtual StatementDataSet.MappingMigrationDataTable GetData() { return GetData<StatementDataSet.MappingMigrationDataTable>(0); }

        /// <summary>
        /// Assigns only rules still at CashbookID 0, so a second call for the same Source changes
        /// nothing; returns how many rules were moved.
        /// </summary>
        public virtual int UpdateCashbook(int CashbookID, string Source) { return (int)Execute(CommandCollection[1], false, CashbookID, Source); }
    }

    /// <summary>The data set's table adapters, for an update of several tables in order.</summary>
    [DesignerCategory("code")]
    public partial class TableAdapterManager : Component
    {
        /// <summary>
        /// The two orders, as the names spell them, in which inserts, updates and deletes can be
        /// sent.
        /// </summary>
        public enum UpdateOrderOption
        {
            InsertUpdateDelete = 0,
            UpdateInsertDelete = 1,
        }

        /// <summary>
        /// Starts as InsertUpdateDelete, the value 0.
        /// </summary>
        public UpdateOrderOption UpdateOrder { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }
        public VistaDBConnection Connection { get; set; }
        public ImportHistoryTableAdapter ImportHistoryTableAdapter { get; set; }
        public MatchRulesTableAdapter MatchRulesTableAdapter { get; set; }
        public ReferenceSequenceTableAdapter ReferenceSequenceTableAdapter { get; set; }
        public SettingsTableAdapter SettingsTableAdapter { get; set; }
        public StatementTableAdapter StatementTableAdapter { get; set; }
    }
}
