/*
 * Reads single settings from the parameter tables and maps dates to ledger periods. It uses an
 * ODBC connection for Pervasive databases and a SQL Server connection otherwise. Each query
 * targets the row with ID 1 and casts the shared connection to the provider type chosen by
 * DatabaseType, so the connection object must be of the matching kind. GetPeriodFromDate calls
 * GetNumberPeriods twice to bound its loops, then reads the whole LedgerParameters row and checks
 * each period's start and end dates.
 */
namespace Sage.Pastel.Partner.Shared {
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;

    internal static class Parms {
        /// <summary>
        /// Returns the named column's value from row ID 1 of the table chosen by parmType, as the
        /// provider's boxed object (DBNull.Value for a null column). The name is placed straight
        /// into the SQL text, so the regex admits only identifier-shaped names: NumberPeriodsThis
        /// passes, while "a;b" throws ArgumentException. Null or empty names skip the check.
        /// </summary>
        internal static Object GetParameter(PastelDatabaseConnection dbConn, ParameterType parmType, string parmName) {
            Object Value = null;

            if (!string.IsNullOrEmpty(parmName) && !Regex.IsMatch(parmName, @"^[A-Za-z_][A-Za-z0-9_]*$"))
                throw new ArgumentException("Invalid parameter name.", "parmName");

            string SQLString = string.Format("Select {0} FROM {1} WHERE ID = 1", parmName, TableName(parmType));

            try {
                if (dbConn.DatabaseType == enmDatabaseType.dbtPervasive) {
                    OdbcCommand ODBCCommand = new OdbcCommand(SQLString, (OdbcConnection)dbConn.DBConnection);
                    OdbcDataReader ODBCDataReader = ODBCCommand.ExecuteReader();
                    // Only the first row is read, and a row with ID 1 is expected to exist.
                    ODBCDataReader.Read();
                    Value = ODBCDataReader.GetValue(0);
                }
                else {
                    SqlCommand SQLCommand = new SqlCommand(SQLString, (SqlConnection)dbConn.DBConnection);
                    SqlDataReader SQLDataReader = SQLCommand.ExecuteReader();
                    SQLDataReader.Read();
                    Value = SQLDataReader.GetValue(0);
                }
            }
            catch (Exception exc) {
                throw exc;
            }

            return Value;
        }

        internal enum ParameterType {
            Inventory,
            GL,
            CustSupp,
            System,
            Company
        }

        /// <summary>
        /// Maps each of the five enum members to its table name, and any other value to an empty
        /// string.
        /// </summary>
        private static string TableName(ParameterType parmType) {
            string tableName = string.Empty;

            if (parmType == ParameterType.Inventory)
                tableName = "InventoryParameters";
            else if (parmType == ParameterType.CustSupp)
                tableName = "CustSuppParameters";
            else if (parmType == ParameterType.GL)
                tableName = "LedgerParameters";
            else if (parmType == ParameterType.System)
                tableName = "SystemParameters";
            else if (parmType == ParameterType.Company)
                tableName = "CompanyParameters";
            else
                tableName = "";

            return tableName;
        }

        internal enum enmThisOrLastYear {
            tylyLastYear,
            tylyThisYear
        }

        /// <summary>
        /// Reads the period count for the current or previous year from LedgerParameters row ID 1
        /// as a 32-bit integer. GetPeriodFromDate uses these counts as the upper bounds of its
        /// period loops.
        /// </summary>
        internal static int GetNumberPeriods(PastelDatabaseConnection dbConn, enmThisOrLastYear WhichYear) {
            int returnValue = 0;
            string SQLString = string.Empty;

            if (WhichYear == enmThisOrLastYear.tylyThisYear) {
                SQLString = "Select NumberPeriodsThis From LedgerParameters WHERE ID = 1";
            }
            else {
                SQLString = "Select NumberPeriodsLast From LedgerParameters WHERE ID = 1";
            }

            try {
                if (dbConn.DatabaseType == enmDatabaseType.dbtPervasive) {
                    OdbcCommand ODBCCommand = new OdbcCommand(SQLString, (OdbcConnection)dbConn.DBConnection);
                    OdbcDataReader ODBCDataReader = ODBCCommand.ExecuteReader();
                    ODBCDataReader.Read();
                    returnValue = ODBCDataReader.GetInt32(0);
                }
                else {
                    SqlCommand SQLCommand = new SqlCommand(SQLString, (SqlConnection)dbConn.DBConnection);
                    SqlDataReader SQLDataReader = SQLCommand.ExecuteReader();
                    SQLDataReader.Read();
                    returnValue = SQLDataReader.GetInt32(0);
                }
            }
            catch (Exception exc) {
                throw exc;
            }

            return returnValue;
        }

        /// <summary>
        /// Finds the period whose start and end dates enclose date, inclusive at both ends.
        /// Current-year periods are returned offset by 100 and previous-year periods as they are.
        /// For example, period 3 of this year gives 103, period 3 of last year gives 3, and no
        /// match gives 0.
        /// </summary>
        internal static int GetPeriodFromDate(PastelDatabaseConnection dbConn, DateTime date) {
            int Period = 0;
            int NoPeriodsThisYear = GetNumberPeriods(dbConn, enmThisOrLastYear.tylyThisYear);
            int NoPeriodsLastYear = GetNumberPeriods(dbConn, enmThisOrLastYear.tylyLastYear);
            
            string sql = "Select * From LedgerParameters Where ID = 1";

            DataTable dcParams = new DataTable();
            DateTime startdate = DateTime.MinValue;
            DateTime enddate = DateTime.MinValue;

            try {
                if (dbConn.DatabaseType == 0) {
                    OdbcCommand Command = new OdbcCommand(sql, (OdbcConnection)dbConn.DBConnection);
                    OdbcDataAdapter dataAdapter = new OdbcDataAdapter(Command);
                    dataAdapter.Fill(dcParams);
                }
                else {
                    SqlCommand Command = new SqlCommand(sql, (SqlConnection)dbConn.DBConnection);
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(Command);
                    dataAdapter.Fill(dcParams);
                }

                // Rows[0] expects the query to have returned at least one row.
                DataRow drParams = dcParams.Rows[0];

                // See if date is in this current year
                for (int i = 1; i < NoPeriodsThisYear + 1; i++) {
                    // Column names carry a two-digit period number, e.g. PerStartThis01 through
                    // PerStartThis12 when there are 12 periods. A value that fails to parse leaves
                    // the date at DateTime.MinValue, so that period matches only a date equal to
                    // MinValue.
                    DateTime.TryParse(drParams["PerStartThis" + i.ToString("00")].ToString(), out startdate);
                    DateTime.TryParse(drParams["PerEndThis" + i.ToString("00")].ToString(), out enddate);
                    if (date >= startdate && date <= enddate) {
                        Period = i + 100;
                        break;
                    }
                }

                // See if date is in the last year
                if (Period == 0) {
                    // The previous year is searched only when no current-year period matched. This
                    // loop has no break, so if several ranges contain date, the highest-numbered
                    // matching period is the one returned.
                    for (int i = 1; i < NoPeriodsLastYear + 1; i++) {
                        DateTime.TryParse(drParams["PerStartLast" + i.ToString("00")].ToString(), out startdate);
                        DateTime.TryParse(drParams["PerEndLast" + i.ToString("00")].ToString(), out enddate);
                        if (date >= startdate && date <= enddate) {
                            Period = i;
                        }
                    }
                }
            }
            catch (Exception exc) {
                throw exc;
            }

            return Period;
        }
    }
}
