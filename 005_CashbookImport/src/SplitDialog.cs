/*
 * Edits a private copy of one statement line. PushTransaction loads the line and picks its amount
 * column: Credit for a Payments batch, Debit for any other batch. The grid edits the copy, and the
 * caller takes the same table back through PopTransactions after OK. Any column change or row
 * deletion refreshes the label of what is left to split, and closing with OK runs checks that can
 * cancel the close. AddPart copies the first remaining row, so it needs a pushed line.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CashbookImport
{
    /// <summary>
    /// Splits a statement line into parts: each part keeps the line's date, description, reference
    /// and batch, and takes its own module, account, ledger description, tax and amount. Add puts a
    /// part holding what is left; OK needs an account on every part and amounts that add up to the
    /// line's.
    /// </summary>
    public class SplitDialog : Controls.BaseForm
    {
        /// <summary>
        /// ImportRow copies the caller's row into this table, so edits made here leave the caller's
        /// row unchanged.
        /// </summary>
        private readonly StatementDataSet.StatementDataTable transactions = new StatementDataSet.StatementDataTable();
        private readonly DataGridView grid;
        private readonly Label lblRemaining;
        /// <summary>
        /// The line's amount, read once when the line is pushed; Remaining is measured against it.
        /// </summary>
        private double total;
        /// <summary>
        /// Decides which of Credit and Debit holds every part's amount.
        /// </summary>
        private bool payment;

        public SplitDialog()
        {
            Text = "Split Transaction";
            Icon = ImportUtil.AppIcon;
            ShowIcon = false;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(620, 280);
            grid = new DataGridView
            {
                Dock = DockStyle.Top,
                Height = 200,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                BackgroundColor = Color.White,
            };
            lblRemaining = new Label { Location = new Point(12, 210), AutoSize = true };
            var add = new Button { Text = "Add", Location = new Point(12, 242) };
            add.Click += (s, e) => AddPart();
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(452, 242) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(533, 242) };
            Controls.AddRange(new Control[] { grid, lblRemaining, add, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // Both events refresh the label, so it follows typed edits, added parts and deletions.
            transactions.ColumnChanged += (s, e) => ShowRemaining();
            transactions.RowDeleted += (s, e) => ShowRemaining();
            FormClosing += SplitDialog_FormClosing;
        }

        internal ImportUtil Util { get; set; }

        private DataColumn AmountColumn { get { return payment ? transactions.CreditColumn : transactions.DebitColumn; } }

        /// <summary>The line to split, as the first part holding its whole amount.</summary>
        public void PushTransaction(StatementDataSet.StatementRow row)
        {
            transactions.Clear();
            transactions.ImportRow(row);
            // Set before Amount and the grid's amount column read AmountColumn.
            payment = row.Batch == (int)Enumerations.CashBookBatch.Payments;
            // Amount counts a null field as 0, so a line with no amount gives a total of 0.
            total = Amount(transactions[0]);
            grid.Columns.Clear();
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Module", HeaderText = "GCS", Width = 50 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Account", HeaderText = "Account", Width = 90 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LedgerDescription", HeaderText = "Ledger Description", Width = 220 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "TaxRate", HeaderText = "Tax", Width = 60 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = AmountColumn.ColumnName, HeaderText = payment ? "Payment" : "Receipt", Width = 90 });
            grid.DataSource = transactions;
            ShowRemaining();
        }

        /// <summary>The parts, in the columns of the Statement table.</summary>
        public StatementDataSet.StatementDataTable PopTransactions()
        {
            return transactions;
        }

        /// <summary>What the parts leave of the line's amount.</summary>
        public double Remaining
        {
            // Deleted rows are skipped because their values can't be read. Rounding to cents
            // makes, for example, 100 less 33.33 and 66.67 come out as exactly 0, with no tiny
            // remainder left.
            get { return Math.Round(total - transactions.Where(r => r.RowState != DataRowState.Deleted).Sum(r => Amount(r)), 2); }
        }

        private double Amount(StatementDataSet.StatementRow row)
        {
            return row.IsNull(AmountColumn) ? 0 : (double)row[AmountColumn];
        }

        private void AddPart()
        {
            // Commits the cell being typed in, so that Remaining counts it.
            grid.EndEdit();
            // The new part copies every field of the first remaining row except the auto-increment
            // ID, so it gets a new ID but keeps the line's date, description, reference and batch.
            StatementDataSet.StatementRow first = transactions.First(r => r.RowState != DataRowState.Deleted);
            StatementDataSet.StatementRow part = transactions.NewStatementRow();
            for (int i = 0; i < transactions.Columns.Count; i++)
                if (!transactions.Columns[i].AutoIncrement) part[i] = first[i];
            part.Account = string.Empty;
            part.LedgerDescription = first.LedgerDescription;
            part.Debit = 0;
            part.Credit = 0;
            // Both amounts are zeroed, then the chosen one takes what is left, never below 0. A
            // 100.00 line with a 60.00 part gets a new part of 40.00; a line whose parts already
            // add up to more gets 0.
            part[AmountColumn] = Math.Max(Remaining, 0);
            transactions.AddStatementRow(part);
        }

        private void ShowRemaining()
        {
            lblRemaining.Text = string.Format("Amount: {0:n2}    Left to split: {1:n2}", total, Remaining);
        }

        private void SplitDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and the close box skip every check.
            if (DialogResult != DialogResult.OK) return;
            grid.EndEdit();
            string message = null;
            // The checks run in this order and only the first failure is shown: fewer than two
            // parts, a part with a blank account, a part at zero or below, and then parts that
            // don't add up to the total.
            if (transactions.Count(r => r.RowState != DataRowState.Deleted) < 2)
                message = "Add at least one more part to split the transaction.";
            else if (transactions.Any(r => r.RowState != DataRowState.Deleted && string.IsNullOrWhiteSpace(r.Account)))
                message = "Every part needs an account.";
            else if (transactions.Any(r => r.RowState != DataRowState.Deleted && Amount(r) <= 0))
                message = "Every part needs an amount above zero.";
            else if (Remaining != 0)
                message = string.Format("The parts must add up to {0:n2}; {1:n2} is left to split.", total, Remaining);
            if (message != null)
            {
                MessageBox.Show(message, "Split Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Cancelling the close keeps the dialog open so the user can correct the parts.
                e.Cancel = true;
            }
        }
    }
}
