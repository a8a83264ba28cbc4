/*
 * Drives the statement workspace through its life: loading unposted rows and history from the
 * database, importing a bank statement into the Statement table, letting the user edit, filter,
 * split and map rows, and turning the edited rows into a cashbook batch. ShowPreview is the entry
 * point: it fills the tables and, if none are unposted, runs importFile, which goes through
 * BrowseStatement, confirmImport, GetCashBookDataFromFile and PushStatement. On OK, PopStatement
 * builds FinalBatch from the rows in the elected batch. Their RecordID values let ArchiveBatch
 * mark those rows Posted or DisplayErrors attach validation messages to them. The isDirty flag is
 * shared: PushStatement and DisplayErrors set it, while save and ArchiveBatch clear it, and
 * ShowPreview reloads from the database only while it is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CashbookImport.Properties;
using CashbookImport.Models.DTO.ComStructures;
using Quanefen.Pastel.Common.Importing.BankStatements;
using DevExpress.XtraEditors.Controls;
using CashbookImport.Exceptions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CashbookImport.StatementDataSetTableAdapters;
using System.Data.SqlServerCe;
using CashbookImport.Enumerations;
using DevExpress.XtraEditors.Repository;
using System.Data.SqlClient;
using VistaDB.Provider;

namespace CashbookImport
{
    public partial class StatementWorkspace : CashbookImport.Controls.BaseForm
    {
        /// <summary>
        /// Shades the tax-rate cell on rows where the rate cannot be chosen freely, and greys the
        /// text of rows that matching rules filled in.
        /// </summary>
        private void vwStatement_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Negative handles belong to group and other non-data rows, which have no StatementRow
            // behind them.
            if (e.RowHandle >= 0)
            {
                StatementDataSet.StatementRow row = (StatementDataSet.StatementRow)vwStatement.GetDataRow(e.RowHandle);
                CashBookTransactionAccountModule module = (CashBookTransactionAccountModule)row.Module;

                // The tax-rate cell is shaded for customer and supplier rows, and for GL accounts
                // whose tax rate Util reports as enforced.
                if (e.Column == colTaxRate1 && (module == CashBookTransactionAccountModule.Customers || module == CashBookTransactionAccountModule.Suppliers || Util.GetGLAccountTaxRateEnforced(row.Account)))
                {
                    // The focused row keeps its normal colour so the cell being edited stays
                    // readable.
                    if (vwStatement.FocusedRowHandle != e.RowHandle)
                        e.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
                }

                // A null AutoMapped is treated the same as zero, meaning not auto-mapped.
                if (!row.IsAutoMappedNull() && row.AutoMapped != 0)
                {
                    e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// The Period column has no stored value; its text is worked out from the row's date each
        /// time it is drawn.
        /// </summary>
        private void vwStatement_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colPeriod)
            {
                // The event gives a data-source index, so it is turned into a row handle before
                // the date is read through the view.
                int rowHandle = vwStatement.GetRowHandle(e.ListSourceRowIndex);
                e.DisplayText = lookupPeriod((DateTime)vwStatement.GetRowCellValue(rowHandle, colDate1));
            }
        }

        /// <summary>
        /// Rebuilds the history grid's columns from the statement grid so both show the same
        /// fields, captions, widths, order and formats.
        /// </summary>
        private void cloneColumns()
        {
            vwHistory.Columns.Clear();
            foreach (GridColumn col in vwStatement.Columns)
            {
                GridColumn newCol = new GridColumn
                {
                    Caption = col.Caption,
                    FieldName = col.FieldName,
                    Width = col.Width,
                    VisibleIndex = col.VisibleIndex,
                };

                // Lookup editors are not assigned to history columns, so those columns show their
                // raw values.
                if (!(col.ColumnEdit is RepositoryItemLookUpEdit))
                    newCol.ColumnEdit = col.ColumnEdit;

                newCol.DisplayFormat.FormatType = col.DisplayFormat.FormatType;
                newCol.DisplayFormat.Format = col.DisplayFormat.Format;

                vwHistory.Columns.Add(newCol);
                // The two Tag assignments link each column to its twin in the other view, so code
                // can go from either one to the other.
                newCol.Tag = col;
                col.Tag = newCol;
            }

            // The statement grid's repository items are added to the history grid so that the
            // editors assigned above are registered there as well.
            foreach (RepositoryItem item in grdStatement.RepositoryItems)
            {
                grdHistory.RepositoryItems.Add(item);
            }

            colByField(vwHistory, "Date").SortIndex = 0;
        }

        /// <summary>
        /// Resets the filter by calling the tab handler with null arguments, so that handler must
        /// not depend on its sender or event args.
        /// </summary>
        private void resetFilter()
        {
            tabDebitsCredits_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// All three filter parts are joined with "and", so a row must pass the batch tab, the
        /// record filter and the search text.
        /// </summary>
        private void applyFilters()
        {
            string filter = combine(" and ", new string[] { batchFilter, recordFilter, userFilter });

            statementBindingSource.Filter = filter;
            // Moves to the first row so focus does not stay on a row the new filter may have
            // hidden.
            vwStatement.MoveFirst();
        }

        /// <summary>
        /// Only stores the record filter; it takes effect the next time applyFilters runs.
        /// </summary>
        internal void SetFilter(params string[] args)
        {
            recordFilter = string.Join(" and ", args);
        }

        /// <summary>
        /// The clear button shows only while there is search text.
        /// </summary>
        private void txtFilterBox_EditValueChanged(object sender, EventArgs e)
        {
            txtFilterBox.Properties.Buttons[0].Visible = (txtFilterBox.Text.Length > 0);
            // The text is escaped before being placed inside LIKE patterns, so wildcards and
            // quotes typed by the user match literally.
            string filterText = escapeLikeValue(txtFilterBox.Text);
            // A row matches when any of the five text columns contains the search text anywhere.
            userFilter = string.Format(@"(Account like '%{0}%'
                OR LedgerDescription like '%{0}%'
                OR Description like '%{0}%'
                OR Project like '%{0}%'
                OR Reference like '%{0}%')", filterText);
            applyFilters();
        }

        /// <summary>
        /// Escapes a value for a DataColumn LIKE expression: '*', '%', '[' and ']' are wrapped in
        /// brackets and a single quote is doubled. For example, 50% becomes 50[%] and O'Neil
        /// becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string escapeLikeValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value ?? string.Empty)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']') escaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'') escaped.Append("''");
                else escaped.Append(ch);
            }
            return escaped.ToString();
        }

        private void txtFilterBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            txtFilterBox.Text = string.Empty;
        }

        /// <summary>
        /// Application.Run blocks this thread and runs the form's message loop until the form
        /// closes, so this is meant to be started on its own thread. The form is kept in a field so
        /// other code can reach it.
        /// </summary>
        public void LoadingFormThread()
        {
            loadingForm = new AboutDialog(null, true);
            Application.Run(loadingForm);
        }

        public void LoadingFeedsFormThread()
        {
            loadingFeedsForm = new FrmBusy();
            Application.Run(loadingFeedsForm);
        }

        /// <summary>
        /// Returns true only when shown modally and closed with OK. In that case FinalBatch holds
        /// the rows to submit. Non-modal calls always return false and rely on the VisibleChanged
        /// handler to fill FinalBatch.
        /// </summary>
        public bool ShowPreview(bool modal = true)
        {
            this.Icon = CashbookImport.ImportUtil.AppIcon;
            shownModal = modal;

            try
            {
                // FinalBatch is reset first, so an early return or an error leaves it empty
                // instead of holding a previous batch.
                FinalBatch = new CashBookTransactionArray();

                if (Util.Periods.Count == 0)
                    // This shouldn't happen, but just in case...
                    throw new ImportUtilException("Period table has not been populated.");

                // The start of the first period and the end of the last one set the date range
                // that validateSubmit checks.
                minDate = Util.Periods[0].StartDate;
                maxDate = Util.Periods[Util.Periods.Count - 1].EndDate;

                // When there are unsaved in-memory changes, the load is skipped so those edits are
                // shown again instead of being replaced by database contents.
                if (!isDirty)
                {
                    AboutDialog.ShowLoadingScreen();
                    Application.DoEvents();

                    bool registered = Util.Registered;
                    bool isCloud = Util.CurCloudSetup != null;
                    importer = new BankStatementImporter(isCloud, registered, Util.NorsaToGuid);

                    // Abbreviations are queried only when none are held yet, and accounts are
                    // loaded only while the GL list has at most one entry, so repeat calls reuse
                    // what is already loaded.
                    if (LedgerAbbreviations.Count == 0)
                        Util.QueryAbbreviations();
                    if (GLAccountList.Count <= 1)
                        loadAccounts();

                    // Only unposted rows are loaded for editing; posted rows go into the separate
                    // history dataset.
                    statementTableAdapter.FillByPosted(statementDataSet.Statement, false);
                    statementTableAdapter.FillHistory(historyDataSet.Statement);
                    StatementFile = "c:\\Temp\\CBI\\Cashfocus.csv";

                    AboutDialog.HideScreen();

                    // When Util reports imported mappings, the conversion dialog is shown before
                    // the statement is used.
                    if (Util.MappingsImported) promptConvertMappings();

                    // With nothing left to edit, the user is asked to import a statement straight
                    // away. formClosed, not importFile's result, decides whether to give up.
                    if (statementDataSet.Statement.Rows.Count == 0)
                    {
                        importFile();
                        if (formClosed)
                        {
                            return false;
                        }
                    }
        
                    // The summary runs only when there are rows; declining it cancels the preview.
                    if (statementDataSet.Statement.Rows.Count > 0 && CashbookImport.Properties.Settings.Default.AlwaysShowSummary)
                        if (!showSummary()) return false;

                    cloneColumns();
                }

                // In modal mode, ShowDialog blocks until the form closes, and only an OK result
                // builds the batch.
                if (shownModal)
                {
                    if (ShowDialog() == DialogResult.OK)
                    {
                        FinalBatch = PopStatement();
                        return true;
                    }
                }
                else
                {
                    Show();
                }

                return false;
            }
            catch (Exception ex)
            {
                // The message includes the stack trace and the inner exception's message to help
                // diagnose load failures.
                MessageBox.Show(ex.Message + " " + ex.StackTrace + (ex.InnerException != null ? " " + ex.InnerException.Message : string.Empty), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Runs on every exit path, so the loading screen is hidden even when an exception
                // is thrown between showing and hiding it.
                AboutDialog.HideScreen();
            }
        }

        private void StatementWorkspace_VisibleChanged(object sender, EventArgs e)
        {
            // Non-modal counterpart of the modal OK path: when the form is hidden with an OK
            // result, the batch is built at that moment.
            if (!shownModal && !Visible && DialogResult == DialogResult.OK)
            {
                FinalBatch = PopStatement();
            }
        }

        /// <summary>
        /// Turns each transaction of an imported statement into a new Statement row, then runs the
        /// matching rules and reference assignment over the new rows.
        /// </summary>
        public void PushStatement(BankStatement stmt)
        {
            int row = 0;
            // A statement whose bank name is "Netcash" is expected to hold
            // SageBankStatementTransaction items; the cast below throws for any other type.
            bool nccsv = stmt.BankName == "Netcash";
            // Despite its name, this collects every transaction that was turned into a row, and it
            // is passed to AssignReferences after the loop.
            BankStatement ignoredTran = new BankStatement();
            ignoredTran.Transactions = new List<BankStatementTransaction>();

            foreach (BankStatementTransaction tran in stmt.Transactions)
            {
                double amount = Convert.ToDouble(tran.InclusiveAmount);
                // Skipped transactions do not advance the counter, so RowNumber stays gapless. For
                // amounts 100, 0 and -50 with IgnoreZeroTrans on, the rows are numbered 1 and 2.
                if (Util.IgnoreZeroTrans && amount == 0) continue;      // Ignore zero transactions, if needed.
                row++;
                StatementDataSet.StatementRow newRow = statementDataSet.Statement.NewStatementRow();
                newRow.RowNumber = row;
                
                newRow.BatchID = BatchID;
                newRow.Date = tran.Date;
                // The description is cut to the column's MaxLength so the row accepts it.
                newRow.Description = tran.Description.Substring(0, Math.Min(statementDataSet.Statement.DescriptionColumn.MaxLength, tran.Description.Length));
                newRow.Module = (int)Util.NullModule;
                newRow.Account = string.Empty;
                newRow.Reference = string.Empty;
                newRow.LedgerDescription = string.Empty;
                // The sign decides the side: 100 gives Debit 100 and Credit 0, while -50 gives
                // Debit 0 and Credit 50.
                newRow.Debit = amount > 0 ? amount : 0;
                newRow.Credit = amount < 0 ? -amount : 0;
                newRow.UniqueID = tran.TransactionId;
                newRow.Posted = false;
                newRow.TaxRate = Util.NullTaxRate;
                newRow.LedgerDescription = cleanDescription(newRow.Description);
                // Zero amounts fall into Receipts because the test is >= 0.
                newRow.Batch = (amount >= 0) ? (int)CashBookBatch.Receipts : (int)CashBookBatch.Payments;
                newRow.Extra1 = (tran.Extra1 == null) ? string.Empty : tran.Extra1;
                newRow.Extra2 = "";
                newRow.Extra3 = "";
                newRow.TransactionType = "";
                newRow.NorsaToLedgerAccount = "";

                string foundAccount = "";
                if (nccsv)
                { 
                    SageBankStatementTransaction sageTran = (SageBankStatementTransaction)tran;
                    // A Netcash row that names an account is posted to that account. GCS "C" or
                    // "S" selects the customer or supplier module; any other value leaves the null
                    // module.
                    if (sageTran.Account != string.Empty)
                    {
                        foundAccount = sageTran.Account;
                        newRow.Account = sageTran.Account;
                        if (sageTran.GCS == "C")
                            newRow.Module = (int)CashBookTransactionAccountModule.Customers;
                        if (sageTran.GCS == "S")
                            newRow.Module = (int)CashBookTransactionAccountModule.Suppliers;
                    }
                    newRow.Extra2 = sageTran.Extra2 == null ? "" : sageTran.Extra2;
                    newRow.Extra3 = sageTran.Extra3 == null ? "" : sageTran.Extra3;
                    newRow.TransactionType = sageTran.TransactionType ?? "";
                    newRow.NorsaToLedgerAccount = sageTran.NorsaToLedgerAccount ?? "";
                }

                statementDataSet.Statement.AddStatementRow(newRow);
                (statementDataSet.Statement.Rows[statementDataSet.Statement.Rows.Count - 1] as StatementDataSet.StatementRow).Account = foundAccount;

                ignoredTran.Transactions.Add(tran);
            }
            // Matching rules run once for the whole statement after every row has been added.
            ProcessMatchingRules(true, false);
            AssignReferences(ignoredTran);

            // The new rows exist only in memory until saved, so the form is marked dirty and the
            // toolbar is refreshed.
            isDirty = true;
            updateToolbar();
        }
        
        /// <summary>
        /// Builds the batch to submit from the rows in the elected batch, in RowNumber order.
        /// Collective takes every row; otherwise only rows whose Batch matches.
        /// </summary>
        public CashBookTransactionArray PopStatement()
        {
            CashBookTransactionArray finalBatch = new CashBookTransactionArray();
            foreach (StatementDataSet.StatementRow row in statementDataSet.Statement.Select(string.Empty, statementDataSet.Statement.RowNumberColumn.ColumnName))
            {
                if (Util.ElectedBatch == CashBookBatch.Collective || Util.ElectedBatch == (CashBookBatch)row.Batch)
                {
                    CashBookTransaction tran = new CashBookTransaction();
                    tran.Date = row.Date;
                    tran.Module = (CashBookTransactionAccountModule)row.Module;
                    tran.Batch = (CashBookBatch)row.Batch;
                    tran.Account = row.Account;
                    tran.Description = row.LedgerDescription;
                    tran.Reference = row.Reference;
                    tran.Debit = row.Debit;
                    tran.Credit = row.Credit;
                    tran.TaxRate = row.TaxRate;
                    tran.Project = row.Project;
                    // RecordID holds the row's ID so ArchiveBatch and DisplayErrors can find the
                    // source row again with Rows.Find.
                    tran.RecordID = row.ID;
                    // Null optional columns are passed on as empty strings.
                    tran.Extra1 = row.IsExtra1Null() ? "" : row.Extra1;
                    tran.Extra2 = row.IsExtra2Null() ? "" : row.Extra2;
                    tran.Extra3 = row.IsExtra3Null() ? "" : row.Extra3;
                    tran.TransactionType = row.IsTransactionTypeNull() ? "" : row.TransactionType;
                    tran.NorsaToLedgerAccount = row.IsNorsaToLedgerAccountNull() ? "" : row.NorsaToLedgerAccount;
                    finalBatch.Add(tran);
                }
            }
            return finalBatch;
        }

        /// <summary>
        /// Marks each submitted row as Posted and saves, all inside a database transaction that is
        /// rolled back if any step fails.
        /// </summary>
        internal void ArchiveBatch(CashBookTransactionArray finalBatch)
        {
            statementTableAdapter.Connection.Open();
            VistaDBTransaction tran = statementTableAdapter.Connection.BeginTransaction();

            try
            {
                foreach (CashBookTransaction submit in finalBatch)
                {
                    // Find searches by primary key. A RecordID with no matching row returns null,
                    // so setting Posted throws and the catch rolls back.
                    StatementDataSet.StatementRow row1 = (StatementDataSet.StatementRow)statementDataSet.Statement.Rows.Find(submit.RecordID);
                    row1.Posted = true;
                }

                // save refills only unposted rows, so the rows just marked Posted leave the grid.
                save();
                tran.Commit();
                isDirty = false;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new ImportUtilException("Statement transactions could not be archived: " + ex.Message);
            }
            finally
            {
                // The connection was opened here explicitly, so it is closed here whether the
                // commit succeeded or not.
                if (statementTableAdapter.Connection.State == ConnectionState.Open)
                    statementTableAdapter.Connection.Close();
            }
        }

        /// <summary>
        /// Attaches each submitted transaction's ValidationError to its source row, then marks the
        /// form dirty.
        /// </summary>
        internal void DisplayErrors(CashBookTransactionArray finalBatch)
        {
            isDirty = true;
            foreach (CashBookTransaction submit in finalBatch)
            {
                try
                {
                    StatementDataSet.StatementRow row1 = (StatementDataSet.StatementRow)statementDataSet.Statement.Rows.Find(submit.RecordID);
                    // The error is set on the RowNumber column, so the grid marks it on that cell
                    // of the row.
                    row1.SetColumnError(statementDataSet.Statement.RowNumberColumn, submit.ValidationError);
                }
                catch (Exception ex)
                {
                    throw new ImportUtilException("An error occurred while retrieving validation errors: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Shows the mapping migration dialog modally; its result is not checked.
        /// </summary>
        private void promptConvertMappings()
        {
            MappingMigration migration = new MappingMigration();
            migration.Util = Util;
            migration.WarnOnCancel = true;

            migration.ShowDialog();
        }

        /// <summary>
        /// Returns true after a completed import, or after an error has been shown. It returns
        /// false when browsing or the confirmation is cancelled, or when a UserAbortException ends
        /// the import.
        /// </summary>
        private bool importFile()
        {
            try
            {
                if (BrowseStatement())
                {
                    if (!confirmImport(CashBookBatch.Collective))
                        return false;

                    GetCashBookDataFromFile();
                    // A null CurrentStatement after reading means nothing is pushed, but the
                    // import still counts as done.
                    if (CurrentStatement != null)
                        PushStatement(CurrentStatement);

                    return true;
                }
            }
            catch (UserAbortException)
            {
                // No AbortException handler needed here as Abort does not require notification
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks how existing rows of the given batch should be treated before importing. Returns
        /// false if the user cancels at either prompt.
        /// </summary>
        private bool confirmImport(CashBookBatch batch)
        {
            bool append = false;
            string filter = string.Empty;

            // Collective uses an empty filter so every current row counts; any other batch narrows
            // it, for example "Batch = n" for Payments.
            if (batch != CashBookBatch.Collective) filter = "Batch = " + ((int)batch).ToString();

            if (statementDataSet.Statement.Select(filter, string.Empty, DataViewRowState.CurrentRows).Length > 0)
            {
                string part;
                switch (batch)
                {
                    case CashBookBatch.Receipts:
                        part = "all existing RECEIPTS";
                        break;
                    case CashBookBatch.Collective:
                        part = "ALL existing records";
                        break;
                    default:
                        part = "all existing PAYMENTS";
                        break;
                }

                DialogResult result = MessageBox.Show(string.Format("Would you like to permanently replace {0}?  Choose No to append imported transactions; Cancel to abort the import.", part),
                    "Confirm Replace", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Yes means replace and sets append. A true append is what deletes the unposted
                // rows below; No keeps the existing rows and the import adds to them.
                if (result == DialogResult.Yes) append = true;
                else if (result == DialogResult.Cancel)
                    return false;
            }

            // Saving first is skipped only when every unposted row is about to be deleted anyway.
            // When a single batch is replaced, the other batch's edits are saved before the
            // delete.
            if (!(append && batch == CashBookBatch.Collective))
            {
                if (statementDataSet.Statement.GetChanges() != null)
                {
                    if (MessageBox.Show("Before importing a new statement, your current changes must be saved.  Continue?",
                        "Saving Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        save();
                    else return false;
                }
            }

            if (append)
            {
                // The unposted rows are deleted in the database, and the table is cleared and
                // reloaded through save so the grid matches the database.
                if (batch == CashBookBatch.Collective)
                    statementTableAdapter.DeleteUnposted();
                else
                    statementTableAdapter.DeleteUnpostedByBatch((int)batch);

                statementDataSet.Statement.Clear();
                save();
            }

            return true;
        }

        /// <summary>
        /// With append true, it creates a new mapping rule from the focused row. Otherwise it opens
        /// the rules workspace and reapplies or clears rules depending on how it closes.
        /// </summary>
        private void manageRules(bool append)
        {
            try
            {
                // Commits the pending cell edit into the row before its values are read.
                vwStatement.PostEditor();
                vwStatement.UpdateCurrentRow();

                if (append)
                {
                    // DataTable.Clear removes rows without marking them deleted, so the Update
                    // below inserts only the new rule.
                    statementDataSet.MatchRules.Clear();
                    StatementDataSet.StatementRow row = (vwStatement.GetFocusedRow() as DataRowView).Row as StatementDataSet.StatementRow;

                    // A rule needs a target account, so an empty account is flagged on the row and
                    // nothing is created.
                    if (string.IsNullOrWhiteSpace(row.Account))
                    {
                        row.SetColumnError(statementDataSet.Statement.AccountColumn, "Account must be specified before adding a new mapping.");
                        return;
                    }

                    StatementDataSet.MatchRulesRow newRule = statementDataSet.MatchRules.NewMatchRulesRow();
                    AddMappingDialog dialog = new AddMappingDialog(LedgerAbbreviations);
                    dialog.txtKeyword.Text = row.Description;
                    dialog.LedgerText = row.LedgerDescription;
                    dialog.radCashbookThis.Text = string.Format(dialog.radCashbookThis.Text, Util.BankCode + " " + Util.BankDescription);
                    // The batch checkboxes default to the focused row's batch: Payments checks
                    // payments, and anything else checks receipts.
                    if (row.Batch == (int)CashBookBatch.Payments) dialog.chkPayments.Checked = true;
                    else dialog.chkReceipts.Checked = true;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The rule is tied to this cashbook's BatchID when "this cashbook" is
                        // chosen; otherwise CashbookID is 0.
                        newRule.CashbookID = dialog.radCashbookThis.Checked ? BatchID : 0;
                        newRule.Keywords = dialog.txtKeyword.Text.Trim();
                        newRule.Module = row.Module;
                        newRule.Account = row.Account;
                        newRule.LedgerDescription = dialog.LedgerText;
                        newRule.Reference = row.Reference;
                        newRule.TaxRate = row.TaxRate;
                        newRule.Project = row.Project;
                        newRule.Effect = (int)dialog.SelectedBatch;
                        newRule.Priority = 1;
                        newRule.NorsaToLedgerAccount = "";

                        statementDataSet.MatchRules.AddMatchRulesRow(newRule);
                        new MatchRulesTableAdapter().Update(statementDataSet.MatchRules);

                        // The new ledger description is copied onto the focused row, and the rules
                        // are run again with both flags false.
                        if (dialog.chkApplyNewRule.Checked)
                        {
                            row.LedgerDescription = newRule.LedgerDescription;
                            ProcessMatchingRules(false, false);
                        }
                    }
                }
                else
                {
                    // Counts rows that carry a TransactionType, plus one when newmappings is set;
                    // the workspace is told only whether the count is above zero.
                    int mappingCount = newmappings ? 1 : 0;
                    for (int i = 0; i < vwStatement.DataRowCount; i++)
                    {
                        object transactionType = vwStatement.GetRowCellValue(i, "TransactionType");
                        if (transactionType != null && transactionType.ToString().Length > 0)
                            mappingCount++;
                    }
                    RulesWorkspace workspace = new RulesWorkspace(mappingCount > 0);
                    workspace.Util = Util;
                    workspace.LoadData();
                    switch (workspace.ShowDialog())
                    {
                        case DialogResult.OK:
                            if (workspace.chkApply.Checked)
                                ProcessMatchingRules(true, workspace.chkOverwrite.Checked);
                            break;
                        // Abort from the workspace clears the auto-mapped marking instead of
                        // reapplying rules.
                        case DialogResult.Abort:
                            clearAutoMappedStatus();
                            break;
                    }    
                    // The workspace was given Util and handles rule storage itself, so local
                    // MatchRules changes are accepted and not sent again.
                    statementDataSet.MatchRules.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Writes Statement changes to the database and reloads the unposted rows, trying to keep
        /// the user's place. Any failure is rethrown as an ImportUtilException.
        /// </summary>
        private void save()
        {
            loaded = true;

            try
            {
                // Commits the pending cell edit so Update sees the latest value.
                vwStatement.PostEditor();
                vwStatement.UpdateCurrentRow();
                statementDataSet.Statement.GetChanges();

                statementTableAdapter.Update(statementDataSet.Statement);

                // Focus and selection are saved before the refill. Focus is restored by handle, so
                // it lands at the same position even if the rows there changed.
                int rowHandle = vwStatement.FocusedRowHandle;
                selectedRows = vwStatement.GetSelectedRows();
                selectionCleared = false;

                // Reloading only unposted rows is what removes posted rows from the grid after
                // ArchiveBatch.
                statementTableAdapter.FillByPosted(statementDataSet.Statement, false);
                if (rowHandle >= 0) vwStatement.FocusedRowHandle = rowHandle;

                isDirty = false;
                updateToolbar();
            }
            catch (Exception ex)
            {
                throw new ImportUtilException("An error occurred while attempting to save changes to the batch: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the focused row with the rows returned by the split dialog.
        /// </summary>
        private void splitTransaction()
        {
            try
            {
                vwStatement.PostEditor();
                vwStatement.UpdateCurrentRow();

                StatementDataSet.StatementRow row = (StatementDataSet.StatementRow)vwStatement.GetDataRow(vwStatement.FocusedRowHandle);
                // Splitting needs an account; the error is shown on the row and the editor is
                // refreshed so the error appears straight away.
                if (string.IsNullOrWhiteSpace(row.Account))
                {
                    row.SetColumnError(statementDataSet.Statement.AccountColumn, "Account must be specified before splitting");
                    vwStatement.RefreshEditor(true);
                    return;
                }

                // A row with both Extra1 and Extra2 set prompts a warning, and No stops the split.
                if (row.Extra1.Length > 0 && row.Extra2.Length > 0)
                    if (MessageBox.Show("This transaction is linked to multiple documents." + 
                        "\r\nIf this transaction is split, the automatic open item allocation will not occur." +
                        "\r\n\r\nWould you like to continue?", "Split Transaction", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
                
                SplitDialog splitDialog = new SplitDialog();
                splitDialog.Util = Util;
                splitDialog.PushTransaction(row);

                if (splitDialog.ShowDialog() == DialogResult.OK)
                {
                    StatementDataSet.StatementDataTable popTransactions = splitDialog.PopTransactions();
                    // The original row is deleted before its parts are added, so the total is
                    // carried only by the split rows.
                    vwStatement.DeleteRow(vwStatement.FocusedRowHandle);
                    foreach (DataRow tran in popTransactions.Select(string.Empty, "ID desc", DataViewRowState.CurrentRows))
                    {
                        StatementDataSet.StatementRow newRow = statementDataSet.Statement.NewStatementRow();
                        // Columns are copied by index, which relies on the dialog's table having
                        // the same layout as Statement. Auto-increment columns are skipped so each
                        // part gets a new ID.
                        for (int i = 0; i < newRow.ItemArray.Length; i++)
                        {
                            if (!statementDataSet.Statement.Columns[i].AutoIncrement)
                            {
                                newRow.SetField(statementDataSet.Statement.Columns[i], tran.ItemArray[i]);
                            }
                        }

                        // Document links and mapping data are cleared on every part, matching the
                        // warning that allocation will not happen after a split.
                        newRow.Extra1 = "";
                        newRow.Extra2 = "";
                        newRow.Extra3 = "";
                        newRow.TransactionType = "";
                        newRow.NorsaToLedgerAccount = "";

                        statementDataSet.Statement.AddStatementRow(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Checks every row in the elected batch and marks each problem on the row itself. The loop
        /// does not stop at the first error, so all invalid rows get marked; it returns false if
        /// any did.
        /// </summary>
        private bool validateSubmit()
        {
            bool valid = true;
            foreach (StatementDataSet.StatementRow tran in statementDataSet.Statement)
            {
                if (Util.ElectedBatch == CashBookBatch.Collective || Util.ElectedBatch == (CashBookBatch)tran.Batch)
                {
                    // The permitted range is minDate to maxDate, as set from the period list in
                    // ShowPreview.
                    if (!isDateInPeriodRange(tran.Date))
                    {
                        tran.SetColumnError(statementDataSet.Statement.DateColumn, string.Format("Date is outside the permitted range ({0:d} - {1:d})", minDate, maxDate));
                        valid = false;
                    }

                    if (string.IsNullOrWhiteSpace(tran.Account))
                    {
                        tran.SetColumnError(statementDataSet.Statement.AccountColumn, "An account is required");
                        valid = false;
                    }
                    else if ((tran.Module == (int)CashBookTransactionAccountModule.GL && GLAccountList.Where(a => a.Code == tran.Account.ToUpper()).Count() == 0)
                        || (tran.Module == (int)CashBookTransactionAccountModule.Customers && CustomerList.Where(a => a.Code == tran.Account.ToUpper()).Count() == 0)
                        || (tran.Module == (int)CashBookTransactionAccountModule.Suppliers && SupplierList.Where(a => a.Code == tran.Account.ToUpper()).Count() == 0))
                    {
                        tran.SetColumnError(statementDataSet.Statement.AccountColumn, "Account not found.");
                        valid = false;
                    }
                    else if (tran.Module == (int)CashBookTransactionAccountModule.GL && Util.GetGLAccountHasSubAccounts(tran.Account))
                    {
                        tran.SetColumnError(statementDataSet.Statement.AccountColumn, "This account has sub-accounts");
                        valid = false;
                    }
                }
            }
            return valid;
        }    
        
        /// <summary>
        /// Shows the format and file picker with only the formats that support the current country
        /// code, sorted. Returns true whenever the dialog closes with OK, even if no format was
        /// selected.
        /// </summary>
        public bool BrowseStatement()
        {
            Guid importProvider = new Guid("FDD3A680-2CBD-4610-99A0-2A89B1F21FD9");

            StatementBrowser browser = new StatementBrowser();
            browser.Util = Util;

            List<BankStatementFormat> iformats = importer.GetImportProviderFormats();
            foreach (BankStatementFormat format in iformats)
            {
                if (format.CountryCodeSupported(Util.CountryCode))
                {
                    browser.ImportFormats.Add(format);
                }
            }
            browser.ImportFormats.Sort();

            if (browser.ShowDialog() == DialogResult.OK)
            {
                if (browser.SelectedFormat != null)
                {
                    // The two feed formats set only ImportFormat. StatementFile keeps its earlier
                    // value, which still has to be non-blank to pass the check in
                    // GetCashBookDataFromFile.
                    if (browser.SelectedFormat.Title == "(Bank Feeds)" || browser.SelectedFormat.Title == "(Netcash Feeds)")
                    {
                        ImportFormat = browser.SelectedFormat;
                    }
                    else
                    {
                        StatementFile = browser.SelectedFile;
                        ImportFormat = browser.SelectedFormat;
                    }
                }

                return true;
            }
            else return false;
        }

        /// <summary>
        /// Checks that a file and a format have been chosen, then passes them to the overload that
        /// reads the statement.
        /// </summary>
        public void GetCashBookDataFromFile()
        {
            if (string.IsNullOrWhiteSpace(StatementFile)) throw new ImportUtilException("No import file specified.");
            if (ImportFormat == null) throw new ImportUtilException("No import format specified.");

            GetCashBookDataFromFile(StatementFile, ImportFormat);
        }
    }
}
