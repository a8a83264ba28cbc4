/*
 * Creates, fills and removes SQLite database files from a JSON-shaped schema and seed data.
 * SetupDatabase is the usual entry point. It deletes anything already at the path, creates an
 * empty file, builds one table per schema entry, then inserts the seed rows. Rows go in pages of
 * at most 32 records, each page as one parameterised multi-row INSERT. Every operation opens its
 * own connection through GetConnection and disposes it, so no connection state is shared between
 * calls.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using TalvaLio.SQLite;
using System.Data.SQLite;
using TalvaLio.Data;

namespace TalvaLio.TestAdapter
{
    public class DbManager
    {
        /// <summary>
        /// Stripped from type names such as "System.Int32" before they are mapped to SQLite column
        /// types.
        /// </summary>
        const string SystemPrefix = "System.";
        /// <summary>
        /// Upper bound on records per INSERT, so one statement binds at most 32 times the column
        /// count of parameters.
        /// </summary>
        const int PageSize = 32;

        /// <summary>
        /// Throws ApplicationException if anything already exists at the path. Otherwise it creates
        /// an empty file and then the tables, so the new database holds no rows.
        /// </summary>
        public void CreateDatabase(SQLiteDataset dataset, DbDefinition schema)
        {
            if (this.DatabaseExists(dataset))
                throw new ApplicationException(string.Format("The database at '{0}' already exists.", dataset.Path));

            SQLiteConnection.CreateFile(dataset.Path);

            CreateTables(dataset, schema);
        }

        /// <summary>
        /// Inserts every table's records over one connection, table by table in dictionary order,
        /// splitting each table's list into pages. A null Data dictionary throws; a null or empty
        /// record list inserts nothing for that table.
        /// </summary>
        public void PopulateDatabase(SQLiteDataset dataset, SeedData data)
        {
            using (var connection = GetConnection(dataset))
            {
                foreach (var entry in data.Data)
                {
                    foreach (var page in GetPages(entry.Value))
                    {
                        LoadTableData(connection, entry.Key, page);
                    }
                }
            }
        }

        /// <summary>
        /// Splits records into consecutive runs of PageSize. The same list instance is yielded each
        /// time and is cleared as soon as the iterator resumes, so each page must be fully used
        /// before the next is requested; PopulateDatabase inserts it at once. With 70 records the
        /// pages hold 32, 32 and 6.
        /// </summary>
        IEnumerable<List<Dictionary<string, object>>> GetPages(List<Dictionary<string,object>> data)
        {
            if (data == null || data.Count == 0)
                yield break;
            int index = 0;
            var page = new List<Dictionary<string, object>>();
            while (index < data.Count)
            {
                page.Add(data[index]);
                // The pre-increment makes index the count of records added so far, so a page is
                // emitted after records 32, 64 and so on.
                if (++index % PageSize == 0)
                {
                    yield return page;
                    page.Clear();
                }
            }
            // Emits the remainder; when the count is an exact multiple of 32 the list is empty
            // here and nothing extra is yielded.
            if (page.Count > 0)
                yield return page;
        }

        /// <summary>
        /// Rebuilds from scratch: an existing file is removed first so that CreateDatabase's
        /// existence check passes. Because data is dynamic, the PopulateDatabase call is bound at
        /// run time, and a value that is not a SeedData fails only then.
        /// </summary>
        public void SetupDatabase(SQLiteDataset dataset, DbDefinition schema, dynamic data)
        {
            if (DatabaseExists(dataset))
                DeleteDatabase(dataset);

            CreateDatabase(dataset, schema);
            this.PopulateDatabase(dataset, data);
        }

        public dynamic SaveDatabase(SQLiteDataset dataset)
        {
            return null;
        }

        public void DeleteDatabase(SQLiteDataset dataset)
        {
            if (this.DatabaseExists(dataset))
            {
                System.IO.File.Delete(dataset.Path);
            }
        }

        public bool DatabaseExists(SQLiteDataset dataset)
        {
            // The path is a database file or, for a company, its data folder.
            return File.Exists(dataset.Path) || Directory.Exists(dataset.Path);
        }

        /// <summary>
        /// Returns an already opened connection that the caller owns and must dispose.
        /// </summary>
        public SQLiteConnection GetConnection(SQLiteDataset dataset)
        {
            var conn = new SQLiteConnection(dataset.GetConnectionString());
            conn.Open();

            return conn;
        }

        #region Private methods

        /// <summary>
        /// Uses one connection for all CREATE TABLE statements, in the order the schema dictionary
        /// enumerates its tables.
        /// </summary>
        void CreateTables(SQLiteDataset dataset, DbDefinition schema)
        {
            using (var connection = GetConnection(dataset))
            {
                foreach (var entry in schema.Tables)
                {
                    this.CreateTable(connection, entry.Key, entry.Value);
                }
            }
        }

        /// <summary>
        /// Builds one CREATE TABLE statement: the columns in dictionary order, then a table-level
        /// PRIMARY KEY clause when any field is marked as a key.
        /// </summary>
        void CreateTable(SQLiteConnection connection, string tableName, TableDefinition tableDefinition)
        {
            var sql = new System.Text.StringBuilder();

            // Square brackets quote the table name, and a closing bracket inside it is doubled so
            // it stays part of the name; column names below are written as they are.
            sql.AppendFormat("CREATE TABLE [{0}] (", tableName.Replace("]", "]]"));
            sql.AppendLine();

            bool first = true;

            var primaryKey = new List<string>();

            foreach (var field in tableDefinition.Fields)
            {
                if (first)
                    first = false;
                else
                    sql.AppendLine(",");

                // Each column is written as "name TYPE"; for example, a field Amount with DataType
                // "System.Decimal" becomes "Amount REAL".
                sql.AppendFormat("{0} {1}", field.Key, this.GetDataType(field.Value));

                if (field.Value.PrimaryKey)
                    primaryKey.Add(field.Key);
            }

            // The PRIMARY KEY clause is written only when at least one field is marked as a primary
            // key.
            if (primaryKey.Count > 0)
            {
                // For example, fields Id and Code both marked as keys end the statement with
                // "PRIMARY KEY(Id, Code)", a composite key in field order.
                sql.AppendLine(", ");

                sql.Append("PRIMARY KEY(");

                first = true;
                foreach (string pk in primaryKey)
                {
                    if (first)
                        first = false;
                    else
                        sql.Append(", ");

                    sql.Append(pk);
                }

                sql.Append(")");
            }

            sql.AppendLine(")");

            this.ExecuteCommand(connection, sql.ToString());
        }

        /// <summary>
        /// Runs a statement for its effect only; the scalar result is discarded.
        /// </summary>
        void ExecuteCommand(SQLiteConnection connection, string sql)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Maps a type name to an SQLite storage class: integer types and Boolean to INTEGER,
        /// Double, Single and Decimal to REAL, and String and any unrecognised name to TEXT.
        /// Matching is case-sensitive, so "int32" falls through to TEXT. A null DataType throws on
        /// StartsWith.
        /// </summary>
        object GetDataType(FieldDefinition fieldDefinition)
        {
            string dataType = fieldDefinition.DataType;

            if (dataType.StartsWith(SystemPrefix))
                dataType = dataType.Substring(SystemPrefix.Length);

            switch (dataType)
            {
                case "String":
                    return "TEXT";
                case "Boolean":
                    return "INTEGER";
                case "Int32":
                case "UInt32":
                case "Int64":
                case "UInt64":
                case "Int16":
                case "UInt16":
                    return "INTEGER";
                case "Double":
                case "Single":
                case "Decimal":
                    return "REAL";
                default:
                    return "TEXT";
            }
        }

        /// <summary>
        /// Builds one INSERT with a row of "?" placeholders per record and binds the values
        /// positionally, so the SQL text and the parameter order must stay in step.
        /// </summary>
        void LoadTableData(SQLiteConnection connection, string tableName, List<Dictionary<string, object>> records)
        {
            if (records == null || records.Count == 0)
                return;

            using (var command = connection.CreateCommand())
            {
                var fieldNames = records[0].Keys.ToArray();//only generate fields from the first record
                #region Generate SQL
                var sql = new System.Text.StringBuilder();
                // Table and column names are single-quoted here with embedded quotes doubled,
                // unlike the bracket quoting used in CreateTable.
                sql.AppendFormat("INSERT INTO '{0}' (", tableName.Replace("'", "''"));

                bool first = true;
                foreach (string fieldName in fieldNames)
                {
                    if (first)
                        first = false;
                    else
                        sql.Append(", ");

                    sql.AppendFormat("'{0}'", fieldName.Replace("'", "''"));
                }
                sql.AppendLine(") VALUES");

                first = true;
                foreach (var record in records)
                {
                    if (first)
                        first = false;
                    else
                        sql.AppendLine(", ");
                    sql.Append("(");

                    bool first2 = true;

                    foreach (string fieldName in fieldNames)
                    {
                        if (first2)
                            first2 = false;
                        else
                            sql.Append(", ");

                        // A key missing from this record leaves fieldValue null, so the column
                        // receives NULL; keys that appear only in later records are ignored.
                        object fieldValue;
                        record.TryGetValue(fieldName, out fieldValue);
                        command.Parameters.Add(new SQLiteParameter { Value = fieldValue });
                        sql.Append("?");
                    }

                    sql.Append(")");
                }
                sql.AppendLine(";");
                #endregion

                command.CommandText = sql.ToString();

                // The whole page is inserted in one statement; for example, 3 records with 4
                // columns bind 12 parameters.
                command.ExecuteNonQuery();
            }
        }

        string FormatValue(object value)
        {
            return string.Format("\"{0}\"", value);
        }
        #endregion
    }
}
