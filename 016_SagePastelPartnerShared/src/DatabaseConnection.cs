/*
 * Holds one process-wide database connection, either SQL Server or ODBC (Pervasive by default),
 * with helpers that run scripts, commands and stored procedures and fill DataTables from queries.
 * The connection, its string and the database type are static, so every instance and the nested
 * PastelDataObject share the same connection. DatabaseType must be set before ConnectionString,
 * because that setter opens the connection at once using the current type. CreateDataAdapter and
 * CreateCommandBuilder pick the Sql or Odbc class from the same type, so they match the connection
 * as long as the type isn't changed after connecting. PastelDataObject loads a query into a
 * DataTable, tracks edits to it and writes the changed rows back through a command builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Data.SqlClient;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// Name/value pair passed to ExecuteStoredProcedure; only the order of the list matters for
    /// binding there.
    /// </summary>
    public class ProcedureParameter
    {
        public string Name;
        public object Value;
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class PastelDatabaseConnection : IMyInterface, IDisposable
    {
        private static string _connStr;
        private static DbConnection _Conn;
        private static enmDatabaseType _databaseType = enmDatabaseType.dbtPervasive;

        /// <summary>
        /// Assigning here replaces the connection for every instance, not just this one.
        /// </summary>
        public DbConnection DBConnection
        {
            get { return PastelDatabaseConnection._Conn; }
            set { PastelDatabaseConnection._Conn = value; }
        }

        public string ConnectionString
        {
            get { return _connStr; }
            set
            {
                // The string is stored before opening, so if Open fails the new string is kept
                // while _Conn still holds the previous connection.
                _connStr = value;
                _Conn = CreateConnection(_connStr);
            }
        }

        public enmDatabaseType DatabaseType
        {
            get { return _databaseType; }
            set { PastelDatabaseConnection._databaseType = value; }
        }

        /// <summary>
        /// Splits the file on ';' and runs each non-blank piece as its own command. For example,
        /// "A;B;" gives "A", "B" and "" and runs only the first two. An error in one statement is
        /// swallowed so later statements still run. A missing file runs nothing and returns true.
        /// </summary>
        public bool ExecuteScript(string scriptFile)
        {
            bool result = true;

            if (File.Exists(scriptFile))
            {
                string s = File.ReadAllText(scriptFile);
                string[] t = s.Split(';');
                try
                {
                    int ub = t.GetUpperBound(0);
                    if (ub >= 0)
                    {
                        for (int i = 0; i <= ub; i++)
                        {
                            if (t[i].Trim() != string.Empty)
                            {
                                DbCommand cmd = _Conn.CreateCommand();
                                cmd.CommandText = t[i];
                                try
                                {
                                    cmd.ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    result = false;
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Loads every row of the query into a table and counts them, so the cost grows with the
        /// result size; any error gives 0.
        /// </summary>
        public int RecordCount(string query)
        {
            int result = 0;
            try
            {
                DataTable dt = this.FillNewDataTable(query);
                result = dt.Rows.Count;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// The connection is opened before it is returned, so callers can create commands on it
        /// straight away.
        /// </summary>
        private DbConnection CreateConnection(string connectionString)
        {
            DbConnection cnn;
            if (_databaseType == enmDatabaseType.dbtMSSql)
                cnn = new SqlConnection(connectionString);
            else
            {
                cnn = new OdbcConnection(connectionString);
            }
            try
            {
                cnn.Open();
                return cnn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Throws if no connection is open, including on a second call.
        /// </summary>
        public void CloseConnection()
        {
            _Conn.Close();
            _Conn = null;
        }

        /// <summary>
        /// Reads only the first column of the first row; no row, a null value or any error gives an
        /// empty string. The reader is closed before returning.
        /// </summary>
        public string GetString(DbCommand command)
        {
            string result = string.Empty;
            try
            {
                using (DbDataReader rdr = command.ExecuteReader())
                {
                    rdr.Read();
                    result = rdr.GetString(0);
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Same pattern as GetString: no row, a null value or any error gives 0.
        /// </summary>
        public int GetInt32(DbCommand command)
        {
            int result = 0;
            try
            {
                using (DbDataReader rdr = command.ExecuteReader())
                {
                    rdr.Read();
                    result = rdr.GetInt32(0);
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Reads only the first row through GetInt32, so an empty table gives no row and a result
        /// of 0.
        /// </summary>
        public int GetIdentity(string tableName)
        {
            int result = 0;
            string stmt = "SELECT @@IDENTITY FROM " + tableName;
            try
            {
                DbCommand cmd = _Conn.CreateCommand();
                cmd.CommandText = stmt;
                result = this.GetInt32(cmd);
            }
            catch
            {
            }
            return result;
        }

        public void ExecuteNonQuery(string qry)
        {
            DbCommand comm = _Conn.CreateCommand();
            comm.CommandText = qry;
            try
            {
                comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The Sql or Odbc adapter is chosen from the static database type, and the returned
        /// adapter's SelectCommand is the given command.
        /// </summary>
        public static DbDataAdapter CreateDataAdapter(DbCommand cmd)
        {
            DbDataAdapter da;
            if (_databaseType == enmDatabaseType.dbtMSSql)
                da = new SqlDataAdapter();
            else
            {
                da = new OdbcDataAdapter();
            }
            da.SelectCommand = cmd;
            return da;
        }

        /// <summary>
        /// The cast must match the adapter's actual type, which holds when both come from these
        /// factory methods under the same database type. Creating the builder attaches it to the
        /// adapter, so the adapter's Update can generate INSERT, UPDATE and DELETE statements from
        /// the select.
        /// </summary>
        public static DbCommandBuilder CreateCommandBuilder(DbDataAdapter da)
        {
            DbCommandBuilder cb;
            if (_databaseType == enmDatabaseType.dbtMSSql)
                cb = new SqlCommandBuilder((SqlDataAdapter)da);
            else
            {
                cb = new OdbcCommandBuilder((OdbcDataAdapter)da);
            }
            return cb;
        }

        /// <summary>
        /// Returns the first matching row, or null when nothing matches or the query fails. The ID
        /// is formatted into the SQL text, so for example id 5 gives "Select * From T WHERE ID =
        /// 5".
        /// </summary>
        public DataRow GetRowByID(int id, string tableName, string iDColumnName = "ID")
        {
            DataRow result = null;

            string qry = string.Format("Select * From {0} WHERE {1} = {2}", tableName, iDColumnName, id);
            DbCommand cmd = _Conn.CreateCommand();
            cmd.CommandText = qry;
            try
            {
                DbDataAdapter da = PastelDatabaseConnection.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    result = dt.Rows[0];
                }
            }
            catch
            {
            }
            return result;
        }

        public DataTable FillNewDataTable(string qry)
        {
            DataTable result = new DataTable();
            this.FillDataTable(result, qry);
            return result;
        }

        /// <summary>
        /// Existing rows are cleared first so a refill replaces the contents instead of appending;
        /// the table's columns are kept and reused by Fill.
        /// </summary>
        public void FillDataTable(DataTable dt, string qry)
        {
            try
            {
                dt.Rows.Clear();
                DbCommand cmd = _Conn.CreateCommand();
                cmd.CommandText = qry;
                DbDataAdapter da = PastelDatabaseConnection.CreateDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Expects a scalar result; text that isn't an integer, such as "12.5", leaves the result
        /// at 0.
        /// </summary>
        public int RowCount(DbCommand command)
        {
            int result = 0;
            object retVal = command.ExecuteScalar();
            int.TryParse(retVal.ToString(), out result);
            return result;
        }

        /// <summary>
        /// Runs only when the database type is Pervasive; for any other type the method does
        /// nothing.
        /// </summary>
        public void ExecuteStoredProcedure(string ProcedureName, List<ProcedureParameter> Parameters)
        {
            string sp = string.Empty;
            int np = Parameters.Count;
            string p1 = "?";
            string p2 = string.Empty;
            if (_databaseType == enmDatabaseType.dbtPervasive)
            {
                // Builds one '?' marker per parameter: for two parameters p2 becomes "(?,?)", and
                // with none the parentheses are left out.
                if (np > 0)
                {
                    p2 = "(";
                    for (int i = 0; i < np; i++)
                    {
                        p2 += p1;
                        if (i < (np - 1))
                            p2 += ",";
                    }
                    p2 += ")";
                }
                // Brackets stand in for braces because braces would be read as format
                // placeholders. The result is the ODBC call escape, for example "{CALL
                // Proc(?,?)}".
                sp = string.Format("[CALL {0}{1}]", ProcedureName, p2);
                sp = sp.Replace("[", "{");
                sp = sp.Replace("]", "}");
                DbCommand cmd = _Conn.CreateCommand();
                cmd.CommandText = sp;
                cmd.CommandType = CommandType.StoredProcedure;
                // ODBC binds '?' markers by position, so the list order must match the procedure's
                // parameter order.
                for (int i = 0; i < np; i++)
                {
                    cmd.Parameters.Add(new OdbcParameter("@" + Parameters[i].Name, Parameters[i].Value));
                }
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The connection is static, so disposing any instance closes it for every user of the
        /// class.
        /// </summary>
        public void Dispose()
        {
            if (_Conn != null)
                CloseConnection();
        }

        #region Helper
        public static class Helper
        {
            /// <summary>
            /// The table must have "Id" and "Description" columns. The new row is not added to the
            /// table; the caller does that.
            /// </summary>
            public static DataRow NewIdDescRow(DataTable dt, int Id, string description)
            {
                DataRow result = dt.NewRow();
                result["Id"] = Id;
                result["Description"] = description;
                return result;
            }
        }
        #endregion

        #region PastelDataObject
        /// <summary>
        /// Wraps one query's DataTable and its pending edits. Fill loads it, callers edit rows
        /// through the helpers or the table directly, and Update sends the changed rows back over
        /// the shared static connection.
        /// </summary>
        public class PastelDataObject
        {
            private string _key;
            private DbCommand _selectCommand;
            private string _selectCommandText;
            private string _updateCommandText;
            private DataTable _dataTable;
            private DbDataAdapter _dataAdapter;
            private string _defaultCode;
            private string _defaultDesc;

            public event DataColumnChangeEventHandler ColumnChanged;

            #region constructors
            /// <summary>
            /// Unless a separate update command is given, the update text defaults to the select
            /// text, so Update rebuilds its adapter from the same query.
            /// </summary>
            public PastelDataObject(DbCommand selectCommand, DbCommand updateCommand = null)
            {
                // base constructor
                if (selectCommand != null)
                {
                    _selectCommand = selectCommand;
                    _selectCommandText = selectCommand.CommandText;
                    if (updateCommand == null)
                    {
                        _updateCommandText = _selectCommandText;
                    }
                    else
                    {
                        _updateCommandText = updateCommand.CommandText;
                    }
                }
            }

            /// <summary>
            /// Leaves the select command unset, so Fill and the update fallbacks have no command to
            /// use until one is provided.
            /// </summary>
            public PastelDataObject()
            {
            }
            #endregion

            /// <summary>
            /// Forwards column edits from the current table to subscribers, keeping the table as
            /// the sender.
            /// </summary>
            private void Column_Changed(object sender, DataColumnChangeEventArgs e)
            {
                if (ColumnChanged != null)
                {
                    ColumnChanged(sender, e);
                }
            }

            public string Key
            {
                get
                {
                    return _key;
                }
                set
                {
                    _key = value;
                }
            }

            public string DefaultCode
            {
                get
                {
                    return _defaultCode;
                }
                set
                {
                    _defaultCode = value;
                }
            }

            public string DefaultDesc
            {
                get
                {
                    return _defaultDesc;
                }
                set
                {
                    _defaultDesc = value;
                }
            }

            public string SelectCommandText
            {
                get
                {
                    return _selectCommandText;
                }
                set { _selectCommandText = value; }
            }

            public DataTable DataTable
            {
                get
                {
                    return _dataTable;
                }
                // A table assigned here does not get the ColumnChanged forwarding that Fill
                // attaches.
                set
                {
                    _dataTable = value;
                }
            }
            
            public int RowCount
            {
                get
                {
                    return _dataTable.Rows.Count;
                }
            }

            /// <summary>
            /// When nothing changed, GetChanges returns null and the resulting exception is caught,
            /// giving 0.
            /// </summary>
            public int ChangedRowCount
            {
                get
                {
                    int result;
                    try
                    {
                        result = this._dataTable.GetChanges().Rows.Count;
                    }
                    catch
                    {
                        result = 0;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Each call creates a fresh table, so earlier row references and the earlier table's
            /// handler no longer track this object's data.
            /// </summary>
            public void Fill(string tableName = "")
            {
                this._dataTable = new DataTable();
                if (tableName != "") this._dataTable.TableName = tableName;
                this._dataAdapter = PastelDatabaseConnection.CreateDataAdapter(_selectCommand);
                this._dataAdapter.Fill(_dataTable);
                 // The handler is attached after loading, so ColumnChanged reports only edits made
                 // after Fill.
                 _dataTable.ColumnChanged += (Column_Changed);
            }

            /// <summary>
            /// Marks every row unchanged, so later GetChanges and ChangesMade calls no longer see
            /// edits made before this call.
            /// </summary>
            public void AcceptChanges()
            {
                _dataTable.AcceptChanges();
            }

            /// <summary>
            /// A pos of -1 (the default) appends; any non-negative pos inserts the row at that
            /// index.
            /// </summary>
            public void AddRow(DataRow row, int pos = -1)
            {
                if (pos > -1)
                    this._dataTable.Rows.InsertAt(row, pos);
                else
                    this._dataTable.Rows.Add(row);
            }

            public void ClearRows()
            {
                this._dataTable.Rows.Clear();
            }

            /// <summary>
            /// Reverts to the state at the last Fill or AcceptChanges, discarding added rows and
            /// restoring deleted or edited ones.
            /// </summary>
            public void UndoChanges()
            {
                this._dataTable.RejectChanges();
            }

            /// <summary>
            /// A row that existed at the last accept is only marked Deleted so Update can delete
            /// it; a row added since then is removed at once.
            /// </summary>
            public void RemoveRow(DataRow row)
            {
                row.Delete();
            }

            /// <summary>
            /// Copies the current row references into a new array, a snapshot that doesn't follow
            /// later adds or removes.
            /// </summary>
            public DataRow[] GetRows()
            {
                DataRow[] result = new DataRow[_dataTable.Rows.Count];
                int i = 0;
                foreach (DataRow row in _dataTable.Rows)
                {
                    result[i] = row;
                    i++;
                }
                return result;
            }

            public bool ChangesMade()
            {
                return this._dataTable.GetChanges() != null;
            }

            public DataRow NewRow()
            {
                return _dataTable.NewRow();
            }

            public void ImportRow(DataRow row)
            {
                this._dataTable.ImportRow(row);
            }

            /// <summary>
            /// Single quotes are doubled for the filter syntax, so "O'Brien" becomes the filter
            /// Name = 'O''Brien'. The caller passes excludeRow, usually the row being edited, so it
            /// doesn't count as its own duplicate.
            /// </summary>
            public bool DuplicateExists(string uniqueColumnName, string uniqueColumnValue, DataRow excludeRow)
            {
                bool result = false;
                string filterValue = uniqueColumnValue == null ? null : uniqueColumnValue.Replace("'", "''");
                DataRow[] rows = DataTable.Select(uniqueColumnName + " = '" + filterValue + "'");
                foreach (DataRow r in rows)
                {
                    if(r != excludeRow)
                    {
                        result = true;
                        break;
                    }                    
                }
                return result;
            }

            /// <summary>
            /// A missing column gives null, while a database null comes back as DBNull.Value, not
            /// null.
            /// </summary>
            public object GetColumnValue(DataRow row, string columnName)
            {
                object result = null;
                try
                {
                    result = row[columnName];
                }
                catch
                {
                }
                return result;
            }

            /// <summary>
            /// Both a missing column and a database null give an empty string, since DBNull's
            /// ToString is empty.
            /// </summary>
            public string GetStringColumnValue(DataRow row, string columnName)
            {
                string result = string.Empty;
                try
                {
                    object retVal = GetColumnValue(row, columnName);
                    if (retVal != null)
                    {
                        result = retVal.ToString();
                    }
                }
                catch
                {
                }
                return result;
            }

            /// <summary>
            /// Compares every row's value as text with exact, case-sensitive equality, skipping
            /// excludeRow.
            /// </summary>
            public bool DuplicateExists_Old(string uniqueColumnName, string uniqueColumnValue, DataRow excludeRow)
            {
                bool result = false;
                foreach (DataRow r in DataTable.Rows)
                {
                    if (r != excludeRow)
                    {
                        if (r[uniqueColumnName].ToString() == uniqueColumnValue)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }

            public DataTable GetChanges()
            {
                return this._dataTable.GetChanges();
            }

            /// <summary>
            /// Returns null when nothing changed, including when GetChanges returns null for a
            /// table with no changes.
            /// </summary>
            public DataRow[] GetChangedRows()
            {
                // The one-element array is always replaced: by a filled array when there are
                // changes, or by null.
                DataRow[] result = new DataRow[1];
                DataTable dt = this._dataTable.GetChanges();
                if (dt != null && dt.Rows.Count > 0)
                {
                    result = new DataRow[dt.Rows.Count];
                    int i = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        result[i] = row;
                        i++;
                    } 
                }
                else
                {
                    result = null;
                }
                return result;
            }

            public DataRow[] Select(string whereClause)
            {
                return this._dataTable.Select(whereClause);
            }

            /// <summary>
            /// The table is written through an adapter built from selectCommandText, whose
            /// generated statements need the query's key columns. GetChanges returns a copy, so
            /// updating a table obtained from it leaves the original rows' states unchanged;
            /// AcceptChanges has to be called separately.
            /// </summary>
            public void Update(DataTable dtChanges, string selectCommandText)
            {
                DbDataAdapter da;
                DbCommand cmd = PastelDatabaseConnection._Conn.CreateCommand();
                cmd.CommandText = selectCommandText;
                da = PastelDatabaseConnection.CreateDataAdapter(cmd);
                DbCommandBuilder cb = PastelDatabaseConnection.CreateCommandBuilder(da);
                da.Update(dtChanges);
            }

            /// <summary>
            /// The command is picked in this order: the argument, then the stored update text, then
            /// the stored select command when that text is empty. Only GetChanges rows are sent,
            /// and a null result means nothing is written.
            /// </summary>
            public void Update(string updateCommandText = "")
            {
                DbDataAdapter da;
                DbCommand cmd;
                if (updateCommandText == string.Empty)
                {
                    if (_updateCommandText == string.Empty)
                    {
                        cmd = this._selectCommand;
                    }
                    else
                    {
                        cmd = PastelDatabaseConnection._Conn.CreateCommand();
                        cmd.CommandText = _updateCommandText;
                    }
                }
                else
                {
                    cmd = PastelDatabaseConnection._Conn.CreateCommand();
                    cmd.CommandText = updateCommandText;
                }
                da = PastelDatabaseConnection.CreateDataAdapter(cmd);
                DbCommandBuilder cb = PastelDatabaseConnection.CreateCommandBuilder(da);
                DataTable dtChanges = this._dataTable.GetChanges();
                if (dtChanges != null)
                {
                    da.Update(dtChanges);
                }
            }
        }
        #endregion
    }
}
