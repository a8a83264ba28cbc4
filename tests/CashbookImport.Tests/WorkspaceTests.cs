/*
 * Drives the statement workspace through full user sessions on an imported statement file. A
 * scripted user answers each window and message in turn; assertions run inside the handlers and,
 * after the UI thread returns, on the values they captured. The first test adds and edits a match
 * rule in the rules window, gets it past validation, splits a line, reads the summary totals and
 * then checks the stored rule in the database. The second makes a fill-down fail on a reference
 * and checks that the grid still shows the payments tab's rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CashbookImport.Tests
{
    public class WorkspaceTests
    {
        /// <summary>
        /// Searches only the form's direct child controls; First throws if no button has that text.
        /// </summary>
        private static Button Button(Form form, string text)
        {
            return form.Controls.OfType<Button>().First(b => b.Text == text);
        }

        [Fact]
        public void A_rule_added_in_the_rules_window_allocates_a_line_which_is_split_and_the_summary_shows_the_totals()
        {
            using (var host = new Host())
            {
                string file = host.Write("may.sta", Host.Mt940);
                DataRow[] lines = null;
                DataTable totals = null;
                Host.OnUiThread(() =>
                {
                    host.Start();
                    // Set in the first rules-window pass and read in the second, which gives it
                    // keywords before pressing OK again.
                    StatementDataSet.MatchRulesRow rule = null;
                    // Handlers are listed in the order this session meets its windows: the rules
                    // window twice because the first OK fails validation, and the split dialog
                    // twice because the first split does not add up.
                    using (var user = new User()
                        .On<StatementBrowser>(b => ImportTests.Browse(b, "MT940", file))
                        .On<SummaryView>(s => s.DialogResult = DialogResult.OK)
                        .On<StatementWorkspace>(w => User.Field<ToolStripButton>(w, "btnMappingConfig").PerformClick())
                        .On<RulesWorkspace>(r =>
                        {
                            var rules = User.Field<StatementDataSet>(r, "statementDataSet").MatchRules;
                            // Builds a rule with empty text and zero values everywhere but the
                            // given description and priority 1, and adds it to the window's table.
                            Func<string, StatementDataSet.MatchRulesRow> add = description =>
                            {
                                var added = rules.NewMatchRulesRow();
                                added.Keywords = string.Empty;
                                added.Module = 0;
                                added.Account = string.Empty;
                                added.LedgerDescription = description;
                                added.Reference = string.Empty;
                                added.Project = string.Empty;
                                added.Priority = 1;
                                added.Effect = 0;
                                added.CashbookID = 0;
                                rules.AddMatchRulesRow(added);
                                return added;
                            };
                            rule = add("Salaries");
                            // The account is typed as the user does: a part of its description offers it, Enter takes it.
                            DataGridView g = User.Field<DevExpress.XtraGrid.GridControl>(r, "grdStatement").Controls.OfType<DataGridView>().Single();
                            GridView view = User.Field<GridView>(r, "vwStatement");
                            // Row handles are not table indices, so the rule's index in the table
                            // is mapped to its handle before focusing.
                            view.FocusedRowHandle = view.GetRowHandle(rules.Rows.IndexOf(rule));
                            g.Focus();
                            // Types the text in the rule's cell and ends the edit; gives the rows offered while typing.
                            Func<string, string, string[]> type = (column, text) =>
                            {
                                // Selecting the cell first makes the edit apply to that column of
                                // the focused rule.
                                g.CurrentCell = g.CurrentRow.Cells[column];
                                if (!g.IsCurrentCellInEditMode) g.BeginEdit(true);
                                g.EditingControl.Text = text;
                                // The offered rows are the items of the grid's one visible
                                // ListBox, read before EndEdit commits the text.
                                string[] offered = g.Controls.OfType<ListBox>().Single(l => l.Visible).Items.Cast<string>().ToArray();
                                g.EndEdit();
                                return offered;
                            };
                            // Typing alar, part of the description, offers the single account 3000
                            // with its description, and ending the edit writes 3000 to the rule.
                            Assert.Equal(new[] { "3000  Salaries" }, type("Account", "alar"));
                            Assert.Equal("3000", rule.Account);
                            // A priority, a number, is typed in its look-up cell the same way.
                            Assert.Equal(new[] { "3" }, type("Priority", "3"));
                            Assert.Equal(3, rule.Priority);
                            // A rule whose description is an abbreviation is shown with its description, and
                            // the focused rule is left as it was; typed in the focused rule, it is written.
                            var other = add("BC");
                            // Focus returns to the first rule before the other row is refreshed,
                            // so the next check shows that refreshing another row leaves the
                            // focused rule's description as it was.
                            view.FocusedRowHandle = view.GetRowHandle(rules.Rows.IndexOf(rule));
                            view.RefreshRow(view.GetRowHandle(rules.Rows.IndexOf(other)));
                            Assert.Equal("Salaries", rule.LedgerDescription);
                            view.FocusedRowHandle = view.GetRowHandle(rules.Rows.IndexOf(other));
                            g.CurrentCell = g.CurrentRow.Cells["LedgerDescription"];
                            g.BeginEdit(true);
                            // Typing B in the other rule's description cell writes the
                            // abbreviation's full description, Bank charges.
                            g.EditingControl.Text = "B";
                            g.EndEdit();
                            Assert.Equal("Bank charges", other.LedgerDescription);
                            // Deleted before OK, so only the salary rule is left to validate and
                            // store.
                            other.Delete();
                            User.Field<CheckBox>(r, "chkApply").Checked = true;
                            // This OK meets the failed-validation message answered next, while the
                            // rule's keywords are still empty.
                            User.Field<Button>(r, "btnOK").PerformClick();
                        })
                        .Answer("failed validation", DialogResult.OK)
                        .On<RulesWorkspace>(r =>
                        {
                            // With keywords set, the second OK closes the rules window.
                            rule.Keywords = "salary";
                            User.Field<Button>(r, "btnOK").PerformClick();
                        })
                        .On<StatementWorkspace>(w =>
                        {
                            GridView view = User.Field<GridView>(w, "vwStatement");
                            // Row handle 0 is the line to split; the later asserts find its two
                            // parts by the description Salary May.
                            view.FocusedRowHandle = 0;
                            User.Field<ToolStripMenuItem>(w, "splitTransactionToolStripMenuItem").PerformClick();
                        })
                        .On<SplitDialog>(d =>
                        {
                            Button(d, "Add").PerformClick();
                            // After Add there are two parts; the second is filled in as a 234.56
                            // bonus on account 6000.
                            var parts = d.PopTransactions();
                            parts[1].Account = "6000";
                            parts[1].LedgerDescription = "Bonus";
                            parts[1].Debit = 234.56;
                            // These parts do not add up yet, so OK brings the must-add-up message.
                            Button(d, "OK").PerformClick();
                        })
                        .Answer("must add up", DialogResult.OK)
                        .On<SplitDialog>(d =>
                        {
                            // 1000 plus 234.56 gives 1234.56, the Receipts total asserted below,
                            // and this OK is accepted.
                            d.PopTransactions()[0].Debit = 1000;
                            Button(d, "OK").PerformClick();
                        })
                        .On<StatementWorkspace>(w =>
                        {
                            lines = ImportTests.Lines(w);
                            User.Field<ToolStripButton>(w, "btnSummary").PerformClick();
                        })
                        .On<SummaryView>(s => { totals = s.Totals; s.DialogResult = DialogResult.OK; })
                        .On<StatementWorkspace>(w => w.Close())
                        .Answer("save your changes", DialogResult.No))
                    {
                        host.Util.ShowPreview();
                        user.AssertDone();
                    }
                });
                // The rule with priority 3 is found in the cashbook database even though the
                // workspace was closed without saving.
                using (var connection = new VistaDB.Provider.VistaDBConnection(new Sage.Pastel.Persistence.VistaDBHelper().ConnectionString))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = "select Priority from MatchRules where Keywords = 'salary'";
                    Assert.Equal(3, Convert.ToInt32(command.ExecuteScalar()));
                }
                // Ordering by account puts the two split parts in a fixed order: the rule's 3000
                // before the typed 6000.
                var salary = lines.Where(l => (string)l["Description"] == "Salary May").OrderBy(l => (string)l["Account"]).ToArray();
                Assert.Equal(new[] { "3000", "6000" }, salary.Select(l => l["Account"]));
                Assert.Equal(new[] { 1000.0, 234.56 }, salary.Select(l => (double)l["Debit"]));
                Assert.Equal(new[] { "Salaries", "Bonus" }, salary.Select(l => l["LedgerDescription"]));
                // Four lines in all, counting both parts of the split line.
                Assert.Equal(4, lines.Length);
                // The last row of the totals table is the Total row.
                DataRow total = totals.Rows[totals.Rows.Count - 1];
                Assert.Equal("Total", total["Period"]);
                // The third argument compares the doubles to 2 decimal places.
                Assert.Equal(1234.56, (double)total["Receipts"], 2);
                Assert.Equal(119.99, (double)total["Payments"], 2);
            }
        }

        [Fact]
        public void A_fill_down_that_fails_leaves_the_grid_following_the_tabs()
        {
            using (var host = new Host())
            {
                string file = host.Write("may.sta", Host.Mt940);
                int payments = 0;
                Host.OnUiThread(() =>
                {
                    host.Start();
                    using (var user = new User()
                        .On<StatementBrowser>(b => ImportTests.Browse(b, "MT940", file))
                        .On<SummaryView>(s => s.DialogResult = DialogResult.OK)
                        .On<StatementWorkspace>(w =>
                        {
                            // A reference whose number is too long to count on from.
                            GridView view = User.Field<GridView>(w, "vwStatement");
                            // The trailing digits form a 14-digit number, above Int32.MaxValue of
                            // 2,147,483,647, so the fill cannot count on from it; the message
                            // answered below contains Int32.
                            view.SetRowCellValue(0, "Reference", "INV20230504000001");
                            view.FocusedRowHandle = 0;
                            view.FocusedColumn = User.Field<DevExpress.XtraGrid.Columns.GridColumn>(w, "colReference1");
                            User.Field<ToolStripMenuItem>(w, "fillToolStripMenuItem").PerformClick();
                        })
                        .Answer("Int32", DialogResult.OK)
                        .On<StatementWorkspace>(w =>
                        {
                            // Switching tabs after the failed fill checks that the grid still
                            // follows the tab selection.
                            var tabs = User.Field<TabControl>(w, "tabDebitsCredits");
                            tabs.SelectedTab = User.Field<TabPage>(w, "tabPayments");
                            payments = User.Field<GridView>(w, "vwStatement").DataRowCount;
                            w.Close();
                        })
                        .Answer("save your changes", DialogResult.No))
                    {
                        host.Util.ShowPreview();
                        user.AssertDone();
                    }
                });
                // Once the payments tab is chosen, the grid shows the statement's two payment
                // lines.
                Assert.Equal(2, payments);
            }
        }
    }
}
