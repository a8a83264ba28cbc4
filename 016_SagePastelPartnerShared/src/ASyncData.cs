/*
 * Runs an ODBC select on a background task against the connection in DbConn, stores the returned
 * row count in NumRecs and raises ResultReturned when done. InitializeDbCache sets IsRunningAsync
 * and clears ErrorText before starting the task, and sets them again in its finally block, so
 * callers can either poll the flag or wait for the event.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace Sage.Pastel.Partner.Shared
{
    public class ASyncData 
    {
        //Target Data Source
        private PastelDatabaseConnection _dbConn;
        public PastelDatabaseConnection DbConn
        {
            get { return _dbConn; }
            set { _dbConn = value; }
        }

        private DateTime _started;
        /// <summary>
        /// Measured from _started to the current time on every read, so the value keeps growing
        /// after the fill ends.
        /// </summary>
        public double Seconds 
        {
            get
            {
                TimeSpan s = new TimeSpan();
                s = DateTime.Now - _started;
                return s.TotalSeconds;
            }
        }

        public bool IsRunningAsync = false;
        public string ErrorText = string.Empty;
        public int NumRecs = 0;

        private double _seconds = 0;

        //Event
        public event ASyncEventHandler ResultReturned;
        public delegate void ASyncEventHandler(Object sender, EventArgs e);

        public ASyncData()
        {
        }



        public void InitializeDbCache(string selectCommandText)
        {
            //Asynchronous load and fill of DataTable

            IsRunningAsync = true;
            ErrorText = string.Empty;
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() =>
            {
                try
                {
                    System.Data.DataTable dt = new DataTable();
                    // DbConn must be set and its DBConnection must be an OdbcConnection. Otherwise
                    // the member access or the cast throws inside the task, and the message ends
                    // up in ErrorText.
                    OdbcCommand oCmd = new OdbcCommand(selectCommandText, (OdbcConnection)_dbConn.DBConnection);
                    oCmd.CommandTimeout = 120;
                    OdbcDataAdapter oda = new OdbcDataAdapter(oCmd);

                    _started = DateTime.Now;
                    oda.Fill(dt);
                    NumRecs = dt.Rows.Count;
                }
                catch (Exception ex)
                {
                    ErrorText = ex.Message;
                }
                finally
                {
                    // The flag is cleared before the event is raised, so handlers see the run as
                    // finished. The event fires on the task's thread, not the caller's.
                    IsRunningAsync = false;
                    _seconds = (DateTime.Now - _started).TotalSeconds;
                    ResultReturned(this, new EventArgs());
                }
            });
            t.Start();
        }


    }
}
