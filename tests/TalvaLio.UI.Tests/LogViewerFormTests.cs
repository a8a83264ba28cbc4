/*
 * Checks that the log viewer form shows entries from the engine's SQLite storage, newest first.
 * Some entries were written earlier through the trace listener and one is written through the
 * engine's ILogWriter. Each test gets its own temp folder, created in the constructor and removed
 * in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalvaLio.Engine;
using Xunit;

namespace TalvaLio.UI.Tests
{
    public class LogViewerFormTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "TalvaLio.UI.Tests." + Guid.NewGuid().ToString("N"));

        public LogViewerFormTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void Shows_the_entries_an_earlier_run_logged_newest_first()
        {
            // An earlier run logs through the engine's trace listener into its storage, as the programs set it up.
            string databasePath = Path.Combine(_folder, "engine.sqlite");
            // The listener writes into the same database file the engine opens below, which is how
            // the form can read these entries back.
            var listener = new LogTraceListener(new DbLogWriter("SydeMex", SQLiteStorage.GetNewInstance(databasePath)));
            listener.TraceEvent(null, null, TraceEventType.Information, 0, "DataSync:company1 started.");
            // The format string and its arguments are stored as one formatted message, as the
            // expected text shows.
            listener.TraceEvent(null, null, TraceEventType.Error, 0, "DataSync:{0} failed: {1}", "company1", "no connection");

            SQLiteStorage storage = SQLiteStorage.GetNewInstance(databasePath);
            // This folder is never created, and it serves as both adapter folders for the engine.
            string empty = Path.Combine(_folder, "none");
            using (var engine = new DataExchangeCoreEngine(new DataExchangeRealServiceProvider(storage), empty, empty, null))
            using (var form = new LogViewerForm(engine))
            {
                // An adapter logs through the log writer the engine hands it.
                engine.GetService<ILogWriter>().Write(new LogEntry { Message = "Bad file.", ConnectivityAdapter = "TalvaLio.Sdi", Operation = "CreateFileState", Severity = TalvaLio.Common.LogSeverity.Error, Dataset = "company1" });
                form.Show();
                // grdLog is found by name with a search through the form's nested controls.
                var grid = (DataGridView)form.Controls.Find("grdLog", true).Single();
                var messages = grid.Rows.Cast<DataGridViewRow>().Select(r => ((LogEntry)r.DataBoundItem).Message).ToList();
                var levels = grid.Rows.Cast<DataGridViewRow>().Select(r => ((LogEntry)r.DataBoundItem).Level).ToList();

                // The entry written last comes first, so the grid lists rows newest first.
                Assert.Equal(new[] { "Bad file.", "DataSync:company1 failed: no connection", "DataSync:company1 started." }, messages);
                Assert.Equal(new[] { "Error", "Error", "Information" }, levels);
                Assert.Contains(grid.Columns.Cast<DataGridViewColumn>(), c => c.DataPropertyName == "Time");
                string Cell(string column) => Convert.ToString(grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == column).Index].Value);
                // Row 0 is the ILogWriter entry, and its ConnectivityAdapter value shows in the
                // Source column.
                Assert.Equal(new[] { "TalvaLio.Sdi", "CreateFileState", "company1" }, new[] { Cell("Source"), Cell("Operation"), Cell("Dataset") });
                form.Close();
            }
        }
    }
}
