/*
 * Runs SQL against a database reached over ODBC, with static connections shared by every caller.
 * ConnectionString must be set and setPartnerConnection called first; that call also test-opens
 * both connections, so a bad connection string fails at setup rather than on the first query.
 * Ordinary queries open and close odbcConn around each call. Transactions use odbcTransactionConn
 * in the order createTransaction, executeTransaction, closeTransaction. ODBC binds parameters by
 * position to "?" placeholders, so the order of each parameter list must match the order of the
 * placeholders in the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace Edge_Data
{
    //This is a DataAccessor class with static members for accessing data from the
    //partner database over ODBC.
    class PartnerDataAccessor
    {
        public static string ConnectionString { get; set; }
        /// <summary>
        /// Opened and closed around each non-transactional call and left closed between calls.
        /// </summary>
        static OdbcConnection odbcConn = new OdbcConnection();
        /// <summary>
        /// Held apart from odbcConn so that the per-call open and close of ordinary queries does
        /// not end an open transaction.
        /// </summary>
        static OdbcConnection odbcTransactionConn = new OdbcConnection();
        /// <summary>
        /// Only assigned by createTransaction, so executeTransaction and closeTransaction need it
        /// to have run first.
        /// </summary>
        static OdbcTransaction odbcTransaction;

        public static void setPartnerConnection()
        {
            //Create a connection string to the database
            odbcConn.ConnectionString = ConnectionString;

            odbcTransactionConn.ConnectionString = ConnectionString;

            // Opening and closing straight away checks the connection string now, throwing here if
            // the driver or data source rejects it.
            odbcConn.Open();
            odbcConn.Close();

            odbcTransactionConn.Open();
            odbcTransactionConn.Close();
            
        }

        /// <summary>
        /// Unlike the other helpers, parameters has no default, so callers must pass null
        /// explicitly when there are none.
        /// </summary>
        public static DataSet getDataSet(string sql, List<Custom_Objects.GenericParameter> parameters)
        {
            DataSet ds = new DataSet();

            try
            {
                OdbcCommand odbcCmd = new OdbcCommand();
                odbcCmd.Connection = odbcConn;
                odbcCmd.CommandText = sql;



                if (parameters != null)
                {
                    foreach (Custom_Objects.GenericParameter p in parameters)
                    {
                        // The ODBC provider binds parameters by position, so the ParamName values
                        // do not select the placeholder; the list order does.
                        odbcCmd.Parameters.Add(new OdbcParameter(p.ParamName, p.ParamValue));
                    }
                }

                // Opened explicitly, so Fill leaves it open and the Close below is needed.
                odbcConn.Open();

                OdbcDataAdapter odbcAdapter = new OdbcDataAdapter(odbcCmd);
                odbcAdapter.Fill(ds);
                odbcConn.Close();

            }
            catch (Exception exception)
            {
                // Tags the rethrown exception with the failing helper and closes the shared
                // connection so that later calls can open it again.
                exception.Source = "Edge_Data.DataAccessor: getDataSet";
                odbcConn.Close();
                throw exception;
            }

            return ds;

        }



        public static DataTable getData(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            DataSet ds = new DataSet();

            try
            {
                OdbcCommand odbcCmd = new OdbcCommand();
                odbcCmd.Connection = odbcConn;
                odbcCmd.CommandText = sql;



                if (parameters != null)
                {
                    foreach (Custom_Objects.GenericParameter p in parameters)
                    {
                        odbcCmd.Parameters.Add(new OdbcParameter(p.ParamName, p.ParamValue));
                    }
                }

                odbcConn.Open();

                OdbcDataAdapter odbcAdapter = new OdbcDataAdapter(odbcCmd);
                odbcAdapter.Fill(ds);
                odbcConn.Close();

                // Only the first result set is returned; a statement with no result set leaves no
                // table here, and the index throws into the catch.
                return ds.Tables[0];


            }
            catch (Exception exception)
            {
                exception.Source = "Edge_Data.DataAccessor: getData";
                odbcConn.Close();
                throw exception;
            }

        }

        /// <summary>
        /// The statement runs only for its effect, and any value ExecuteScalar returns is
        /// discarded.
        /// </summary>
        public static void execute(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            OdbcCommand odbcCmd = new OdbcCommand();
            odbcCmd.Connection = odbcConn;
            odbcCmd.CommandText = sql;

            if (parameters != null)
            {
                foreach (Custom_Objects.GenericParameter p in parameters)
                {
                    odbcCmd.Parameters.Add(new OdbcParameter(p.ParamName, p.ParamValue));
                }
            }

            odbcConn.Open();
            try
            {
                odbcCmd.ExecuteScalar();
            }
            finally
            {
                odbcConn.Close();
            }

            

        }

        /// <summary>
        /// Returns null when the query yields no row, and DBNull.Value when the first cell is a
        /// database NULL.
        /// </summary>
        public static object getSingle(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            OdbcCommand odbcCmd = new OdbcCommand();
            object output = new object();
            odbcCmd.Connection = odbcConn;
            odbcCmd.CommandText = sql;

            if (parameters != null)
            {
                foreach (Custom_Objects.GenericParameter p in parameters)
                {
                    odbcCmd.Parameters.Add(new OdbcParameter(p.ParamName, p.ParamValue));
                }
            }

            odbcConn.Open();
            try
            {
                output = odbcCmd.ExecuteScalar();
            }
            finally
            {
                odbcConn.Close();
            }

            return output;

        }

        /// <summary>
        /// A second call without closeTransaction fails, because the transaction connection is
        /// already open.
        /// </summary>
        public static void createTransaction()
        {
            odbcTransactionConn.Open();
            odbcTransaction = odbcTransactionConn.BeginTransaction();
        }

        /// <summary>
        /// Unlike the SQL Server version, this returns no row count. Any failure rolls back every
        /// statement in the transaction and closes the connection, so createTransaction is needed
        /// again.
        /// </summary>
        public static void executeTransaction(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            OdbcCommand odbcCmd = new OdbcCommand();
            odbcCmd.Connection = odbcTransactionConn;
            odbcCmd.Transaction = odbcTransaction;
            odbcCmd.CommandText = sql;

            

            if (parameters != null)
            {
                foreach (Custom_Objects.GenericParameter p in parameters)
                {
                    odbcCmd.Parameters.Add(new OdbcParameter(p.ParamName, p.ParamValue));
                }
            }

            try
            {
                
                odbcCmd.ExecuteNonQuery();

            }
            catch (Exception err)
            {
                odbcTransaction.Rollback();
                odbcTransactionConn.Close();
                throw err;
            }

        }

        

        /// <summary>
        /// Commits all statements since createTransaction; the connection is closed even if Commit
        /// throws.
        /// </summary>
        public static void closeTransaction()
        {
            try
            {
                odbcTransaction.Commit();
            }
            finally
            {
                odbcTransactionConn.Close();
            }
        }
    }
}
