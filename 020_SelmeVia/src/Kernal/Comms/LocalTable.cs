using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using VistaDB.Provider;

namespace SelmeVia.Kernal
{
    /// <summary>
    /// A table of the local database (Globals.DBConn) that holds the rows of one data class, a
    /// column per public property of a plain value (an enum as its number); the table is made on
    /// first use.
    /// </summary>
    [ComVisible(false)]
    public class LocalTable<T> where T : new()
    {
        readonly string name;
        readonly string key;

        public LocalTable(string name, string key)
        {
            this.name = name;
            this.key = key;
        }

        /// <summary>
        /// The rows that the condition (parameters @p0, @p1, ... take the values) selects, or all rows.
        /// </summary>
        public List<T> Select(string where = null, params object[] values)
        {
            using (DbConnection conn = Open())
            {
                return SQLUtility.ExecuteReaderReturns(conn, "SELECT * FROM [" + name + "]" + (where == null ? "" : " WHERE " + where), Parameters(values), false).ConvertAll(FromRow);
            }
        }

        /// <summary>
        /// Writes the row over the stored row of the same key, or adds it when there is none.
        /// </summary>
        public void Save(T row)
        {
            OrderedTable tbl = new OrderedTable();
            foreach (PropertyInfo prop in Columns) tbl.Add(prop.Name, prop.PropertyType.IsEnum ? Convert.ToInt32(prop.GetValue(row, null)) : prop.GetValue(row, null));
            using (DbConnection conn = Open())
            {
                if (SQLUtility.ExecuteCommand(conn, SQLUtility.CreateUpdateQuery(name, tbl.HashTable, key), SQLUtility.GetDbParameters<DbParameter>(tbl, VistaDBProviderFactory.Instance, "@"), false) == 0)
                    SQLUtility.ExecuteCommand(conn, SQLUtility.CreateInsertQuery(name, tbl.HashTable), SQLUtility.GetDbParameters<DbParameter>(tbl, VistaDBProviderFactory.Instance, "@"), false);
            }
        }

        /// <summary>
        /// Deletes the rows that the condition selects; returns how many.
        /// </summary>
        public int Delete(string where, params object[] values)
        {
            using (DbConnection conn = Open())
            {
                return SQLUtility.ExecuteCommand(conn, "DELETE FROM [" + name + "] WHERE " + where, Parameters(values), false);
            }
        }

        /// <summary>
        /// The properties kept as columns: those of plain values (an object is a date).
        /// </summary>
        static IEnumerable<PropertyInfo> Columns
        {
            get { return typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && ColumnType(p.PropertyType) != null); }
        }

        static T FromRow(OrderedTable row)
        {
            T obj = new T();
            foreach (PropertyInfo prop in Columns)
            {
                object value = row[prop.Name];
                if (value == null || value is DBNull) continue;
                Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                prop.SetValue(obj, type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(value)) : type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture), null);
            }
            return obj;
        }

        static DbParameter[] Parameters(object[] values)
        {
            DbParameter[] parameters = new DbParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = VistaDBProviderFactory.Instance.CreateParameter();
                parameters[i].ParameterName = "@p" + i;
                parameters[i].Value = values[i] ?? DBNull.Value;
            }
            return parameters;
        }

        DbConnection Open()
        {
            DbConnection conn = Globals.DBConn;
            try
            {
                SQLUtility.ExecuteCommandScaler(conn, "SELECT COUNT(*) FROM [" + name + "]", false);
            }
            catch (DbException)
            {
                SQLUtility.ExecuteCommand(conn, "CREATE TABLE [" + name + "] (" + string.Join(", ", Columns.Select(p => "[" + p.Name + "] " + ColumnType(p.PropertyType) + (p.Name == key ? " NOT NULL PRIMARY KEY" : " NULL"))) + ")", false);
            }
            return conn;
        }

        static string ColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(bool)) return "bit";
            if (type == typeof(short)) return "smallint";
            if (type == typeof(int) || type.IsEnum) return "int";
            if (type == typeof(double)) return "float";
            if (type == typeof(byte[])) return "image";
            if (type == typeof(DateTime) || type == typeof(object)) return "datetime";
            if (type == typeof(string)) return "nvarchar(4000)";
            return null;
        }
    }
}
