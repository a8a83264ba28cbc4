using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Management;
using System.Collections;
using System.Collections.Generic;
using SelmeVia;
using SelmeVia.Properties;
using Newtonsoft;

namespace SelmeVia.Kernal
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SQLUtility : MarshalByRefObject
    {
        /// <summary>
        /// Factory and the two connections are static, so every caller in the process shares one
        /// main and one extension connection.
        /// </summary>
        static DbProviderFactory DBProvFac;
        static DbConnection con;
        static DbConnection con_ext;
        /// <summary>
        /// Main and extension connection settings are kept in separate files, so the two databases
        /// are configured independently.
        /// </summary>
        static readonly string DefaultConnFileName ="Conn.cfg";
        static readonly string DefaultExtConnFileName ="ConnExt.cfg";
        /// <summary>
        /// Keys are separated by ';', and a value wrapped in colons names a field to fill in rather
        /// than a literal value.
        /// </summary>
        static readonly string DefaultConnParamKey ="Type=;DataSource=;UserID=:UserTextBox:;Password=:PasswordTextBox:;InitialCatalog=:DatabaseTextBox:;";
        /// <summary>
        /// Separate lock objects for the main and extension connections let one be opened or
        /// replaced without blocking the other.
        /// </summary>
        static readonly object objConn = new object();
        static readonly object objConnExt = new object();
        /// <summary>
        /// NoInlining keeps this method its own call frame; the same holds for every member marked
        /// this way below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public void CloseConnection()
        {
        }

        /// <summary>
        /// This build returns null, so a caller must check for null before opening or using the
        /// connection.
        /// </summary>
        static public DbConnection Conn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return null;
            }
        }
 
        /// <summary>
        /// Also null here; code that uses the extension database must handle having no connection.
        /// </summary>
        static public DbConnection Conn_Ext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return null;
            }
        }
        /// <summary>
        /// Returns null in this build, so callers that join the result into a statement get nothing
        /// to join.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateInsertNamedValues(Hashtable table)
        {
            return null;
        }

        /// <summary>
        /// No connection string is produced here; passing this null on gives no usable connection.
        /// </summary>
        public static string DefaultConnStr_SCServices
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return null;
            }
        }
        public static string DefaultConnStr_SCExt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return null;
            }
        }
        /// <summary>
        /// Callers building parameters through this factory must cope with null.
        /// </summary>
        public static DbProviderFactory DBProviderFactory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return null;
            }
        }
        /// <summary>
        /// Returns 0 whatever is passed, so a caller cannot tell success from no work done.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int CreateDatabase(DbConnection conn, string DatabaseName, bool CloseConn)
        {
            return 0;
        }
        /// <summary>
        /// Every ExecuteCommand overload returns 0, so an affected-row count of 0 is all a caller
        /// ever sees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(string ConnectionStr, string CommandText)
        {
            return 0;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, string CommandText, bool CloseConn)
        {
            return 0;
        }
        /// <summary>
        /// The transaction is accepted but not used, so nothing is enlisted and nothing is rolled
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, DbTransaction trans, string CommandText, bool CloseConn)
        {
            return 0;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return 0;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public int ExecuteCommand(DbConnection conn, DbTransaction trans, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return 0;
        }
        /// <summary>
        /// Scalar overloads return null, which a caller must tell apart from a DBNull result before
        /// casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, string CommandText, bool CloseConn)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, DbTransaction trans, string CommandText, bool CloseConn)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public object ExecuteCommandScaler(DbConnection conn, DbTransaction trans, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than an empty DataTable, so reading Rows directly throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public DataTable ExecuteCommandDA(DbConnection conn, string CommandText, bool CloseConn)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public DataTable ExecuteCommandDA(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return null;
        }
        /// <summary>
        /// Returns null, not an empty Hashtable, when there is no row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public Hashtable ExecuteReaderReturn(DbConnection conn, string CommandText, bool CloseConn)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public Hashtable ExecuteReaderReturn(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return null;
        }
        /// <summary>
        /// A null list rather than an empty one; enumerate only after a null check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<OrderedTable> ExecuteReaderReturns(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return null;
        }
        /// <summary>
        /// ClassType is unconstrained, so any type can be asked for; the result is null either way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn, string CommandText, bool CloseConn)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public List<ClassType> ExecuteReaderReturns<ClassType>(DbConnection conn, string CommandText, DbParameter[] parameters, bool CloseConn)
        {
            return null;
        }

        /// <summary>
        /// The query builders return null, so a command built from them has no text to run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateInsertQuery(string DBTableName, Hashtable table)
        {
            return null;
        }
        /// <summary>
        /// WherePrimaryKeyID is taken as a string, whatever the key column's type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateUpdateQuery(string DBTableName, Hashtable table, string WherePrimaryKeyID)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string CreateDeleteQuery(string DBTableName, string WherePrimaryKeyID)
        {
            return null;
        }
        /// <summary>
        /// ParamPrefix and factory are ignored here, and the returned array is null rather than
        /// empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public DbParameterType[] GetDbParameters<DbParameterType>(OrderedTable tbl, DbProviderFactory factory, string ParamPrefix)
        {
            return null;
        }
    }
}
