/*
 * Hosts the workspace form where imported bank statement lines are reviewed in a grid, and each
 * line is given a module, account, tax rate, project and ledger description. Load binds the grid's
 * lookup editors to lists held by Util, so Util must be set before the form is shown. Tabs switch
 * a batch filter between all transactions, receipts and payments. Edits to the Statement table are
 * defaulted and checked in Statement_ColumnChanged. Grid change events set a dirty flag that
 * enables Save and Revert, and a background worker can keep a busy form up on its own thread while
 * norsaToFeedsFetching stays set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CashbookImport.Controls;

namespace CashbookImport
{
    public partial class StatementWorkspace : BaseForm
    {
        /// <summary>
        /// Set and cleared outside the worker; NorsaToFeeds_Fetching keeps its busy form up while
        /// it is true, and volatile makes each poll read the current value across threads.
        /// </summary>
        private volatile bool norsaToFeedsFetching;
        /// <summary>
        /// False until the first grid row-count or cell change after Load; that first event only
        /// flips it, so it does not mark the workspace dirty.
        /// </summary>
        private bool loaded = false;
        private bool newmappings = false;
        private BackgroundWorker norsaToFeedsBusyWorker = null;
        private Quanefen.Pastel.Common.Importing.BankStatements.BankStatementImporter importer;
        /// <summary>
        /// Set by any grid change after the first; updateToolbar enables Save and Revert only while
        /// it is true.
        /// </summary>
        private bool isDirty;
        private bool updatingHistLayout;
        /// <summary>
        /// Both start at DateTime.MinValue, which is what new DateTime() yields.
        /// </summary>
        private DateTime minDate = new DateTime();
        private DateTime maxDate = new DateTime();
        private string batchFilter;
        private string recordFilter;
        private string userFilter;
        private bool singleViewMode;
        private bool shownModal;
        /// <summary>
        /// One-shot flag: set when the abbreviation editor's value changes, then used and cleared
        /// by the next custom-display-text call, so the abbreviation lookup runs once per change.
        /// </summary>
        private bool enableLookup;
        /// <summary>
        /// Reset together with the other two hide flags whenever the export, import or submit
        /// drop-down closes.
        /// </summary>
        private bool hideExportDropDown;
        private bool hideImportDropDown;
        private bool hideCashBookSubmitDropDown;
        private int[] selectedRows;
        private bool selectionCleared;
        private bool referenceSaved;
        private AboutDialog loadingForm;
        private FrmBusy loadingFeedsForm;
        /// <summary>
        /// Value of the Win32 WM_CLOSE message, for use with PostMessage.
        /// </summary>
        private const int WM_CLOSE = 0x10;
        private IntPtr loadingThreadFormHandle;

        private IContainer components;
        /// <summary>
        /// Holds the Statement table edited in the grid; every column change in it is routed to
        /// Statement_ColumnChanged once Load has run.
        /// </summary>
        private StatementDataSet statementDataSet;
        private BindingSource statementBindingSource;
        private MyStatementTableAdapter statementTableAdapter;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAddMapping;
        private ToolStripButton btnMappingConfig;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnSummary;
        private ThemedTabControl tabDebitsCredits;
        private TabPage tabReceipts;
        private TabPage tabPayments;
        private TabPage tabAllTrans;
        private ToolStripButton toolStripButton4;
        private ToolStripButton btnSave;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnImport;
        private DevExpress.XtraGrid.GridControl grdStatement;
        private DevExpress.XtraGrid.Views.Grid.GridView vwStatement;
        private DevExpress.XtraGrid.Columns.GridColumn colDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colModule1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccount1;
        private DevExpress.XtraGrid.Columns.GridColumn colReference1;
        private DevExpress.XtraGrid.Columns.GridColumn colLedgerDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID;
        private DevExpress.XtraGrid.Columns.GridColumn colDebit1;
        private DevExpress.XtraGrid.Columns.GridColumn colCredit1;
        private RepositoryItemMyLookUpEdit repositoryLookupAccount;
        private Panel pnlHist;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupModule;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookupTax;
        private RepositoryItemMyLookUpEdit repositoryLookupProject;
        private DevExpress.XtraGrid.GridControl grdHistory;
        private DevExpress.XtraGrid.Views.Grid.GridView vwHistory;
        private ToolStripButton toolStripButton1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addMappingToolStripMenuItem;
        private ToolStripMenuItem deleteRowToolStripMenuItem;
        private ToolStripMenuItem splitTransactionToolStripMenuItem;
        private StatementDataSet historyDataSet;
        private ToolStripMenuItem fillToolStripMenuItem;
        private ToolStripSplitButton btnSubmit;
        private ToolStripMenuItem btnSubmitPayments;
        private ToolStripMenuItem btnSubmitReceipts;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblRecordCount;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel lblStatusBankAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchID;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colModule;
        private DevExpress.XtraGrid.Columns.GridColumn colAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colReference;
        private DevExpress.XtraGrid.Columns.GridColumn colLedgerDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colProjectID1;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colDebit;
        private DevExpress.XtraGrid.Columns.GridColumn colCredit;
        private DevExpress.XtraGrid.Columns.GridColumn colUniqueID;
        private DevExpress.XtraGrid.Columns.GridColumn colPosted;
        private DevExpress.XtraGrid.Columns.GridColumn colGridStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit maxLengthEditRef;
        private ToolStripMenuItem moveToToolStripMenuItem;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpCustomer;
        private ToolStripMenuItem clearSelectedValuesToolStripMenuItem;
        private ToolStripButton btnRevert;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private ToolStripButton btnAbout;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private ToolStripStatusLabel lblStatusCashbook;
        private Panel pnlFilterWarning;
        private LinkLabel lnkClearFilter;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNumber;
        private ToolStripButton btnClose;
        private Panel panel1;
        private ThemedButtonEdit txtFilterBox;
        private Label label1;
        private ToolStripSplitButton btnExcelExportAll;
        private ToolStripMenuItem paymentsBatchOnlyToolStripMenuItem;
        private ToolStripMenuItem receiptsBatchOnlyToolStripMenuItem;
        private ToolStripSplitButton btnExcelImportAll;
        private ToolStripMenuItem btnExcelExportPayments;
        private ToolStripMenuItem btnExcelExportReceipts;
        private ToolStripMenuItem btnExcelImportPayments;
        private ToolStripMenuItem btnExcelImportReceipts;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit maxLengthEdit;
        private Label lblAccount;
        private Label lblProject;
        private Panel panel2;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEditAbbreviations;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private ToolStripMenuItem btnExcelExportCollective;
        private ToolStripMenuItem btnExcelImportCollective;
        private ToolStripMenuItem btnSubmitCollective;
        private StatementDataSetTableAdapters.ReferenceSequenceTableAdapter referenceSequenceTableAdapter;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionType;
        private DevExpress.XtraGrid.Columns.GridColumn colNorsaToLedgerAccount;
        private ToolStripSplitButton btnBankingCloud;
        private ToolStripMenuItem miDisconnectAccount;

        /// <summary>
        /// Win32 imports for finding a top-level window by class or caption, bringing it forward,
        /// changing its show state asynchronously, testing whether it is minimized, and posting it
        /// a message without waiting.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern int FindWindow(string ClassName, string WindowName);
        [DllImport("user32.dll")]
        private static extern IntPtr SetForegroundWindow(int hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(int hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool IsIconic(int hWnd);
        [DllImport("User32.dll")]
        private static extern IntPtr PostMessage(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam);

        Dictionary<string, int> REFERENCES = new Dictionary<string, int>();

        /// <summary>
        /// The worker's DoWork handler is attached before the controls are built. Odd and even row
        /// appearances are turned on so alternating rows can be styled, and RowCellStyle lets
        /// VwStatement_RowCellStyle style single cells.
        /// </summary>
        public StatementWorkspace()
        {
            norsaToFeedsBusyWorker = new BackgroundWorker();
            this.norsaToFeedsBusyWorker.DoWork += new DoWorkEventHandler(NorsaToFeeds_Fetching);
            this.InitializeComponent();
            this.toolStrip1.Renderer = new ToolStripZalvetixRenderer();
            this.btnClose.Visible = false;
            this.Icon = ImportUtil.AppIcon;
            this.ShowIcon = false;
            vwStatement.OptionsView.EnableAppearanceOddRow = true;
            vwStatement.OptionsView.EnableAppearanceEvenRow = true;
            this.vwStatement.RowCellStyle += VwStatement_RowCellStyle;
            this.tabDebitsCredits.SelectedTab = this.tabAllTrans;
        }

        /// <summary>
        /// Runs on the worker thread and polls norsaToFeedsFetching once a second; the busy form is
        /// shown and closed from that same thread, so it lives only while the flag stays true and
        /// is disposed when the loop ends.
        /// </summary>
        private void NorsaToFeeds_Fetching(object sender, DoWorkEventArgs e)
        {
            FrmBusy busyForm = new FrmBusy();
            Point location = this.Location;
            // Centres the busy form over this form: with this form at x=100 and 800 wide, and a
            // busy form 200 wide, the offset is 400-100=300, so its x is 400; the height works the
            // same way.
            location.Offset(this.Width / 2 - busyForm.Width / 2, this.Height / 2 - busyForm.Height / 2);
            busyForm.Location = location;
            busyForm.Show();
            // The loop only ends when another thread clears norsaToFeedsFetching; if it is never
            // cleared, the worker and the busy form stay alive.
            while (norsaToFeedsFetching)
            {
                // DoEvents pumps the message queue of this thread, which owns the busy form, so
                // the form can paint and respond between the one-second sleeps.
                Application.DoEvents();
                Thread.Sleep(1000);
            }
            busyForm.Close();
            busyForm.Dispose();
        }

        /// <summary>
        /// Must be assigned before the form loads, because the Load handler and every lookup list
        /// property below read through it.
        /// </summary>
        internal ImportUtil Util { get; set; }
        /// <summary>
        /// Each list property reads through Util on every access instead of keeping its own copy,
        /// so it returns whatever list Util holds at the time of the call.
        /// </summary>
        private System.Collections.Generic.List<Models.DTO.ComStructures.LookupRecord> ModuleList
        {
            get { return Util.Modules; }
        }
        private System.Collections.Generic.List<Models.DTO.ComStructures.LookupRecord> TaxRateList
        {
            get { return Util.TaxRates; }
        }
        private System.Collections.Generic.List<Models.DTO.ComStructures.LookupRecord> ProjectList
        {
            get { return Util.Projects; }
        }
        private System.Collections.Generic.List<Models.DTO.ComStructures.LookupRecord> CustomerList
        {
            get { return Util.Customers; }
        }
        private System.Collections.Generic.List<Models.DTO.ComStructures.LookupRecord> SupplierList
        {
            get { return Util.Suppliers; }
        }
        private System.Collections.Generic.List<GLAccount> GLAccountList
        {
            get { return Util.GLAccounts; }
        }
        private System.Collections.Generic.List<Models.DTO.ComStructures.LookupRecord> CashbookList
        {
            get { return Util.Cashbooks; }
        }
        private System.Collections.Generic.List<Models.DTO.ComStructures.AbbreviationRecord> LedgerAbbreviations
        {
            get { return Util.LedgerAbbreviations; }
        }
        public int BatchID { get; set; }
        public bool UseTax { get; set; }
        public Quanefen.Pastel.Common.Importing.BankStatements.BankStatement CurrentStatement { get; private set; }
        public Models.DTO.ComStructures.CashBookTransactionArray FinalBatch { get; private set; }
        public string StatementFile { get; set; }
        public Quanefen.Pastel.Common.Importing.BankStatements.BankStatementFormat ImportFormat { get; set; }
        /// <summary>
        /// Setting the batch filter reapplies all filters at once. The tab handler sets it to an
        /// empty string for all transactions, or to a "Batch = n" expression for one batch.
        /// </summary>
        internal string BatchFilter
        {
            get { return batchFilter; }
            set
            {
                batchFilter = value;
                applyFilters();
            }
        }
        /// <summary>
        /// A non-blank record filter shows the filter warning panel, and a null, empty or
        /// whitespace value hides it. Filters are reapplied on every assignment, even when the
        /// value has not changed.
        /// </summary>
        internal string RecordFilter
        {
            get { return recordFilter; }
            set
            {
                recordFilter = value;
                pnlFilterWarning.Visible = !string.IsNullOrWhiteSpace(value);
                applyFilters();
            }
        }

        private void StatementPreview_Load(object sender, EventArgs e)
        {
            repositoryItemGridLookUpEditAbbreviations.ShowFooter = true;
            repositoryLookupAccount.ShowFooter = true;
            repositoryLookupProject.ShowFooter = true;
            repositoryLookupModule.ShowFooter = true;
            repositoryLookupTax.ShowFooter = true;
            // The status bar shows the bank as "code - description" and the cashbook number taken
            // from BatchID.
            lblStatusBankAccount.Text = string.Format("{0} - {1}", Util.BankCode, Util.BankDescription);
            lblStatusCashbook.Text = "Cashbook: " + BatchID.ToString();
            repositoryLookupModule.DataSource = ModuleList;
            repositoryLookupTax.DataSource = TaxRateList;
            repositoryLookupProject.DataSource = ProjectList;
            repositoryLookupProject.Closed += repositoryLookupProject_Closed;
            repositoryLookupAccount.DataSource = GLAccountList;
            // Typed text filters the account list on both Code and Description.
            repositoryLookupAccount.FilterColumn = "Code";
            repositoryLookupAccount.FilterColumn2 = "Description";
            repositoryLookupAccount.CustomDisplayText += repositoryLookupAccount_CustomDisplayText;
            repositoryItemGridLookUpEditAbbreviations.DataSource = LedgerAbbreviations;
            repositoryItemGridLookUpEditAbbreviations.QueryPopUp += repositoryItemGridLookUpEditAbbreviations_QueryPopUp;
            repositoryItemGridLookUpEditAbbreviations.EditValueChanged += repositoryItemGridLookUpEditAbbreviations_EditValueChanged;
            repositoryLookupAccount.Closed += repositoryLookupAccount_Closed;
            repositoryLookupAccount.ListChanged += repositoryLookupAccount_ListChanged;
            repositoryItemGridLookUpEditAbbreviations.ProcessNewValue += repositoryItemGridLookUpEditAbbreviations_ProcessNewValue;
            repositoryItemGridLookUpEditAbbreviations.CustomDisplayText += repositoryItemGridLookUpEditAbbreviations_CustomDisplayText;
            // Sorts the shared period list in place by ascending EndDate. showSummary later passes
            // this same list to SummaryView, so it arrives in that order.
            Util.Periods.Sort((a, b) => { return a.EndDate.CompareTo(b.EndDate); });
            // From here on, each edit of a statement column runs Statement_ColumnChanged for
            // defaulting and validation.
            this.statementDataSet.Statement.ColumnChanged += Statement_ColumnChanged;
            vwStatement.FocusedRowChanged += vwStatement_FocusedRowChanged;
            vwStatement.CellValueChanged += VwStatement_CellValueChanged;
            vwStatement.RowCountChanged += VwStatement_RowCountChanged;
            // Editors open on mouse-down, so a single click starts editing a cell.
            vwStatement.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            // Closing any of the three split-button menus clears all three hide flags.
            this.btnExcelExportAll.DropDown.Closing += DropDown_Closing;
            this.btnExcelImportAll.DropDown.Closing += DropDown_Closing;
            this.btnSubmit.DropDown.Closing += DropDown_Closing;
            // Reset so the first row-count or cell change after Load is not counted as an edit.
            // The toolbar is then refreshed from the current grid and isDirty state.
            loaded = false;
            updateToolbar();

            // Bank CLoud Disconnect button visibility
            this.btnBankingCloud.Visible = Util.CurCloudSetup != null;

            // The tax column is shown only when UseTax is set; UseTax also decides GL tax defaults
            // in Statement_ColumnChanged.
            this.colTaxRate1.Visible = this.UseTax;
        }

        /// <summary>
        /// The first event after Load only sets loaded, every later one marks the workspace dirty,
        /// and the toolbar is refreshed either way.
        /// </summary>
        private void VwStatement_RowCountChanged(object sender, EventArgs e)
        {
            if (loaded)
            {
                isDirty = true;
            }
            loaded = true;
            updateToolbar();
        }

        /// <summary>
        /// Uses the same gate as the row-count handler, so whichever of the two events arrives
        /// first takes the one free pass.
        /// </summary>
        private void VwStatement_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (loaded)
            {
                isDirty = true;
            }
            loaded = true;
            updateToolbar();
        }

        private void repositoryLookupAccount_ListChanged(object sender, ListChangedEventArgs e)
        {

        }

        /// <summary>
        /// Clears all three hide flags whenever any of the three drop-downs closes, whichever one
        /// raised the event.
        /// </summary>
        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            this.hideExportDropDown = false;
            this.hideImportDropDown = false;
            this.hideCashBookSubmitDropDown = false;
        }

        /// <summary>
        /// Add Mapping works on one row only: it is enabled when the grid has rows and exactly one
        /// of them is selected.
        /// </summary>
        private void vwStatement_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (vwStatement.RowCount > 0 && vwStatement.SelectedRowsCount == 1)
            {
                btnAddMapping.Enabled = true;
            }
            else
            {
                btnAddMapping.Enabled = false;
            }
        }

        /// <summary>
        /// Pre-selects the first row of the popup list when it has any, then arms enableLookup so
        /// the next display-text pass looks the typed value up once.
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
        /// PostEditor writes the chosen value into the row before UpdateAccountProjectDescription
        /// runs, so that method sees the new project and not the old cell value.
        /// </summary>
        private void repositoryLookupProject_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            this.vwStatement.PostEditor();
            UpdateAccountProjectDescription();
        }

        /// <summary>
        /// As with the project lookup, the account is committed to the row before the descriptions
        /// are refreshed.
        /// </summary>
        private void repositoryLookupAccount_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            this.vwStatement.PostEditor();
            UpdateAccountProjectDescription();
        }

        /// <summary>
        /// With no abbreviations loaded the popup is cancelled, so the editor behaves as a plain
        /// text box.
        /// </summary>
        private void repositoryItemGridLookUpEditAbbreviations_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (this.LedgerAbbreviations.Count() == 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows the stored account value itself and not a display member from the lookup list.
        /// </summary>
        private void repositoryLookupAccount_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = e.Value.ToString();
        }

        /// <summary>
        /// Accepts text that matches no list entry: the editor is closed and the typed text is
        /// written straight into the focused cell.
        /// </summary>
        private void repositoryItemGridLookUpEditAbbreviations_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            vwStatement.HideEditor();
            vwStatement.SetFocusedValue(e.DisplayValue);
        }

        /// <summary>
        /// Caps the shown text at 35 characters. When enableLookup is armed, the text is
        /// upper-cased and compared exactly, case-sensitively, with each Abbreviation.
        /// </summary>
        private void repositoryItemGridLookUpEditAbbreviations_CustomDisplayText(Object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            var editor = (e.Value as string) ?? string.Empty;
            if (editor.Length > 35)
            {
                editor = editor.Substring(0, 35);
            }
            e.DisplayText = editor;
            if (this.enableLookup)
            {
                var strVal = editor.ToUpper();
                var doubleMatch = this.LedgerAbbreviations.Where(a => a.Abbreviation == strVal);
                // Only a single match is used; no match or several leave the text as typed.
                // Example: "ins" becomes "INS", and if one record has Abbreviation "INS" and
                // Description "Insurance", then "Insurance" is displayed and written to the cell.
                if (doubleMatch.Count() == 1)
                {
                    var abbrev = doubleMatch.First();
                    // An entry whose description equals its abbreviation, ignoring case, is left
                    // alone, so the text is not merely re-cased.
                    if (abbrev.Abbreviation.ToLower() != abbrev.Description.ToLower())
                    {
                        e.DisplayText = doubleMatch.First().Description;

                        // The cell write is queued with BeginInvoke, so it runs on the UI thread
                        // after the current display-text event has returned, not from inside it.
                        // The description is cut to 35 characters, so a 50-character description
                        // stores its first 35.
                        this.BeginInvoke(new Action(() =>
                        {
                            var dlen = (e.DisplayText.Length < 35) ? e.DisplayText.Length : 35;
                            this.vwStatement.SetFocusedRowCellValue(this.colLedgerDescription1, e.DisplayText.Substring(0, dlen));
                        }));
                    }
                }
                // Cleared even when nothing matched, so only the first display pass after an
                // edit-value change does the lookup.
                this.enableLookup = false;
            }
        }

        /// <summary>
        /// Derives each button's state from the grid and isDirty: Add Mapping needs exactly one
        /// selected row, Export and Submit need at least one row, and Save and Revert need unsaved
        /// changes.
        /// </summary>
        private void updateToolbar()
        {
            btnAddMapping.Enabled = vwStatement.SelectedRowsCount == 1;
            btnExcelExportAll.Enabled = vwStatement.RowCount > 0;
            btnSubmit.Enabled = vwStatement.RowCount > 0;
            btnSave.Enabled = isDirty;
            btnRevert.Enabled = isDirty;

        }

        /// <summary>
        /// Failures while querying accounts are shown in an error box and not rethrown, so callers
        /// carry on without an exception.
        /// </summary>
        private void loadAccounts()
        {
            try
            {
                this.Util.QueryAccounts();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs after any column of a statement row changes, and first clears that row's RowNumber
        /// error. Assignments made here raise ColumnChanged again, so a Module change that clears
        /// Account re-enters this handler in the Account branch.
        /// </summary>
        private void Statement_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            e.Row.SetColumnError(statementDataSet.Statement.RowNumberColumn, string.Empty);
            StatementDataSet.StatementRow row = e.Row as StatementDataSet.StatementRow;
            if (e.Column == statementDataSet.Statement.ModuleColumn)
            {
                // Customer and supplier lines get the null tax rate. Every module change also
                // clears Account, so an account picked under the old module does not stay on the
                // row.
                if (row.Module == (int)Enumerations.CashBookModule.Customer || row.Module == (int)Enumerations.CashBookModule.Supplier)
                {
                    row.TaxRate = this.Util.NullTaxRate;
                }
                row.Account = string.Empty;
            }
            else if (e.Column == statementDataSet.Statement.AccountColumn)
            {
                row.SetColumnError(statementDataSet.Statement.AccountColumn, string.Empty);
                // For GL lines the tax rate follows the account's own rate when UseTax is on, and
                // the null rate otherwise. Straight after a Module change to GL, the account
                // looked up is the empty string.
                if (row.Module == (int)Enumerations.CashBookModule.GL)
                {
                    if (this.UseTax)
                    {

                        row.TaxRate = this.Util.GetGLAccountTaxRate(row.Account);
                    }
                    else
                    {
                        row.TaxRate = this.Util.NullTaxRate;
                    }
                }
            }
            else if (e.Column == statementDataSet.Statement.DateColumn)
            {
                // An empty date, or one inside the period range, clears the date error. Otherwise
                // no error is set here. A year before 1753 is raised to the first day of 1753, and
                // that assignment re-enters this handler so the range is tested again.
                if (row.IsNull(statementDataSet.Statement.DateColumn) || this.isDateInPeriodRange(row.Date))
                {
                    row.SetColumnError(statementDataSet.Statement.DateColumn, string.Empty);
                }
                else
                {
                    if (!row.IsNull(statementDataSet.Statement.DateColumn))
                    {
                        if (row.Date.Year < 1753)
                        {
                            row.Date = new DateTime(1753, 1, 1);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each assignment hides or shows the batch tabs and resets the filter, even when the value
        /// is unchanged.
        /// </summary>
        public bool SingleViewMode
        {
            get { return singleViewMode; }
            set
            {
                singleViewMode = value;
                tabDebitsCredits.Visible = !singleViewMode;
                resetFilter();
            }
        }
        /// <summary>
        /// Selects the tab that matches the batch, with Collective mapping to all transactions. Any
        /// other value leaves the selected tab unchanged.
        /// </summary>
        internal void FocusTab(Enumerations.CashBookBatch batch)
        {
            switch (batch)
            {
                case Enumerations.CashBookBatch.Collective:
                    this.tabDebitsCredits.SelectedTab = tabAllTrans;
                    break;
                case Enumerations.CashBookBatch.Payments:
                    this.tabDebitsCredits.SelectedTab = tabPayments;
                    break;
                case Enumerations.CashBookBatch.Receipts:
                    this.tabDebitsCredits.SelectedTab = tabReceipts;
                    break;
                default:
                    return;
            }

        }

        /// <summary>
        /// Applies the batch filter for the chosen tab and shows only the matching amount column.
        /// For receipts, Debit takes Credit's visible position: if Credit sat at visible index 7,
        /// Debit moves to 7 as Credit is hidden. A VisibleIndex of -1 means the column was already
        /// hidden, so no position is copied.
        /// </summary>
        private void tabDebitsCredits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabDebitsCredits.SelectedTab == tabAllTrans)
            {
                BatchFilter = string.Empty;
                colDebit1.Visible = colCredit1.Visible = true;
            }
            else if (this.tabDebitsCredits.SelectedTab == this.tabReceipts)
            {
                BatchFilter = "Batch = " + ((int)Enumerations.CashBookBatch.Receipts).ToString();
                var columnPosition = colCredit1.VisibleIndex;
                colCredit1.Visible = false;
                colDebit1.Visible = true;
                if (columnPosition != -1)
                {
                    colDebit1.VisibleIndex = columnPosition;
                }
            }
            else if (this.tabDebitsCredits.SelectedTab == this.tabPayments)
            {
                // Payments mirror receipts, with Credit taking Debit's former visible position.
                BatchFilter = "Batch = " + ((int)Enumerations.CashBookBatch.Payments).ToString();
                var columnPosition = colDebit1.VisibleIndex;
                colCredit1.Visible = true;
                colDebit1.Visible = false;
                if (columnPosition != -1)
                {
                    colCredit1.VisibleIndex = columnPosition;
                }
            }
            // Account and project descriptions are refreshed after every tab switch, including the
            // switch to all transactions.
            this.UpdateAccountProjectDescription();
        }

        /// <summary>
        /// Opens the summary dialog with this workspace's statement table, the Util history and the
        /// periods sorted in Load. Returns true only when the dialog closes with OK; any exception
        /// is shown in an error box and the result is false.
        /// </summary>
        private bool showSummary()
        {
            try
            {
                var frm = new SummaryView()
                {
                    Workspace = this,
                    Util = this.Util
                };
                frm.FeedData(this.statementDataSet.Statement, this.Util.History, Util.Periods);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

    }
}
