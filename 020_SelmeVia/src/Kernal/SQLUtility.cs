/*
 * Connects the program to SQL Server and runs its queries. Connection strings come from
 * configuration files in Globals.DataPath, and two shared connections are created lazily from
 * them. Every execute method sends its work through NewCommand, which opens the connection when
 * needed. A finally block then closes the connection if the caller asks. Query builders turn the
 * keys of a Hashtable into bracketed columns with matching @-named parameters, and GetDbParameters
 * fills those parameters from an OrderedTable of the same names. Read rows come back as
 * OrderedTables, or as objects filled through DataUtility.CopyValuesFrom.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Management;
using System.Collections;
using System.Collections.Generic;
using SelmeVia;
using Newtonsoft;

namespace SelmeVia.Kernal
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SQLUtility : MarshalByRefObject
    {
        /// <summary>
        /// Filled on first use of DBProviderFactory, which also creates both shared connections.
        /// </summary>
        static DbProviderFactory DBProvFac;
        /// <summary>
        /// Created once by Conn and Conn_Ext and then kept; each is read and written only under its
        /// own lock object below.
        /// </summary>
        static DbConnection con;
        static DbConnection con_ext;
        /// <summary>
        /// Bare file names that ConnStrFromFile combines with Globals.DataPath.
        /// </summary>
        static readonly string DefaultConnFileName ="Conn.cfg";
        static readonly string DefaultExtConnFileName ="ConnExt.cfg";
        static readonly string DefaultConnParamKey ="Type=;DataSource=;UserID=:UserTextBox:;Password=:PasswordTextBox:;InitialCatalog=:DatabaseTextBox:;";
        /// <summary>
        /// Separate locks, so creating or closing one connection never waits on the other.
        /// </summary>
        static readonly object objConn = new object();
        static readonly object objConnExt = new object();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void CloseConnection()
        {
            // Close leaves the field set, so Conn later returns the same closed object, and the
            // next NewCommand on it reopens it.
            lock (objConn) { if (con != null) con.Close(); }
            lock (objConnExt) { if (con_ext != null) con_ext.Close(); }
        }

        /// <summary>
        /// Null while the data folder holds no connection file, so a caller must check for null
        /// before opening or using the connection.
        /// </summary>
        static public DbConnection Conn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                // The lock keeps two threads from each creating a connection and one overwriting
                // the other.
                lock (objConn)
                {
                    // While no connection exists, each access reads the file here and again on the
                    // assignment below. Once a connection is cached, later changes to Conn.cfg are
                    // not read.
                    if (con == null && DefaultConnStr_SCServices != null)
                    {
                        // The connection is only created here, not opened; NewCommand opens it on
                        // first use.
                        con = DBProviderFactory.CreateConnection();
                        con.ConnectionString = DefaultConnStr_SCServices;
                    }
                    return con;
                }
            }
        }
 
        /// <summary>
        /// Null without its connection file; code that uses the extension database must handle having
        /// no connection.
        /// </summary>
        static public DbConnection Conn_Ext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                lock (objConnExt)
                {
                    // Same lazy creation as Conn, but from ConnExt.cfg under objConnExt.
                    if (con_ext == null && DefaultConnStr_SCExt != null)
                    {
                        con_ext = DBProviderFactory.CreateConnection();
                        con_ext.ConnectionString = DefaultConnStr_SCExt;
                    }
                    return con_ext;
                }
            }
        }
        /// <summary>
        /// The column list and the matching parameter names of an insert, e.g. "([a], [b]) VALUES
        /// (@a, @b)".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateInsertNamedValues(Hashtable table)
        {
            // One list feeds both halves of the text, so columns and parameter names appear in the
            // same order even though Hashtable order is unspecified. An empty table gives "([])
            // VALUES (@)".
            List<string> names = new List<string>();
            foreach (object key in table.Keys) names.Add(key.ToString());
            return "([" + string.Join("], [", names) + "]) VALUES (@" + string.Join(", @", names) + ")";
        }

        /// <summary>
        /// Null when the data folder holds no connection file; passing this null on gives no usable
        /// connection.
        /// </summary>
        public static string DefaultConnStr_SCServices
        {
            // Reads the file on every call; nothing is cached at this level.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return ConnStrFromFile(DefaultConnFileName);
            }
        }
        /// <summary>
        /// The same as DefaultConnStr_SCServices, but for ConnExt.cfg; null when that file is
        /// absent.
        /// </summary>
        public static string DefaultConnStr_SCExt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return ConnStrFromFile(DefaultExtConnFileName);
            }
        }
        /// <summary>
        /// SQL Server's factory, for the server databases of Conn and Conn_Ext.
        /// </summary>
        public static DbProviderFactory DBProviderFactory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                // Set without a lock, but every assignment stores the same
                // SqlClientFactory.Instance, so a race is harmless.
                return DBProvFac ?? (DBProvFac = SqlClientFactory.Instance);
            }
        }
        /// <summary>
        /// Returns what the CREATE DATABASE command returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int CreateDatabase(DbConnection conn, string DatabaseName, bool CloseConn)
        {
            // Doubling "]" keeps the name inside one bracketed identifier, e.g. a]b becomes
            // [a]]b]. ExecuteNonQuery returns -1 for statements that are not inserts, updates or
            // deletes, which includes this one.
            return ExecuteCommand(conn, "CREATE DATABASE [" + DatabaseName.Replace("]", "]]") + "]", CloseConn);
        }
        /// <summary>
        /// Every ExecuteCommand overload opens a closed connection and returns the affected-row
        /// count; CloseConn closes the connection afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(string ConnectionStr, string CommandText)
        {
            // The using disposes a connection that ExecuteCommand has already closed, because
            // CloseConn is passed as true.
            using (DbConnection conn = DBProviderFactory.CreateConnection())
            {
                conn.ConnectionString = ConnectionStr;
                return ExecuteCommand(conn, CommandText, true);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, string CommandText, bool CloseConn)
        {
            // The short overloads all pass null for whatever they lack and end in the
            // five-argument overload, which does the work.
            return ExecuteCommand(conn, null, CommandText, null, CloseConn);
        }
        /// <summary>
        /// The command runs in the caller's transaction; committing or rolling back stays the
        /// caller's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, DbTransaction trans, string CommandText, bool CloseConn)
        {
            // With trans set, CloseConn true closes the connection as soon as the command ends,
            // which ends the transaction before the caller can commit it.
            return ExecuteCommand(conn, trans, CommandText, null, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return ExecuteCommand(conn, null, CommandText, parameters, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, DbTransaction trans, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            // The finally runs on success and on failure alike, so CloseConn true closes the
            // connection even when the command throws. With false, a connection that NewCommand
            // opened stays open.
            try
            {
                return NewCommand(conn, trans, CommandText, parameters).ExecuteNonQuery();
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }
        /// <summary>
        /// Scalar overloads return null when there is no row, which a caller must tell apart from a
        /// DBNull result before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, string CommandText, bool CloseConn)
        {
            // Routes to the five-argument scalar overload with no transaction and no parameters.
            return ExecuteCommandScaler(conn, null, CommandText, null, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return ExecuteCommandScaler(conn, null, CommandText, parameters, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, DbTransaction trans, string CommandText, bool CloseConn)
        {
            return ExecuteCommandScaler(conn, trans, CommandText, null, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, DbTransaction trans, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            try
            {
                // ExecuteScalar returns the first column of the first row and ignores any other
                // values.
                return NewCommand(conn, trans, CommandText, parameters).ExecuteScalar();
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }
        /// <summary>
        /// The rows of the query in a DataTable, empty when there are none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public DataTable ExecuteCommandDA(DbConnection conn, string CommandText, bool CloseConn)
        {
            return ExecuteCommandDA(conn, CommandText, null, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public DataTable ExecuteCommandDA(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            try
            {
                DataTable table = new DataTable();
                // table.Load reads every row and the reader is disposed by the using before the
                // finally closes the connection. Column types come from the reader's schema.
                using (DbDataReader reader = NewCommand(conn, null, CommandText, parameters).ExecuteReader()) table.Load(reader);
                return table;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public Hashtable ExecuteReaderReturn(DbConnection conn, string CommandText, bool CloseConn)
        {
            return ExecuteReaderReturn(conn, CommandText, null, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public Hashtable ExecuteReaderReturn(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            List<OrderedTable> rows = ExecuteReaderReturns(conn, CommandText, parameters, CloseConn);
            // All rows are read, but only the first is kept, as its Hashtable, so the column order
            // of the OrderedTable is lost. The result is null when the query returns no rows.
            return rows.Count > 0 ? rows[0].HashTable : null;
        }
        /// <summary>
        /// One OrderedTable per row, column names in the query's order; an empty list when there
        /// are no rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<OrderedTable> ExecuteReaderReturns(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            try
            {
                List<OrderedTable> rows = new List<OrderedTable>();
                using (DbDataReader reader = NewCommand(conn, null, CommandText, parameters).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        OrderedTable row = new OrderedTable();
                        // DBNull becomes null here. CopyValuesFrom then leaves the matching
                        // property unset, and GetDbParameters turns null back into DBNull.
                        for (int i = 0; i < reader.FieldCount; i++) row.Add(reader.GetName(i), reader.IsDBNull(i) ? null : reader.GetValue(i));
                        rows.Add(row);
                    }
                }
                return rows;
            }
            finally
            {
                if (CloseConn) conn.Close();
            }
        }
        /// <summary>
        /// ClassType is unconstrained; each row's columns are copied into the properties of the same
        /// names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn, string CommandText, bool CloseConn)
        {
            return ExecuteReaderReturns<ClassType>(conn, CommandText, null, CloseConn);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            // Reads every row first and then converts each OrderedTable to one new ClassType,
            // keeping row order.
            return ExecuteReaderReturns(conn, CommandText, parameters, CloseConn).ConvertAll(row => DataUtility.CopyValuesFrom<ClassType>(row));
        }

        /// <summary>
        /// The query builders name a parameter after each column (prefix @), to be filled by
        /// GetDbParameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateInsertQuery(string DBTableName, Hashtable table)
        {
            // The table name is only bracketed, not escaped like the database name in
            // CreateDatabase.
            return "INSERT INTO [" + DBTableName + "] " + CreateInsertNamedValues(table);
        }
        /// <summary>
        /// WherePrimaryKeyID names the key column, whose value comes from its parameter; without it
        /// every row is updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateUpdateQuery(string DBTableName, Hashtable table, string WherePrimaryKeyID)
        {
            List<string> sets = new List<string>();
            foreach (object key in table.Keys)
            {
                // The key column is kept out of SET and used only in WHERE. With keys Id and Name
                // and key "Id", this gives "UPDATE [T] SET [Name] = @Name WHERE [Id] = @Id".
                if (key.ToString() != WherePrimaryKeyID) sets.Add("[" + key + "] = @" + key);
            }
            string sql = "UPDATE [" + DBTableName + "] SET " + string.Join(", ", sets);
            return string.IsNullOrEmpty(WherePrimaryKeyID) ? sql : sql + " WHERE [" + WherePrimaryKeyID + "] = @" + WherePrimaryKeyID;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateDeleteQuery(string DBTableName, string WherePrimaryKeyID)
        {
            // Needs exactly one parameter, named @ plus the key column.
            return "DELETE FROM [" + DBTableName + "] WHERE [" + WherePrimaryKeyID + "] = @" + WherePrimaryKeyID;
        }
        /// <summary>
        /// One parameter of the factory per pair, named ParamPrefix + the pair's name; a null value
        /// becomes DBNull.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public DbParameterType[] GetDbParameters<DbParameterType>(OrderedTable tbl, DbProviderFactory factory, string ParamPrefix)
        {
            // Pairs are taken from tbl.List in insertion order. SqlClient binds parameters by
            // name, so their order does not have to match the query text.
            List<DbParameterType> parameters = new List<DbParameterType>();
            foreach (NameValuePair pair in tbl.List)
            {
                DbParameter parameter = factory.CreateParameter();
                // ParamPrefix must be "@" to match the names the query builders use; for example,
                // pair Name with prefix "@" gives @Name.
                parameter.ParameterName = ParamPrefix + pair._name;
                parameter.Value = pair._value ?? DBNull.Value;
                // The cast goes through object, so DbParameterType must be a type the factory's
                // parameter really is, such as DbParameter or SqlParameter for SqlClientFactory;
                // any other type throws InvalidCastException.
                parameters.Add((DbParameterType)(object)parameter);
            }
            return parameters.ToArray();
        }
            /// <summary>
        /// A command on conn (opened when closed) with the text, the transaction and the parameters.
        /// </summary>
        static DbCommand NewCommand(DbConnection conn, DbTransaction trans, string CommandText, DbParameter[] parameters)
        {
            // Any state other than Open leads to Open, so a caller may pass either a new
            // connection or a closed one.
            if (conn.State != ConnectionState.Open) conn.Open();
            DbCommand command = conn.CreateCommand();
            command.CommandText = CommandText;
            // Null means no transaction. SqlClient refuses to run a command without the pending
            // transaction when its connection has one, so callers inside a transaction must pass
            // it.
            command.Transaction = trans;
            // Each parameter object can belong to only one command's collection, so an array
            // cannot be reused across two calls while the first command still holds it.
            if (parameters != null) command.Parameters.AddRange(parameters);
            return command;
        }

        /// <summary>
        /// The SQL Server connection string that a connection file in the data folder describes
        /// with the keys of DefaultConnParamKey; null when there is no such file.
        /// </summary>
        static string ConnStrFromFile(string FileName)
        {
            // Globals.DataPath decides which folder is searched; a missing file makes every
            // connection getter return null.
            string path = System.IO.Path.Combine(Globals.DataPath, FileName);
            if (!System.IO.File.Exists(path)) return null;
            // Key lookup ignores case, so "datasource" and "DataSource" are the same key, and a
            // later duplicate overwrites an earlier one.
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in System.IO.File.ReadAllText(path).Split(';'))
            {
                int eq = part.IndexOf('=');
                // Splitting happens at the first "=", so a value may itself contain "=". Parts
                // without a key, such as an empty piece after a final ";", are skipped.
                if (eq > 0) values[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
            }
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            string value;
            if (values.TryGetValue("DataSource", out value)) builder.DataSource = value;
            if (values.TryGetValue("InitialCatalog", out value)) builder.InitialCatalog = value;
            // A missing or empty UserID switches to Windows authentication; e.g.
            // "DataSource=srv;InitialCatalog=db;UserID=;" gives server srv, database db,
            // Integrated Security true.
            if (values.TryGetValue("UserID", out value) && value.Length > 0) builder.UserID = value;
            else builder.IntegratedSecurity = true;
            if (values.TryGetValue("Password", out value)) builder.Password = value;
            // Keys other than DataSource, InitialCatalog, UserID and Password, such as Type, are
            // read into values but never reach the builder.
            return builder.ConnectionString;
        }
    }
}
