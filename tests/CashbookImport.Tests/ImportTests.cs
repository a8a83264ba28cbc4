/*
 * Holds two helpers that other tests also use, and two import tests that drive ShowPreview through
 * Host and User on a UI thread. Browse picks a format and a file in the statement browser and
 * clicks OK. Lines copies the workspace grid's rows so they can be checked after the windows
 * close. The first test imports MT940 lines and saves on close. The second has an MT940 file
 * refused, imports a CSV instead, then checks that choosing the same file again is flagged.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Quanefen.Pastel.Common.Importing.BankStatements;
using Xunit;

namespace CashbookImport.Tests
{
    public class ImportTests
    {
        /// <summary>In the statement browser, picks the format and the file, and clicks OK.</summary>
        public static void Browse(StatementBrowser browser, string format, string file)
        {
            // Setting the file directly skips any file dialog.
            browser.SelectedFile = file;
            var combo = User.Field<ComboBox>(browser, "cboProvider");
            // First throws if no format has this title, which fails the step and closes the
            // windows.
            combo.SelectedItem = browser.ImportFormats.First(f => f.Title == format);
            User.Field<Button>(browser, "btnOK").PerformClick();
        }

        public static DataRow[] Lines(StatementWorkspace workspace)
        {
            // A copy of the lines the grid shows, in its order: saving reads the lines anew.
            GridView view = User.Field<GridView>(workspace, "vwStatement");
            // Clone copies only the schema; the rows are then imported one at a time.
            var copy = User.Field<StatementDataSet>(workspace, "statementDataSet").Statement.Clone();
            // Handles 0 to DataRowCount - 1 follow the grid's display order, not the table's.
            foreach (int handle in Enumerable.Range(0, view.DataRowCount)) copy.ImportRow(view.GetDataRow(handle));
            return copy.Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void An_MT940_statement_is_imported_into_the_workspace()
        {
            using (var host = new Host())
            {
                string file = host.Write("may.sta", Host.Mt940);
                DataRow[] lines = null;
                bool result = true;
                Host.OnUiThread(() =>
                {
                    host.Start();
                    using (var user = new User()
                        .On<StatementBrowser>(b => Browse(b, "MT940", file))
                        .On<SummaryView>(s => s.DialogResult = DialogResult.OK)
                        .On<StatementWorkspace>(w => { lines = Lines(w); w.Close(); })
                        .Answer("save your changes", DialogResult.Yes))
                    {
                        // Closing the workspace and answering Yes to saving makes ShowPreview
                        // return false.
                        result = host.Util.ShowPreview();
                        user.AssertDone();
                    }
                });
                Assert.False(result);
                Assert.Equal(3, lines.Length);
                Assert.Equal(new[] { "Salary May", "Card payment SHOP 12", "Bank charges" }, lines.Select(l => l["Description"]));
                // The statement's C entry of 1234,56 ends in Debit, and the D entry of 100,00 ends
                // in Credit.
                Assert.Equal(1234.56, (double)lines[0]["Debit"]);
                Assert.Equal(100.0, (double)lines[1]["Credit"]);
                // Host records the table name of every data request, and the account lookup must
                // be among them.
                Assert.Contains("ACCMAS", host.Requests);
            }
        }
    
        [Fact]
        public void A_CSV_statement_is_imported_after_a_file_of_another_format_is_refused_and_is_recognised_when_chosen_again()
        {
            using (var host = new Host())
            {
                string file = host.Write("may.csv", Host.Csv);
                // A :61: line with no date the MT940 parser can read.
                string notMt940 = host.Write("report.sta", ":20:REPORT\r\n:61:Total C12,00\r\n:62F:C12,00\r\n");
                DataRow[] lines = null;
                string lastImport = null;
                string refused = null;
                Host.OnUiThread(() =>
                {
                    host.Start();
                    using (var user = new User()
                        .On<StatementBrowser>(b => Browse(b, "MT940", notMt940))
                        .Answer("", DialogResult.OK)
                        .On<StatementWorkspace>(w => User.Field<ToolStripButton>(w, "btnImport").PerformClick())
                        .On<StatementBrowser>(b => Browse(b, "CSV", file))
                        .On<StatementWorkspace>(w => { lines = Lines(w); w.Close(); })
                        .Answer("save your changes", DialogResult.Yes))
                    {
                        host.Util.ShowPreview();
                        user.AssertDone();
                        refused = user.Messages[0];
                    }
                    // The second preview on the same host starts at the summary, with the lines
                    // saved by the first session.
                    using (var user = new User()
                        .On<SummaryView>(s => s.DialogResult = DialogResult.OK)
                        .On<StatementWorkspace>(w => User.Field<ToolStripButton>(w, "btnImport").PerformClick())
                        .On<StatementBrowser>(b => { lastImport = User.Field<Label>(b, "lblLastImport").Text; Browse(b, "CSV", file); })
                        .Answer("previously handled", DialogResult.No)
                        .On<StatementBrowser>(b => b.DialogResult = DialogResult.Cancel)
                        .On<StatementWorkspace>(w => w.Close()))
                    {
                        Assert.False(host.Util.ShowPreview());
                        user.AssertDone();
                        Assert.Contains("may.csv", user.Messages[0]);
                    }
                });
                Assert.Equal(new[] { "Rent May", "Deposit client ABC", "Card payment SHOP 40" }, lines.Select(l => l["Description"]));
                // The negative Rent and card amounts go to Credit as 8500 and 40, while the
                // positive deposit leaves Credit at 0 and goes to batch 2 instead of 1.
                Assert.Equal(new[] { 8500.0, 0, 40 }, lines.Select(l => (double)l["Credit"]));
                Assert.Equal(new[] { 1, 2, 1 }, lines.Select(l => (int)l["Batch"]));
                Assert.Contains("may.csv", lastImport);
                Assert.Contains("Error", refused);
            }
        }
    }
}
