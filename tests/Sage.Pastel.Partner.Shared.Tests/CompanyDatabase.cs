/*
 * Gives the shared tests one way to open the company database over ODBC, reset it to known rows,
 * and run window code on a thread of its own. Open calls the database start routine and returns a
 * connection. Seeded wipes and refills customers and history, and the assembly attribute turns off
 * parallel test runs so that no test resets tables while another is using them. OnUiThread and
 * WhenShown work together: the body creates a WhenShown and opens a modal window, the timer acts
 * on the form once it is visible, and AssertDone rethrows whatever the action threw. Field reads
 * fields by name, private ones included.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Sage.Pastel.Partner.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Pastel.Partner.Shared.Tests
{
    /// <summary>The company database stand-in, started once (stubs/PastelCompanyDb/start.sh), and
    /// the windows' thread.</summary>
    public static class CompanyDatabase
    {
        /// <summary>
        /// The port comes from PASTEL_SHIM_PORT when it is set and is 3317 otherwise; the rest of
        /// the ODBC string is fixed.
        /// </summary>
        public static readonly string ConnectionString = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("PASTEL_SHIM_PORT") ?? "3317") + ";Database=pastel;Uid=pastel;Pwd=pastel";

        public static PastelDatabaseConnection Open()
        {
            CompanyDatabaseStandIn.Start();
            var db = new PastelDatabaseConnection();
            db.DatabaseType = enmDatabaseType.dbtPervasive;
            db.ConnectionString = ConnectionString;
            return db;
        }

        /// <summary>Six customers; REC001 and REC003 for ACK001, REC002 for CAP001.</summary>
        public static PastelDatabaseConnection Seeded()
        {
            PastelDatabaseConnection db = Open();
            // Lines are deleted before headers, and both before customers, so no history row is
            // left behind without its header.
            db.ExecuteNonQuery("DELETE FROM HistoryLines");
            db.ExecuteNonQuery("DELETE FROM HistoryHeader");
            db.ExecuteNonQuery("DELETE FROM CustomerMaster");
            db.ExecuteNonQuery(@"INSERT INTO CustomerMaster (CustomerCode, CustomerDesc, Telephone, Balance) VALUES
                ('ACK001', 'Acker Bakery', '555 0101', 1520.50), ('BLU001', 'Blue Crane Traders', '555 0102', 310),
                ('CAP001', 'Cape Hardware', '555 0103', 0), ('CAP002', 'Cape Point Tours', '555 0104', 75.25),
                ('DUN001', 'Dune Surf Shop', '555 0105', 980), ('ELA001', 'Eland Printing', '555 0106', 12)");
            // Three document-type 203 headers: two for ACK001 and one for CAP001.
            db.ExecuteNonQuery(@"INSERT INTO HistoryHeader (DocumentType, DocumentNumber, CustomerCode, OrderNumber, FCurrTotal) VALUES
                (203, 'REC001', 'ACK001', 'Bread', 400), (203, 'REC002', 'CAP001', 'Tools', 1200), (203, 'REC003', 'ACK001', 'Flour', 250)");
            // Only REC001 gets lines, two of them.
            db.ExecuteNonQuery(@"INSERT INTO HistoryLines (DocumentType, DocumentNumber, LineNumber, ItemCode, Description, Qty, InclusivePrice) VALUES
                (203, 'REC001', 1, 'BREAD', 'White bread', 100, 4.6), (203, 'REC001', 2, 'ROLLS', 'Rolls', 20, 1.5)");
            return db;
        }

        /// <summary>Runs the body on a thread of its own with a message loop, as the host's window
        /// thread; an assertion that fails there fails the test.</summary>
        public static void OnUiThread(Action body)
        {
            Exception error = null;
            // Exceptions are caught on the worker thread and kept, because one thrown there would
            // not reach the test thread.
            var thread = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            // Windows Forms windows need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join waits up to two minutes, so a window that never closes fails the test instead
            // of hanging it.
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the window did not close");
            // The exception is rethrown wrapped, keeping the worker's message with the original as
            // the inner exception.
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>While a modal loop runs, calls act once on the first visible form of type T.
        /// What act throws is kept for AssertDone.</summary>
        public sealed class WhenShown<T> : IDisposable where T : Form
        {
            /// <summary>
            /// A Windows Forms timer ticks through the message loop of the thread that runs it, so
            /// act runs on the window's own thread, checked every 50 ms.
            /// </summary>
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
            public Exception Error;
            public bool Done;

            public WhenShown(Action<T> act)
            {
                _timer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    // The timer is stopped before act runs, so a form that stays open is not acted
                    // on a second time.
                    _timer.Stop();
                    Done = true;
                    // If act throws, the form is closed so its modal loop ends, and the error
                    // comes out through AssertDone.
                    try { act(form); }
                    catch (Exception ex) { Error = ex; form.Close(); }
                };
                _timer.Start();
            }

            public void AssertDone()
            {
                if (Error != null) throw new Exception(Error.Message, Error);
                // Done stays false when no visible form of type T ever appeared.
                Assert.True(Done);
            }

            public void Dispose() { _timer.Dispose(); }
        }

        public static TField Field<TField>(object owner, string name)
        {
            // Walks up the base types because GetField with NonPublic does not return private
            // fields declared on a base class.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (f != null) return (TField)f.GetValue(owner);
            }
            // Reaching the top of the hierarchy without a match throws, naming the owner's type
            // and the field.
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
