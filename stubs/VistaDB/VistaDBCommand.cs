// Stand-in for VistaDB's command, parameters and data reader (VistaDB.Provider): the SQL is handed
// on to SQLite after VistaDBSql has translated the constructs SQLite refuses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using VistaDB.Diagnostic;

namespace VistaDB.Provider
{
    public class VistaDBCommand : DbCommand
    {
        VistaDBConnection connection;
        VistaDBTransaction transaction;
        readonly VistaDBParameterCollection parameters = new VistaDBParameterCollection();

        public VistaDBCommand() { }

        public VistaDBCommand(string commandText, VistaDBConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new VistaDBConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (VistaDBConnection)value; } }
        public new VistaDBTransaction Transaction { get { return transaction; } set { transaction = value; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (VistaDBTransaction)value; } }
        public new VistaDBParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public override void Cancel() { }
        public override void Prepare() { }

        public new VistaDBParameter CreateParameter() { return new VistaDBParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        /// <summary>
        /// The SQLite command for this command's text and parameters, on its connection.
        /// </summary>
        SQLiteCommand ToSQLite()
        {
            if (connection == null) throw new InvalidOperationException("The command has no connection.");
            var command = new SQLiteCommand(VistaDBSql.Translate(CommandText), connection.Inner);
            if (transaction != null) command.Transaction = transaction.Inner;
            foreach (VistaDBParameter p in parameters)
            {
                // Output parameters get nothing back, because SQLite's values are never copied to
                // these parameters; VistaDB fills them once the command has run.
                command.Parameters.Add(new SQLiteParameter(p.ParameterName, p.DbType) { Value = p.Value ?? DBNull.Value, Direction = p.Direction });
            }
            return command;
        }

        public override int ExecuteNonQuery()
        {
            // IF [NOT] EXISTS (query) BEGIN body END runs the body when the query's rows say so;
            // BEGIN TRY a END TRY BEGIN CATCH b END CATCH runs b when a fails.
            var block = VistaDBSql.IfExists.Match(CommandText ?? "");
            if (block.Success)
                return (Part(block.Groups["query"].Value).ExecuteScalar() != null) != block.Groups["not"].Success ? Part(block.Groups["body"].Value).ExecuteNonQuery() : 0;
            block = VistaDBSql.TryCatch.Match(CommandText ?? "");
            if (block.Success)
            {
                try { return Part(block.Groups["try"].Value).ExecuteNonQuery(); }
                catch (VistaDBException) { return Part(block.Groups["catch"].Value).ExecuteNonQuery(); }
            }
            if (string.IsNullOrWhiteSpace(CommandText)) return 0;
            try
            {
                using (var command = ToSQLite()) return command.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                throw VistaDBException.From(ex);
            }
        }

        VistaDBCommand Part(string text)
        {
            return new VistaDBCommand(text, connection) { Transaction = transaction };
        }

        public override object ExecuteScalar()
        {
            using (var reader = ExecuteReader())
            {
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
            }
        }

        public new VistaDBDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new VistaDBDataReader ExecuteReader(CommandBehavior behavior)
        {
            try
            {
                var command = ToSQLite();
                return new VistaDBDataReader(command.ExecuteReader(behavior), VistaDBSql.ComputedColumnTypes(command.CommandText, connection.Inner));
            }
            catch (SQLiteException ex)
            {
                throw VistaDBException.From(ex);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }
    }

    public class VistaDBParameter : DbParameter
    {
        object value;
        DbType dbType = DbType.Object;
        bool dbTypeSet;

        public VistaDBParameter() { }

        public VistaDBParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// Taken from the value unless the caller set it.
        /// </summary>
        public override DbType DbType
        {
            get { return dbTypeSet ? dbType : DbTypeOf(value); }
            set { dbType = value; dbTypeSet = true; }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get { return value; } set { this.value = value; } }

        public override void ResetDbType()
        {
            dbTypeSet = false;
        }

        static DbType DbTypeOf(object value)
        {
            if (value == null || value is DBNull) return DbType.Object;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.String;
            }
            if (value is Guid) return DbType.Guid;
            if (value is byte[]) return DbType.Binary;
            return DbType.Object;
        }
    }

    public class VistaDBParameterCollection : DbParameterCollection
    {
        readonly List<VistaDBParameter> items = new List<VistaDBParameter>();

        public VistaDBParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new VistaDBParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        public VistaDBParameter Add(VistaDBParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public new VistaDBParameter this[int index] { get { return items[index]; } set { items[index] = value; } }
        public new VistaDBParameter this[string parameterName] { get { return items[IndexOf(parameterName)]; } set { items[IndexOf(parameterName)] = value; } }

        public override int Add(object value) { items.Add((VistaDBParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((VistaDBParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((VistaDBParameter)value); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { items.Insert(index, (VistaDBParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { items.Remove((VistaDBParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return items; } }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (VistaDBParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (VistaDBParameter)value; }
    }
}
