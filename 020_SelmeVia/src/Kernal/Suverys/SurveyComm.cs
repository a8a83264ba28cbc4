/*
 * Keeps survey data (application surveys with their companies, salary surveys and app statistics)
 * in local VistaDB tables and sends it to a web service as JSON. The Add methods copy rows of a
 * typed Survey DataSet into tables named "tbl" plus the DataTable's name, writing the caller's key
 * into any DBID column. GetSurveys reads those tables back into a fresh Survey. The Send methods
 * post a table to the service and then delete the sent rows locally by their key columns. Open is
 * the common way into the database, and it creates a missing table from the DataTable's columns on
 * first use.
 */
using VistaDB.Provider;
using System.Management;
using System.Net.Mail;
using System.Web;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Runtime.InteropServices;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json;

namespace SelmeVia.Kernal.Suverys
{
    /*
     * Class SurveyComm
     * 
     * This class is in charge of inserting, deleting, updating and database access for Surveys 
     */
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SurveyComm : ISurveyComm
    {
        /*
         * Function SurveyComm()
         * 
         * Input : nothing
         * 
         */
        public SurveyComm()
        {
           
        }
        /*
         * Function AddApplicationSurvey(key : string , survey : Survey)
         * 
         */
        public void AddApplicationSurvey(string key,Survey survey)
        {
            // Survey rows are stored before their companies, and each table's DBID column, if it
            // has one, receives the same key.
            Store(key, survey.ApplicationSurvey);
            Store(key, survey.Companies);
        }
        /*
         * Function AddSalarySurvey(key : string , survey : Survey)
         * 
         */
        public void AddSalarySurvey(string key, Survey survey)
        {
            Store(key, survey.SalarySurvey);
        }

        public void AddAppStats(string key, Survey survey)
        {
            Store(key, survey.AppStats);
        }
        
        /*
         * Function SendApplicationSurvey(ServerPath : string, survey : Survey)
         * 
         */
        public void SendApplicationSurvey(string ServerPath, Survey survey)
        {
            // The service gets one JSON object holding ApplicationSurvey and Companies at the
            // ApplicationSurvey action. Local rows are deleted only after the upload returns, so a
            // post that throws leaves them stored.
            Post(ServerPath, survey.ApplicationSurvey, new { ApplicationSurvey = survey.ApplicationSurvey, Companies = survey.Companies });
            DeleteApplicationSurveys(survey.ApplicationSurvey);
        }

        /*
         * Function SendSalarySurvey(ServerPath : string, survey : Survey)
         * 
         */
        public void SendSalarySurvey(string ServerPath, Survey survey)
        {
            // Salary rows are posted as the table alone and deleted locally once the upload
            // returns.
            Post(ServerPath, survey.SalarySurvey, survey.SalarySurvey);
            DeleteSalarySurveys(survey.SalarySurvey);
        }

        public void SendAppStats(string ServerPath, Survey survey)
        { 
            Post(ServerPath, survey.AppStats, survey.AppStats);
            DeleteAppStats(survey.AppStats);
        }
        
        /*
         * Function GetSurveys() : Survey
         * 
         */
        public Survey GetSurveys()
        {
            Survey survey = new Survey();
            // Walks every table of the typed DataSet, so each one is read, and created by Open if
            // it is missing.
            foreach (DataTable table in survey.Tables)
            {
                using (DbConnection conn = Open(table))
                {
                    foreach (DataRow stored in SQLUtility.ExecuteCommandDA(conn, "SELECT * FROM [tbl" + table.TableName + "]", false).Rows)
                    {
                        DataRow row = table.NewRow();
                        // Copies by column name, turning each non-null stored value into the
                        // DataSet column's type with invariant culture (a stored bigint 5 becomes
                        // 5 in an Int32 column), while DBNull passes through unchanged. A DataSet
                        // column missing from the stored table makes the indexer throw.
                        foreach (DataColumn column in table.Columns)
                            row[column] = stored[column.ColumnName] is DBNull ? stored[column.ColumnName] : Convert.ChangeType(stored[column.ColumnName], column.DataType, CultureInfo.InvariantCulture);
                        table.Rows.Add(row);
                    }
                }
            }
            // Marks the loaded rows Unchanged so they don't count as pending additions.
            survey.AcceptChanges();
            return survey;
        }
        /*
         * Function DeleteApplicationSurveys(dt : Survey.ApplicationSurveyDataTable)
         * 
         * Input :
         * dt : datatable of application surveys to delete
         */
        public void DeleteApplicationSurveys(Survey.ApplicationSurveyDataTable dt)
        {
            // Survey rows match on DBID and SurveyID together. Each survey's companies are then
            // removed by SurveyID alone, and a new Survey's Companies table is used only for its
            // name and columns.
            Delete(dt, "DBID", "SurveyID");
            foreach (Survey.ApplicationSurveyRow row in dt) Delete(new Survey().Companies, "SurveyID", row.SurveyID);
        }
        /*
         * Function DeleteSalarySurveys(dt : Survey.SalarySurveyDataTable)
         * 
         * Input :
         * dt : datatable of salary surveys to delete
         */
        public void DeleteSalarySurveys(Survey.SalarySurveyDataTable dt)
        {
            // A stored salary row is identified by DBID, CompanyID and Period together.
            Delete(dt, "DBID", "CompanyID", "Period");
        }
        public void DeleteAppStats(Survey.AppStatsDataTable dt)
        {
            Delete(dt, "PKAppStatID");
        }

        /// <summary>
        /// Keeps the table's rows in the local database's table of that name (tbl + name), with
        /// the key as their DBID where the table has one.
        /// </summary>
        static void Store(string key, DataTable table)
        {
            using (DbConnection conn = Open(table))
            {
                foreach (DataRow row in table.Rows)
                {
                    // Values are added in column order, and a DBID column takes the key instead of
                    // the row's value, so every row of one call shares it.
                    OrderedTable values = new OrderedTable();
                    foreach (DataColumn column in table.Columns) values.Add(column.ColumnName, column.ColumnName == "DBID" ? key : row[column]);
                    // One INSERT per row, with each parameter named "@" plus its column name.
                    SQLUtility.ExecuteCommand(conn, SQLUtility.CreateInsertQuery("tbl" + table.TableName, values.HashTable), SQLUtility.GetDbParameters<DbParameter>(values, VistaDBProviderFactory.Instance, "@"), false);
                }
            }
        }

        /// <summary>
        /// Deletes the stored rows whose key columns have the values of each row of the table.
        /// </summary>
        static void Delete(DataTable table, params string[] keys)
        {
            // keys.Select builds the row's values in the same order as keys, which the array
            // overload pairs by index.
            foreach (DataRow row in table.Rows) Delete(table, keys, keys.Select(k => row[k]).ToArray());
        }

        static void Delete(DataTable table, string key, object value)
        {
            Delete(table, new[] { key }, new[] { value });
        }

        static void Delete(DataTable table, string[] keys, object[] values)
        {
            OrderedTable where = new OrderedTable();
            // For keys DBID and SurveyID the statement is DELETE FROM [tblApplicationSurvey] WHERE
            // [DBID] = @DBID AND [SurveyID] = @SurveyID, with values bound under the same names;
            // keys and values must be the same length.
            for (int i = 0; i < keys.Length; i++) where.Add(keys[i], values[i]);
            using (DbConnection conn = Open(table))
            {
                SQLUtility.ExecuteCommand(conn, "DELETE FROM [tbl" + table.TableName + "] WHERE " + string.Join(" AND ", keys.Select(k => "[" + k + "] = @" + k)), SQLUtility.GetDbParameters<DbParameter>(where, VistaDBProviderFactory.Instance, "@"), false);
            }
        }

        /// <summary>
        /// The local database, with the table's store made when missing.
        /// </summary>
        static DbConnection Open(DataTable table)
        {
            // Returns the shared Globals.DBConn itself rather than a new connection.
            DbConnection conn = Globals.DBConn;
            try
            {
                // The count is discarded: the query only checks whether the table exists, and any
                // DbException is treated as the table being absent.
                SQLUtility.ExecuteCommandScaler(conn, "SELECT COUNT(*) FROM [tbl" + table.TableName + "]", false);
            }
            catch (DbException)
            {
                // Maps string to nvarchar(255), DateTime to datetime, double to float, bool to bit
                // and every other type to bigint, all nullable; a double column Salary becomes
                // [Salary] float NULL.
                SQLUtility.ExecuteCommand(conn, "CREATE TABLE [tbl" + table.TableName + "] (" + string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "] " + (c.DataType == typeof(string) ? "nvarchar(255)" : c.DataType == typeof(DateTime) ? "datetime" : c.DataType == typeof(double) ? "float" : c.DataType == typeof(bool) ? "bit" : "bigint") + " NULL")) + ")", false);
            }
            return conn;
        }

        /// <summary>
        /// Posts the data as JSON to the survey service's action of the table's name.
        /// </summary>
        static void Post(string ServerPath, DataTable table, object data)
        {
            using (WebClient client = Communication.CreateNewWebClient())
            {
                client.Headers.Add(CALLARELRegHelper.HttpRequestHeaderContentType, Globals.JSSONContentType);
                // The URL is ServerPath, then the fixed REST part, then the table name. The body
                // is Json.NET's serialization of data, which for a DataTable is an array of row
                // objects.
                client.UploadString(ServerPath + CALLARELRegHelper.ServerRestUrlFixedPart + table.TableName, CALLARELRegHelper.HttpPost, JsonConvert.SerializeObject(data));
            }
        }

        internal static void SendApplicationRequest(Survey survey)
        {
        }

        internal static void SendSalaryRequest(Survey survey)
        {
        }

        internal static void SendAppStatsRequest(Survey survey)
        {
        }
    }
}
