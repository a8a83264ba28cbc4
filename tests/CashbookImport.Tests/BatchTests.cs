/*
 * Takes an MT940 statement from mapping rules to a posted batch, across two previews. The rules
 * are imported before the first ShowPreview, so that preview opens the mapping migration window
 * first. The user then browses the file, accepts the summary, allocates the unmatched line by hand
 * and submits. The batch read from FinalBatch is rejected with an error on one transaction, and
 * the second preview shows that error on the row before resubmitting. After AcceptBatch, table
 * adapters read back the unposted and posted lines, and every result is asserted once the UI
 * thread has finished.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CashbookImport.Enumerations;
using CashbookImport.Models.DTO.ComStructures;
using CashbookImport.StatementDataSetTableAdapters;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CashbookImport.Tests
{
    public class BatchTests
    {
        /// <summary>The rules the host imports from its old mappings file, for every cashbook.</summary>
        private static void ImportMappings(ImportUtil util)
        {
            // "Salary" matches the first statement line, "Salary May", which therefore gets
            // account 3000, the description "Salaries May", tax "1" and project P1.
            util.ImportMapping("Salary", "Salaries May", CashBookTransactionAccountModule.GL, "3000", "1", 1, "P1", "LET00012.DAT");
            // The lower-case "shop" still matches "Card payment SHOP 12", which the assertions
            // show as SUP001.
            util.ImportMapping("shop", "Shop supplies", CashBookTransactionAccountModule.Suppliers, "SUP001", "1", 1, string.Empty, "LET00012.DAT");
            // An empty keyword matches no line.
            util.ImportMapping("  ", "Nothing", CashBookTransactionAccountModule.GL, "6000", "1", 1, string.Empty, "LET00012.DAT");
        }

        private static void Submit(StatementWorkspace workspace)
        {
            // The submit button is a private menu item, reached by its field name and clicked.
            User.Field<ToolStripMenuItem>(workspace, "btnSubmitCollective").PerformClick();
        }

        [Fact]
        public void Imported_rules_allocate_the_matching_lines_and_the_batch_is_rejected_then_accepted()
        {
            using (var host = new Host())
            {
                string file = host.Write("may.sta", Host.Mt940);
                int migrated = 0;
                DataRow[] lines = null;
                CashBookTransactionArray first = null, second = null;
                string rowError = null;
                // These tables are filled after AcceptBatch and checked below: none unposted,
                // three posted.
                StatementDataSet.StatementDataTable unposted = new StatementDataSet.StatementDataTable(), posted = new StatementDataSet.StatementDataTable();
                Host.OnUiThread(() =>
                {
                    host.Start();
                    ImportMappings(host.Util);
                    bool submitted;
                    using (var user = new User()
                        .On<MappingMigration>(m =>
                        {
                            var rows = User.Field<StatementDataSet>(m, "statementDataSet").MappingMigration;
                            // One migration row is expected; giving it cashbook 1, the cashbook
                            // Host.Start adds, lets the rules apply to this import.
                            migrated = rows.Count;
                            rows[0].CashbookID = 1;
                            User.Field<Button>(m, "btnOK").PerformClick();
                        })
                        .On<StatementBrowser>(b => ImportTests.Browse(b, "MT940", file))
                        .On<SummaryView>(s => s.DialogResult = DialogResult.OK)
                        .On<StatementWorkspace>(w =>
                        {
                            lines = ImportTests.Lines(w);
                            // The line no rule matched is allocated by hand.
                            GridView view = User.Field<GridView>(w, "vwStatement");
                            // Handle 2 is the third line, "Bank charges", which no rule matched,
                            // and it gets account 4200 by hand.
                            view.SetRowCellValue(2, "Account", "4200");
                            Submit(w);
                        }))
                    {
                        // Submitting from the workspace makes ShowPreview return true, unlike
                        // closing it.
                        submitted = host.Util.ShowPreview();
                        user.AssertDone();
                    }
                    Assert.True(submitted);
                    first = host.Util.FinalBatch;
                    // The error is put on the third transaction before RejectBatch, and the second
                    // preview shows it as the RowNumber column error of the Bank charges row.
                    first[2].ValidationError = "Bank charges need a reference";
                    host.Util.RejectBatch();

                    using (var user = new User()
                        .On<StatementWorkspace>(w =>
                        {
                            var table = User.Field<StatementDataSet>(w, "statementDataSet").Statement;
                            // Single fails unless exactly one row has this description.
                            rowError = table.Rows.Cast<StatementDataSet.StatementRow>().Single(r => r.Description == "Bank charges").GetColumnError(table.RowNumberColumn);
                            Submit(w);
                        }))
                    {
                        submitted = host.Util.ShowPreview();
                        user.AssertDone();
                    }
                    Assert.True(submitted);
                    second = host.Util.FinalBatch;
                    host.Util.AcceptBatch();
                    new StatementTableAdapter().FillByPosted(unposted, false);
                    new StatementTableAdapter().FillHistory(posted);
                });

                Assert.Equal(1, migrated);
                // The lines were copied before the manual edit, so the third account is still
                // empty here.
                Assert.Equal(new[] { "3000", "SUP001", "" }, lines.Select(l => l["Account"]));
                Assert.Equal(new[] { "Salaries May", "Shop supplies", "Bank charges" }, lines.Select(l => l["LedgerDescription"]));

                Assert.Equal(3, first.Count);
                var salary = first[0];
                Assert.Equal(CashBookTransactionAccountModule.GL, salary.Module);
                Assert.Equal("GL", host.Util.GetModuleCode(salary.Module));
                // The statement's credit of 1234.56 becomes a Debit in the Receipts batch, with
                // the rule's tax and project.
                Assert.Equal(("3000", "1", "P1", 1234.56, 0.0, CashBookBatch.Receipts), (salary.Account, salary.TaxRate, salary.Project, salary.Debit, salary.Credit, salary.Batch));
                Assert.Equal("04050001", salary.Reference);
                var shop = first[1];
                // The Suppliers module reports the code "AP", while GL reports "GL".
                Assert.Equal("AP", host.Util.GetModuleCode(shop.Module));
                // A supplier's line takes no tax.
                Assert.Equal(("SUP001", "0", 0.0, 100.0, CashBookBatch.Payments), (shop.Account, shop.TaxRate, shop.Debit, shop.Credit, shop.Batch));
                // The enforced tax of the account chosen by hand.
                Assert.Equal(("4200", "0", 19.99), (first[2].Account, first[2].TaxRate, first[2].Credit));

                // The validation text set before RejectBatch comes back unchanged as the row's
                // error.
                Assert.Equal("Bank charges need a reference", rowError);
                Assert.Equal(3, second.Count);
                Assert.Equal(0, unposted.Count);
                Assert.Equal(3, posted.Count);
            }
        }
    }
}
