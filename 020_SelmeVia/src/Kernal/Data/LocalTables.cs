using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.InteropServices;
using VistaDB.Provider;

namespace SelmeVia.Kernal.Data
{
    /// <summary>
    /// The tables of the local VistaDB database (Globals.DBConn) that the reminders, feeds and
    /// products keep their rows in: each is made on first use, as the settings table is.
    /// </summary>
    [ComVisible(false)]
    public static class LocalTables
    {
        /// <summary>
        /// Runs the action on a new connection, the table made first (and seeded) when missing.
        /// </summary>
        public static T Use<T>(string table, string createSql, Func<DbConnection, T> action, Action<DbConnection> seed = null)
        {
            using (DbConnection conn = Globals.DBConn)
            {
                try
                {
                    SQLUtility.ExecuteCommandScaler(conn, "SELECT COUNT(*) FROM [" + table + "]", false);
                }
                catch (DbException)
                {
                    SQLUtility.ExecuteCommand(conn, createSql, false);
                    if (seed != null) seed(conn);
                }
                return action(conn);
            }
        }

        /// <summary>
        /// The pairs as name, value, name, value...
        /// </summary>
        public static OrderedTable Values(params object[] nameValues)
        {
            OrderedTable tbl = new OrderedTable();
            for (int i = 0; i < nameValues.Length; i += 2) tbl.Add((string)nameValues[i], nameValues[i + 1]);
            return tbl;
        }

        public static DbParameter[] Parameters(OrderedTable values)
        {
            return SQLUtility.GetDbParameters<DbParameter>(values, VistaDBProviderFactory.Instance, "@");
        }

        /// <summary>
        /// The rows whose columns equal the values (a null value matches any), in the order given.
        /// </summary>
        public static List<T> Select<T>(DbConnection conn, string table, OrderedTable where, string orderBy)
        {
            List<string> conditions = new List<string>();
            OrderedTable values = new OrderedTable();
            foreach (NameValuePair pair in where.List)
            {
                if (pair._value == null) continue;
                conditions.Add("[" + pair._name + "] = @" + pair._name);
                values.Add(pair._name, pair._value);
            }
            string sql = "SELECT * FROM [" + table + "]" + (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions) : "") + (orderBy == null ? "" : " ORDER BY " + orderBy);
            return SQLUtility.ExecuteReaderReturns<T>(conn, sql, Parameters(values), false);
        }

        public static int Insert(DbConnection conn, string table, OrderedTable row)
        {
            return SQLUtility.ExecuteCommand(conn, SQLUtility.CreateInsertQuery(table, row.HashTable), Parameters(row), false);
        }

        public static int Update(DbConnection conn, string table, OrderedTable row, string key)
        {
            return SQLUtility.ExecuteCommand(conn, SQLUtility.CreateUpdateQuery(table, row.HashTable, key), Parameters(row), false);
        }

        /// <summary>
        /// Deletes the rows whose column has the value; the count of rows deleted.
        /// </summary>
        public static int Delete(DbConnection conn, string table, string column, object value)
        {
            return SQLUtility.ExecuteCommand(conn, SQLUtility.CreateDeleteQuery(table, column), Parameters(Values(column, value)), false);
        }
    }
}
