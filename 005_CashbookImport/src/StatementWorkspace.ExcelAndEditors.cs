/*
 * Exports statement rows to an Excel workbook, imports them back, and handles the statement grid's
 * context menu, toolbar toggles, group drawing and cell editors. Export writes an embedded
 * template workbook to disk, then inserts the chosen batch's rows into Sheet1 through a Jet OLE DB
 * connection. Import lets the user pick a workbook and sheet, reads the whole sheet into a
 * DataTable and passes it to mergeExcelTable. That method turns each sheet line into a statement
 * row, choosing batch, debit and credit from the Amount, Batch and module columns, and gathers
 * rejected lines into one warning. Editor handlers match the account lookup list, the tax editor's
 * read-only state and the account and project labels to the focused row's module.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;


namespace CashbookImport
{
    public partial class StatementWorkspace : Controls.BaseForm
    {

        #region Statement DataGrid Methods (Events)
        /// <summary>
        /// Shared handler for the export-all button and the per-batch export items; the sender
        /// decides both what happens and which batch is exported.
        /// </summary>
        private void excelExport_Click(object sender, EventArgs e)
        {
            // Clicking the export-all button itself opens or closes its drop-down instead of
            // exporting; hideExportDropDown remembers which of the two the next click should do.
            if (sender == btnExcelExportAll)
            {
                if (hideExportDropDown)
                {
                    btnExcelExportAll.HideDropDown();
                    hideExportDropDown = false;
                }
                else
                {
                    btnExcelExportAll.ShowDropDown();
                    hideExportDropDown = true;
                }
            }
            else
            {
                try
                {
                    // Offers .xls only, because the export writes a Jet "Excel 8.0" workbook.
                    SaveFileDialog SFD = new SaveFileDialog();
                    SFD.Filter = String.Format("Microsoft Excel Workbooks ({0})|{0}", "*.xls");
                    SFD.RestoreDirectory = true;
                    if (SFD.ShowDialog(this) == DialogResult.OK)
                    {
                        // exportExcelFile creates the file with FileMode.CreateNew, which throws
                        // if the file exists, so a file the user chose to overwrite is deleted
                        // first.
                        if (File.Exists(SFD.FileName)) File.Delete(SFD.FileName);
                        // Collective, meaning every row whatever its batch, is the default; only
                        // the payments and receipts items narrow it.
                        Enumerations.CashBookBatch batch = CashbookImport.Enumerations.CashBookBatch.Collective;

                        if (sender == btnExcelExportPayments) batch = CashbookImport.Enumerations.CashBookBatch.Payments;
                        else if (sender == btnExcelExportReceipts) batch = CashbookImport.Enumerations.CashBookBatch.Receipts;

                        this.exportExcelFile(SFD.FileName, batch);
                    }

                    // Runs after the dialog whether it was accepted or cancelled; the drop-down
                    // flag is reset so the next click on the export-all button opens the drop-down
                    // again.
                    bringToFront(this.Text);
                    hideExportDropDown = false;
                }
                catch (Exception ex)
                {
                    // Errors from the file dialog, the delete or exportExcelFile all end here, so
                    // a failed export shows a message and never reaches the success prompt.
                    MessageBox.Show("An error occurred while exporting: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Builds the grid's context menu from the focused column, the selection count and the
        /// active tab each time the menu opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //prevent context menu from being opened if grid has no rows
            if (vwStatement.RowCount == 0)
            {
                // Cancelling the opening event stops the menu from appearing at all.
                e.Cancel = true;
                return;
            }

            // The reference column is the only one whose fill-down text mentions an increment; the
            // column object is formatted into the menu text.
            if (vwStatement.FocusedColumn == colReference1)
                fillToolStripMenuItem.Text = String.Format("Fill Down {0} (Increment)", vwStatement.FocusedColumn);
            else fillToolStripMenuItem.Text = String.Format("Fill Down {0}", vwStatement.FocusedColumn);

            // Fill down is offered only for editable columns, and never for the date, period,
            // module or tax-rate columns, even when those are editable.
            bool fillColumnVisible = vwStatement.FocusedColumn.OptionsColumn.AllowEdit
                                && vwStatement.FocusedColumn != colDate1
                                && vwStatement.FocusedColumn != colPeriod
                                && vwStatement.FocusedColumn != colModule1
                                && vwStatement.FocusedColumn != colTaxRate1;
            // hide/show fill down rows option
            fillToolStripMenuItem.Visible = fillColumnVisible;

            // With no selected rows the delete item stays visible but disabled.
            deleteRowToolStripMenuItem.Enabled = vwStatement.SelectedRowsCount > 0;
            // The clear-values caption is set only when the selection count is not one, so with a
            // single selected row it keeps its previous text.
            if (vwStatement.SelectedRowsCount == 1)
            {
                deleteRowToolStripMenuItem.Text = "Delete Current Row";
            }
            else
            {
                deleteRowToolStripMenuItem.Text = String.Format("Delete Selected Rows ({0})", vwStatement.SelectedRowsCount);
                clearSelectedValuesToolStripMenuItem.Text = String.Format("Clear Selected {0} Values", vwStatement.FocusedColumn);
            }

            // Move is shown only on the receipts or payments tab and always points to the opposite
            // batch; on any other tab it is hidden.
            moveToToolStripMenuItem.Visible = true;

            if (tabDebitsCredits.SelectedTab == tabReceipts)
            {
                moveToToolStripMenuItem.Text = "Move to Payments";
            }
            else if (tabDebitsCredits.SelectedTab == tabPayments)
            {
                moveToToolStripMenuItem.Text = "Move to Receipts";
            }
            else
            {
                moveToToolStripMenuItem.Visible = false;
            }

        }

        /// <summary>
        /// Toggles the button's checked state and passes the new state to SingleViewMode.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            toolStripButton4.Checked = !toolStripButton4.Checked;
            SingleViewMode = toolStripButton4.Checked;
        }

        /// <summary>
        /// Shows or hides the history panel and its splitter together; the statement grid drops its
        /// column headers while the history panel is visible.
        /// </summary>
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            toolStripButton1.Checked = !toolStripButton1.Checked;
            pnlHist.Visible = splitterControl1.Visible = toolStripButton1.Checked;
            vwStatement.OptionsView.ShowColumnHeaders = !pnlHist.Visible;
            // Columns are cloned only when history view is switched on; switching it off leaves
            // the history columns as they are.
            if (toolStripButton1.Checked) //enable history view mode
                cloneColumns();
        }

        /// <summary>
        /// Rebuilds the history columns on request.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            cloneColumns();
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Collapses each run of two or more whitespace characters into a single space, trims, then
        /// cuts to the ledger description column's MaxLength. Example: "  RENT   MARCH  " becomes
        /// "RENT MARCH". A single tab between words is left as a tab, since only runs of two or
        /// more are replaced.
        /// </summary>
        private string cleanDescription(string input)
        {
            string result;
            result = Regex.Replace(input, @"\s{2,}", " ").Trim();
            if (result.Length > statementDataSet.Statement.LedgerDescriptionColumn.MaxLength)
                result = result.Substring(0, statementDataSet.Statement.LedgerDescriptionColumn.MaxLength);
            return result;
        }

        /// <summary>
        /// Both ends are inclusive: a date equal to minDate or maxDate counts as inside the range.
        /// </summary>
        private bool isDateInPeriodRange(DateTime date)
        {
            return (date >= minDate && date <= maxDate);
        }

       
        /// <summary>
        /// Linear search over the view's columns by field name; returns the first match, or null
        /// when no column has that field.
        /// </summary>
        private GridColumn colByField(GridView view, string fieldName)
        {
            foreach (GridColumn col in view.Columns)
            {
                if (col.FieldName == fieldName) return col;
            }
            return null;
        }

        /// <summary>
        /// Joins the items with the separator, skipping blank ones after the first. Example:
        /// combine(", ", "A", " ", "B") gives "A, B". The first item is always appended, even when
        /// blank; while the builder is still empty a later item is appended without checking it or
        /// adding a separator, so combine("-", "", "X", "Y") gives "X-Y".
        /// </summary>
        private string combine(string separator, params string[] args)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < args.Length; i++)
            {
                // The separator is added only when something is already in the builder, so a blank
                // leading item never leaves a leading separator.
                if ((i > 0) && (sb.Length > 0))
                {
                    // skip blank items
                    if (String.IsNullOrWhiteSpace(args[i])) continue;
                    sb.Append(separator);
                }
                sb.Append(args[i]);
            }
            return sb.ToString();
        }


        /// <summary>
        /// Maps a date to its period code. Dates before the first period's start or after the last
        /// period's end return "99". Otherwise the first period whose EndDate is on or after the
        /// date wins, so the lookup relies on Util.Periods being non-empty and ordered by date.
        /// </summary>
        private string lookupPeriod(DateTime dateTime)
        {
            if ((dateTime < Util.Periods[0].StartDate) || (dateTime > Util.Periods[Util.Periods.Count - 1].EndDate))
                return "99";
            else
            {
                foreach (Period period in Util.Periods)
                {
                    // Because the list is walked in order, a date between one period's end and the
                    // next period's start still maps to the later period.
                    if (dateTime <= period.EndDate) return period.Code;
                }
                return Util.Periods[Util.Periods.Count - 1].Code;
            }
        }


        #endregion

        #region Excel Methods
        /// <summary>
        /// Writes the embedded template workbook to fileName, then inserts one sheet row per
        /// statement row in the requested batch (all rows for Collective). Exceptions propagate to
        /// the caller after the connection is closed, so the success prompt appears only when every
        /// insert succeeded.
        /// </summary>
        private void exportExcelFile(string fileName, CashbookImport.Enumerations.CashBookBatch batch)
        {
            OleDbConnection conn = null;
            try
            {
                //save template file as new file
                using (FileStream fStream = new FileStream(fileName, FileMode.CreateNew))
                {
                    // The template bytes give the new workbook its Sheet1 layout and headers; the
                    // INSERT below relies on those header names.
                    fStream.Write(Properties.Resources.StatementTemplateV2, 0,
                        Properties.Resources.StatementTemplateV2.Length);
                }

                //establish and open a connection to the database
                conn = new OleDbConnection(String.Format(@"provider=Microsoft.Jet.OLEDB.4.0;
                            Data Source='{0}';
                            Extended Properties='Excel 8.0;HDR=YES;IMEX=0'", Util.EscapeConnectionString(fileName)));
                // HDR=YES makes the first sheet row the column names used in the INSERT, and
                // IMEX=0 opens the sheet for writing.
                conn.Open();

                //create insert command
                OleDbCommand insCmd = conn.CreateCommand();
                // OLE DB uses positional "?" parameters, so the order of the AddWithValue calls
                // below must match this column list; the parameter names are only labels.
                insCmd.CommandText = "INSERT INTO [Sheet1$] ([Row], [Batch], [Date], [Statement Description], " +
                " GCS, Account, [Ledger Description], [Reference], " +
                " TaxType, Project, Amount) VALUES (?,?,?,?,?,?,?,?,?,?,?) ";

                // Sorting the binding source also reorders the grid by row number. The array
                // itself comes from the Select call, which keeps only current rows, so deleted
                // rows are not exported.
                statementBindingSource.Sort = "RowNumber";
                StatementDataSet.StatementRow[] rows = (StatementDataSet.StatementRow[])
                    statementDataSet.Statement.Select(string.Empty, "RowNumber", DataViewRowState.CurrentRows);

                foreach (StatementDataSet.StatementRow row in rows)
                {
                    // Batch values are compared as integers, so a row is exported when its Batch
                    // equals the enum value of the requested batch.
                    if (batch == CashbookImport.Enumerations.CashBookBatch.Collective || (int)row.Batch == (int)batch)
                    {
                        // One command object is reused for every row, so parameters from the
                        // previous row are removed first.
                        insCmd.Parameters.Clear();
                        insCmd.Parameters.AddWithValue("Row", row.RowNumber);

                        // A batch value of 2 is written as "R"; every other value, including
                        // unexpected ones, is written as "P". mergeExcelTable reads the same
                        // letters back.
                        insCmd.Parameters.AddWithValue("Batch",
                            row.Batch == 2 ? "R" : "P");
                        insCmd.Parameters.AddWithValue("Date", row.Date);
                        insCmd.Parameters.AddWithValue("Statement Description", row.Description);
                        // The module number is turned back into the code that import reads from
                        // the GCS column.
                        insCmd.Parameters.AddWithValue("GCS",
                            (Util.GetModuleCode((CashbookImport.Enumerations.CashBookTransactionAccountModule)row.Module)));
                        insCmd.Parameters.AddWithValue("Account", row.Account);
                        insCmd.Parameters.AddWithValue("Ledger Description", row.LedgerDescription);
                        insCmd.Parameters.AddWithValue("Reference", row.Reference);
                        insCmd.Parameters.AddWithValue("TaxType", row.TaxRate);
                        insCmd.Parameters.AddWithValue("Project", row.Project);
                        // A single signed amount is written: a payment with Credit 40 and Debit 0
                        // is exported as -40, and a receipt with Debit 25 as 25.
                        insCmd.Parameters.AddWithValue("Amount", (row.Debit - row.Credit));

                        // Each insert adds a new line to the sheet.
                        insCmd.ExecuteNonQuery();
                    }
                }

                //set format template to nulls
                insCmd.CommandText = "UPDATE [Sheet1$] SET [Ledger Description] = '', " +
                    "[Amount] = 0 WHERE [Ledger Description] = '[[Format Template]]'";
                // The same command object is reused with a new statement that blanks the ledger
                // description and zeroes the amount of the template row marked '[[Format
                // Template]]'; the command has no "?" placeholders, so the parameters left from
                // the last row do not matter.
                insCmd.ExecuteNonQuery();
            }
            finally
            {
                // Runs on success and on failure; conn stays null when the template file could not
                // be written.
                if (conn != null) conn.Close();
            }

            //query user if they want to preview excel file
            if (MessageBox.Show("Data exported successfully.  Would you like to view the exported file?",
                "Export Successful", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                // Opens the exported file with whatever program the system associates with it.
                Process.Start(fileName);
            }
        }

        /// <summary>
        /// Asks for a workbook, asks the user to confirm the import, chooses a sheet and hands the
        /// sheet's data to mergeExcelTable. Cancelling either dialog, or declining the
        /// confirmation, returns without changing the statement.
        /// </summary>
        private void importExcelFile(Enumerations.CashBookBatch batch)
        {
            try
            {
                string fileName;

                OpenFileDialog OFD = new OpenFileDialog();
                OFD.Filter = String.Format("Microsoft Excel Workbooks ({0})|{0}", "*.xls");
                OFD.RestoreDirectory = true;
                // The dialog is owned by the statement grid rather than the form.
                if (OFD.ShowDialog(grdStatement) == DialogResult.OK)
                {
                    fileName = OFD.FileName;
                }
                else return;

                // Confirmation is asked only after a file was picked, and before the workbook is
                // opened.
                if (!this.confirmImport(batch))
                {
                    return;
                }

                // IMEX=1 makes Jet read columns of mixed type as text, so every cell can be
                // handled with ToString and parsed below.
                OleDbConnection conn = new OleDbConnection(String.Format(@"provider=Microsoft.Jet.OLEDB.4.0;
                Data Source='{0}';
                Extended Properties='Excel 8.0;HDR=YES;IMEX=1';",
                    Util.EscapeConnectionString(fileName)));

                try
                {
                    conn.Open();
                    string tableName = String.Empty;
                    // get list of sheets (tables) in spreadsheet
                    DataTable tablesSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    if (tablesSchema.Rows.Count == 0)
                    {
                        // Thrown inside the try, so the connection is closed and the message
                        // reaches the outer catch.
                        throw new Exceptions.ImportUtilException("The selected workbook does not appear to contain any sheets.");
                    }
                    else if (tablesSchema.Rows.Count > 1)
                    {
                        // show sheet selection dialog
                        WorksheetSelectionDialog SSD = new WorksheetSelectionDialog();
                        // The user is asked to choose only when the workbook has more than one
                        // table.
                        for (int i = 0; i < tablesSchema.Rows.Count; i++)
                        {
                            SSD.listBox1.Items.Add(tablesSchema.Rows[i]["TABLE_NAME"]);
                        }
                        if (SSD.ShowDialog() == DialogResult.OK)
                        {
                            tableName = SSD.listBox1.SelectedItem.ToString();
                        }
                        else
                        {
                            // Returning here still runs the finally block and closes the
                            // connection.
                            return;
                        }
                    }
                    else
                    {
                        // A single table is used without asking.
                        tableName = tablesSchema.Rows[0]["TABLE_NAME"].ToString();
                    }
                    
                    // read in all data
                    OleDbDataAdapter adpt = new OleDbDataAdapter(
                        string.Format("select * from [{0}]", tableName), conn);
                    System.Data.DataTable tbl = new System.Data.DataTable();
                    // The whole sheet is loaded into memory before any statement rows are created,
                    // so the connection is no longer needed by the merge.
                    adpt.Fill(tbl);

                    //display and merge data
                    this.mergeExcelTable(tbl, batch);
                }
                finally
                {
                    // The merge has already run at this point, so the connection stays open until
                    // mergeExcelTable returns.
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialogs, opening the workbook or reading the sheet are shown
                // here; errors raised while merging rows are caught inside mergeExcelTable.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Converts each sheet line into a statement row and adds it to the dataset. Columns are
        /// optional and looked up by name, so both the current layout and the older one without
        /// Batch can be read. Lines with a bad or missing batch flag are skipped and listed, while
        /// valid lines are still added. Any other error stops the loop; rows already added stay in
        /// the dataset and the message gives the line counter x.
        /// </summary>
        private void mergeExcelTable(System.Data.DataTable tbl, CashbookImport.Enumerations.CashBookBatch batch)
        {
            List<string> invalidRows = new List<string>();
            // Line counter used in messages. It starts counting at the first line with a ledger
            // description; after that every line is counted, including lines without an amount.
            int x = 0;
            // Holds the last Batch value read, so the mismatch message near the end can quote it.
            string currentBatch = string.Empty;

            bool hasBatchColumn = false;
            bool anyValidBatchFlags = false;

            try
            {
                hasBatchColumn = tbl.Columns.Contains("Batch");
                if (hasBatchColumn)
                {
                    // Pre-scan: true when any line has a non-empty Batch value, valid or not.
                    // Blank-batch lines are then rejected even if they come before the first
                    // flagged line.
                    anyValidBatchFlags = tbl.Select(@"Batch <> ''").Length > 0;
                }
                // A collective import without a Batch column relies only on the sign of Amount and
                // the module to pick each row's batch, so the user is warned first.
                if (batch == CashbookImport.Enumerations.CashBookBatch.Collective && !hasBatchColumn)
                {
                    MessageBox.Show("Warning: A Batch column was not present in the import file as the export file was generated in the old layout. Transactions will be assigned " +
                    "to a Payment batch or Receipt batch according to their values.", "File Import",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                foreach (DataRow row in tbl.Rows)
                {
                    // find ledger description column

                    var ledgerDescColumn = "Description";
                    if (tbl.Columns.Contains("Ledger Description"))
                        ledgerDescColumn = "Ledger Description";

                    // check for empty rows
                    if ((x != 0) || (row[ledgerDescColumn] != DBNull.Value))
                    {
                        x++;

                        //proceed if a valid amount exists
                        if (row["Amount"] != DBNull.Value)
                        {
                            StatementDataSet.StatementRow stdRow = statementDataSet.Statement.NewStatementRow();
                            // Every imported row belongs to the form's current batch ID.
                            stdRow.BatchID = this.BatchID;

                            // Row and Date are parsed from text, so a value that does not parse
                            // ends up in the catch block and stops the import.
                            if (tbl.Columns.Contains("Row")) stdRow.RowNumber = int.Parse(row["Row"].ToString());

                            if (tbl.Columns.Contains("Date")) stdRow.Date = DateTime.Parse(row["Date"].ToString());

                            if (tbl.Columns.Contains("Statement Description"))
                            {
                                string description = row["Statement Description"].ToString();
                                // Truncated to the column's MaxLength; shorter text is kept whole.
                                stdRow.Description =
                                    description.Substring(0, Math.Min(statementDataSet.Statement.DescriptionColumn.MaxLength,
                                                                      description.Length));
                            }
                            else stdRow.Description = "";

                            if (tbl.Columns.Contains(ledgerDescColumn))
                            {
                                string ledgerDescription = row[ledgerDescColumn].ToString();
                                stdRow.LedgerDescription =
                                    ledgerDescription.Substring(0,
                                    Math.Min(statementDataSet.Statement.LedgerDescriptionColumn.MaxLength, ledgerDescription.Length));
                            }

                            // GCS is read after Type, so when both columns exist GCS wins.
                            if (tbl.Columns.Contains("Type")) stdRow.Module = (int)Util.GetCodeModule(row["Type"].ToString());

                            if (tbl.Columns.Contains("GCS")) stdRow.Module = (int)Util.GetCodeModule(row["GCS"].ToString());

                            // A module of -1 from the lookup leaves Account unset and is then
                            // replaced by 0.
                            if (tbl.Columns.Contains("Account") && stdRow.Module != -1)
                                stdRow.Account = row["Account"].ToString();

                            if (stdRow.Module == -1) stdRow.Module = 0;

                            if (tbl.Columns.Contains("Reference")) stdRow.Reference = row["Reference"].ToString();

                            // Extra1 to Extra3, TransactionType and NorsaToLedgerAccount default
                            // to empty strings when their columns are absent.
                            if (tbl.Columns.Contains("Extra1")) stdRow.Extra1 = row["Extra1"].ToString(); else stdRow.Extra1 = "";
                            if (tbl.Columns.Contains("Extra2")) stdRow.Extra2 = row["Extra2"].ToString(); else stdRow.Extra2 = "";
                            if (tbl.Columns.Contains("Extra3")) stdRow.Extra3 = row["Extra3"].ToString(); else stdRow.Extra3 = "";
                            if (tbl.Columns.Contains("TransactionType")) stdRow.TransactionType = row["TransactionType"].ToString(); else stdRow.TransactionType = "";
                            if (tbl.Columns.Contains("NorsaToLedgerAccount")) stdRow.NorsaToLedgerAccount = row["NorsaToLedgerAccount"].ToString(); else stdRow.NorsaToLedgerAccount = "";

                            // Starts as the requested batch and is replaced by the line's own flag
                            // or, for Collective, by the amount rules below.
                            CashbookImport.Enumerations.CashBookBatch rowBatch = batch;
                            if (tbl.Columns.Contains("Batch"))
                            {
                                // Comparison ignores case, so "p" and "r" are accepted.
                                currentBatch = row["Batch"].ToString().ToUpper();
                                if (currentBatch == "P")
                                {
                                    rowBatch = CashbookImport.Enumerations.CashBookBatch.Payments;
                                    anyValidBatchFlags = true;
                                }
                                else if (currentBatch == "R")
                                {
                                    rowBatch = CashbookImport.Enumerations.CashBookBatch.Receipts;
                                    anyValidBatchFlags = true;
                                }
                                else
                                {
                                    // A non-blank value other than P or R is rejected, with the
                                    // value quoted in the message.
                                    if (!String.IsNullOrWhiteSpace(currentBatch))
                                    {
                                        invalidRows.Add(String.Format("Line {0:D2}: {1} ('{2}')", x,
                                            "Line contains invalid data in the Batch column", currentBatch));
                                        continue;
                                    }
                                    else if (anyValidBatchFlags)
                                    {
                                        invalidRows.Add(String.Format("Line {0:D2}: {1}", x, "Line contains no data in the Batch column"));
                                        continue;
                                    }
                                }
                            }
                            if (tbl.Columns.Contains("Amount"))
                            {
                                // Parsed from the cell's text; a non-numeric amount aborts the
                                // import through the catch block.
                                double amt = double.Parse(row["Amount"].ToString());
                                switch (rowBatch)
                                {
                                    // Only reached for a collective import whose line had no valid
                                    // flag. The sign of the amount and the module pick debit or
                                    // credit and the batch. Examples: -50 for a supplier gives
                                    // Debit -50 in Receipts; -50 for any other module gives Credit
                                    // 50 in Payments; 30 for a customer gives Credit -30 in
                                    // Payments; 30 for any other module gives Debit 30 in
                                    // Receipts.
                                    case CashbookImport.Enumerations.CashBookBatch.Collective:
                                        if (amt < 0)
                                        {
                                            if ((int)stdRow.Module == (int)CashbookImport.Enumerations.CashBookTransactionAccountModule.Suppliers)
                                            {
                                                stdRow.Debit = amt;
                                                stdRow.Credit = 0;
                                                rowBatch = CashbookImport.Enumerations.CashBookBatch.Receipts;
                                            }
                                            else
                                            {
                                                stdRow.Debit = 0;
                                                stdRow.Credit = -amt;
                                                rowBatch = CashbookImport.Enumerations.CashBookBatch.Payments;
                                            }
                                        }
                                        else
                                        {
                                            if ((int)stdRow.Module == (int)CashbookImport.Enumerations.CashBookTransactionAccountModule.Customers)
                                            {
                                                stdRow.Credit = -amt;
                                                stdRow.Debit = 0;
                                                rowBatch = CashbookImport.Enumerations.CashBookBatch.Payments;
                                            }
                                            else
                                            {
                                                stdRow.Credit = 0;
                                                stdRow.Debit = amt;
                                                rowBatch = CashbookImport.Enumerations.CashBookBatch.Receipts;
                                            }
                                        }
                                        break;
                                    case CashbookImport.Enumerations.CashBookBatch.Payments:
                                        // Old-layout files with no Batch column may hold payments
                                        // as positive numbers, so these are negated first. Without
                                        // a Batch column, 40 becomes -40 and gives Credit 40. When
                                        // a Batch column exists the sign is kept, and 40 gives
                                        // Credit -40.
                                        if (amt > 0 && !hasBatchColumn) { amt = -amt; }
                                        stdRow.Credit = -amt;
                                        stdRow.Debit = 0;
                                        break;
                                    case CashbookImport.Enumerations.CashBookBatch.Receipts:
                                        // Receipts keep the amount as it is, as a debit.
                                        stdRow.Debit = amt;
                                        stdRow.Credit = 0;
                                        break;
                                }
                            }

                            // A collective import keeps the batch worked out per line; a
                            // single-batch import always stores the requested batch.
                            if (batch == CashbookImport.Enumerations.CashBookBatch.Collective)
                                stdRow.Batch = (int)rowBatch;
                            else
                                stdRow.Batch = (int)batch;

                            stdRow.Posted = false;

                            if (tbl.Columns.Contains("Project")) stdRow.Project = row["Project"].ToString();
                            // CostCode is read after Project, so it overrides Project when both
                            // columns exist.
                            if (tbl.Columns.Contains("CostCode")) stdRow.Project = row["CostCode"].ToString();

                            if (tbl.Columns.Contains("TaxType"))
                            {
                                // The sheet's tax type is used only when it is not overridden
                                // below, or when the account is blank.
                                stdRow.TaxRate = row["TaxType"].ToString();
                                if (!String.IsNullOrWhiteSpace(stdRow.Account))
                                {
                                    // customers and suppliers have a specific tax type
                                    if (stdRow.Module == (int)CashbookImport.Enumerations.CashBookTransactionAccountModule.Customers ||
                                        stdRow.Module == (int)CashbookImport.Enumerations.CashBookTransactionAccountModule.Suppliers)
                                    {
                                        // Customer and supplier lines always get the null tax
                                        // rate.
                                        stdRow.TaxRate = Util.NullTaxRate;
                                    }
                                    // gl accounts have a default tax rate, if it is enforced
                                    else if (Util.GetGLAccountTaxRateEnforced(stdRow.Account))
                                    {
                                        // For a GL account with an enforced rate, that rate is
                                        // used only when the form uses tax; otherwise the null
                                        // rate is used.
                                        if (this.UseTax)
                                        {
                                            stdRow.TaxRate = Util.GetGLAccountTaxRate(stdRow.Account);
                                        }
                                        else
                                        {
                                            stdRow.TaxRate = Util.NullTaxRate;
                                        }
                                    }
                                }
                            }
                            else stdRow.TaxRate = Util.NullTaxRate;

                            // The ID is the current date as yyyyMMdd followed by a new GUID, so
                            // rows imported on the same day share a prefix but remain distinct.
                            stdRow.UniqueID = string.Format("{0}{1}{2}",
                                DateTime.Now.ToString("yyyyMMdd"), Guid.NewGuid().ToString(), "");

                            // In a single-batch import, a line flagged for the other batch is
                            // reported instead of added. Example: importing into Payments, a line
                            // flagged "R" gives rowBatch Receipts and lands in invalidRows.
                            if (batch == CashbookImport.Enumerations.CashBookBatch.Collective || batch == rowBatch){
                                statementDataSet.Statement.AddStatementRow(stdRow);
                            }
                            else
                            {
                                invalidRows.Add(String.Format("Line {0:D2}: {1} ('{2}')", x,
                                                    "Line contains invalid data in the Batch column", currentBatch));
                            }
                        }
                    }
                }
                // Rejected lines are reported once after the loop, so the valid lines stay
                // imported.
                if (invalidRows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // The singular and plural wording is built by hand: one line gives "1 line
                    // contains", two give "2 lines contain".
                    sb.Append(invalidRows.Count);
                    sb.Append(" line");
                    if (invalidRows.Count != 1)
                        sb.Append("s");
                    sb.Append(" contain");
                    if (invalidRows.Count == 1)
                        sb.Append("s");
                    sb.AppendLine(" no or invalid data in the Batch column and cannot be imported.");
                    sb.AppendLine("Only accepted values can be imported:");
                    // Only the flags that make sense for the requested batch are listed as
                    // accepted.
                    if (batch == CashbookImport.Enumerations.CashBookBatch.Collective || batch == CashbookImport.Enumerations.CashBookBatch.Payments)
                        sb.AppendLine("  •  P -  (Payment Batch)");
                    if (batch == CashbookImport.Enumerations.CashBookBatch.Collective || batch == CashbookImport.Enumerations.CashBookBatch.Receipts)
                        sb.AppendLine("  •  R -  (Receipt Batch)");
                    sb.AppendLine("All valid lines have been successfully imported.");
                    // The individual rejected lines are passed separately, one per line, as the
                    // message box's extra text.
                    CustomMessageBox.Show(sb.ToString(), "File Import",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, string.Join(Environment.NewLine, invalidRows));

                }
                else if (hasBatchColumn && !anyValidBatchFlags)
                {
                    string message;
                    if (batch == CashbookImport.Enumerations.CashBookBatch.Collective)
                    {
                        message = "Warning: No data was found in the Batch column.  Transactions were assigned to a Payment batch or Receipt batch according to their values.";
                    }
                    else
                    {
                        message = "Warning: No data was found in the Batch column.  All transactions have been successfully imported.";
                    }
                    CustomMessageBox.Show(message, "File Import",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // x is the counter of the line being processed when the error occurred, formatted
                // with at least two digits.
                CustomMessageBox.Show(string.Format("{0}\n\nLine {1:D2}: {2}. The import was aborted.", "File format is invalid.", x, ex.Message), "File Import",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		#endregion

        #region Grid Drawing Methods
        /// <summary>
        /// Keeps every group open whenever the grid is regrouped.
        /// </summary>
        private void vwStatement_EndGrouping(object sender, EventArgs e)
        {
            this.vwStatement.ExpandAllGroups();
        }

        /// <summary>
        /// Draws group rows without their default decoration: fills the background, then draws only
        /// the group value, inset 20 pixels on each side.
        /// </summary>
        private void vwStatement_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            Rectangle bounds = e.Bounds;
            e.Appearance.FillRectangle(e.Cache, bounds);
            string text = (e.Info as GridGroupRowInfo).EditValue.ToString();
            bounds.Inflate(-20, 0);
            e.Appearance.DrawString(e.Cache, text, bounds);
            // Handled stops the grid from drawing the group row itself over this drawing.
            e.Handled = true;

        }

        #endregion

        //mirroring column orders of vwStatement and vwHist for quick detect of changes
        private void vwStatement_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            // The flag keeps this handler from running again when changing the column stored in
            // Tag raises the same event. Nothing is copied while the history panel is hidden.
            if (!pnlHist.Visible || updatingHistLayout) return;
            updatingHistLayout = true;
            ((GridColumn)e.Column.Tag).Width = e.Column.Width;
            updatingHistLayout = false;
        }

        private void vwStatement_ColumnPositionChanged(object sender, EventArgs e)
        {
            if (!pnlHist.Visible || updatingHistLayout) return;
            updatingHistLayout = true;
            // The sender is taken to be the column that moved, and its Tag column gets the same
            // visible index.
            GridColumn col = sender as GridColumn;
            ((GridColumn)col.Tag).VisibleIndex = col.VisibleIndex;
            updatingHistLayout = false;
        }

        /// <summary>
        /// When the account editor opens, its lookup list is switched to the accounts of the row's
        /// module: GL, customers or suppliers.
        /// </summary>
        private void vwStatement_ShownEditor(object sender, EventArgs e)
        {
            if (vwStatement.FocusedColumn == this.colAccount1 && vwStatement.ActiveEditor is LookUpEdit)
            {
                LookUpEdit luEdit = (LookUpEdit)vwStatement.ActiveEditor;
                DataRow row = (DataRow)vwStatement.GetDataRow(vwStatement.FocusedRowHandle);

                // A null or DBNull module counts as Unknown, which leaves the lookup with no data
                // source.
                object od = row["Module"] ?? DBNull.Value;
                Enumerations.CashBookTransactionAccountModule rowAccountModule =
                    Enumerations.CashBookTransactionAccountModule.Unknown;
                if (od != DBNull.Value)
                {
                    rowAccountModule = (Enumerations.CashBookTransactionAccountModule)od;
                }

                switch (rowAccountModule)
                {
                    case Enumerations.CashBookTransactionAccountModule.GL:
                        luEdit.Properties.DataSource = this.GLAccountList;
                        break;
                    case Enumerations.CashBookTransactionAccountModule.Customers:
                        luEdit.Properties.DataSource = this.CustomerList;
                        break;
                    case Enumerations.CashBookTransactionAccountModule.Suppliers:
                        luEdit.Properties.DataSource = this.SupplierList;
                        break;
                    default:
                        luEdit.Properties.DataSource = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Cancelling a change to null means the date cell cannot be cleared through the editor.
        /// </summary>
        private void repositoryItemDateEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            e.Cancel = (e.NewValue == null);
        }

        /// <summary>
        /// Fills the account and project labels from the focused row, looking up descriptions in
        /// the list that matches the row's module. With no focused row the labels show only their
        /// prefixes.
        /// </summary>
        private void UpdateAccountProjectDescription()
        {
            System.Data.DataRow row = vwStatement.GetFocusedDataRow();
            if (row != null)
            {
                string account = row["Account"].ToString();
                string project = row["Project"].ToString();
                object od = row["Module"];

                // The project description comes from the project lookup editor's data source; it
                // is null when the code is not found.
                var projectDesc = repositoryLookupProject.GetDataSourceRowByKeyValue(project) as Models.DTO.ComStructures.LookupRecord;

                // search in the correct lookup list, use a default/null if the module is set to Unknown or DBNull or other invalid module
                var accountDesc = string.Empty;
                Enumerations.CashBookTransactionAccountModule rowAccountModule =
                    Enumerations.CashBookTransactionAccountModule.Unknown;
                if (od != DBNull.Value)
                {
                    rowAccountModule = (Enumerations.CashBookTransactionAccountModule)od;
                }

                switch (rowAccountModule)
                {
                    case Enumerations.CashBookTransactionAccountModule.GL:
                        // The first entry with a matching code supplies the description; no match
                        // gives null, which shows as "Account: " with nothing after it.
                        accountDesc = GLAccountList.Where(l => l.Code == account).Select(l => l.Description).FirstOrDefault();
                        break;
                    case Enumerations.CashBookTransactionAccountModule.Customers:
                        accountDesc = CustomerList.Where(l => l.Code == account).Select(l => l.Description).FirstOrDefault();
                        break;
                    case Enumerations.CashBookTransactionAccountModule.Suppliers:
                        accountDesc = SupplierList.Where(l => l.Code == account).Select(l => l.Description).FirstOrDefault();
                        break;
                    default:
                        accountDesc = null;
                        break;
                }

                lblAccount.Text = string.Format("Account: {0}", accountDesc);
                lblProject.Text = projectDesc == null ? "Project: " : string.Format("Project: {0}", projectDesc.Description);
            }
            else
            {
                lblAccount.Text = "Account:";
                lblProject.Text = "Project:";
            }
        }

        /// <summary>
        /// Selection changes refresh both the description labels and the toolbar state.
        /// </summary>
        private void vwStatement_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateAccountProjectDescription();
            this.updateToolbar();
        }

        /// <summary>
        /// Shows the raw stored value as text instead of a looked-up description, and an empty
        /// string for null.
        /// </summary>
        private void repositoryLookup_RawCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value == null)
            {
                e.DisplayText = string.Empty;
            }
            else
            {
                e.DisplayText = e.Value.ToString();
            }
        }

        /// <summary>
        /// Makes the tax editor read-only for customer and supplier rows and for GL accounts with
        /// an enforced tax rate. The setting lives on the repository item shared by the column's
        /// cells, so it is worked out again each time the editor is entered.
        /// </summary>
        private void repositoryLookupTax_Enter(object sender, EventArgs e)
        {
            StatementDataSet.StatementRow row = (StatementDataSet.StatementRow)vwStatement.GetDataRow(vwStatement.FocusedRowHandle);
            // A null module counts as Unknown, which never makes the editor read-only by itself.
            Enumerations.CashBookTransactionAccountModule module = row.IsNull("Module")
                ? Enumerations.CashBookTransactionAccountModule.Unknown
                : (Enumerations.CashBookTransactionAccountModule)row.Module;
            
            // The enforced-rate check runs only when Account is not null, so rows without an
            // account can be edited.
            if((module == Enumerations.CashBookTransactionAccountModule.Customers ||
               module == Enumerations.CashBookTransactionAccountModule.Suppliers) ||
               (!row.IsNull("Account") && Util.GetGLAccountTaxRateEnforced(row.Account)))
            {
                this.repositoryLookupTax.ReadOnly = true;
            }
            else
            {
                this.repositoryLookupTax.ReadOnly = false;
            }

        }
    }
}
