/*
 * Builds and shows a per-period summary of the statement lines before the workspace opens.
 * FeedData must run before the form is shown. It sorts the undeleted lines into the given periods
 * in list order and adds one row per period that has lines. It then adds a row for lines outside
 * every period and a final total row, binds the table to the grid and writes the counts to the
 * label. Each line's Debit counts as a receipt and its Credit as a payment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CashbookImport.Models.DTO.ComStructures;

namespace CashbookImport
{
    /// <summary>
    /// The totals of the statement lines before they are worked on: per period, the cashbook's
    /// balance as the host gave it, the receipts and payments of the lines, and the balance they
    /// lead to; the last row holds the totals. Continue (OK) goes on to the workspace.
    /// </summary>
    public class SummaryView : Controls.BaseForm
    {
        private readonly DataGridView grid;
        private readonly Label lblTotals;

        public SummaryView()
        {
            Text = "Statement Summary";
            Icon = ImportUtil.AppIcon;
            ShowIcon = false;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 300);
            grid = new DataGridView
            {
                Dock = DockStyle.Top,
                Height = 200,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White,
            };
            lblTotals = new Label { Location = new Point(12, 210), Size = new Size(536, 40) };
            // Each button closes the form with its DialogResult; AcceptButton and CancelButton map
            // Enter and Esc to them.
            var ok = new Button { Text = "Continue", DialogResult = DialogResult.OK, Location = new Point(392, 262) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(473, 262) };
            Controls.AddRange(new Control[] { grid, lblTotals, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public StatementWorkspace Workspace { get; set; }
        internal ImportUtil Util { get; set; }

        /// <summary>The totals, one row per period and a last row "Total".</summary>
        public DataTable Totals { get; private set; }

        internal void FeedData(StatementDataSet.StatementDataTable statement, CashBookTransactionArray history, List<Period> periods)
        {
            // A new table is made on each call, so feeding again replaces the summary instead of
            // adding to it.
            Totals = new DataTable("Totals");
            Totals.Columns.Add("Period", typeof(string));
            Totals.Columns.Add("Opening", typeof(double));
            Totals.Columns.Add("Receipts", typeof(double));
            Totals.Columns.Add("Payments", typeof(double));
            Totals.Columns.Add("Closing", typeof(double));

            // Deleted rows are left out because their current values cannot be read.
            List<StatementDataSet.StatementRow> lines = statement.Where(r => r.RowState != DataRowState.Deleted).ToList();
            foreach (Period period in periods)
            {
                // Both ends of the period are inclusive.
                var inPeriod = lines.Where(r => r.Date >= period.StartDate && r.Date <= period.EndDate).ToList();
                if (inPeriod.Count == 0) continue;
                // Removing the claimed lines means a line that falls in two overlapping periods
                // counts only in the first one; a period with no lines gets no row.
                lines = lines.Except(inPeriod).ToList();
                AddRow(period.Code + " (" + period + ")", period.Balance, inPeriod);
            }
            if (lines.Count > 0)
                AddRow("Outside the periods", 0, lines);
            // The sums run before the Total row is added, so that row is not counted in itself;
            // its Opening and Closing are left empty.
            double receipts = Totals.AsEnumerable().Sum(r => r.Field<double>("Receipts"));
            double payments = Totals.AsEnumerable().Sum(r => r.Field<double>("Payments"));
            Totals.Rows.Add("Total", DBNull.Value, receipts, payments, DBNull.Value);

            grid.DataSource = Totals;
            lblTotals.Text = string.Format("{0} statement lines: receipts {1:n2}, payments {2:n2}, net {3:n2}.\r\n{4} earlier cashbook transactions.",
                statement.Count(r => r.RowState != DataRowState.Deleted), receipts, payments, receipts - payments, history.Count);
        }

        private void AddRow(string period, double opening, List<StatementDataSet.StatementRow> lines)
        {
            // A null Debit or Credit counts as 0. For example, an opening of 1000 with debits 250
            // and 50 and a credit of 100 gives receipts 300, payments 100 and a closing balance of
            // 1200.
            double receipts = lines.Sum(r => r.IsNull(r.Table.Columns["Debit"]) ? 0 : r.Debit);
            double payments = lines.Sum(r => r.IsNull(r.Table.Columns["Credit"]) ? 0 : r.Credit);
            Totals.Rows.Add(period, opening, receipts, payments, opening + receipts - payments);
        }
    }
}
