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
            browser.SelectedFile = file;
            var combo = User.Field<ComboBox>(browser, "cboProvider");
            combo.SelectedItem = browser.ImportFormats.First(f => f.Title == format);
            User.Field<Button>(browser, "btnOK").PerformClick();
        }

        public static DataRow[] Lines(StatementWorkspace workspace)
        {
            // A copy of the lines the grid shows, in its order: saving reads the lines anew.
            GridView view = User.Field<GridView>(workspace, "vwStatement");
            var copy = User.Field<StatementDataSet>(workspace, "statementDataSet").Statement.Clone();
            foreach (int handle in Enumerable.Range(0, view.DataRowCount)) copy.ImportRow(view.GetDataRow(handle));
            return copy.Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void An_MT940_statement_is_imported_into_the_workspace_and_the_same_file_again_is_recognised()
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
                        result = host.Util.ShowPreview();
                        user.AssertDone();
                    }
                });
                Assert.False(result);
                Assert.Equal(3, lines.Length);
                Assert.Equal(new[] { "Salary May", "Card payment SHOP 12", "Bank charges" }, lines.Select(l => l["Description"]));
                Assert.Equal(1234.56, (double)lines[0]["Debit"]);
                Assert.Equal(100.0, (double)lines[1]["Credit"]);
                Assert.Contains("ACCMAS", host.Requests);
            }
        }
    }
}
