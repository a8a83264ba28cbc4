/*
 * Collects a new mapping: the bank statement keyword to search for, a ledger value, which
 * transaction types it covers and whether it applies to this cashbook or all of them. The caller
 * passes the abbreviation list to the constructor, reads the result from LedgerText, SelectedBatch
 * and the internal controls, and may set LedgerText beforehand to seed the ledger cell. The ledger
 * value is typed into a one-row grid whose cell is a grid lookup over the abbreviations. Typing an
 * abbreviation that matches exactly one record swaps in that record's description, and text not in
 * the list is kept as typed. The flag fields carry state between the key, edit-value and
 * display-text events, and closing with OK is cancelled until the keyword is filled in and not
 * already mapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quanefen.Pastel.Common;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using CashbookImport.Controls;
using CashbookImport.Models.DTO.ComStructures;
using CashbookImport.Enumerations;

namespace CashbookImport
{
    public partial class AddMappingDialog : BaseForm
    {
        /// <summary>
        /// Set when the hidden lookUpEditAbbr receives text with no matching abbreviation; its
        /// Closed handler reads it and resets it.
        /// </summary>
        private bool newValue = false;
        private bool leftControl = false;
        /// <summary>
        /// Set by any mouse click on lookUpEditAbbr; while set, each popup of that editor first
        /// clears its value.
        /// </summary>
        private bool mouseClicked = false;
        /// <summary>
        /// Lets the next display-text pass try to turn an abbreviation into its description; it is
        /// raised by a non-empty list at load and by each edit-value change, and lowered after one
        /// lookup.
        /// </summary>
        private bool enableLookup = false;
        /// <summary>
        /// Raised by Ctrl+V in the ledger cell so the next display-text pass opens the dropdown.
        /// </summary>
        private bool paste;

        /// <summary>
        /// Source for the ledger cell's dropdown and for abbreviation lookups; it must be non-null
        /// before the form loads.
        /// </summary>
        List<AbbreviationRecord> LedgerAbbreviations { get; set; }

        public AddMappingDialog()
        {
            InitializeComponent();
            this.Icon = ImportUtil.AppIcon;
        }

        /// <summary>
        /// Both properties get the same list instance, so the ledger cell and lookUpEditAbbr read
        /// the same data.
        /// </summary>
        public AddMappingDialog(List<AbbreviationRecord> data) : this()
        {
            LedgerAbbreviations = data;
            AbbreviationsDataSource = data;
            var tst = AbbreviationsDataSource;
        }

        public List<AbbreviationRecord> AbbreviationsDataSource
        {
            get;
            set;
        }
        private void btnHintKeywords_Click(object sender, EventArgs e)
        {
            var toolTip = new ToolTip();
            toolTip.Show("Multiple search descriptions may be separated using a semicolon (;).\r\n" +
                         "E.g. \"SERVICE FEE; ACCOUNT FEE\" will match all statement transactions containing either the phrases \"SERVICE FEE\" OR \"ACCOUNT FEE\".\r\n" +
                         "Note that searches are not case-sensitive.", this.txtKeyword);
        }

        private void AddMappingDialog_Load(object sender, EventArgs e)
        {
            // The hint panel starts hidden but still counts toward the designed height; this
            // shrink pairs with chkToggleHint_CheckedChanged, which adds and removes the same
            // height.
            this.Height -= this.pnlSearchHint.Height;

            // Takes the keyword limit from the Keywords column of the typed dataset, so the text
            // box can't hold more than the match rules table stores.
            this.txtKeyword.MaxLength = new StatementDataSet.MatchRulesDataTable().KeywordsColumn.MaxLength;                

            lookUpEditAbbr.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(lookUpEditAbbr_ProcessNewValue);
            this.lookUpEditAbbr.Properties.NullText = "";
            this.lookUpEditAbbr.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditAbbr.Properties.DisplayMember = "Abbreviation";
            
            this.lookUpEditAbbr.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.lookUpEditAbbr_CustomDisplayText);
            this.lookUpEditAbbr.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(lookUpEditAbbr_Closed);
            this.lookUpEditAbbr.Properties.ImmediatePopup = false;

            lookUpEditAbbr.Properties.MaxLength = ImportUtil.TBL_GL_DESCRIPTION_MAX;
            lookUpEditAbbr.Properties.Enter += new EventHandler(Properties_Enter);
            lookUpEditAbbr.Properties.Leave += new EventHandler(Properties_Leave);

            lookUpEditAbbr.MouseClick += new MouseEventHandler(lookUpEditAbbr_MouseClick);
            lookUpEditAbbr.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lookUpEditAbbr_QueryPopUp);

            repositoryItemGridLookUpEditAbbreviations.DataSource = LedgerAbbreviations;
            repositoryItemGridLookUpEditAbbreviations.QueryPopUp += new CancelEventHandler(repositoryItemGridLookUpEditAbbreviations_QueryPopUp);
            repositoryItemGridLookUpEditAbbreviations.EditValueChanged += new EventHandler(repositoryItemGridLookUpEditAbbreviations_EditValueChanged);
            repositoryItemGridLookUpEditAbbreviations.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(repositoryItemGridLookUpEditAbbreviations_ProcessNewValue);
            repositoryItemGridLookUpEditAbbreviations.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemGridLookUpEditAbbreviations_CustomDisplayText);
            repositoryItemGridLookUpEditAbbreviations.KeyDown += new KeyEventHandler(repositoryItemGridLookUpEditAbbreviations_KeyDown);
            if (LedgerAbbreviations.Count > 0)
            {
                enableLookup = true;
            }
           // The grid is a single editable cell: one record whose Abbreviation, the column's
           // field, starts as LedgerText.
           gridControlLedger.DataSource = new List<AbbreviationRecord>()
           {
                new AbbreviationRecord()
                {
                    Abbreviation = LedgerText
                }
           };

            gridControlLedger.ProcessGridKey += gridControlLedger_ProcessGridKey;
        }

        /// <summary>
        /// Moves focus out of the one-cell grid on Tab or Shift+Tab; the editor is closed first so
        /// the typed value is written to the row. The Shift test comes first because the second
        /// branch matches any Tab.
        /// </summary>
        void gridControlLedger_ProcessGridKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && e.Shift)
            {
                if (  gridViewLedger.IsEditing )
                {
                    gridViewLedger.CloseEditor();
                }
                chkToggleHint.Select();
                e.Handled = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Tab )
            {
                if (gridViewLedger.IsEditing)
                {
                    gridViewLedger.CloseEditor() ;
                }
                chkPayments.Select();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs whenever the ledger cell is drawn or edited. It caps the text at 35 characters,
        /// matching the editor's MaxLength. Raising paste opens the popup once. While lookup is
        /// enabled it resolves an abbreviation, then stores the final text in LedgerText.
        /// </summary>
        void repositoryItemGridLookUpEditAbbreviations_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {           
            string value = e.Value as string ?? string.Empty;
            if (value.Length > 35)
            {
                value = value.Substring(0, 35);
            }

            if (paste)
            {
                var edit = gridViewLedger.ActiveEditor as DevExpress.XtraEditors.GridLookUpEdit;
                edit.ShowPopup();
                paste = false;
            }

            e.DisplayText = value;
            if (enableLookup)
            {
                var strValue = value.ToUpper();
                // The typed text is upper-cased but stored abbreviations are compared as they are,
                // so only upper-case abbreviations can match.
                var ddd = LedgerAbbreviations.Where(a => a.Abbreviation == strValue);
                if (ddd.Count() == 1)
                {
                    var d = ddd.First();
                   
                    // Example: typing "bk" finds record "BK" with description "Bank Charges"; they
                    // differ ignoring case, so the cell shows "Bank Charges". A record whose
                    // description equals its abbreviation is left as typed.
                    if (d.Abbreviation.ToLower() !=  d.Description.ToLower() )
                    {
                        e.DisplayText = ddd.First().Description;
                        // Writing the cell value is deferred until the current event has finished;
                        // a description longer than 35 characters is cut to its first 35.
                        BeginInvoke(new Action(() =>
                        {
                            int length = e.DisplayText.Length < 35 ? e.DisplayText.Length : 35;
                            e.DisplayText = e.DisplayText.Substring(0, length);
                            gridViewLedger.SetFocusedRowCellValue(gridColumnLedger, e.DisplayText);
                        }));
                    }
                }
                enableLookup = false;
            }
            LedgerText = e.DisplayText;
        }

        /// <summary>
        /// Accepts text that isn't in the list: the editor is hidden and the typed text becomes the
        /// cell value.
        /// </summary>
        void repositoryItemGridLookUpEditAbbreviations_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            gridViewLedger.HideEditor();
            gridViewLedger.SetFocusedValue(e.DisplayValue);
        }

        /// <summary>
        /// Highlights the first popup row, if any, and re-arms enableLookup so the next display
        /// pass can swap in a description.
        /// </summary>
        private void repositoryItemGridLookUpEditAbbreviations_EditValueChanged(object sender, EventArgs e)
        {
            if (repositoryItemGridLookUpEditAbbreviations.View.RowCount > 0)
            {
                repositoryItemGridLookUpEditAbbreviations.View.SelectRow(0);
            }
            enableLookup = true;
        }

        /// <summary>
        /// Keeps the dropdown closed when there are no abbreviations to offer.
        /// </summary>
        void repositoryItemGridLookUpEditAbbreviations_QueryPopUp(object sender, CancelEventArgs e)
        {
            if ( LedgerAbbreviations.Count() == 0 )
            {
                e.Cancel = true;
            }
        }

        private void lookUpEditAbbr_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (mouseClicked)
            {
                object obj = ((GridLookUpEdit)sender).EditValue;
                ((GridLookUpEdit)sender).EditValue = null;
                
            }
        }

        void lookUpEditAbbr_MouseClick(object sender, MouseEventArgs e)
        {
            mouseClicked = true;
        }

        void repositoryItemGridLookUpEditAbbreviations_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.V | Keys.Control))
            {
                paste = true;
            }
        }

        /// <summary>
        /// Leaving lookUpEditAbbr drops its data source and restores the last free text;
        /// leftControl stops ProcessNewValue from overwriting freeText while focus is elsewhere.
        /// </summary>
        void Properties_Leave(object sender, EventArgs e)
        {
            lookUpEditAbbr.Properties.DataSource = null;
            leftControl = true;
            lookUpEditAbbr.Text = freeText;
        }

        /// <summary>
        /// Entering reattaches the data source and selects the current free text so that typing
        /// replaces it.
        /// </summary>
        void Properties_Enter(object sender, EventArgs e)
        {
            leftControl = false;

            lookUpEditAbbr.Properties.DataSource = AbbreviationsDataSource;

            lookUpEditAbbr.Text = freeText;
            lookUpEditAbbr.SelectAll();
        }


        /// <summary>
        /// The text lookUpEditAbbr always displays, whatever its edit value is.
        /// </summary>
        string freeText = "";
        void lookUpEditAbbr_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = freeText;
        }

        public string LedgerText
        {
            get;
            set;
        }

        /// <summary>
        /// After the popup closes, non-empty editor text becomes freeText, unless newValue cleared
        /// it, which keeps the text ProcessNewValue stored. An exact single abbreviation match then
        /// swaps in the description. Example: "xyz" with no match stays "xyz".
        /// </summary>
        void lookUpEditAbbr_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            if (newValue)
            {              
                lookUpEditAbbr.Text = "";
            }

            if (lookUpEditAbbr.Text.Length > 0)
            {
                freeText = lookUpEditAbbr.Text;
            }

            var upperAbbreviation = AbbreviationsDataSource.Where(ds => ds.Abbreviation == freeText.ToUpper()).Select(ds => ds.Description);
            if (upperAbbreviation.Count() == 1)
            {
                freeText = upperAbbreviation.FirstOrDefault();
            }
            lookUpEditAbbr.Text = freeText;
            newValue = false;
        }

      

        /// <summary>
        /// Stores any typed text as freeText while the editor has focus, and flags it as new when
        /// no abbreviation equals its upper-cased form.
        /// </summary>
        void lookUpEditAbbr_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            if (!leftControl)
            {
                freeText = ((object)e.DisplayValue).ToString();

                if (AbbreviationsDataSource.Where(ds => ds.Abbreviation == freeText.ToUpper()).Count() == 0)
                {                    
                    newValue = true;
                }
            }
        }

        internal CashBookBatch SelectedBatch
        {
            get
            {
                // Both boxes checked gives Collective and Receipts alone gives Receipts; anything
                // else, including neither box checked in the designed initial state, gives
                // Payments.
                if (chkReceipts.Checked && chkPayments.Checked)
                    return CashBookBatch.Collective;
                else if (chkReceipts.Checked)
                    return CashBookBatch.Receipts;
                else
                    return CashBookBatch.Payments;
            }
        }


        /// <summary>
        /// Validates the entry when the form closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddMappingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validation runs only for OK, so Cancel always closes. Any message, blank keyword or
            // existing mapping, cancels the close and leaves the dialog open for correction.
            if (this.DialogResult == DialogResult.OK)
            {
                string message = String.Empty;

                if (String.IsNullOrWhiteSpace(this.txtKeyword.Text))
                {
                    message = "Please enter a statement description to search for.";
                    this.txtKeyword.Focus();
                }
                else
                {
                    // The duplicate check uses the trimmed keyword, so surrounding spaces can't
                    // get past it.
                    if (this.matchRulesTableAdapter1.GetMappingExists(this.txtKeyword.Text.Trim()) > 0)
                    {
                        message = String.Format("A mapping already exists for '{0}'.  If you would like to change this mapping, please go to Configure Mappings to do this.", this.txtKeyword.Text.Trim());
                    }
                }

                if (!String.IsNullOrWhiteSpace(message))
                {
                    MessageBox.Show(message, "Duplicate Mapping", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Show and hide hint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkToggleHint_CheckedChanged(object sender, EventArgs e)
        {
            this.lblHintText.Text = "Multiple search descriptions may be separated using a semicolon (;).\r\n" +
                                    "E.g. \"SERVICE FEE; ACCOUNT FEE\" will match all statement transactions containing either the phrases \"SERVICE FEE\" OR \"ACCOUNT FEE\".\r\n" +
                                    "Note that searches are not case-sensitive.";
            // The height change must match the one in AddMappingDialog_Load, or the form drifts by
            // the panel height on each toggle.
            if (this.chkToggleHint.Checked)
            {
                this.Height += this.pnlSearchHint.Height;
                this.pnlSearchHint.Visible = true;
            }
            else
            {
                this.Height -= this.pnlSearchHint.Height;
                this.pnlSearchHint.Visible = false;
            }
        }

        /// <summary>
        /// Shared by both type check boxes: unchecking one when the other is also unchecked
        /// re-checks the other. Example: with both checked, clearing Receipts leaves Payments
        /// checked, and then clearing Payments re-checks Receipts.
        /// </summary>
        private void chkPayments_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as CheckBox).Checked)
            {
                CheckBox cb2;
                if (sender == this.chkReceipts)
                    cb2 = this.chkPayments;
                else
                    cb2 = this.chkReceipts;
                if (!cb2.Checked)
                    cb2.Checked = true;
            }
        }

        private void gridControlLedger_Enter(object sender, EventArgs e)
        {
        
                // Focuses the grid's only cell, row 0, so typing goes straight into the ledger
                // value.
                gridViewLedger.SelectCell(0, gridColumnLedger);    
          
        }
    }
}
