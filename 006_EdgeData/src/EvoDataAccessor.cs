/*
 * Runs SQL against a SQL Server database through static, process-wide connections, so every caller
 * shares the same connection objects and transaction. ConnectionString must be set and
 * setEvoConnection called before any query, because that is the only place the connections get
 * their connection string. The query helpers, the stored-procedure call and insertIdentity all use
 * evoConn, opening it for the call and closing it before returning or rethrowing. Transactional
 * work is a fixed sequence on a second connection: createTransaction, then any number of
 * executeTransaction calls, then closeTransaction to commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Edge_Data
{
    //This is a DataAccessor class with static members for accessing data from the
    //EVO SQL database.
    class EvoDataAccessor
    {
        /// <summary>
        /// Used by every non-transactional helper; each one closes it again so the next call finds
        /// it closed.
        /// </summary>
        static SqlConnection evoConn = new SqlConnection();
        /// <summary>
        /// Kept separate so that the open and close of evoConn by ordinary calls never touches the
        /// open transaction.
        /// </summary>
        static SqlConnection evoTransConn = new SqlConnection();
        /// <summary>
        /// Set by createTransaction and used by executeTransaction and closeTransaction, so those
        /// two only work after createTransaction has run.
        /// </summary>
        static SqlTransaction sqlTransaction;
        /// <summary>
        /// Copied onto both connections only when setEvoConnection runs; changing it afterwards has
        /// no effect until setEvoConnection is called again.
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// Only assigns the connection strings and opens nothing, so a bad connection string first
        /// surfaces as an error on the first query.
        /// </summary>
        public static void setEvoConnection()
        {

            //Create a connection string to the database
            evoConn.ConnectionString = ConnectionString;


            evoTransConn.ConnectionString = ConnectionString;
        }

        public static DataSet getDataSet(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            DataSet ds = new DataSet();

            //Initialize SQL Data Objects

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = evoConn;
            sqlCmd.CommandText = sql;


            try
            {
                SqlDataAdapter da = new SqlDataAdapter(sql, evoConn);

                if (parameters != null)
                {
                    foreach (Custom_Objects.GenericParameter p in parameters)
                    {
                        sqlCmd.Parameters.Add(new SqlParameter(p.ParamName, p.ParamValue));
                    }
                }
                // Fill would open and close a closed connection by itself, but because it is
                // opened here, Fill leaves it open and the explicit Close below is required.
                evoConn.Open();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                sqlAdapter.Fill(ds);
                evoConn.Close();

                return ds;


            }
            catch (Exception exception)
            {
                // Tags the rethrown exception with the failing helper and closes the shared
                // connection first, so the next call does not find it still open.
                exception.Source = "Edge_Data.DataAccessor: getDataSet";
                evoConn.Close();
                throw exception;
            }

        }

        


        public static DataTable getData(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            DataSet ds = new DataSet();
            // Done outside the try, so a failed open propagates without the Source tag; the state
            // check avoids an error if the connection is already open.
            if (evoConn.State != ConnectionState.Open)
                evoConn.Open();


            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = evoConn;
            sqlCmd.CommandText = sql;
            

            try
            {
                SqlDataAdapter da = new SqlDataAdapter(sql, evoConn);

                if (parameters != null)
                {
                    foreach (Custom_Objects.GenericParameter p in parameters)
                    {
                        sqlCmd.Parameters.Add(new SqlParameter(p.ParamName, p.ParamValue));
                    }
                }
                
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                sqlAdapter.Fill(ds);
                evoConn.Close();

                // A statement that returns no result set leaves ds with no tables, and this index
                // then throws IndexOutOfRangeException, which the catch tags and rethrows.
                return ds.Tables[0];
                
                
            }
            catch (Exception exception)
            {
                exception.Source = "Edge_Data.DataAccessor: getData";
                evoConn.Close();
                throw exception;
            }
            
        }

        /// <summary>
        /// Runs the statement only for its effect; ExecuteScalar still executes the whole batch,
        /// and any value it returns is discarded.
        /// </summary>
        public static void execute(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = evoConn;
            sqlCmd.CommandText = sql;

            if (parameters != null)
            {
                foreach (Custom_Objects.GenericParameter p in parameters)
                {
                    sqlCmd.Parameters.Add(new SqlParameter(p.ParamName, p.ParamValue));
                }
            }

            // Opened before the try so that the finally only ever closes a connection that was
            // actually opened.
            evoConn.Open();
            try
            {
                sqlCmd.ExecuteScalar();
            }
            finally
            {
                evoConn.Close();
            }

            

        }

        /// <summary>
        /// Returns the first column of the first row: null when no row comes back, DBNull.Value
        /// when that cell is a database NULL, so callers must check for both.
        /// </summary>
        public static object getSingle(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            SqlCommand sqlCmd = new SqlCommand();
            object output = new object();
            sqlCmd.Connection = evoConn;
            sqlCmd.CommandText = sql;

            if (parameters != null)
            {
                foreach (Custom_Objects.GenericParameter p in parameters)
                {
                    sqlCmd.Parameters.Add(new SqlParameter(p.ParamName, p.ParamValue));
                }
            }

            evoConn.Open();
            try
            {
                output = sqlCmd.ExecuteScalar();
            }
            finally
            {
                evoConn.Close();
            }

            return output;

        }
        
        /// <summary>
        /// Calling this twice without closeTransaction in between fails, because evoTransConn is
        /// already open.
        /// </summary>
        public static void createTransaction()
        {
            evoTransConn.Open();
            sqlTransaction = evoTransConn.BeginTransaction();
        }

        /// <summary>
        /// Returns the affected row count boxed as an int. On any error the whole transaction is
        /// rolled back and closed, which also undoes earlier statements, and createTransaction must
        /// run again before further statements.
        /// </summary>
        public static object executeTransaction(string sql, List<Custom_Objects.GenericParameter> parameters = null)
        {
            SqlCommand sqlCmd = new SqlCommand(sql, evoTransConn);
            object rowsAffected = new object();

            try
            {


                sqlCmd.Connection = evoTransConn;
                sqlCmd.Transaction = sqlTransaction;
                sqlCmd.CommandText = sql;

                if (parameters != null)
                {
                    foreach (Custom_Objects.GenericParameter p in parameters)
                    {
                        sqlCmd.Parameters.Add(new SqlParameter(p.ParamName, p.ParamValue));
                    }
                }

                //Execute the statement
                rowsAffected = sqlCmd.ExecuteNonQuery();
                return rowsAffected;

            }
            catch(Exception err)
            {
                sqlTransaction.Rollback();
                evoTransConn.Close();
                throw err;
            }

        }

        

        /// <summary>
        /// Commits every statement run since createTransaction; the finally closes the connection
        /// even when Commit throws.
        /// </summary>
        public static void closeTransaction()
        {
            try
            {
                sqlTransaction.Commit();
            }
            finally
            {
                evoTransConn.Close();
            }
        }

        /// <summary>
        /// The procedure always gets "AR" and DateTime.Today (local date, midnight) along with the
        /// given dcLink; its row count is not used.
        /// </summary>
        public static void executeStoredProc(int dcLink)
        {
            evoConn.Open();
            SqlCommand sqlCommand = evoConn.CreateCommand();
            sqlCommand.CommandType = CommandType.StoredProcedure;
            sqlCommand.CommandText = "_espSetPostARAPAge";

            sqlCommand.Parameters.Add("@ARAP", System.Data.SqlDbType.Char).Value = "AR";
            sqlCommand.Parameters.Add("@StatementDate", System.Data.SqlDbType.DateTime).Value = DateTime.Today;
            sqlCommand.Parameters.Add("@DCLink", System.Data.SqlDbType.Int).Value = dcLink;

            try
            {
                int procResult = sqlCommand.ExecuteNonQuery();
            }
            finally
            {
                evoConn.Close();
            }
        }

        /// <summary>
        /// Appends a second statement so that the same batch returns the identity created by the
        /// insert. SCOPE_IDENTITY yields a decimal, or DBNull when the batch inserted no identity
        /// row.
        /// </summary>
        public static object insertIdentity(string sql)
        {
            sql += "; SELECT Scope_Identity()";
            object output = new object();
            SqlCommand sqlCmd = new SqlCommand(sql, evoConn);
            evoConn.Open();
            try
            {
                output = sqlCmd.ExecuteScalar();
            }
            finally
            {
                evoConn.Close();
            }

            return output;
        }


    }
}
