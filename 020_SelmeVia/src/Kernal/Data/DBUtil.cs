/*
 * Supplies the database version: the configured version text when it parses, otherwise the value
 * read from the version table through one connection and, failing that, the other. It also passes
 * on the feed update setting.
 */
using System;
using SelmeVia.Kernal.DataLayer;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.Common;

namespace SelmeVia.Kernal.Data
{
    [ComVisible(false)]
    public class DBUtil
    {
        public static bool FeedsUpdateEnabled {
            get {
                return SelmeVia.Kernal.NotifierFunc.SettingsConf.CurrentSettings.EnableFeedsUpdate;
            }
        }

        public static Version DBVersion
        {
            get
            {
                Version DBVersion = null;
                try
                {
                    // A null or unparsable Globals.Version throws here, which sends the lookup to
                    // the database.
                    DBVersion = new Version(Globals.Version);
                }
                catch (Exception)
                {
                    try
                    {
                        DBVersion = GetDBVersion(Globals.VMDBConn);
                    }
                    catch(Exception)
                    {
                        // This last attempt is not guarded, so a failure here escapes the property
                        // as an exception.
                        DBVersion = GetDBVersion(Globals.DBConn);
                    }
                }
                return DBVersion;
            }
        }

        //Reads the version stored in the database
        public static Version GetDBVersion(DbConnection Conn)
        {
            // Returned unchanged when the table has no rows.
            Version DBVersion = new Version("1.2.3.0");

            DbConnection db = Conn;
            DbCommand Command = db.CreateCommand();
            Command.CommandText = "SELECT [Version] FROM [tblVersion]";
            db.Open();
            DbDataReader dbDataReader = Command.ExecuteReader();
            if (dbDataReader.HasRows)
            {
                dbDataReader.Read();
                // Only the first row is read. Appending empty text turns the stored value into a
                // string, which Version parses as two to four dot-separated numbers.
                DBVersion = new Version(dbDataReader["Version"] + "");
            }
            db.Close();
            return DBVersion;
        }
    }
}
