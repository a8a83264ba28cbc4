/*
 * Declares the cashbook's typed data set by hand, with six tables. Each table derives from
 * TypedTable, which adds its columns in order and hands back rows of the table's own row class.
 * Each row class derives from TypedRow, and every property reads and writes its field through a
 * column object the table keeps. A row holds its table so it can reach those column objects.
 * Value-type fields are read through Value, text fields through Text, and every setter goes
 * through Set, which stores DBNull for null.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace CashbookImport
{
    /// <summary>
    /// The typed data set of the cashbook database (StatementData.vdb5, made by 017's VistaDBHelper):
    /// its tables with the columns the windows read. A value type read from a null field throws
    /// StrongTypingException; a text read from a null field is null.
    /// </summary>
    [DesignerCategory("code")]
    public partial class StatementDataSet : DataSet
    {
        /// <summary>
        /// Each table is created first and then added, so every property holds the same instance
        /// that the Tables collection holds.
        /// </summary>
        public StatementDataSet()
        {
            DataSetName = "StatementDataSet";
            Statement = new StatementDataTable();
            MatchRules = new MatchRulesDataTable();
            ImportHistory = new ImportHistoryDataTable();
            ReferenceSequence = new ReferenceSequenceDataTable();
            Settings = new SettingsDataTable();
            MappingMigration = new MappingMigrationDataTable();
            // Added in this order, Statement is Tables[0] and MappingMigration is Tables[5].
            Tables.AddRange(new DataTable[] { Statement, MatchRules, ImportHistory, ReferenceSequence, Settings, MappingMigration });
        }

        /// <summary>
        /// Getter-only properties are set once in the constructor, so no table can be swapped for
        /// another afterwards.
        /// </summary>
        public StatementDataTable Statement { get; }
        public MatchRulesDataTable MatchRules { get; }
        public ImportHistoryDataTable ImportHistory { get; }
        public ReferenceSequenceDataTable ReferenceSequence { get; }
        public SettingsDataTable Settings { get; }
        public MappingMigrationDataTable MappingMigration { get; }

        /// <summary>
        /// A table's columns are added in the order of the database table, so a row's ItemArray
        /// lines up with another row of the same table.
        /// </summary>
        public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// TableName is set here, before the derived constructor adds its columns.
            /// </summary>
            protected TypedTable(string name) { TableName = name; }

            /// <summary>
            /// Reads Rows.Count, so deleted rows that haven't been accepted yet are counted too.
            /// </summary>
            public int Count { get { return Rows.Count; } }
            /// <summary>
            /// Casts the row at the index to the table's row class; an index outside the rows
            /// throws, as Rows itself does.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            /// <summary>
            /// A maxLength of 0 or less leaves MaxLength at -1, which means no limit. Once a limit
            /// is set, storing a longer string throws: a 21-character reference is refused by a
            /// 20-character column.
            /// </summary>
            protected DataColumn Column(string name, Type type, int maxLength = -1)
            {
                var column = new DataColumn(name, type);
                if (maxLength > 0) column.MaxLength = maxLength;
                Columns.Add(column);
                return column;
            }

            /// <summary>
            /// The identity column starts at -1 and steps by -1, so the first three rows built in
            /// this table get -1, -2 and -3. The column becomes the table's one primary key,
            /// replacing any key set before, and it is unique, not null and read-only. Read-only
            /// means the value can't be changed once the row is in the table.
            /// </summary>
            protected DataColumn Identity(string name)
            {
                DataColumn column = Column(name, typeof(int));
                column.AutoIncrement = true;
                column.AutoIncrementSeed = -1;
                column.AutoIncrementStep = -1;
                column.AllowDBNull = false;
                column.ReadOnly = true;
                column.Unique = true;
                PrimaryKey = new[] { column };
                return column;
            }

            /// <summary>
            /// NewRow builds a row through NewRowFromBuilder, so the cast holds; the row stays
            /// detached until AddTypedRow adds it.
            /// </summary>
            public TRow NewTypedRow() { return (TRow)NewRow(); }
            /// <summary>
            /// Rows.Add throws if the row already belongs to a table or if its key is already
            /// taken.
            /// </summary>
            public void AddTypedRow(TRow row) { Rows.Add(row); }
        }

        /// <summary>The base of the typed rows: field access by column.</summary>
        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// For a null Debit in Statement the message reads "The value for column 'Debit' in
            /// table 'Statement' is DBNull." The final cast unboxes, so T must be the exact type
            /// the column stores, for example double for Debit. Reading this[column] on a deleted
            /// row throws before the null test is reached.
            /// </summary>
            protected T Value<T>(DataColumn column) where T : struct
            {
                object value = this[column];
                if (value is DBNull)
                    throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column.ColumnName, Table.TableName), null);
                return (T)value;
            }

            /// <summary>
            /// The string cast holds because every column read through Text is a string column.
            /// </summary>
            protected string Text(DataColumn column)
            {
                object value = this[column];
                return value is DBNull ? null : (string)value;
            }

            /// <summary>
            /// Null becomes DBNull, so setting a text property to null empties the field and Text
            /// reads it back as null.
            /// </summary>
            protected void Set(DataColumn column, object value) { this[column] = value ?? DBNull.Value; }
        }

        public partial class StatementDataTable : TypedTable<StatementRow>
        {
            /// <summary>
            /// The columns follow the database table's order, with ID ninth, after TaxRate, so a
            /// new column goes in at its place in that order to keep ItemArray aligned.
            /// </summary>
            public StatementDataTable() : base("Statement")
            {
                // BatchID and Batch are separate int columns; SplitDialog reads Batch to tell a
                // payment line from a receipt line.
                BatchIDColumn = Column("BatchID", typeof(int));
                DateColumn = Column("Date", typeof(DateTime));
                // Description takes up to 100 characters, and LedgerDescription below takes up to
                // 50.
                DescriptionColumn = Column("Description", typeof(string), 100);
                ModuleColumn = Column("Module", typeof(int));
                AccountColumn = Column("Account", typeof(string), 50);
                ReferenceColumn = Column("Reference", typeof(string), 20);
                LedgerDescriptionColumn = Column("LedgerDescription", typeof(string), 50);
                TaxRateColumn = Column("TaxRate", typeof(string), 10);
                IDColumn = Identity("ID");
                // Debit and Credit are both doubles; SplitDialog keeps a part's amount in only one
                // of them and sets the other to 0.
                DebitColumn = Column("Debit", typeof(double));
                CreditColumn = Column("Credit", typeof(double));
                UniqueIDColumn = Column("UniqueID", typeof(string), 60);
                PostedColumn = Column("Posted", typeof(bool));
                ProjectColumn = Column("Project", typeof(string), 20);
                BatchColumn = Column("Batch", typeof(int));
                RowNumberColumn = Column("RowNumber", typeof(int));
                AutoMappedColumn = Column("AutoMapped", typeof(int));
                // AutoMapped starts at 0 in a new row, so reading it doesn't throw unless the
                // field is set to null afterwards.
                AutoMappedColumn.DefaultValue = 0;
                Extra1Column = Column("Extra1", typeof(string), 1000);
                Extra2Column = Column("Extra2", typeof(string), 1000);
                Extra3Column = Column("Extra3", typeof(string), 1000);
                // TransactionType takes at most 3 characters; a longer value throws when it is
                // stored.
                TransactionTypeColumn = Column("TransactionType", typeof(string), 3);
                NorsaToLedgerAccountColumn = Column("NorsaToLedgerAccount", typeof(string), 100);
                // NorsaToLedgerAccount starts as an empty string in a new row, so Text returns ""
                // and not null until the field is set to null.
                NorsaToLedgerAccountColumn.DefaultValue = string.Empty;
            }

            public DataColumn BatchIDColumn { get; }
            public DataColumn DateColumn { get; }
            public DataColumn DescriptionColumn { get; }
            public DataColumn ModuleColumn { get; }
            public DataColumn AccountColumn { get; }
            public DataColumn ReferenceColumn { get; }
            public DataColumn LedgerDescriptionColumn { get; }
            public DataColumn TaxRateColumn { get; }
            public DataColumn IDColumn { get; }
            public DataColumn DebitColumn { get; }
            public DataColumn CreditColumn { get; }
            public DataColumn UniqueIDColumn { get; }
            public DataColumn PostedColumn { get; }
            public DataColumn ProjectColumn { get; }
            public DataColumn BatchColumn { get; }
            public DataColumn RowNumberColumn { get; }
            public DataColumn AutoMappedColumn { get; }
            public DataColumn Extra1Column { get; }
            public DataColumn Extra2Column { get; }
            public DataColumn Extra3Column { get; }
            public DataColumn TransactionTypeColumn { get; }
            public DataColumn NorsaToLedgerAccountColumn { get; }

            public StatementRow NewStatementRow() { return NewTypedRow(); }
            public void AddStatementRow(StatementRow row) { AddTypedRow(row); }
            /// <summary>
            /// With this override, NewRow and loaded rows are StatementRow objects, which the casts
            /// in TypedTable and SplitDialog depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new StatementRow(builder); }
            protected override Type GetRowType() { return typeof(StatementRow); }
            /// <summary>
            /// Clone and Copy build their new table through CreateInstance, so a copy is a
            /// StatementDataTable with its typed columns.
            /// </summary>
            protected override DataTable CreateInstance() { return new StatementDataTable(); }
        }

        public partial class StatementRow : TypedRow
        {
            /// <summary>
            /// Keeps the row's table as its own class, so each property reaches its column object
            /// without casting Table on every call.
            /// </summary>
            private readonly StatementDataTable table;
            /// <summary>
            /// The base constructor sets Table from the builder before this body runs, so the cast
            /// finds the table that built the row.
            /// </summary>
            internal StatementRow(DataRowBuilder rb) : base(rb) { table = (StatementDataTable)Table; }

            /// <summary>
            /// The value-type properties, from BatchID and Date to Batch and RowNumber, throw while
            /// their field is empty. Only AutoMapped and the text columns from Extra1 onward have
            /// their own IsNull test here; any other field can be tested by passing its column to
            /// IsNull.
            /// </summary>
            public int BatchID { get { return Value<int>(table.BatchIDColumn); } set { Set(table.BatchIDColumn, value); } }
            public DateTime Date { get { return Value<DateTime>(table.DateColumn); } set { Set(table.DateColumn, value); } }
            public string Description { get { return Text(table.DescriptionColumn); } set { Set(table.DescriptionColumn, value); } }
            public int Module { get { return Value<int>(table.ModuleColumn); } set { Set(table.ModuleColumn, value); } }
            public string Account { get { return Text(table.AccountColumn); } set { Set(table.AccountColumn, value); } }
            public string Reference { get { return Text(table.ReferenceColumn); } set { Set(table.ReferenceColumn, value); } }
            public string LedgerDescription { get { return Text(table.LedgerDescriptionColumn); } set { Set(table.LedgerDescriptionColumn, value); } }
            public string TaxRate { get { return Text(table.TaxRateColumn); } set { Set(table.TaxRateColumn, value); } }
            /// <summary>
            /// Once the row is in its table this setter throws, because Identity made ID read-only;
            /// a row being built takes its ID from the counter.
            /// </summary>
            public int ID { get { return Value<int>(table.IDColumn); } set { Set(table.IDColumn, value); } }
            public double Debit { get { return Value<double>(table.DebitColumn); } set { Set(table.DebitColumn, value); } }
            public double Credit { get { return Value<double>(table.CreditColumn); } set { Set(table.CreditColumn, value); } }
            public string UniqueID { get { return Text(table.UniqueIDColumn); } set { Set(table.UniqueIDColumn, value); } }
            public bool Posted { get { return Value<bool>(table.PostedColumn); } set { Set(table.PostedColumn, value); } }
            public string Project { get { return Text(table.ProjectColumn); } set { Set(table.ProjectColumn, value); } }
            public int Batch { get { return Value<int>(table.BatchColumn); } set { Set(table.BatchColumn, value); } }
            public int RowNumber { get { return Value<int>(table.RowNumberColumn); } set { Set(table.RowNumberColumn, value); } }
            public int AutoMapped { get { return Value<int>(table.AutoMappedColumn); } set { Set(table.AutoMappedColumn, value); } }
            public string Extra1 { get { return Text(table.Extra1Column); } set { Set(table.Extra1Column, value); } }
            public string Extra2 { get { return Text(table.Extra2Column); } set { Set(table.Extra2Column, value); } }
            public string Extra3 { get { return Text(table.Extra3Column); } set { Set(table.Extra3Column, value); } }
            public string TransactionType { get { return Text(table.TransactionTypeColumn); } set { Set(table.TransactionTypeColumn, value); } }
            public string NorsaToLedgerAccount { get { return Text(table.NorsaToLedgerAccountColumn); } set { Set(table.NorsaToLedgerAccountColumn, value); } }

            /// <summary>
            /// Each test checks the current version of its field, so a row with its field emptied
            /// answers true even when the table's default would have filled a new row.
            /// </summary>
            public bool IsAutoMappedNull() { return IsNull(table.AutoMappedColumn); }
            public bool IsExtra1Null() { return IsNull(table.Extra1Column); }
            public bool IsExtra2Null() { return IsNull(table.Extra2Column); }
            public bool IsExtra3Null() { return IsNull(table.Extra3Column); }
            public bool IsTransactionTypeNull() { return IsNull(table.TransactionTypeColumn); }
            public bool IsNorsaToLedgerAccountNull() { return IsNull(table.NorsaToLedgerAccountColumn); }
        }

        public partial class MatchRulesDataTable : TypedTable<MatchRulesRow>
        {
            /// <summary>
            /// The same order rule as Statement holds here, with ID sixth, after TaxRate.
            /// </summary>
            public MatchRulesDataTable() : base("MatchRules")
            {
                KeywordsColumn = Column("Keywords", typeof(string), 100);
                ModuleColumn = Column("Module", typeof(int));
                // Account takes at most 20 characters here, against 50 in Statement, so a
                // statement account longer than 20 characters can't be stored in a rule.
                AccountColumn = Column("Account", typeof(string), 20);
                ReferenceColumn = Column("Reference", typeof(string), 20);
                TaxRateColumn = Column("TaxRate", typeof(string), 10);
                IDColumn = Identity("ID");
                // Priority, Effect, CashbookID and LastUsed are value types, so they throw when
                // read from a rule whose field is empty.
                PriorityColumn = Column("Priority", typeof(int));
                ProjectColumn = Column("Project", typeof(string), 20);
                EffectColumn = Column("Effect", typeof(int));
                CashbookIDColumn = Column("CashbookID", typeof(int));
                LastUsedColumn = Column("LastUsed", typeof(DateTime));
                LedgerDescriptionColumn = Column("LedgerDescription", typeof(string), 50);
                SourceColumn = Column("Source", typeof(string), 50);
                TransactionTypeColumn = Column("TransactionType", typeof(string), 3);
                NorsaToLedgerAccountColumn = Column("NorsaToLedgerAccount", typeof(string), 100);
                // As in Statement, a new rule starts with an empty string here, not null.
                NorsaToLedgerAccountColumn.DefaultValue = string.Empty;
                // The amount a spreadsheet of mappings may carry; it is not kept in the database.
                ValueColumn = Column("Value", typeof(double));
            }

            public DataColumn KeywordsColumn { get; }
            public DataColumn ModuleColumn { get; }
            public DataColumn AccountColumn { get; }
            public DataColumn ReferenceColumn { get; }
            public DataColumn TaxRateColumn { get; }
            public DataColumn IDColumn { get; }
            public DataColumn PriorityColumn { get; }
            public DataColumn ProjectColumn { get; }
            public DataColumn EffectColumn { get; }
            public DataColumn CashbookIDColumn { get; }
            public DataColumn LastUsedColumn { get; }
            public DataColumn LedgerDescriptionColumn { get; }
            public DataColumn SourceColumn { get; }
            public DataColumn TransactionTypeColumn { get; }
            public DataColumn NorsaToLedgerAccountColumn { get; }
            public DataColumn ValueColumn { get; }

            /// <summary>
            /// NewMatchRulesRow returns a detached row; AddMatchRulesRow adds it, and it gets the
            /// next negative ID.
            /// </summary>
            public MatchRulesRow NewMatchRulesRow() { return NewTypedRow(); }
            public void AddMatchRulesRow(MatchRulesRow row) { AddTypedRow(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MatchRulesRow(builder); }
            protected override Type GetRowType() { return typeof(MatchRulesRow); }
            /// <summary>
            /// Clone and Copy build a MatchRulesDataTable here, keeping the Value column that the
            /// database doesn't hold.
            /// </summary>
            protected override DataTable CreateInstance() { return new MatchRulesDataTable(); }
        }

        public partial class MatchRulesRow : TypedRow
        {
            private readonly MatchRulesDataTable table;
            internal MatchRulesRow(DataRowBuilder rb) : base(rb) { table = (MatchRulesDataTable)Table; }

            public string Keywords { get { return Text(table.KeywordsColumn); } set { Set(table.KeywordsColumn, value); } }
            public int Module { get { return Value<int>(table.ModuleColumn); } set { Set(table.ModuleColumn, value); } }
            public string Account { get { return Text(table.AccountColumn); } set { Set(table.AccountColumn, value); } }
            public string Reference { get { return Text(table.ReferenceColumn); } set { Set(table.ReferenceColumn, value); } }
            public string TaxRate { get { return Text(table.TaxRateColumn); } set { Set(table.TaxRateColumn, value); } }
            public int ID { get { return Value<int>(table.IDColumn); } set { Set(table.IDColumn, value); } }
            public int Priority { get { return Value<int>(table.PriorityColumn); } set { Set(table.PriorityColumn, value); } }
            public string Project { get { return Text(table.ProjectColumn); } set { Set(table.ProjectColumn, value); } }
            public int Effect { get { return Value<int>(table.EffectColumn); } set { Set(table.EffectColumn, value); } }
            public int CashbookID { get { return Value<int>(table.CashbookIDColumn); } set { Set(table.CashbookIDColumn, value); } }
            public DateTime LastUsed { get { return Value<DateTime>(table.LastUsedColumn); } set { Set(table.LastUsedColumn, value); } }
            public string LedgerDescription { get { return Text(table.LedgerDescriptionColumn); } set { Set(table.LedgerDescriptionColumn, value); } }
            public string Source { get { return Text(table.SourceColumn); } set { Set(table.SourceColumn, value); } }
            public string TransactionType { get { return Text(table.TransactionTypeColumn); } set { Set(table.TransactionTypeColumn, value); } }
            /// <summary>
            /// Value has no property on the row; it is read and written through ValueColumn.
            /// </summary>
            public string NorsaToLedgerAccount { get { return Text(table.NorsaToLedgerAccountColumn); } set { Set(table.NorsaToLedgerAccountColumn, value); } }
        }

        public partial class ImportHistoryDataTable : TypedTable<ImportHistoryRow>
        {
            public ImportHistoryDataTable() : base("ImportHistory")
            {
                // Here ID comes first, in line with this table's own column order.
                IDColumn = Identity("ID");
                DateTimeColumn = Column("DateTime", typeof(DateTime));
                FileNameColumn = Column("FileName", typeof(string), 100);
                FileDateTimeColumn = Column("FileDateTime", typeof(DateTime));
                // BatchID ties an import to the BatchID that the Statement rows of that import
                // carry; it has no property on the row.
                BatchIDColumn = Column("BatchID", typeof(int));
            }

            public DataColumn IDColumn { get; }
            public DataColumn DateTimeColumn { get; }
            public DataColumn FileNameColumn { get; }
            public DataColumn FileDateTimeColumn { get; }
            public DataColumn BatchIDColumn { get; }

            /// <summary>
            /// This table has no named wrappers for making and adding rows; NewTypedRow and
            /// AddTypedRow from the base class do that job.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ImportHistoryRow(builder); }
            protected override Type GetRowType() { return typeof(ImportHistoryRow); }
            protected override DataTable CreateInstance() { return new ImportHistoryDataTable(); }
        }

        public partial class ImportHistoryRow : TypedRow
        {
            private readonly ImportHistoryDataTable table;
            internal ImportHistoryRow(DataRowBuilder rb) : base(rb) { table = (ImportHistoryDataTable)Table; }

            /// <summary>
            /// Only DateTime and FileName have properties; ID, FileDateTime and BatchID are reached
            /// through their column objects.
            /// </summary>
            public DateTime DateTime { get { return Value<DateTime>(table.DateTimeColumn); } set { Set(table.DateTimeColumn, value); } }
            public string FileName { get { return Text(table.FileNameColumn); } set { Set(table.FileNameColumn, value); } }
        }

        public partial class ReferenceSequenceDataTable : TypedTable<ReferenceSequenceRow>
        {
            public ReferenceSequenceDataTable() : base("ReferenceSequence")
            {
                // dateref is the primary key and can't be null, so each value of up to 4
                // characters has one row at most, and adding a second row with the same dateref
                // throws.
                daterefColumn = Column("dateref", typeof(string), 4);
                daterefColumn.AllowDBNull = false;
                PrimaryKey = new[] { daterefColumn };
                seqColumn = Column("seq", typeof(int));
                // seq starts at 0 in a new row, so a sequence that has just been added reads 0
                // until it is set.
                seqColumn.DefaultValue = 0;
            }

            public DataColumn daterefColumn { get; }
            public DataColumn seqColumn { get; }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReferenceSequenceRow(builder); }
            protected override Type GetRowType() { return typeof(ReferenceSequenceRow); }
            protected override DataTable CreateInstance() { return new ReferenceSequenceDataTable(); }
        }

        public partial class ReferenceSequenceRow : TypedRow
        {
            private readonly ReferenceSequenceDataTable table;
            internal ReferenceSequenceRow(DataRowBuilder rb) : base(rb) { table = (ReferenceSequenceDataTable)Table; }

            public string dateref { get { return Text(table.daterefColumn); } set { Set(table.daterefColumn, value); } }
            /// <summary>
            /// seq throws if its field is set to null after the row is built; dateref reads back as
            /// null in that case, though the key refuses to store a null.
            /// </summary>
            public int seq { get { return Value<int>(table.seqColumn); } set { Set(table.seqColumn, value); } }
        }

        public partial class SettingsDataTable : TypedTable<SettingsRow>
        {
            public SettingsDataTable() : base("Settings")
            {
                // Key and Value are both text of up to 100 characters; no primary key is set on
                // this table.
                KeyColumn = Column("Key", typeof(string), 100);
                ValueColumn = Column("Value", typeof(string), 100);
            }

            public DataColumn KeyColumn { get; }
            public DataColumn ValueColumn { get; }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SettingsRow(builder); }
            protected override Type GetRowType() { return typeof(SettingsRow); }
            protected override DataTable CreateInstance() { return new SettingsDataTable(); }
        }

        public partial class SettingsRow : TypedRow
        {
            private readonly SettingsDataTable table;
            internal SettingsRow(DataRowBuilder rb) : base(rb) { table = (SettingsDataTable)Table; }

            public string Key { get { return Text(table.KeyColumn); } set { Set(table.KeyColumn, value); } }
            /// <summary>
            /// Each value is kept as text, so a number or a flag stored here needs converting on
            /// both read and write.
            /// </summary>
            public string Value { get { return Text(table.ValueColumn); } set { Set(table.ValueColumn, value); } }
        }

        /// <summary>
        /// The formats (Source) of the mappings that the host imported for every cashbook, with how
        /// many there are; CashbookID is the cashbook the user moves them to.
        /// </summary>
        public partial class MappingMigrationDataTable : TypedTable<MappingMigrationRow>
        {
            public MappingMigrationDataTable() : base("MappingMigration")
            {
                // Source takes up to 50 characters, as Source in MatchRules does, so a format name
                // fits in either table.
                SourceColumn = Column("Source", typeof(string), 50);
                // RecordCount has no property on the row; it is read through RecordCountColumn.
                RecordCountColumn = Column("RecordCount", typeof(int));
                CashbookIDColumn = Column("CashbookID", typeof(int));
            }

            public DataColumn SourceColumn { get; }
            public DataColumn RecordCountColumn { get; }
            public DataColumn CashbookIDColumn { get; }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MappingMigrationRow(builder); }
            protected override Type GetRowType() { return typeof(MappingMigrationRow); }
            protected override DataTable CreateInstance() { return new MappingMigrationDataTable(); }
        }

        public partial class MappingMigrationRow : TypedRow
        {
            private readonly MappingMigrationDataTable table;
            internal MappingMigrationRow(DataRowBuilder rb) : base(rb) { table = (MappingMigrationDataTable)Table; }

            public string Source { get { return Text(table.SourceColumn); } set { Set(table.SourceColumn, value); } }
            /// <summary>
            /// CashbookID throws while its field is empty, so a row needs it set before it is read.
            /// </summary>
            public int CashbookID { get { return Value<int>(table.CashbookIDColumn); } set { Set(table.CashbookIDColumn, value); } }
        }
    }
}
