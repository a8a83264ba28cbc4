/*
 * Shows the saved match rules in an editable grid and saves them back through the table adapter
 * when the dialog closes with OK. The caller sets Util and then calls LoadData, which binds the
 * lookup editors to Util's lists and fills the MatchRules table. Edits go through
 * MatchRules_ColumnChanged, which keeps module, account, tax rate and effect in step. Closing with
 * OK checks for duplicates and runs validation before Update writes the table. The toolbar copies
 * the rules to and from an Excel 8.0 workbook through the Jet OLE DB provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using CashbookImport.StatementDataSetTableAdapters;
using CashbookImport.Models.DTO.ComStructures;
using Sage.Pastel.Persistence;
using CashbookImport.Exceptions;
using CashbookImport.Enumerations;
using System.Data.OleDb;
using CashbookImport.Properties;
using System.Diagnostics;
using CashbookImport.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace CashbookImport
{
    public partial class RulesWorkspace : CashbookImport.Controls.BaseForm
    {
        public RulesWorkspace()
        {
            // InitializeComponent must run first, because the renderer and the row-style handlers
            // below attach to controls it creates.
            InitializeComponent();
            toolStrip1.Renderer = new ToolStripZalvetixRenderer();
            this.Icon = ImportUtil.AppIcon;
            this.ShowIcon = false;
            this.vwStatement.RowStyle += new RowStyleEventHandler(VwStatement_RowStyle);
            this.vwStatement.RowCellStyle += new RowCellStyleEventHandler(VwStatement_RowCellStyle);
            this.vwStatement.ShowingEditor += VwStatement_ShowingEditor;
        }

        /// <summary>
        /// When false, rules linked to a NorsaTo ledger account are hidden. When true, they are
        /// shown and the first column is renamed.
        /// </summary>
        public RulesWorkspace(bool showNorsaToMapings) : this()
        {
            if (showNorsaToMapings == false)
            {
                this.vwStatement.ActiveFilterString = "[NorsaToLedgerAccount] is null OR [NorsaToLedgerAccount] = ''";
            }
            else
            {
                // Columns[0] is the first column in the collection, the Keywords column, even
                // though it is shown at visible index 1.
                this.vwStatement.Columns[0].Caption = "Transaction Groupings / Search Descriptions";
            } 
        }

        /// <summary>
        /// Keywords stay read-only on NorsaTo rules.
        /// </summary>
        private void VwStatement_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A rule counts as a NorsaTo rule when its NorsaToLedgerAccount cell holds a non-empty
            // value, so on those rows only the Keywords editor is blocked and the other columns
            // stay editable.
            if (vwStatement.FocusedColumn.FieldName == "Keywords" && IsNorsaToRule(vwStatement, vwStatement.FocusedRowHandle))
                e.Cancel = true;
        }
        /// <summary>
        /// Any failure reading the cell counts as "not a NorsaTo rule".
        /// </summary>
        private bool IsNorsaToRule(GridView view, int row)
        {

            try
            {
                // Convert.ToString turns DBNull and null into an empty string, so both count as
                // unlinked.
                if (string.IsNullOrEmpty(Convert.ToString(view.GetRowCellValue(row, "NorsaToLedgerAccount"))))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch { return false; }          
        }

        private void VwStatement_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            // Negative handles are the new-item row and group rows, which have no data row to
            // test.
            if (e.RowHandle >= 0)
            {
                // Checks the display text rather than the raw value, so a value that displays as
                // empty counts as unlinked.
                var category = view.GetRowCellDisplayText(e.RowHandle, view.Columns["NorsaToLedgerAccount"]);
                if (!string.IsNullOrEmpty(category))
                { 
                    // HighPriority lets the white background override the focused and selected row
                    // colours on NorsaTo rows.
                    e.HighPriority = true;
                    e.Appearance.BackColor = Color.White;

                }
            }
        }

        private void VwStatement_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            var category = view.GetRowCellDisplayText(e.RowHandle, view.Columns["NorsaToLedgerAccount"]);
            // Only the Keywords cell of a NorsaTo row is greyed, matching the cells that
            // VwStatement_ShowingEditor keeps read-only.
            if (e.Column.FieldName == "Keywords" && !string.IsNullOrEmpty(category))
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            }
        }

        public ImportUtil Util { get; set; }

        /// <summary>
        /// The effect lookup keeps this same list instance as its DataSource, so refilling it in
        /// LoadData updates what the lookup offers without rebinding.
        /// </summary>
        private List<LookupRecord> TranEffects = new List<Models.DTO.ComStructures.LookupRecord>();

        /// <summary>
        /// Util must be set before this runs, because every lookup source below is read from it.
        /// </summary>
        internal void LoadData()
		{ 
            this.repositoryLookupCashbook.DataSource = this.Util.Cashbooks;
            this.repositoryLookupModule.DataSource = this.Util.Modules;
			this.repositoryLookupTax.DataSource = this.Util.TaxRates;
			this.repositoryLookupProject.DataSource = this.Util.Projects;
			this.repositoryLookupAccount.DataSource = this.Util.GLAccounts;
			this.repositoryLookupPriority.DataSource = this.Util.Priorities;
			this.repositoryLookupEffect.DataSource = this.TranEffects;
            // The grid lookup is bound to the list object held in Util at this moment.
            this.repositoryItemGridLookUpEditAbbreviations.DataSource = AbbreviationList;


            repositoryItemGridLookUpEditAbbreviations.QueryPopUp += repositoryItemGridLookUpEditAbbreviations_QueryPopUp;
            repositoryItemGridLookUpEditAbbreviations.ProcessNewValue += repositoryItemGridLookUpEditAbbreviations_ProcessNewValue;
            repositoryItemGridLookUpEditAbbreviations.CustomDisplayText += repositoryItemGridLookUpEditAbbreviations_CustomDisplayText;
            

            this.TranEffects.Clear();
			// Module changes in MatchRules_ColumnChanged set Effect to 1 or 2, so those IDs must
			// stay in step with the entries here.
			this.TranEffects.Add(new LookupRecord() { ID = 0, Code = "(All)" });
			this.TranEffects.Add(new LookupRecord() { ID = 2, Code = "Receipts" });
			this.TranEffects.Add(new LookupRecord() { ID = 1, Code = "Payments" });
			// The designer sets ClearBeforeFill, so a second call, as after a mapping migration,
			// replaces the loaded rules instead of adding copies.
			this.matchRulesTableAdapter.Fill(this.statementDataSet.MatchRules);


            // The link is hidden only when the migration table has no rows; it never becomes
            // visible again here.
            if(new MappingMigrationTableAdapter().GetData().Rows.Count == 0)
            {
                lnkMigrateMappings.Visible = false;
            }

            this.vwStatement.OptionsMenu.EnableColumnMenu = false;
            vwStatement.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;

            // Without a NorsaTo link, rules that carry a transaction type are hidden. Assigning
            // the filter replaces any filter set by the constructor.
            if (string.IsNullOrEmpty(Util.NorsaToGuid))
            {
                vwStatement.ActiveFilterString = "[TransactionType] is null or [TransactionType] = ''";
            }

        }

        void repositoryItemGridLookUpEditAbbreviations_QueryPopUp(object sender, CancelEventArgs e)
        {
            // With no abbreviations the dropdown is cancelled, so the editor works as a plain text
            // box.
            if (AbbreviationList.Count() == 0)
                e.Cancel = true;
        }

        void repositoryItemGridLookUpEditAbbreviations_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Closing the editor before writing the focused value stores the typed text as given,
            // even though it is not in the abbreviation list.
            vwStatement.HideEditor();
            vwStatement.SetFocusedValue(e.DisplayValue);
        }

        void repositoryItemGridLookUpEditAbbreviations_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // When the typed text is contained in exactly one abbreviation whose description
            // differs from it, the description is shown, and written into the cell being edited.
            // An empty value never matches, and several matches leave the text as typed.
            var value = (e.Value == null ? "" : e.Value.ToString());

            // string.Contains is case-sensitive, so typed text only matches abbreviations with the
            // same case. For example, with abbreviations ABC and ABD, typing AB matches both and
            // stays as typed, while typing BC matches only ABC.
            var found = from a in AbbreviationList where value.Length > 0 && a.Abbreviation.Contains(value) select a;

            if (found.Count() == 1)
            {
                // When the abbreviation and its description differ only in case, the typed text is
                // kept.
                if (found.First().Abbreviation.ToLower() != found.First().Description.ToLower())
                {
                    e.DisplayText = found.First().Description;
                    // Only the editor currently open writes back to the cell, so drawing other
                    // cells never changes their data.
                    if (vwStatement.ActiveEditor != null && sender == vwStatement.ActiveEditor)
                        vwStatement.SetFocusedValue(e.DisplayText);
                }
            }
            else
            {
                e.DisplayText = value;
            }

        }
        
        public int BatchID { get; set; }

        private List<LookupRecord> ModuleList => this.Util.Modules;

        private List<LookupRecord> TaxRateList => this.Util.TaxRates;

        private List<LookupRecord> ProjectList => this.Util.Projects;

        private List<LookupRecord> CustomerList => this.Util.Customers;
		private List<LookupRecord> SupplierList => this.Util.Suppliers;
		private List<GLAccount> GLAccountList => this.Util.GLAccounts;
        private List<LookupRecord> CashbookList => this.Util.Cashbooks;
        private List<AbbreviationRecord> AbbreviationList => this.Util.LedgerAbbreviations;


        internal DataRow FocusedRow { get; set; }

		private void RulesWorkspace_Load(object sender, EventArgs e)
		{
			// Subscribed here rather than in the constructor, so only changes made after the form
			// loads pass through MatchRules_ColumnChanged.
			this.statementDataSet.MatchRules.ColumnChanged += MatchRules_ColumnChanged;
			this.repositoryLookupAccount.ShowFooter = true;
			this.repositoryLookupCashbook.ShowFooter = true;
			this.repositoryLookupEffect.ShowFooter = true;
			this.repositoryLookupModule.ShowFooter = true;
			this.repositoryLookupPriority.ShowFooter = true;
			this.repositoryLookupProject.ShowFooter = true;
			this.repositoryLookupTax.ShowFooter = true;
			this.repositoryItemGridLookUpEditAbbreviations.ShowFooter = true;
		}

		private void MatchRules_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Every assignment to a row column below raises ColumnChanged again, so these branches
			// can run nested inside one another.
			var row = e.Row as StatementDataSet.MatchRulesRow;
			if (e.Column == this.statementDataSet.MatchRules.ModuleColumn)
			{
				// Modules 1 and 2 take the first entry of the tax rate list. Setting Account to an
				// empty string then runs the Account branch, which for module 0 looks up the tax
				// rate of an empty GL account.
				if (row.Module == 1 || row.Module == 2)
				{
					row.TaxRate = this.TaxRateList[0].Code;
				}
				row.Account = string.Empty;


				// Module 1 forces Effect 2 and module 2 forces Effect 1; these are the Receipts
				// and Payments entries in TranEffects. Module 0 keeps whatever Effect was already
				// set.
				if (row.Module == 1)
				{
					row.Effect = 2;
				}
				if (row.Module == 2)
				{
					row.Effect = 1;
				}
			}
            else if (e.Column == this.statementDataSet.MatchRules.AccountColumn)
            {
                // Clears the error flag that validation may have set on this row's account cell.
                row.SetColumnError(this.statementDataSet.MatchRules.AccountColumn, string.Empty);
                if (row.Module == 0)
                {
                    // For module 0 the tax rate follows the chosen GL account's own rate.
                    row.TaxRate = this.Util.GetGLAccountTaxRate(row.Account);
                }
            }
			else if (e.Column == this.statementDataSet.MatchRules.KeywordsColumn)
			{
				// Clears the "Keyword(s) required" error once the keywords change, so the error
				// icon goes away without running validation again.
				row.SetColumnError(this.statementDataSet.MatchRules.KeywordsColumn, string.Empty);
			}
		}

		private void RulesWorkspace_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
                // Both calls push the cell being edited and the current row into the DataTable, so
                // the checks and the save below see the last edit.
                vwStatement.PostEditor();
                vwStatement.UpdateCurrentRow();

				if (this.DialogResult == DialogResult.OK)
				{
					// Duplicates cancel the close before validation runs, so validation errors
					// appear only after the duplicates are resolved.
					if (this.findDuplicates())
					{
						e.Cancel = true;
						return;
					}

					if (!this.validateData())
					{
						e.Cancel = true;
						MessageBox.Show("One or more mappings failed validation.  Please review any indicated errors.", "Records Invalid",
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						// Writes the added, changed and deleted rows through the table adapter
						// only when every row passes validation.
						this.matchRulesTableAdapter.Update(this.statementDataSet.MatchRules);
					}

                    // Runs whether or not the save happened. An empty rule table turns the OK
                    // result into Abort.
                    if(this.statementDataSet.MatchRules.Rows.Count == 0)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    }
                }
                else if (this.DialogResult == DialogResult.Cancel && this.Visible)
				{
					// GetChanges returns null when nothing was added, changed or deleted, so
					// unchanged rules close without a prompt.
					if (this.statementDataSet.MatchRules.GetChanges() != null)
					{
						if (MessageBox.Show("Are you sure you wish to cancel and lose your changes?", "Unsaved Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						{ 
							e.Cancel = true;
						}
					}
				}
			}
			catch (Exception oError)
			{
				// Any exception, including a failed Update, keeps the form open with the rules
				// still unsaved in the DataSet.
				e.Cancel = true;
				MessageBox.Show(oError.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        private bool validateData()
        {
            VistaDBHelper vistaDBHelper = new VistaDBHelper();

            bool rtnVal = true;
            foreach (StatementDataSet.MatchRulesRow row in this.statementDataSet.MatchRules.Rows)
            {
                // Deleted rows are skipped because their current values can no longer be read.
                if (row.RowState != DataRowState.Deleted)
                {
                    // A failing row gets an error on its Keywords cell, and the loop goes on, so
                    // every invalid row is flagged in one pass.
                    if (string.IsNullOrWhiteSpace(row.Keywords))
                    {
                        row.SetColumnError(this.statementDataSet.MatchRules.KeywordsColumn, "Keyword(s) required");
                        rtnVal = false;
                    }

                    // Rows linked to a NorsaTo ledger account are mapped or unmapped in VistaDB as
                    // a side effect. This happens row by row during the check, even if a later row
                    // fails.
                    if (!string.IsNullOrEmpty(row.LedgerDescription.Trim()) && !string.IsNullOrEmpty(row.NorsaToLedgerAccount))
                    {
                        vistaDBHelper.MapLedgerAccount(row.NorsaToLedgerAccount);
                    }
                    else if (string.IsNullOrEmpty(row.LedgerDescription.Trim()) && !string.IsNullOrEmpty(row.NorsaToLedgerAccount))
                    {
                        vistaDBHelper.UnmapLedgerAccount(row.NorsaToLedgerAccount);

                    }


                }
            }

            return rtnVal;
        }

        private bool findDuplicates()
        {
            string repeatedKeys = string.Empty;

            // Rules clash when their keywords match after trimming and upper-casing and they share
            // a CashbookID. For example, "Bank Fee " and "BANK FEE" in one cashbook both become
            // the key BANK FEE. The same keywords in two cashbooks are allowed.
            var repeats =
                from duplicate in this.statementDataSet.MatchRules.Where(duplicate => duplicate.RowState != DataRowState.Deleted)
                group duplicate by new { kw = duplicate.Keywords.Trim().ToUpper(), cb = duplicate.CashbookID } into rep
                where rep.Count() > 1
                select rep.Key;

            foreach (var repeated in repeats)
            {
                if (repeatedKeys.Length > 0)
                {
                    repeatedKeys += ", ";
                }
                // Only the keywords part of each key is listed, upper-cased, so the message can
                // name the same keyword twice when it repeats in two cashbooks.
                repeatedKeys += repeated.kw;
            }

            if (repeatedKeys.Length > 0)
            {
                MessageBox.Show("Duplicate mappings were found: " + repeatedKeys, "Duplicate Mappings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }

            return false;
        }

        private void repositoryPriorityEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Raises or lowers the priority by one on each press, with no range check of its own.
            int pri = Convert.ToInt32(vwStatement.ActiveEditor.EditValue);

            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                vwStatement.ActiveEditor.EditValue = ++pri;
            }
            else
            {
                vwStatement.ActiveEditor.EditValue = --pri;
            }
        }

        private void vwStatement_ShownEditor(object sender, EventArgs e)
        {
            // The account lookup is rebuilt each time the editor opens, because its source depends
            // on the focused row's module.
            if (vwStatement.FocusedColumn == this.colAccount1)
            {
                //show the accounts of the row's module
                if (vwStatement.ActiveEditor is LookUpEdit)
                {
                    LookUpEdit activeEditor = vwStatement.ActiveEditor as LookUpEdit;
                    object mod = vwStatement.GetRowCellValue(vwStatement.FocusedRowHandle, colModule1);
                    CashBookTransactionAccountModule module = CashBookTransactionAccountModule.Unknown;
                    if (mod != null)
                    {
                        // Module is stored as an int and cast to the enum. A null cell stays
                        // Unknown and falls to the default case.
                        module = (CashBookTransactionAccountModule)mod;
                    }

                    switch (module)
                    {
                        case CashBookTransactionAccountModule.GL://gl
                            activeEditor.Properties.DataSource = this.GLAccountList;
                            break;
                        case CashBookTransactionAccountModule.Customers://customer
                            activeEditor.Properties.DataSource = this.CustomerList;
                            break;
                        case CashBookTransactionAccountModule.Suppliers://supplier
                            activeEditor.Properties.DataSource = this.SupplierList;
                            break;

                        default:
                            //no module selected, so no accounts to offer
                            activeEditor.Properties.DataSource = null;
                            break;
                    }
                }
            }
        }

        private void deleteRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only deleting several rows asks for confirmation; a single selected row is deleted
            // at once.
            if (vwStatement.SelectedRowsCount > 1)
            {
                if (MessageBox.Show(string.Format("You are about to delete the selected {0} rows. Continue?", vwStatement.SelectedRowsCount),
                    "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    //abort
                    return;
                }
            }

            this.vwStatement.DeleteSelectedRows();
        }
        
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // With no rows selected the item is disabled, and its text reads "Delete Selected Rows
            // (0)".
            deleteRowToolStripMenuItem.Enabled = (vwStatement.SelectedRowsCount > 0);

            if (vwStatement.SelectedRowsCount == 1)
            {
                deleteRowToolStripMenuItem.Text = "Delete Current Row";
            }
            else
            {
                deleteRowToolStripMenuItem.Text = string.Format("Delete Selected Rows ({0})", vwStatement.SelectedRowsCount);
            }
        }
        
        private void repositoryLookupAccount_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Shows the stored code itself rather than a looked-up entry, so the account still
            // shows when it is missing from the list currently bound to the editor.
            if (e.Value == null)
            {
                e.DisplayText = string.Empty;
            }
            else
            {
                e.DisplayText = e.Value.ToString();
            }
        }

        private void buttonEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // The clear button shows only while the search box has text.
            this.buttonEdit1.Properties.Buttons[0].Visible = this.buttonEdit1.Text.Length > 0;

            // Searches four columns with LIKE '%text%', so a hit anywhere in account, ledger
            // description, project or keywords keeps the row. The filter is set on the binding
            // source, so it also limits what Export writes.
            this.matchRulesBindingSource.Filter = string.Format(@"(Account like '%{0}%'
                OR LedgerDescription like '%{0}%'
                OR Project like '%{0}%'
                OR Keywords like '%{0}%')", escapeFilterValue(this.buttonEdit1.Text));
        }

        private static string escapeFilterValue(string value)
        {
            if (value == null) return string.Empty;

            var escaped = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                // Square brackets make *, %, [ and ] literal in a DataView LIKE pattern, and a
                // quote is doubled to stay inside the string literal. For example, 50% O'Neil
                // becomes 50[%] O''Neil.
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    escaped.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    escaped.Append("''");
                }
                else
                {
                    escaped.Append(ch);
                }
            }
            return escaped.ToString();
        }

        private void buttonEdit1_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clearing the text raises EditValueChanged, which hides the button and rebuilds the
            // filter from the empty text.
            this.buttonEdit1.Text = string.Empty;
        }

        /// <summary>
        /// The tax editor is one repository item shared by all rows, so ReadOnly is worked out
        /// again each time a tax cell is entered.
        /// </summary>
        private void repositoryLookupTax_Enter(object sender, EventArgs e)
        {
            object mod = vwStatement.GetRowCellValue(vwStatement.FocusedRowHandle, colModule1);
            string account = vwStatement.GetRowCellValue(vwStatement.FocusedRowHandle, colAccount1) as string;

            // Without a module or an account there is no rate to choose yet, so the tax cell stays
            // locked.
            if (mod == null || string.IsNullOrWhiteSpace(account))
            {
                this.repositoryLookupTax.ReadOnly = true;
                return;
            }

            CashBookTransactionAccountModule module = (CashBookTransactionAccountModule)mod;

            // Customer and supplier rules and GL accounts with an enforced rate keep the rate that
            // MatchRules_ColumnChanged set.
            if (module == CashBookTransactionAccountModule.Customers || module == CashBookTransactionAccountModule.Suppliers || Util.GetGLAccountTaxRateEnforced(account))
            {
                this.repositoryLookupTax.ReadOnly = true;
            }
            else
            {
                this.repositoryLookupTax.ReadOnly = false;
            }
        }

        private void vwStatement_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Uses the same test as repositoryLookupTax_Enter, so tax cells that will open
            // read-only are drawn grey in advance.
            if (e.Column == colTaxRate1 && e.RowHandle >= 0)
            {
                StatementDataSet.MatchRulesRow row = (StatementDataSet.MatchRulesRow)vwStatement.GetDataRow(e.RowHandle);

                CashBookTransactionAccountModule module = (CashBookTransactionAccountModule)row.Module;
                if (module == CashBookTransactionAccountModule.Customers || module == CashBookTransactionAccountModule.Suppliers || Util.GetGLAccountTaxRateEnforced(row.Account))
                {
                    // The focused row keeps its focus colour instead of the grey.
                    if(vwStatement.FocusedRowHandle != e.RowHandle)
                        e.Appearance.BackColor = Color.WhiteSmoke;
                }
            }
        }

        private void repositoryPriorityEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            int pri = 0;
            // Text that is not a whole number is refused, and so is any number outside 1 to 10.
            if(!int.TryParse(e.NewValue.ToString(), out pri))
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = !(pri >= 1 && pri <= 10);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var migrationForm = new MappingMigration();

            migrationForm.Util = Util;

            // The rules and lookups are reloaded only when the migration dialog returns OK.
            if(migrationForm.ShowDialog() == DialogResult.OK)
            {
                LoadData();
            }
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            try
            {
                var sfd = new SaveFileDialog();
                sfd.Filter = string.Format("Microsoft Excel Workbooks ({0})|{0}", "*.xls");

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The old file is deleted first because exportExcelFile creates the file with
                    // FileMode.CreateNew, which fails when the file already exists.
                    if (File.Exists(sfd.FileName)) File.Delete(sfd.FileName);

                    exportExcelFile(sfd.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred while exporting: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void exportExcelFile(string fileName)
        {
            //make sure we havent lost data
            vwStatement.PostEditor();
            vwStatement.UpdateCurrentRow();

            OleDbConnection myConnection = null;

            try
            {
                // The file starts as a copy of the embedded MappingsTemplate workbook, whose
                // header row supplies the column names the INSERT uses, since HDR=YES reads the
                // first row as headers.
                var fs = new FileStream(fileName, FileMode.CreateNew);
                fs.Write(Resources.MappingsTemplate, 0, Resources.MappingsTemplate.Length);
                fs.Close();
                myConnection = new OleDbConnection(
                        string.Format(@"provider=Microsoft.Jet.OLEDB.4.0;
                            Data Source='{0}';
                            Extended Properties=""Excel 8.0;HDR=YES;IMEX=0""", this.Util.EscapeConnectionString(fileName)));

                myConnection.Open();
                var cmd = myConnection.CreateCommand();
                cmd.CommandText = "INSERT INTO [Sheet1$] (StatementDescription, LedgerDescription, GCS, Account, Project, TaxType, Priority) VALUES (?,?,?,?,?,?,?) ";
                cmd.Parameters.Add("StatementDescription", OleDbType.VarChar);
                cmd.Parameters.Add("LedgerDescription", OleDbType.VarChar);
                cmd.Parameters.Add("GCS", OleDbType.VarChar);
                cmd.Parameters.Add("Account", OleDbType.VarChar);
                cmd.Parameters.Add("Project", OleDbType.VarChar);
                cmd.Parameters.Add("TaxType", OleDbType.VarChar);
                cmd.Parameters.Add("Priority", OleDbType.Integer);
                
                
                // Walks the binding source, so only rows passing the search filter are exported,
                // in its current order.
                foreach (DataRowView r in this.matchRulesBindingSource)
                {
                    StatementDataSet.MatchRulesRow row = (StatementDataSet.MatchRulesRow)r.Row;
                    cmd.Parameters["StatementDescription"].Value = row.Keywords;
                    cmd.Parameters["LedgerDescription"].Value = row.LedgerDescription;
                    // Module is written as its code from Util.GetModuleCode, and mergeExcelTable
                    // reads that code back with Util.GetCodeModule.
                    cmd.Parameters["GCS"].Value = Util.GetModuleCode((CashBookTransactionAccountModule)row.Module);
                    cmd.Parameters["Account"].Value = row.Account;
                    cmd.Parameters["Project"].Value = row.Project;
                    cmd.Parameters["TaxType"].Value = row.TaxRate;
                    cmd.Parameters["Priority"].Value = row.Priority;
                    
                    // Each rule is appended as one worksheet row by reusing the same parameterised
                    // command.
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // The connection is closed even when a row insert fails. The exception then
                // reaches the caller, which shows it as an export error.
                if (myConnection != null) myConnection.Close();
            }

            if (MessageBox.Show("Data exported successfully.  Would you like to view the exported file?", "Export Successful", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Opens the workbook with the program the system associates with .xls files.
                System.Diagnostics.Process.Start(fileName);
            }

        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            this.importExcelFile();
        }

        private void importExcelFile()
        {
            try
            {
                string filename;

                //pick the file to import
                var ofd = new OpenFileDialog();
                ofd.Filter = string.Format("Microsoft Excel Workbooks ({0})|{0}", "*.xls");

                // Cancelling the file dialog leaves the rules untouched.
                if (ofd.ShowDialog() == DialogResult.OK) filename = ofd.FileName;
                else return;

                //confirm its OK to delete existing records first
                if (!this.confirmImport()) return;

                var myConnection = new OleDbConnection(
                    string.Format(@"provider=Microsoft.Jet.OLEDB.4.0;
                Data Source='{0}';
                Extended Properties=Excel 8.0;", this.Util.EscapeConnectionString(filename)));

                try
                {
                    myConnection.Open();
                    string selShtName = string.Empty;
                    DataTable schema = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                    // The OLE DB Tables schema has one row per sheet or named range, and its
                    // TABLE_NAME is the name used in the select.
                    if (schema.Rows.Count == 0)
                    {
                        throw new ImportUtilException("The selected workbook does not appear to contain any sheets.");
                    }

                    if (schema.Rows.Count > 1)
                    {
                        var select = new WorksheetSelectionDialog();
                        for (int i = 0; i < schema.Rows.Count; i++)
                        {
                            select.listBox1.Items.Add(schema.Rows[i]["TABLE_NAME"]);
                        }
                        // Cancelling the sheet choice returns from inside the try, so the finally
                        // block still closes the connection.
                        if (select.ShowDialog() == DialogResult.OK)
                        {
                            selShtName = select.listBox1.SelectedItem.ToString();
                        }
                        else return;
                    }
                    else
                    {
                        selShtName = schema.Rows[0]["TABLE_NAME"].ToString();
                    }

                    // Create new OleDbDataAdapter 
                    var oleAdMod = new OleDbDataAdapter("select * from [" + selShtName + "]", myConnection);
                    // Create a DataTable which will hold the data extracted from the worksheet.
                    var tbl = new DataTable();
                    // Fill the DataTable from the data extracted from the worksheet.
                    oleAdMod.Fill(tbl);

                    //merge the imported rows into the mappings
                    this.mergeExcelTable(tbl);
                }
                finally
                {
                    // Closed in the finally block, so the connection is released whether the
                    // import succeeds, fails or is cancelled.
                    myConnection.Close();
                }


            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mergeExcelTable(DataTable tbl)
        {
            int rowCount = 0;
            try
            {
                // Rows are added one at a time, so when a row fails the rows before it stay in the
                // table and the rest are skipped.
                foreach (DataRow row in tbl.Rows)
                {
                    rowCount++;
                    //skip the first row when it has no statement description
                    if (rowCount == 1)
                    {
                        // Only the first row may lack a description and be skipped; the same gap
                        // on any later row throws.
                        if (tbl.Columns.Contains("Statement Description")) { if (row["Statement Description"] == System.DBNull.Value) continue; }
                        else { if (row["StatementDescription"] == System.DBNull.Value) continue; }
                    }
                    StatementDataSet.MatchRulesRow newRow = this.statementDataSet.MatchRules.NewMatchRulesRow();
                    string val = string.Empty;

                    if (tbl.Columns.Contains("Statement Description")) { val = row["Statement Description"].ToString(); }
                    // A sheet may use either heading. When both are present, StatementDescription
                    // wins because it is read last.
                    if (tbl.Columns.Contains("StatementDescription")) { val = row["StatementDescription"].ToString(); }

                    if (string.IsNullOrWhiteSpace(val)) throw new ArgumentException("Statement description is mandatory.");
                    // Too long a description is refused rather than cut, because keywords are the
                    // matching key. The ledger description below is cut instead.
                    if (val.Length > statementDataSet.MatchRules.KeywordsColumn.MaxLength) throw new ArgumentException(string.Format("Statement description exceeds the maximum allowed length ({0} characters).",
                        statementDataSet.MatchRules.KeywordsColumn.MaxLength));

                    newRow.Keywords = val;

                    if (tbl.Columns.Contains("LedgerDescription"))
                    {
                        string desc = row["LedgerDescription"].ToString();
                        // Trimmed to the maximum length of the Statement table's LedgerDescription
                        // column.
                        newRow.LedgerDescription = desc.Substring(0, Math.Min(statementDataSet.Statement.LedgerDescriptionColumn.MaxLength, desc.Length));
                    }
                    if (tbl.Columns.Contains("Type")) { newRow.Module = (int)Util.GetCodeModule(row["Type"].ToString()); }
                    // A GCS column overrides Type when a sheet has both. The account is kept only
                    // when the code gave a module, not -1.
                    if (tbl.Columns.Contains("GCS")) { newRow.Module = (int)Util.GetCodeModule(row["GCS"].ToString()); }
                    if (tbl.Columns.Contains("Account") && newRow.Module != -1) { newRow.Account = row["Account"].ToString(); }
                    if (newRow.Module == -1) newRow.Module = 0;//Default to "GL" if the import doesn't specify a module/type
                    if (tbl.Columns.Contains("Amount"))
                    {
                        // double.Parse uses the current culture and throws on blank or malformed
                        // text, which ends the import at this row.
                        double amount = double.Parse(row["Amount"].ToString());
                        newRow["Value"] = amount;
                    }
                    if (tbl.Columns.Contains("Project")) { newRow.Project = row["Project"].ToString(); }
                    if (tbl.Columns.Contains("CostCode")) { newRow.Project = row["CostCode"].ToString(); }
                    if (tbl.Columns.Contains("TaxType"))
                    {
                        newRow.TaxRate = row["TaxType"].ToString();

                        // A tax type from the file is kept only for GL accounts without an
                        // enforced rate, the same rules MatchRules_ColumnChanged applies during
                        // editing.
                        if (!string.IsNullOrWhiteSpace(newRow.Account))
                        {
                            if (newRow.Module == 1 || newRow.Module == 2)
                            {
                                newRow.TaxRate = TaxRateList[0].Code;
                            }
                            else if (Util.GetGLAccountTaxRateEnforced(newRow.Account))
                            {
                                newRow.TaxRate = Util.GetGLAccountTaxRate(newRow.Account);
                            }
                        }
                    }
                    else newRow.TaxRate = Util.NullTaxRate;
                    // Priorities outside 1 to 10 are clamped rather than refused, so 15 becomes 10
                    // and 0 becomes 1.
                    if (tbl.Columns.Contains("Priority")) { newRow.Priority = constrain(Convert.ToInt32(row["Priority"]), 1, 10); }
                    // Imported rules are never NorsaTo rules.
                    newRow.NorsaToLedgerAccount = "";
                    this.statementDataSet.MatchRules.AddMatchRulesRow(newRow);
                }
            }
            catch (Exception exc)
            {
                // The record number counts data rows from 1, including a skipped first row, and D2
                // pads it, so the fifth row shows as 05.
                MessageBox.Show(string.Format("{0}\n\nRecord {1:D2}: {2}", "File format is invalid.", rowCount, exc.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private int constrain(int input, int minVal, int maxVal)
        {
            // Returns minVal when input is below range, maxVal when above, and input unchanged
            // otherwise.
            if (input < minVal) return minVal;
            else if (input > maxVal) return maxVal;
            return input;
        }

        private bool confirmImport()
        {
            bool doReplace = false;

            // The question is asked only when the grid has rows. With no rows, or with No, the
            // imported rows are added after the existing ones.
            if (matchRulesBindingSource.Count > 0 && MessageBox.Show("Would you like to replace all existing records?  Choose No to append imported records.",
                "Confirm Replace", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                doReplace = true;
            }

            if (doReplace)
            {
                // Selecting and deleting through the view removes only the rows it currently
                // shows, so rows hidden by the search box or a view filter stay.
                vwStatement.SelectAll();
                vwStatement.DeleteSelectedRows();
            }

            // Returns true in every case, so importExcelFile always goes on with the import.
            return true;
        }

        private void grdStatement_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is consumed while no cell editor is open, so the grid does not act on it.
            // While editing, Escape still reaches the editor.
            if (e.KeyCode == Keys.Escape && this.vwStatement.IsEditing == false)
            {
                e.Handled = true;
            }
        }

        private void repositoryLookup_KeyDown(object sender, KeyEventArgs e)
        {
            //let the Tab key accept the value highlighted in the popup
             LookUpEdit editor = sender as LookUpEdit;
             if (e.KeyCode == Keys.Tab && editor.IsPopupOpen)
             {
                 // Takes the row highlighted in the open popup as the value, then closes the
                 // editor so Tab accepts the choice.
                 DevExpress.XtraEditors.Popup.PopupLookUpEditForm control = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as DevExpress.XtraEditors.Popup.PopupLookUpEditForm;
                 if (control != null)
                     editor.EditValue = control.CurrentValue;
                 vwStatement.CloseEditor();
             }
        }

        private void chkApply_CheckedChanged(object sender, EventArgs e)
        {
            // Overwrite can only be chosen together with Apply, and clearing Apply also clears
            // Overwrite.
            chkOverwrite.Enabled = chkApply.Checked;
            if(!chkOverwrite.Enabled)
            {
                chkOverwrite.Checked = false;
            }
        }

        private void maxLengthEdit_Enter(object sender, EventArgs e)
        {
            var control = sender as DevExpress.XtraEditors.TextEdit;

            // The text limit comes from the MatchRules column with the same name as the focused
            // grid column, so it follows the database schema.
            control.Properties.MaxLength = statementDataSet.MatchRules.Columns[this.vwStatement.FocusedColumn.FieldName].MaxLength;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

        }
    }
}
