/*
 * Runs a grid screen for reviewing captured expense rows. The constructor loads account, tax-type
 * and entry-type lookups and the per-user settings. Load then fills the grid with pending rows in
 * edit mode, or with processed rows in view-only mode. Grid events write edits into a DataTable,
 * and _dataState records whether the user or automatic defaulting made them, which decides the
 * Save and Undo buttons and the prompt on close. Approval validates the checked rows, posts each
 * through a batch import (splitting partly taxed amounts into a taxed and a zero-rated line), then
 * saves and reloads. Deletions wait in _RowsToDelete until SaveData, while the picture box follows
 * the focused row's image file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Sage.PartnerAccounting.Modules;
using Sage.Pastel.Partner.Accounting.Helpers;
using System.IO;
using Sage.Pastel.Partner.Shared;
using System.Diagnostics;
using Sage.PartnerAccounting.Data.GeneralLedger;
using Sage.PartnerAccounting.Data.SageCapture;
using Sage.PartnerAccounting.Data.BankFeeds;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace Sage.Pastel.Partner.Accounting.SageCapture
{
    public partial class SageCaptureForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Picks the data and tools: modeEditAndProcess loads pending rows and offers editing,
        /// approve and reject, while modeViewOnly loads processed rows read-only and offers delete
        /// and highlight-older instead of the selection and settings tools.
        /// </summary>
        public enum enmSageCaptureFormMode
        {
            modeEditAndProcess,
            modeViewOnly
        }

        /// <summary>
        /// Records who last changed the bound table. SetDataState lets ChangedBySystem replace only
        /// Clean, so a user change is never downgraded. Save and Undo are enabled only for
        /// ChangedByUser, and FormClosing saves ChangedBySystem data without asking but prompts for
        /// ChangedByUser.
        /// </summary>
        public enum enmDataChangeState
        {
            ChangedBySystem,
            ChangedByUser,
            Clean
        }

        //Form Properties
        SageCaptureForm.enmSageCaptureFormMode _formMode;
        /// <summary>
        /// Data-access object that supplies the rows, lookup lists, settings, row validation,
        /// posting paths and the database folder that ImageFileName builds on.
        /// </summary>
        SageCaptureDAL _dalSageCapture;
        int _userId;
        CodeLists _codeLists;
        /// <summary>
        /// The lookup tables are built once in the constructor, bound to the grid's repository
        /// editors in SetLookupEditProperties, and filtered again by ShowSettings for the settings
        /// dialog.
        /// </summary>
        DataTable _dtTaxTypes;
        DataTable _dtEntryTypes;
        /// <summary>
        /// The grid's bound table. FetchCaptureRows and RefreshData replace it with a new table on
        /// every load, so column errors and unsaved edits on the old table are lost unless they
        /// were saved first.
        /// </summary>
        DataTable _sageCaptureTable;
        DataTable _gdcTable;
        DataTable _dtBalanceSheetAccounts;
        DataTable _dtExpenseAccounts;
        /// <summary>
        /// The Settings table of _dsSettings. Code reads only its first row (EntryType, AccNum,
        /// OverrideMethod, NoPostBank), so that row must exist. ShowSettings reloads the data set
        /// and repoints this field.
        /// </summary>
        DataTable _settings;
        /// <summary>
        /// Localised strings read by fixed position for captions, column headings and messages;
        /// indexes up to 75 are read, so the array must be at least that long.
        /// </summary>
        string[] _literals;
        /// <summary>
        /// Rows deleted in the grid, held by database Id and image path until SaveData calls
        /// DeletePendingRows; UndoChanges empties it so nothing queued is removed.
        /// </summary>
        List<ToDelete> _RowsToDelete = new List<ToDelete>();
        string _connStr = string.Empty;
        Search _search = new Search();
        /// <summary>
        /// Per-user settings with Settings, Accounts (sender to last credit account) and Reasons
        /// tables, written back through WriteSageCaptureSettings.
        /// </summary>
        DataSet _dsSettings = new DataSet();
        enmDataChangeState _dataState = enmDataChangeState.Clean;
        /// <summary>
        /// Set when the Accounts table gains or changes a row, so SaveData also writes the settings
        /// data set.
        /// </summary>
        bool _lastAccountChanged = false;
        /// <summary>
        /// Set by the grid deletion paths. DeleteCurrentRow leaves _dataState alone, so this flag
        /// is what still lets SaveData run its save after such a deletion.
        /// </summary>
        bool _deleted = false;
        /// <summary>
        /// GUIDs of split-tax rows whose taxed line is posted, so a row left pending by a failed
        /// zero-rated line does not post its taxed line twice.
        /// </summary>
        HashSet<string> _taxedLinePosted = new HashSet<string>();
        /// <summary>
        /// Transaction type passed to the constructor; it is used only to name the grid layout
        /// file, while data loads pass their own trnType argument.
        /// </summary>
        int _trnType = 0;
        /// <summary>
        /// Help file and topic shown by F1 in SageCaptureForm_KeyDown; the file name is resolved
        /// against the application base directory.
        /// </summary>
        public string HelpFile { get; set; } = "ENGPARTNER.CHM";
        public string HelpID { get; set; } = "1086";
        /// <summary>
        /// Helper that owns the tray notify icon created in Load and shows the short balloon
        /// messages used for tax and posting notices.
        /// </summary>
        private Shared.WindowsForms WinForms = new Shared.WindowsForms();
        /// <summary>
        /// True while the grid is rebound or its layout restored, so HandleRowChange ignores the
        /// focus changes those steps raise instead of loading labels and images for a half-built
        /// grid.
        /// </summary>
        bool _suspendHandleRowChange = false;

        //Constructor
        public SageCaptureForm(SageCaptureDAL dalSageCapture, SageCaptureForm.enmSageCaptureFormMode formMode, string connStr,
            int trnType, int userId, string[] literals)
        {
            // Skin everything...
            System.Reflection.Assembly asm = typeof(DevExpress.UserSkins.SkinProject8).Assembly;
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(asm);
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Sage 2017";
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new System.Drawing.Font("Segoe UI", 8.0f);
            this.Font = new System.Drawing.Font("Segoe UI", 9.0f);

            // Dependencies are stored first because the lookup tables and settings below are built
            // from the data-access object and CodeLists before the designer controls exist.
            _literals = literals;
            _dalSageCapture = dalSageCapture;
            _connStr = connStr;
            // CodeLists reads the company database at DbPath. The account list is fetched once and
            // filtered twice: bank, cash and card accounts for the credit lookup, and expense
            // accounts for the debit lookup.
            _codeLists = new CodeLists(_dalSageCapture.DbPath);
            _formMode = formMode;
            _trnType = trnType;
            _userId = userId;
            var accList = _codeLists.GetAccountsList();
            _dtBalanceSheetAccounts = new DataTable().FromList(_codeLists.GetGLAccountsList(enmGLAccountTypes.enmAccTypeBankCashCard, accList));
            _dtExpenseAccounts = new DataTable().FromList(_codeLists.GetGLAccountsList(enmGLAccountTypes.enmAccTypeExpenses, accList));
            // Tax types are formatted before they become a table; SetLookupEditProperties expects
            // Code, Description, StartDate, EndDate and Percentage columns in it.
            _dtTaxTypes = new DataTable().FromList(_codeLists.GetTaxTypesFormatted(_dalSageCapture.TaxTypesList));
            _dtEntryTypes = new DataTable().FromList(dalSageCapture.EntryTypesList);

            //Get DS containing settings table  - _settings
            _dsSettings = _dalSageCapture.GetSageCaptureSettingsDataSet(_userId);
            // Load, CheckSettings and the posting code all read Rows[0] of this table, so the
            // returned data set must hold a Settings table with at least one row.
            _settings = _dsSettings.Tables["Settings"];

            // Generated when designer editor active
            InitializeComponent();
        } //Constructor

        private void splitContainer3_Panel1_Resize(object sender, EventArgs e)
        {
           
        }
        #region File

        /// <summary>
        /// Runs after InitializeComponent, so the literal captions here replace the designer's
        /// text. The mode decides which ribbon items show. GetGDCTable must run before
        /// FetchCaptureRows because SetExpenseView binds lueGDC to _gdcTable. LoadGridLayout runs
        /// last so a saved layout overrides the column setup from the load.
        /// </summary>
        private void SageCauptureForm_Load(object sender, EventArgs e)
        {
            // The tray icon is named after the running executable's file name.
            WinForms.CreateNotifyIcon(Path.GetFileName(System.Windows.Forms.Application.ExecutablePath));

            this.Text = _literals[2];
            btnApprove.Caption = _literals[3];
            btnSave.Caption = _literals[4];
            btnUndo.Caption = _literals[29];
            btnSetAccount.Caption = _literals[41];
            btnSelectHighlighted.Caption = _literals[42];
            btnDeselectHighlighted.Caption = _literals[43];
            btnSelectAll.Caption = _literals[44];
            btnDeselectAll.Caption = _literals[45];
            btnDeleteSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            btnCancelGrp.Caption = _literals[46];
            btnSettings.Caption = _literals[47];
            btnRefresh.Caption = _literals[48];
            vwItems.GroupPanelText = _literals[49];
            rpgFunction.Text = _literals[50];
            rpgSelection.Text = _literals[51];
            btnDeleteSelected.Caption = _literals[60];
            btnSelectOlder.Caption = _literals[61];
            btnShowInFolder.ToolTip = _literals[62];

            // In view-only mode the rows are already processed, so editing, approving, selection
            // and settings tools are hidden and only delete, highlight-older and the grouping
            // tools remain.
            if(_formMode == enmSageCaptureFormMode.modeViewOnly)
            {
                btnSave.Enabled = false;
                btnDeleteSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                btnUndo.Enabled = false;
                btnRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnApprove.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnSelect.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnDeselect.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnSelectAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnDeselectAll.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnSelectHighlighted.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnDeselectHighlighted.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnSettings.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnDeleteSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                btnReject.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnSelectOlder.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                rbnGrpSettings.Visible = false;
            }
            else
            {
                // Save starts disabled in edit mode too; SetDataState enables it once the user
                // changes something, while automatic defaults from ModifyRows leave it disabled.
                btnSave.Enabled = false;
                btnRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                btnDeleteSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnDeleteSelected.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                btnReject.Caption = _literals[26];
                btnReject.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                btnSelectOlder.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                rbnGrpSettings.Visible = true;
            }
            // The GDC table is built before the first load because SetLookupEditProperties, called
            // from SetExpenseView, binds it to the lueGDC editor.
            _gdcTable = GetGDCTable();
            vwItems.OptionsFind.AllowFindPanel = false;
            FetchCaptureRows(1, false);
            SetAccountButtonProperties(_settings);
            CheckSettings();
            LoadGridLayout();
        }

        /// <summary>
        /// TryParse leaves defEntryType at 0 for an empty or non-numeric EntryType, so a user
        /// without a valid default entry type is sent to the settings dialog as soon as the form
        /// loads.
        /// </summary>
        private void CheckSettings()
        {
            int defEntryType = 0;
            string accountCredit = string.Empty;
            int.TryParse(_settings.Rows[0]["EntryType"].ToString(), out defEntryType);
            accountCredit = _settings.Rows[0]["AccNum"].ToString().Trim();
            if (defEntryType == 0)
            {
                ShowSettings();
            }
        }

        /// <summary>
        /// Reloads rows of the given type from the database, Pending in edit mode and Processed in
        /// view-only mode. An unbound State column is added for ModifyRows to fill. PopulateColumns
        /// rebuilds the grid columns from the new table, after which SetExpenseView reapplies
        /// captions, editors and visible order. Undo is disabled because the table is freshly
        /// loaded.
        /// </summary>
        private void FetchCaptureRows(int trnType, bool refresh)
        {
            enmProcessState processState = enmProcessState.Pending;
            if (_formMode == enmSageCaptureFormMode.modeEditAndProcess)
                processState = enmProcessState.Pending;
            else
                processState = enmProcessState.Processed;

            _sageCaptureTable = _dalSageCapture.GetSageCaptureTable(trnType, processState);
            _sageCaptureTable.Columns.Add("State");

            // The suspension covers defaulting, rebinding and column setup, so the focus change
            // raised by the new data source does not call LoadImage in the middle of the rebuild.
            _suspendHandleRowChange = true;
            ModifyRows(processState);
            grdCapture.DataSource = _sageCaptureTable;
            vwItems.PopulateColumns();
            SetExpenseView(processState);
            _suspendHandleRowChange = false;
            btnUndo.Enabled = false;
        }

        /// <summary>
        /// Returns 0 when OverrideMethod is empty or non-numeric. ModifyRows treats 1 as use the
        /// sender's last account and 2 as use the reimbursement account, and leaves the credit
        /// account alone for any other value.
        /// </summary>
        private int GetOverrideMethod()
        {
            var row = _settings.Rows[0];
            int val;
            int.TryParse(row["OverrideMethod"].ToString(), out val);
            return val;
        }

        /// <summary>
        /// Returns AccNum untrimmed; when it is empty, override method 2 leaves rows unchanged
        /// because ModifyRows only writes a non-empty account.
        /// </summary>
        private string GetReimbursementAccount()
        {
            var row = _settings.Rows[0];
            string val = row["AccNum"].ToString();
            return val;
        }


        /// <summary>
        /// Applies automatic defaults to freshly loaded rows. Only pending rows with Status 0 are
        /// touched, and each row that changes gets Status 1 from FlagRowAsChanged, so once saved it
        /// is not defaulted again. Processed rows get their State text instead. The view is then
        /// sorted and, if any row changed, the state becomes ChangedBySystem.
        /// </summary>
        private void ModifyRows(enmProcessState processState)
        {
            int overrideMethod = GetOverrideMethod();
            string reimbursementAccount = GetReimbursementAccount();
            string lastAccount = string.Empty;

            //Set data to Clean to see if the next lines change the state
            SetDataState(enmDataChangeState.Clean);
            // tempDataState starts as Clean and any FlagRowAsChanged call overwrites it with
            // ChangedBySystem, so after the loop it tells whether at least one row was altered.
            enmDataChangeState tempDataState = _dataState;

            foreach (DataRow row in _sageCaptureTable.Rows)
            {
                bool approved;
                bool.TryParse(row["Approved"].ToString(), out approved);
                int status;
                int.TryParse(row["Status"].ToString(), out status);

                // Status 0 marks a row not yet defaulted; rows flagged earlier keep whatever the
                // user or an earlier load left in them.
                if (processState == enmProcessState.Pending && status == 0)
                {
                    lastAccount = string.Empty;
                    double amount;
                    double.TryParse(row["Amount"].ToString(), out amount);
                    double taxAmount;
                    double.TryParse(row["TaxAmount"].ToString(), out taxAmount);
                    int taxType;
                    int.TryParse(row["TaxType"].ToString(), out taxType);
                    
                    // GetTaxPercent(int) returns a fraction, for example 0.15 for a 15% type, and
                    // 0 for code 0 or an unknown code, which skips the tax check below.
                    double taxPerc = GetTaxPercent(taxType);

                    //If override Last Account
                    if (overrideMethod == 1)
                        lastAccount = LastEnteredAccount(row["SenderEmail"].ToString());

                    //If using the settings reimbursement account
                    else if (overrideMethod == 2)
                        lastAccount = reimbursementAccount;

                    // An empty result (an override method other than 1 or 2, no unique Accounts
                    // match, or a blank AccNum) keeps the credit account that came with the row.
                    if (lastAccount != string.Empty)
                    {
                        row["AccountCredit"] = lastAccount;
                        tempDataState = FlagRowAsChanged(row);
                    }

                    // Check tax amount
                    if (taxPerc > 0 && amount != 0)
                    {
                        // Worked example at 15%: an amount of 115 gives _tax 15.00. A stored
                        // TaxAmount of 10 differs, so the row is marked SplitTax; a stored 0 is
                        // replaced by 15.00. The comparison is exact on the rounded value.
                        double _tax = TaxFromInclusive(amount, taxPerc);
                        
                        if (taxAmount != 0)
                        {
                            if(_tax != taxAmount)
                            {
                                row["SplitTax"] = 1;
                                tempDataState = FlagRowAsChanged(row);
                            }
                        }
                        else
                        {
                            row["TaxAmount"] = _tax;
                            tempDataState = FlagRowAsChanged(row);
                        }
                    }
                }
                else if(processState == enmProcessState.Processed)
                {
                    // State is display-only text: literal 74 for approved rows, literal 75 for
                    // every other processed row.
                    row["State"] = approved ? _literals[74] : _literals[75];
                }
            } // loop
            
            // Both sorts show the newest rows first: processed rows by their action date, pending
            // rows by upload date. The sort is set on the table's DefaultView.
            if (processState == enmProcessState.Processed) 
                _sageCaptureTable.DefaultView.Sort = "ApprovedDate DESC";
            else
                _sageCaptureTable.DefaultView.Sort = "UploadDate DESC";

            //Have to set it back if it changes
            if(tempDataState != enmDataChangeState.Clean)
            {
                // The ChangedBySystem state sticks only because SetDataState(Clean) reset the
                // state above. With it, FormClosing saves these automatic defaults without asking
                // the user.
                SetDataState(enmDataChangeState.ChangedBySystem);
            }
        }

        /// <summary>
        /// Writing Status both moves the row to Modified, so SaveData's GetChanges picks it up, and
        /// stops ModifyRows from defaulting the row again on the next load.
        /// </summary>
        private static enmDataChangeState FlagRowAsChanged(DataRow row)
        {
            row["Status"] = 1;
            return enmDataChangeState.ChangedBySystem;
        }

        /// <summary>
        /// Clean and ChangedByUser always pass the guard, but ChangedBySystem passes only from
        /// Clean. Example: after a user edit, ApproveValidSelectedRows passes ChangedBySystem and
        /// the state stays ChangedByUser, so Save stays enabled. The two buttons are recomputed on
        /// every call.
        /// </summary>
        private void SetDataState(enmDataChangeState value)
        {
            if (value != enmDataChangeState.ChangedBySystem || _dataState == enmDataChangeState.Clean)
            {
                _dataState = value;
            }

            btnUndo.Enabled = (_dataState == enmDataChangeState.ChangedByUser);
            btnSave.Enabled = (_dataState == enmDataChangeState.ChangedByUser);
        }

        /// <summary>
        /// Looks up the sender in the settings Accounts table, with single quotes doubled for the
        /// DataTable.Select expression. The account is returned only when exactly one row matches;
        /// no match, duplicate rows or any exception (such as a missing Accounts table) give an
        /// empty string.
        /// </summary>
        private string LastEnteredAccount(string senderEmail)
        {
            string value = string.Empty;
            try
            {
                DataRow[] accountRow = _dsSettings.Tables["Accounts"].Select("User = '" + senderEmail.Replace("'", "''") + "'");
                if (accountRow != null)
                {
                    if (accountRow.Count() == 1)
                    {
                        value = accountRow[0]["Account"].ToString();
                    }
                }
            }
            catch
            { }
            return value;
        }

        /// <summary>
        /// Writes by column position, so the table needs the code in column 0 and the description
        /// in column 1.
        /// </summary>
        private DataRow NewCodeRow(DataTable dt, string code, string descripton)
        {
            DataRow row = dt.NewRow();
            row[0] = code;
            row[1] = descripton;
            return row;
        }

        /// <summary>
        /// The row order matters: DoLookup compares against Rows[0], Rows[1] and Rows[2] as general
        /// ledger, customer and supplier, so reordering rows changes which lookup runs. The codes
        /// G, D and C are also the values UpdateBatch maps to account types.
        /// </summary>
        private DataTable GetGDCTable()
        {
            DataTable dtGDC = new DataTable();
            dtGDC.Columns.Add(new DataColumn("Code", typeof(string)));
            dtGDC.Columns.Add(new DataColumn("Description", typeof(string)));
            dtGDC.Rows.Add(NewCodeRow(dtGDC, "G", "General Ledger"));
            dtGDC.Rows.Add(NewCodeRow(dtGDC, "D", "Customer"));
            dtGDC.Rows.Add(NewCodeRow(dtGDC, "C", "Supplier"));
            return dtGDC;
        }

        /// <summary>
        /// Lays out the wider column set, including entry type and the GDC columns, with fixed
        /// visible indexes, literal captions and the editors for each column, then fits column
        /// widths.
        /// </summary>
        private void SetFullView()
        {
            vwItems.Columns["Id"].Visible = false;
            vwItems.Columns["TrnType"].Visible = false;
            vwItems.Columns["UserId"].Visible = false;
            vwItems.Columns["Approved"].Visible = false;
            vwItems.Columns["ApprovedDate"].Visible = false;
            vwItems.Columns["LocalImageLocation"].Visible = false;
            vwItems.Columns["RemoteImageLocation"].Visible = false;
            vwItems.Columns["Status"].Visible = false;
            vwItems.Columns["Edited"].Visible = false;
            vwItems.Columns["EditDate"].Visible = false;
            
            vwItems.Columns["UploadDate"].VisibleIndex = 0;
            vwItems.Columns["UploadDate"].Caption = _literals[5];
            vwItems.Columns["UploadDate"].OptionsColumn.AllowEdit = false;
            vwItems.Columns["TrnDate"].VisibleIndex = 1;
            vwItems.Columns["TrnDate"].Caption = _literals[6];
            vwItems.Columns["EntryType"].VisibleIndex = 2;
            vwItems.Columns["EntryType"].Caption = _literals[7];
            vwItems.Columns["EntryType"].ColumnEdit = lueEntryType;
            vwItems.Columns["GDCDebit"].VisibleIndex = 3;
            vwItems.Columns["GDCDebit"].Caption = _literals[8];
            vwItems.Columns["GDCDebit"].ColumnEdit = lueGDC;
            vwItems.Columns["AccountDebit"].VisibleIndex = 4;
            vwItems.Columns["AccountDebit"].Caption = _literals[9];
            vwItems.Columns["AccountDebit"].ColumnEdit = btnSearchJobCode;
            vwItems.Columns["AccountDebit"].OptionsColumn.AllowIncrementalSearch = false;
            vwItems.Columns["GDCCredit"].VisibleIndex = 5;
            vwItems.Columns["GDCCredit"].Caption = _literals[10];
            vwItems.Columns["GDCCredit"].ColumnEdit = lueGDC;
            vwItems.Columns["AccountCredit"].VisibleIndex = 6;
            vwItems.Columns["AccountCredit"].Caption = _literals[11];
            vwItems.Columns["AccountCredit"].ColumnEdit = btnSearchJobCode;
            vwItems.Columns["AccountCredit"].OptionsColumn.AllowIncrementalSearch = false;
            vwItems.Columns["Reference"].VisibleIndex = 7;
            vwItems.Columns["Reference"].Caption = _literals[12];
            vwItems.Columns["Reference"].OptionsColumn.AllowIncrementalSearch = false;
            vwItems.Columns["Reference"].ColumnEdit = txtReference;
            vwItems.Columns["Description"].VisibleIndex = 8;
            vwItems.Columns["Description"].Caption = _literals[13];
            vwItems.Columns["Description"].OptionsColumn.AllowIncrementalSearch = false;
            vwItems.Columns["TaxType"].VisibleIndex = 9;
            vwItems.Columns["TaxType"].Caption = _literals[14];
            vwItems.Columns["TaxType"].ColumnEdit = lueTaxTypes;
            vwItems.Columns["TaxType"].OptionsColumn.AllowIncrementalSearch = false;
            vwItems.Columns["Amount"].VisibleIndex = 10;
            vwItems.Columns["Amount"].Caption = _literals[15];
            vwItems.Columns["Amount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwItems.Columns["Amount"].DisplayFormat.FormatString = "c2";
            vwItems.Columns["TaxAmount"].VisibleIndex = 11;
            vwItems.Columns["TaxAmount"].Caption = _literals[16];
            vwItems.Columns["TaxAmount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwItems.Columns["TaxAmount"].DisplayFormat.FormatString = "c2";
            vwItems.Columns["SplitTax"].Visible = false;
            vwItems.Columns["JobCode"].VisibleIndex = 12;
            vwItems.Columns["JobCode"].Caption = _literals[17];
            vwItems.Columns["JobCode"].ColumnEdit = btnSearchJobCode;
            vwItems.Columns["JobCode"].OptionsColumn.AllowIncrementalSearch = false;
            vwItems.Columns["SenderEmail"].VisibleIndex = 13;
            vwItems.Columns["SenderEmail"].Caption = _literals[18];
            vwItems.Columns["SenderEmail"].OptionsColumn.AllowIncrementalSearch = false;
            vwItems.Columns["RejectionReason"].Visible = false;
            vwItems.Columns["Selected"].VisibleIndex = 14;
            vwItems.Columns["DBAccDesc"].Visible = false;
            vwItems.Columns["CRAccDesc"].Visible = false;

            vwItems.RowCellStyle += (sender, e) =>
            {
                GridView view = sender as GridView;
                bool splitTax = (bool)view.GetRowCellValue(e.RowHandle, "SplitTax");
                if (e.Column.FieldName == "TaxAmount")
                {
                    e.Appearance.ForeColor = splitTax ? System.Drawing.Color.DodgerBlue : System.Drawing.Color.Black;
                    DataGridViewRow row = (DataGridViewRow)vwItems.GetRow(e.RowHandle);
                    row.Cells["TaxAmount"].ToolTipText = "Split Tax";
                }
            };
            vwItems.BestFitColumns();
        }

        /// <summary>
        /// Reapplies the column setup after PopulateColumns. The debit column edits through the
        /// expense-account lookup and the credit column through the bank-account lookup. Amount and
        /// TaxAmount share txtAmount, so both reject negative input. The grid is editable only in
        /// edit mode, and SetColumnViewLayout picks the visible columns by process state.
        /// </summary>
        private void SetExpenseView(enmProcessState processState)
        {
            SetLookupEditProperties();
            vwItems.Columns["UploadDate"].Caption = _literals[5];
            vwItems.Columns["UploadDate"].OptionsColumn.AllowEdit = false;
            vwItems.Columns["TrnDate"].Caption = _literals[6];
            vwItems.Columns["AccountDebit"].Caption = _literals[19];
            vwItems.Columns["AccountDebit"].ColumnEdit = lueExpenseAccount;
            vwItems.Columns["AccountCredit"].Caption = _literals[20];
            vwItems.Columns["AccountCredit"].ColumnEdit = lueBankAccount;
            vwItems.Columns["Reference"].Caption = _literals[12];
            // Incremental search on the text columns is on only in view-only mode; in edit mode,
            // typing in those cells edits them instead.
            vwItems.Columns["Reference"].OptionsColumn.AllowIncrementalSearch = (_formMode == enmSageCaptureFormMode.modeViewOnly);
            vwItems.Columns["Reference"].ColumnEdit = txtReference;
            vwItems.Columns["Description"].Caption = _literals[13];
            vwItems.Columns["Description"].OptionsColumn.AllowIncrementalSearch = (_formMode == enmSageCaptureFormMode.modeViewOnly);
            vwItems.Columns["Description"].ColumnEdit = txtDescription;
            vwItems.Columns["TaxType"].Caption = _literals[14];
            vwItems.Columns["TaxType"].ColumnEdit = lueTaxTypes;
            vwItems.Columns["Amount"].Caption = _literals[15];
            vwItems.Columns["Amount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwItems.Columns["Amount"].DisplayFormat.FormatString = "c2";
            vwItems.Columns["Amount"].ColumnEdit = txtAmount;
            vwItems.Columns["TaxAmount"].Caption = _literals[16];
            vwItems.Columns["TaxAmount"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwItems.Columns["TaxAmount"].DisplayFormat.FormatString = "c2";
            vwItems.Columns["TaxAmount"].ColumnEdit = txtAmount;
            vwItems.Columns["JobCode"].Caption = _literals[17];
            vwItems.Columns["JobCode"].ColumnEdit = btnSearchJobCode;
            vwItems.Columns["JobCode"].OptionsColumn.AllowIncrementalSearch = (_formMode == enmSageCaptureFormMode.modeViewOnly);
            vwItems.Columns["SenderEmail"].Caption = _literals[18];
            vwItems.Columns["SenderEmail"].OptionsColumn.AllowIncrementalSearch = (_formMode == enmSageCaptureFormMode.modeViewOnly);
            vwItems.Columns["ApprovedDate"].Caption = "Actioned";
            vwItems.Columns["RejectionReason"].Caption = "Reason";
            vwItems.Columns["State"].Caption = "Status";
            vwItems.Columns["Selected"].ColumnEdit = chkSelected;
            vwItems.OptionsBehavior.Editable = (_formMode == enmSageCaptureFormMode.modeEditAndProcess);
            // The pending layout ends with the Selected checkbox. The processed layout drops it
            // and adds State, ApprovedDate (captioned Actioned) and RejectionReason.
            if(processState == enmProcessState.Pending)
                SetColumnViewLayout(vwItems, new string[] { "UploadDate", "TrnDate", "AccountDebit", "AccountCredit", "Reference",
                "Description", "TaxType", "Amount", "TaxAmount", "JobCode", "SenderEmail", "Selected"});
            else
                SetColumnViewLayout(vwItems, new string[] { "UploadDate", "TrnDate", "AccountDebit", "AccountCredit", "Reference",
                "Description", "TaxType", "Amount", "TaxAmount", "JobCode", "SenderEmail", "State", "ApprovedDate", "RejectionReason"});

            // Colours TaxAmount blue on split-tax rows. The handler casts SplitTax and Approved to
            // bool, so a DBNull value throws InvalidCastException; the empty catch absorbs it and
            // the cell keeps its default look.
            vwItems.RowCellStyle += (sender, e) =>
            {
                try
                {
                    GridView _vw = sender as GridView;
                    bool _splitTax = (bool)_vw.GetRowCellValue(e.RowHandle, "SplitTax");
                    bool _approved = (bool)_vw.GetRowCellValue(e.RowHandle, "Approved");

                    if (e.Column.FieldName == "TaxAmount")
                    {
                        e.Appearance.ForeColor = _splitTax ? System.Drawing.Color.DodgerBlue : System.Drawing.Color.Black;
                    }
                }
                catch
                {
                }
            };
            vwItems.BestFitColumns();
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Hides every column, then gives the named columns VisibleIndex 0, 1, 2 and so on in array
        /// order; in the DevExpress grid a non-negative VisibleIndex also shows the column.
        /// GetUpperBound(0) is the last index, hence the inclusive loop, so 12 names get indexes 0
        /// to 11.
        /// </summary>
        private void SetColumnViewLayout(GridView view, params string[] columnNames)
        {
            //Function to set the column layout

            //Set all columns to not visible
            foreach(GridColumn col in vwItems.Columns)
            {
                col.Visible = false;
            }

            //Set visibility to on and index
            var columnCount = columnNames.GetUpperBound(0);
            for (var i = 0; i <= columnCount; i++)
            {
                vwItems.Columns[columnNames[i]].VisibleIndex = i;
            }
        }

        /// <summary>
        /// Binds each repository lookup to its table, storing the code (or EntryType) and showing
        /// the description. PopulateColumns has to run before columns are hidden by name, because
        /// the columns exist only after it. HideTextEditor makes each lookup pick-only, and
        /// AllowNullInput False stops the user from clearing a value to null.
        /// </summary>
        private void SetLookupEditProperties()
        {
            // The credit-side lookup offers the bank, cash and card accounts filtered in the
            // constructor.
            lueBankAccount.DataSource = _dtBalanceSheetAccounts;
            lueBankAccount.ShowHeader = false;
            lueBankAccount.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            lueBankAccount.NullText = string.Empty;
            lueBankAccount.ValueMember = "Code";
            lueBankAccount.DisplayMember = "Description";
            lueBankAccount.PopulateColumns();
            lueBankAccount.Columns["Code"].Visible = false;
            lueBankAccount.Columns["Description"].Caption = _literals[21];
            lueBankAccount.AllowFocused = true;
            lueBankAccount.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueBankAccount.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueBankAccount.HideSelection = false;
            lueBankAccount.ShowLines = false;
            lueBankAccount.ReadOnly = false;
            
            lueExpenseAccount.DataSource = _dtExpenseAccounts;
            lueExpenseAccount.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            lueExpenseAccount.NullText = string.Empty;
            lueExpenseAccount.ValueMember = "Code";
            lueExpenseAccount.DisplayMember = "Description";
            lueExpenseAccount.PopulateColumns();
            lueExpenseAccount.Columns["Code"].Visible = false;
            lueExpenseAccount.Columns["Description"].Caption = _literals[19];
            lueExpenseAccount.AllowFocused = true;
            lueExpenseAccount.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueExpenseAccount.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueExpenseAccount.HideSelection = false;
            lueExpenseAccount.ShowLines = false;
            lueExpenseAccount.ReadOnly = false;
            lueExpenseAccount.ShowHeader = false;

            lueTaxTypes.DataSource = _dtTaxTypes;
            lueTaxTypes.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            lueTaxTypes.NullText = "";
            lueTaxTypes.ValueMember = "Code";
            lueTaxTypes.DisplayMember = "Description";
            lueTaxTypes.PopulateColumns();
            // The tax-type table also carries validity dates and the percentage; hiding them
            // leaves only the description in the dropdown.
            lueTaxTypes.Columns["StartDate"].Visible = false;
            lueTaxTypes.Columns["EndDate"].Visible = false;
            lueTaxTypes.Columns["Percentage"].Visible = false;
            lueTaxTypes.Columns["Code"].Visible = false;
            lueTaxTypes.AllowFocused = true;
            lueTaxTypes.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueTaxTypes.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueTaxTypes.HideSelection = false;
            lueTaxTypes.ShowLines = false;
            lueTaxTypes.ReadOnly = false;
            lueTaxTypes.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            lueTaxTypes.ShowHeader = false;
            
            lueGDC.DataSource = _gdcTable;
            lueGDC.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            lueGDC.NullText = "";
            lueGDC.ValueMember = "Code";
            lueGDC.DisplayMember = "Description";
            lueGDC.PopulateColumns();
            lueGDC.Columns["Code"].Visible = false;
            lueGDC.AllowFocused = true;
            lueGDC.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueGDC.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueGDC.HideSelection = false;
            lueGDC.ShowLines = false;
            lueGDC.ReadOnly = false;
            lueGDC.ShowHeader = false;
            
            lueEntryType.DataSource = _dtEntryTypes;
            lueEntryType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            lueEntryType.NullText = "";
            // Entry types store the EntryType value rather than a Code column, which matches the
            // row's EntryType column.
            lueEntryType.ValueMember = "EntryType";
            lueEntryType.DisplayMember = "Description";
            lueEntryType.PopulateColumns();
            lueEntryType.Columns["DrCr"].Visible = false;
            lueEntryType.Columns["GenerateDetails"].Visible = false;
            lueEntryType.Columns["DefaultGDC"].Visible = false;
            lueEntryType.Columns["PeriodOrDate"].Visible = false;
            lueEntryType.Columns["CBNumber"].Visible = false;
            lueEntryType.Columns["BankAccount"].Visible = false;
            lueEntryType.Columns["CurrencyCode"].Visible = false;
            lueEntryType.AllowFocused = true;
            lueEntryType.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            lueEntryType.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lueEntryType.HideSelection = false;
            lueEntryType.ShowLines = false;
            lueEntryType.ReadOnly = false;
            lueEntryType.ShowHeader = false;
        }
        #endregion File

        #region Approve
        //Handles approveOne tool strip button click
        private void btnApprove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Approves the rows whose Selected checkbox is set.
            ApproveRows();
        }

        /// <summary>
        /// Saves pending edits, then validates the checked rows and posts the valid ones. If
        /// anything was posted, the table is saved and reloaded, and errors on rows that failed are
        /// carried over to the reloaded table. Messages report missing selections and validation
        /// counts.
        /// </summary>
        private void ApproveRows(bool selectedOnly = true)
        {
            bool linkedAccountsSkipped = false;
            int rowsApproved = 0;
            int defEntryType = 0;
            int invalidRowCount = 0;
            int columnErrorCount = 0;
            //Save any new change 
            SaveData();

            // Edits were saved just before this so posting works from stored values; the count
            // uses the Selected checkbox, not grid highlighting.
            int selectedRowCount = SelectedRowCount();
            if (selectedRowCount > 0)
            {
                //Find the Default Entry Type
                defEntryType = _dalSageCapture.DefaultEntryType;
                // The zero-rated tax code is used for the untaxed remainder line when UpdateBatch
                // splits a row.
                int zeroRatedTaxType = _dalSageCapture.ZeroRatedTaxType;

                // With no default entry type the user may open settings; if the value is still 0
                // afterwards, nothing is validated or posted.
                if (defEntryType == 0)
                {
                    DialogResult result = MessageBox.Show(_literals[22], _literals[7], MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.OK)
                    {
                        ShowSettings();
                        defEntryType = _dalSageCapture.DefaultEntryType;
                    }
                }

                if (defEntryType != 0)
                {
                    // EntryType is left out of validation because ApproveValidSelectedRows derives
                    // it from the credit account just before posting.
                    invalidRowCount = ValidateApprovalRows(selectedOnly, out columnErrorCount, new List<string>() { "EntryType" });

                    // Posting is tried only if at least one checked row might be valid; for
                    // example, with 3 checked and 3 invalid, nothing is posted and only the error
                    // count message follows.
                    if (selectedRowCount > invalidRowCount)
                    {
                        rowsApproved = ApproveValidSelectedRows(1, defEntryType, zeroRatedTaxType, out linkedAccountsSkipped);
                    }

                    if (rowsApproved > 0)
                    {
                        // Errors are collected from rows still checked (approved rows were
                        // unchecked) before the reload. FetchCaptureRows replaces
                        // _sageCaptureTable and its new rows carry no column errors, so these
                        // errors are reapplied by Id after validation runs again, since validation
                        // clears errors first.
                        List<Tuple<string, string, string>> importErrors = new List<Tuple<string, string, string>>();
                        foreach (DataRow errRow in _sageCaptureTable.Select("Selected = true"))
                            foreach (DataColumn errCol in errRow.GetColumnsInError())
                                importErrors.Add(Tuple.Create(errRow["Id"].ToString(), errCol.ColumnName, errRow.GetColumnError(errCol)));
                        // This second save stores the Approved, ApprovedDate and Selected values
                        // set during posting before the table is reloaded from the database.
                        SaveData();
                        FetchCaptureRows(1, false);
                        if (rowsApproved < selectedRowCount)
                        {
                            invalidRowCount = ValidateApprovalRows(selectedOnly, out columnErrorCount, new List<string>() { "EntryType" });
                            foreach (var err in importErrors)
                                foreach (DataRow errRow in _sageCaptureTable.Select("Id = " + err.Item1))
                                    errRow.SetColumnError(err.Item2, err.Item3);
                        }

                        // Rows on linked cashbooks were approved without posting, and a balloon
                        // tells the user.
                        if(linkedAccountsSkipped)
                        {
                            WinForms.ShowNotifyIcon(_dalSageCapture.Literals[47], _dalSageCapture.Literals[48], 2000);
                        }
                    }

                    // Builds the message as column error count, literal 23, invalid row count,
                    // literal 24; for example, 3 column errors spread over 2 rows.
                    if (columnErrorCount > 0)
                    {
                        MessageBox.Show(string.Format("{0} {1} {2} {3}", columnErrorCount, _literals[23], invalidRowCount, _literals[24]), _literals[25], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }


                // After a fully successful run no row is highlighted, so the first row is
                // highlighted and its image shown.
                if (rowsApproved > 0 && invalidRowCount == 0)
                {
                    //If no invalid rows then select the first row as no row is selected after approving
                    SelectFirstRow();
                }
            }
            else
            {
                MessageBox.Show(_literals[69], _literals[70], MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Counts rows in the Deleted state; an exception ends the count early and returns what was
        /// counted so far.
        /// </summary>
        private int DeletedRowCount()
        {
            int count = 0;
            try
            {
                foreach (DataRow row in _sageCaptureTable.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        count++;
                    }
                }
            }
            catch
            {
            }
            return count;
        }

        /// <summary>
        /// Counts rows whose Selected checkbox is set. Deleted and detached rows are skipped
        /// because their fields can't be read, and a DBNull or non-boolean value parses as false.
        /// </summary>
        private int SelectedRowCount()
        {
            int count = 0;
            foreach (DataRow row in _sageCaptureTable.Rows)
            {
                //not deleted
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    bool _selected;
                    bool.TryParse(row["Selected"].ToString(), out _selected);

                    if (_selected)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Clearing first means each validation pass starts fresh, so cells the user has fixed lose
        /// their error marks.
        /// </summary>
        private void ClearAllGridRowErrors()
        {
            //Clears all row errors in the grid view
            foreach (DataRow dataRow in _sageCaptureTable.Rows)
            {
                dataRow.ClearErrors();
            }
        }

        /// <summary>
        /// Closes the active in-place editor, posts its value and ends the row edit, so the
        /// DataTable holds what is on screen before it is counted, validated or saved.
        /// </summary>
        private void CommitCellEditorChanges()
        {
            //Commit any outstanding changes to table cells
            vwItems.CloseEditor();
            vwItems.PostEditor();
            vwItems.UpdateCurrentRow();
        }

        /// <summary>
        /// Runs the DAL validation on every row, or only on checked rows when selectedOnly is true.
        /// The DAL sets column errors on each row. The method returns how many rows ended up with
        /// errors and adds the value left in columnErrorCount after each row to the out total.
        /// </summary>
        private int ValidateApprovalRows(bool selectedOnly, out int totalColumnErrorCount, List<string> excludedColumnsList)
        {
            int invalidRowCount = 0;
            int columnErrorCount = 0;
            totalColumnErrorCount = 0;

            ClearAllGridRowErrors();

            if (_sageCaptureTable != null)
            {
                if (_sageCaptureTable.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in _sageCaptureTable.Rows)
                    {
                        if (!selectedOnly || Convert.ToBoolean(dataRow["Selected"]))
                        {
                            //Validate the highlighted rows only
                            _dalSageCapture.ValidateSageCaptureRow(dataRow, ref columnErrorCount, enmErrorType.TaskPane, excludedColumnsList);
                            totalColumnErrorCount = totalColumnErrorCount + columnErrorCount;
                            if (dataRow.HasErrors)
                            {
                                invalidRowCount++;
                            }
                        }
                    }
                }
            }
            return invalidRowCount;
        }
        #endregion Approve

        private void SageCauptureForm_Activated(object sender, EventArgs e)
        {

        }

        private void lueTaxTypes_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
        }

        private void lueTaxTypes_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// Fires while a value is being edited, so Save and Undo become available as soon as the
        /// user starts changing a cell.
        /// </summary>
        private void vwItems_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            SetDataState(enmDataChangeState.ChangedByUser);
        }

        /// <summary>
        /// After a value is committed: a new amount or tax type recomputes the tax, a hand-typed
        /// tax amount is checked for a split, and a new credit account is remembered for the row's
        /// sender.
        /// </summary>
        private void vwItems_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "Amount":
                    CalcTax();
                    break;
                case "TaxAmount":
                    SetSplitTax();
                    break;
                case "TaxType":
                    CalcTax();
                    break;
                case "AccountCredit":
                    SetLastAccount();
                    break;
            }
            SetDataState(enmDataChangeState.ChangedByUser);
        }

        /// <summary>
        /// Keeps the Accounts table mapping the focused row's sender to its credit account: it adds
        /// a row when there is none, updates it when there is exactly one, and leaves duplicates
        /// alone. If the Select throws, it tries to add a row. Every update sets
        /// _lastAccountChanged so SaveData writes the settings.
        /// </summary>
        private void SetLastAccount()
        {
            string _sender = vwItems.GetRowCellValue(vwItems.FocusedRowHandle, "SenderEmail").ToString();
            string _account = vwItems.GetRowCellValue(vwItems.FocusedRowHandle, "AccountCredit").ToString();
            try
            {
                DataRow[] accountRow = _dsSettings.Tables["Accounts"].Select("User = '" + _sender.Replace("'", "''") + "'");
                if (accountRow != null)
                {
                    if (accountRow.Count() == 0)
                    {
                        AddNewLastAccountRow(_sender, _account);
                    }
                    else if (accountRow.Count() == 1)
                    {
                        accountRow[0]["Account"] = _account;
                        _lastAccountChanged = true;
                    }
                }
            }
            catch(Exception)
            {
                AddNewLastAccountRow(_sender, _account);
            }
        }

        private void AddNewLastAccountRow(string sender, string account)
        {
            DataRow accountRow = _dsSettings.Tables["Accounts"].NewRow();
            accountRow["User"] = sender;
            accountRow["Account"] = account;
            _dsSettings.Tables["Accounts"].Rows.Add(accountRow);
            _lastAccountChanged = true;
        }

        /// <summary>
        /// Recomputes the focused row's TaxAmount from its tax-inclusive Amount; for example, 230
        /// at 15% gives 230 - 230/1.15 = 30.00. An amount that cannot be parsed counts as 0.
        /// </summary>
        private void CalcTax()
        {
            double _amount = 0;
            double.TryParse(vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["Amount"]).ToString(), out _amount);
            double _perc = GetTaxPercent();
            _amount = TaxFromInclusive(_amount, _perc);
            vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["TaxAmount"], _amount);
        }

        /// <summary>
        /// perc is a fraction. Example: 115 at 0.15 gives 115 - 100 = 15.00, and a perc of 0 gives
        /// 0. Rounding to two decimals means later comparisons are made on whole cents.
        /// </summary>
        private static double TaxFromInclusive(double amount, double perc)
        {
            return Math.Round((amount - (amount / (1 + perc))), 2);
        }

        /// <summary>
        /// Reads the tax type from the focused row; percentages are stored as whole numbers, so 15
        /// becomes 0.15. Code 0 or an unknown code gives 0.
        /// </summary>
        private double GetTaxPercent()
        {
            //Calculate the tax % by looking at the tax type
            double _taxPerc = 0;
            int taxType = Convert.ToInt32(vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["TaxType"]));
            if (taxType > 0)
            {
                var taxTypeRow = _dalSageCapture.TaxTypesList.Find(x => x.Code == taxType);
                if(taxTypeRow !=null)
                {
                    _taxPerc = taxTypeRow.Percentage / 100;
                }
            }
            return _taxPerc;
        }

        /// <summary>
        /// Same lookup for a given code, used by ModifyRows while it walks rows that are not
        /// focused in the grid.
        /// </summary>
        private double GetTaxPercent(int taxType)
        {
            //Calculate the tax % by looking at the tax type
            double _taxPerc = 0;
            if (taxType > 0)
            {
                TaxTypeT taxTypeRow = _dalSageCapture.TaxTypesList.Find(x => x.Code == taxType);
                if (taxTypeRow != null)
                {
                    _taxPerc = taxTypeRow.Percentage / 100;
                }
            }
            return _taxPerc;
        }

        /// <summary>
        /// Checks a hand-typed tax amount against the full inclusive tax. Example, amount 115 at
        /// 15% (tax 15.00): typing 10 marks the row split and shows notice 39/40; typing 20 resets
        /// the tax to 15.00 with a notice naming 15.00; typing 0 resets it to 15.00.
        /// </summary>
        private void SetSplitTax()
        {
            //Work out what the tax amount needs to be and see if the tax amount entered has been
            //entered so as to Split the Tax.
            double _taxAmount;
            double.TryParse(vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["TaxAmount"]).ToString() ?? "0", out _taxAmount);
            double _amount;
            double.TryParse(vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["Amount"]).ToString() ?? "0", out _amount);
            double _tax = TaxFromInclusive(_amount, GetTaxPercent());
            // A row counts as split only when the typed tax is non-zero and below the full tax;
            // the flag is written before any correction below.
            bool _splitTax = (_taxAmount < _tax && _taxAmount != 0);
            vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["SplitTax"], _splitTax);

            //Reset any incorrect tax value back to the default
            //Use 1c to avoid float error
            if (_amount < 0.01)
            {
                // Amounts below one cent, including zero and negatives, are forced up to 0.01.
                WinForms.ShowNotifyIcon(_dalSageCapture.Literals[49], _dalSageCapture.Literals[50], 2000);
                vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["Amount"], 0.01);
            }
            else if (_taxAmount < 0.01 && _tax > 0)
            {
                WinForms.ShowNotifyIcon(_dalSageCapture.Literals[41], _dalSageCapture.Literals[43], 2000);
                vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["TaxAmount"], _tax);
            }
            else if (_taxAmount < 0)
            {
                WinForms.ShowNotifyIcon(_dalSageCapture.Literals[41], _dalSageCapture.Literals[46], 2000);
                vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["TaxAmount"], _tax);
            }
            else if (_taxAmount > _tax)
            {
                WinForms.ShowNotifyIcon(_dalSageCapture.Literals[41], _dalSageCapture.Literals[42] + " " + _tax.ToString("0.00"), 2000);
                vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["TaxAmount"], _tax);
            }
            else if (_splitTax)
            {
                WinForms.ShowNotifyIcon(_dalSageCapture.Literals[39], _dalSageCapture.Literals[40], 2000);
            }
        }

        private void vwItems_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            HandleRowChange();
        }

        /// <summary>
        /// Refreshes the account description label and the picture box for the newly focused row,
        /// unless a rebind has set the suspension flag. Errors, such as having no focused column,
        /// are ignored.
        /// </summary>
        private void HandleRowChange()
        {
            if (!_suspendHandleRowChange)
            {
                try
                {
                    string _fieldName = vwItems.FocusedColumn.FieldName;
                    SetAccountDescriptionLabel(_fieldName);
                    LoadImage();
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// A group row clears the picture. A data row shows its image only when the resolved file
        /// exists; otherwise both Image and ImageLocation are cleared. ImageFileName of an empty
        /// name gives the folder path itself, and File.Exists reports false for a folder, so such
        /// rows show no image.
        /// </summary>
        private void LoadImage()
        {
            bool _fileExists = false;
            string _imgFileName = string.Empty;
            try
            {
                
                if (!vwItems.IsGroupRow(vwItems.FocusedRowHandle))
                {
                    DataRow row = vwItems.GetDataRow(vwItems.FocusedRowHandle);
                    if (row != null)
                    {
                        _imgFileName = row["LocalImageLocation"].ToString();
                        _imgFileName = ImageFileName(_imgFileName);
                        if (_imgFileName != string.Empty)
                        {
                            if (File.Exists(_imgFileName))
                            {
                                _fileExists = true;
                            }
                        }
                    }
                    if (_fileExists)
                    {
                        picImage.ImageLocation = _imgFileName;
                    }
                    else
                    {
                        picImage.Image = null;
                        picImage.ImageLocation = string.Empty;
                    }
                }
                else
                {
                    picImage.Image = null;
                }


            }
            catch
            { }
        }

        private void btnRotateRight_Click(object sender, EventArgs e)
        {
            RotateRight();
        }

        /// <summary>
        /// Rotates the in-memory image 90 degrees clockwise and saves it over the focused row's
        /// file, so the change is kept on disk. With no image loaded the call throws and is
        /// swallowed. Focus goes back to the grid so keyboard navigation carries on.
        /// </summary>
        private void RotateRight()
        {
            //Rotate and Save Image
            try
            {
                picImage.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                picImage.Refresh();
                SaveImage();
                grdCapture.Focus();
            }
            catch
            { }
        }

        /// <summary>
        /// Writes the current picture to the focused row's resolved image path. Unlike the rotate
        /// callers, failures here are shown to the user in a message box.
        /// </summary>
        private void SaveImage()
        {
            //Saves changes made to the image in the grid view
            try
            {
                DataRow _row = vwItems.GetDataRow(vwItems.FocusedRowHandle);
                string _imgFileName = ImageFileName(_row["LocalImageLocation"].ToString());
                if (_imgFileName != string.Empty)
                {
                    picImage.Image.Save(_imgFileName);
                }
            }
            catch (Exception _ex)
            {
                MessageBox.Show(_ex.Message);
            }
        }

        private void btnRotateLeft_Click(object sender, EventArgs e)
        {
            RotateLeft();
        }

        /// <summary>
        /// Rotate270FlipNone turns the image 90 degrees counter-clockwise, then saves it the same
        /// way as RotateRight.
        /// </summary>
        private void RotateLeft()
        {
            //Rotate and Save Image
            try
            {
                picImage.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                picImage.Refresh();
                SaveImage();
                grdCapture.Focus();
            }
            catch
            { }
        }

        private void picImage_DoubleClick(object sender, EventArgs e)
        {
            PopOutImage();
        }

        /// <summary>
        /// Opens a separate window titled with the full image path that shows the same Image
        /// instance as the picture box, stretched to fill the window. Nothing opens when there is
        /// no focused data row.
        /// </summary>
        private void PopOutImage()
        {
            ////Pop Image out to seperate form
            DataRow dataRow = vwItems.GetDataRow(vwItems.FocusedRowHandle);
            if (dataRow != null)
            {
                string imageFileName = ImageFileName(dataRow["LocalImageLocation"].ToString().Trim());
                if (imageFileName != string.Empty)
                {
                    ImageForm _ImageForm = new ImageForm();
                    _ImageForm.Text = imageFileName;
                    _ImageForm.pictureBox1.Image = picImage.Image;
                    _ImageForm.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
                    _ImageForm.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                    _ImageForm.Show();
                }
            }
        }

        private void btnPop_Click(object sender, EventArgs e)
        {
            PopOutImage();
        }

        private void btnRotateLeft_Click_1(object sender, EventArgs e)
        {
            RotateLeft();
        }

        private void btnRotateRight_Click_1(object sender, EventArgs e)
        {
            RotateRight();
        }

        private void btnMSPaint_Click(object sender, EventArgs e)
        {
            ShowInMSPaint();
        }

        /// <summary>
        /// Opens the focused row's image in Paint, but only when the resolved file exists.
        /// </summary>
        private void ShowInMSPaint()
        {
            //Show currently selected image in MSPaint
            DataRow dataRow = vwItems.GetDataRow(vwItems.FocusedRowHandle);
            if (dataRow != null)
            {
                string imgFileName = ImageFileName(dataRow["LocalImageLocation"].ToString().Trim());
                if (imgFileName != string.Empty)
                {
                    if (File.Exists(imgFileName))
                    {
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        // setup the process
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        p.StartInfo.FileName = "MSPAINT";
                        p.StartInfo.Arguments = imgFileName;
                        p.EnableRaisingEvents = true;
                        // When Paint exits, the image is reloaded from disk so edits made there
                        // show up. The reload is passed to the UI thread and uses an in-memory copy.
                        p.Exited += (sender, e) =>
                        {
                            // The handle check stops BeginInvoke from throwing once the picture
                            // box has been disposed or before it has a window.
                            if (!picImage.IsDisposed && picImage.IsHandleCreated)
                                picImage.BeginInvoke((Action)(() => picImage.Image = LoadImageUnlocked(imgFileName)));
                        };
                        p.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Image.FromFile keeps its file locked until it is disposed. Copying into a new Bitmap and
        /// disposing the original frees the file, so later rotations can save over it.
        /// </summary>
        private static System.Drawing.Image LoadImageUnlocked(string fileName)
        {
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(fileName))
            {
                return new System.Drawing.Bitmap(img);
            }
        }

        private void btnSelectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.vwItems.SelectHighlightedRows(true, "Selected");
        }

        private void btnDeselectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.vwItems.SelectHighlightedRows(false, "Selected");
        }

        /// <summary>
        /// Clearing every checkbox counts as a user change, so Save and Undo become available.
        /// </summary>
        private void btnDeselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.grdCapture.DeselectAllRows("selected");
            SetDataState(enmDataChangeState.ChangedByUser);
        }

        private void btnCancelGrp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CancelGrouping();
        }

        /// <summary>
        /// Removes all grouping, then highlights the first row and loads its image, since
        /// ungrouping changes which rows are visible.
        /// </summary>
        private void CancelGrouping()
        {
            vwItems.ClearGrouping();
            SelectFirstRow();
        }

        private void btnSearch_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DoLookup();
        }

        /// <summary>
        /// Opens the search dialog that matches the focused column: the row's GDC code picks
        /// customer, supplier or general ledger for the account columns, and JobCode uses the
        /// project lookup. Only the general ledger lookup returns a description.
        /// </summary>
        private void DoLookup()
        {
            //Debit Control value is the row G,C,D
            DefaultSearch ds = new DefaultSearch(_connStr, _userId);
            string result = string.Empty;
            string _desc = string.Empty;
            string _descCol = string.Empty;

            DataRow dataRow = vwItems.GetDataRow(vwItems.FocusedRowHandle);
            string gdcType = string.Empty;
            if (dataRow != null)
            {
                if (vwItems.FocusedColumn.FieldName == "AccountCredit")
                {
                    gdcType = dataRow["GDCCredit"].ToString();
                    _descCol = "CRAccDesc";
                }
                else if (vwItems.FocusedColumn.FieldName == "AccountDebit")
                {
                    gdcType = dataRow["GDCDebit"].ToString();
                    _descCol = "DBAccDesc";
                }
                else if (vwItems.FocusedColumn.FieldName == "JobCode")
                {
                    gdcType = "J";
                }
            }

            // Compares against _gdcTable rows by position: 1 is D (customer), 2 is C (supplier), 0
            // is G (general ledger).
            if (gdcType == _gdcTable.Rows[1]["Code"].ToString())
            {
                //Customer
                result = ds.CustomerLookup();
            }
            else if (gdcType == _gdcTable.Rows[2]["Code"].ToString())
            {
                //Supplier
                result = ds.SupplierLookup();
            }
            else if (gdcType == _gdcTable.Rows[0]["Code"].ToString())
            {
                //GL
                result = ds.GeneralLedgerLookup(out _desc);
            }
            else if (gdcType == "J")
            {
                result = ds.ProjectLookup();
            }

            // Only a non-empty result replaces the cell, so cancelling a lookup keeps the old
            // value.
            if (result != string.Empty)
            {
                vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.FocusedColumn, result);
            }
            // The description cell is written whenever an account column was focused: with the
            // ledger description, or with an empty string after a customer or supplier lookup.
            if (_descCol != string.Empty)
            {
                vwItems.SetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns[_descCol], _desc);
            }
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveAndExit();
        }

        /// <summary>
        /// Closing after the save still runs FormClosing, but the save sets the state to Clean, so
        /// no prompt follows.
        /// </summary>
        private void SaveAndExit()
        {
            SaveData();
            this.Close();
        }

        /// <summary>
        /// Saves only when something changed or rows were deleted. Modified rows, then added rows,
        /// go to the DAL, then queued deletions run. AcceptChanges resets the table, the settings
        /// are written if accounts changed, and the state returns to Clean.
        /// </summary>
        private void SaveData()
        {
            //Commit Cell editing
            CommitCellEditorChanges(); 

            //If Changed and Valid then Save
            if (_dataState != enmDataChangeState.Clean || _deleted == true)
            {
                // GetChanges returns copies; Edited and EditDate are stamped on the copy the DAL
                // writes, not on the grid's table.
                DataTable _changedRowsT = _sageCaptureTable.GetChanges(DataRowState.Modified);
                DataTable _newRowsT = _sageCaptureTable.GetChanges(DataRowState.Added);

                if (_changedRowsT != null)
                {
                    //Update changed Edited properties
                    foreach (DataRow row in _changedRowsT.Rows)
                    {
                        row["Edited"] = true;
                        row["EditDate"] = DateTime.Now;
                    }

                    _dalSageCapture.UpdateSageCaptureTable(_changedRowsT);
                }

                if (_newRowsT != null)
                {
                    // Rows added by AddNewRow go through the same update call as modified rows.
                    _dalSageCapture.UpdateSageCaptureTable(_newRowsT);
                }
                
                if (_RowsToDelete.Count > 0)
                {
                    // Database and file deletions run after the updates, for the rows queued by
                    // the delete actions.
                    DeletePendingRows();
                }

                // AcceptChanges marks every row unchanged, so the next GetChanges returns only
                // later edits, and it drops rows deleted from the grid.
                _sageCaptureTable.AcceptChanges();

                if(_lastAccountChanged)
                {
                    _dsSettings.Tables["Accounts"].AcceptChanges();
                    _dsSettings.AcceptChanges();
                    // Accepting first and then writing saves the whole settings data set,
                    // including the sender-to-account rows gathered by SetLastAccount.
                    _dalSageCapture.WriteSageCaptureSettings(_dsSettings, _userId);
                }

                // Clean disables Save and Undo until the next change.
                SetDataState(enmDataChangeState.Clean);
            }
        }

        /// <summary>
        /// For each queued row, deletes its image file (failures ignored) and then its database
        /// row. FileName may already be a full path; Path.Combine inside ImageFileName returns a
        /// rooted path unchanged.
        /// </summary>
        private void DeletePendingRows()
        {
            foreach (ToDelete row in _RowsToDelete)
            {
                //Delete the associated file
                string _file = ImageFileName(row.FileName);
                if (_file != string.Empty)
                {
                    if (File.Exists(_file))
                    {
                        try
                        {
                            File.Delete(_file);
                        }
                        catch
                        {
                        }
                    }
                }
                //Delete the associated row
                _dalSageCapture.DeleteRow(row.Id);
            }
        }

        /// <summary>
        /// Asks for confirmation only when the user changed something. On Yes it drops queued
        /// deletions and reloads from the database. The reload runs ModifyRows again, so automatic
        /// defaults come back as system changes.
        /// </summary>
        private void UndoChanges()
        {
            DialogResult result = DialogResult.Yes;
            CommitCellEditorChanges(); 
            if(_dataState == enmDataChangeState.ChangedByUser)
            {
                result = MessageBox.Show(_literals[28], _literals[29], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            if (result == DialogResult.Yes)
            {
                _RowsToDelete.Clear();
                SetDataState(enmDataChangeState.Clean);
                RefreshData();
                _deleted = false;
            }
        }

        private void btnUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UndoChanges();
        }

        /// <summary>
        /// Only closing by the user is checked. User changes prompt Yes/No/Cancel, where Yes saves,
        /// No closes without saving and Cancel keeps the form open; system-only changes are saved
        /// without a prompt.
        /// </summary>
        private void SageCauptureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = DialogResult.No;
            if(e.CloseReason == CloseReason.UserClosing)
            {
                if (_dataState != enmDataChangeState.Clean)
                {
                    if (_dataState == enmDataChangeState.ChangedByUser)
                    {
                        result = MessageBox.Show(_literals[30], _literals[31], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    }
                    if (result == DialogResult.Yes || _dataState == enmDataChangeState.ChangedBySystem)
                    {
                        //if data changed then save
                        SaveAndExit();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// The editor is closed first so the new tax type is in the row before CalcTax reads it.
        /// </summary>
        private void lueTaxTypes_EditValueChanged(object sender, EventArgs e)
        {
            vwItems.CloseEditor();
            CalcTax();
        }

        /// <summary>
        /// Moving between columns on the same row updates the account description label too; errors
        /// are ignored.
        /// </summary>
        private void vwItems_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            try
            {
                string _fieldName = e.FocusedColumn.FieldName;
                SetAccountDescriptionLabel(_fieldName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows in the status bar the description stored in DBAccDesc or CRAccDesc for the focused
        /// account column, and blanks it for any other column; errors, such as a null cell, are
        /// ignored.
        /// </summary>
        private void SetAccountDescriptionLabel(string fieldName)
        {
            //Gets the account description from another column
            try
            {
                if (fieldName == "AccountDebit")
                {
                    lblAccName.Text = vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["DBAccDesc"]).ToString().Trim();
                }
                else if (fieldName == "AccountCredit")
                {
                    lblAccName.Text = vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["CRAccDesc"]).ToString().Trim();
                }
                else
                {
                    lblAccName.Text = "";
                }
            }
            catch
            { }
        }

        private void barEditItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void cmbTrnType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddNewRow();
        }

        /// <summary>
        /// Adds a blank row with defaults. Id 0 marks a row not yet in the database, which
        /// DeleteSelectedRows skips. Status 1 keeps ModifyRows from defaulting it after a reload.
        /// Marking it ChangedBySystem means closing saves it without a prompt when nothing else
        /// changed.
        /// </summary>
        private void AddNewRow()
        {
            DataRow row = _sageCaptureTable.NewRow();
            row["Id"] = 0;
            row["GUID"] = Guid.NewGuid().ToString();
            row["TrnType"] = 1;
            row["UserId"] = _userId;
            row["UploadDate"] = DateTime.Now;
            row["TrnDate"] = DateTime.Now;
            row["SenderEmail"] = "";
            row["EntryType"] = 1;
            row["GDCDebit"] = "G";
            row["AccountDebit"] = "";
            row["GDCCredit"] = "G";
            row["AccountCredit"] = "";
            row["Reference"] = "";
            row["Description"] = string.Empty;
            row["TaxType"] = 15;
            row["Amount"] = 0;
            row["TaxAmount"] = 0;
            row["JobCode"] = "";
            row["SplitTax"] = false;
            row["LocalImageLocation"] = "";
            row["RemoteImageLocation"] = "";
            row["Edited"] = true;
            row["EditDate"] = DateTime.Now;
            row["Approved"] = false;
            row["Status"] = 1;
            row["Selected"] = false;
            picImage.Image = null;
            _sageCaptureTable.Rows.Add(row);
            // Sorting by upload date, newest first, normally puts the new row, uploaded now, at
            // handle 0, which is then highlighted.
            vwItems.Columns["UploadDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            vwItems.UnselectRow(vwItems.FocusedRowHandle);
            vwItems.SelectRow(0);
            SetDataState(enmDataChangeState.ChangedBySystem);
        }

        private void btnReject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RejectSelected();
        }

        /// <summary>
        /// Asks for a cut-off date (three months back by default), clears the grid highlighting and
        /// highlights rows uploaded before that day. The dialog's SelectedDate must be later than
        /// DateTime.MinValue for anything to happen.
        /// </summary>
        private void SelectOlderThan()
        {
            int selectedCount = 0;
            using (DateSelectionForm _frmDateSelection = new DateSelectionForm())
            {
                _frmDateSelection.FormCaption = _literals[55];
                _frmDateSelection.InfoText = _literals[56];
                _frmDateSelection.DateLabelCaption = _literals[57];
                _frmDateSelection.OKButtonCaption = _literals[58];
                _frmDateSelection.CancelButtonCaption = _literals[59];
                _frmDateSelection.SelectedDate = DateTime.Now.AddMonths(-3);

                _frmDateSelection.ShowDialog();
                if (_frmDateSelection.SelectedDate > DateTime.MinValue)
                {
                    vwItems.ClearSelection();
                    selectedCount = SelectOldRows(_frmDateSelection.SelectedDate);
                }
            }
        }

        /// <summary>
        /// Works on grid highlighting, not the Selected checkbox. Only rows with a non-zero Id are
        /// queued for database and file deletion, and the grid removes rows only if at least one
        /// was queued; the removal is made permanent by SaveData.
        /// </summary>
        private void DeleteSelectedRows()
        {
            int deletedCount = 0;
            int[] selectedRows = vwItems.GetSelectedRows();
            if (vwItems.SelectedRowsCount > 0)
            {
                foreach (int handle in selectedRows)
                {
                    if (!vwItems.IsGroupRow(handle))
                    {
                        int _rowId;
                        int.TryParse(vwItems.GetRowCellValue(handle, vwItems.Columns["Id"]).ToString(), out _rowId);
                        if (_rowId != 0)
                        {
                            string _imageFile = ImageFileName(vwItems.GetRowCellValue(handle, vwItems.Columns["LocalImageLocation"]).ToString());
                            ToDelete _ToDelete = new ToDelete();
                            _ToDelete.Id = _rowId;
                            _ToDelete.FileName = _imageFile;
                            _RowsToDelete.Add(_ToDelete);
                            deletedCount++;
                        }
                    }
                }
            }
            if (deletedCount > 0)
            {
                //To Stop any issue with trying to delete a group row take out the selected group rows
                foreach (int handle in selectedRows)
                {
                    // Group rows are unhighlighted first so DeleteSelectedRows acts only on data
                    // rows.
                    if(vwItems.IsGroupRow(handle))
                    {
                        vwItems.UnselectRow(handle);
                    }
                }

                vwItems.DeleteSelectedRows();
                _deleted = true;
                SetDataState(enmDataChangeState.ChangedByUser);
            }
        }

        /// <summary>
        /// Compares calendar days only and strictly: a row uploaded late on the day before the
        /// cut-off is highlighted, one uploaded early on the cut-off day is not. Handles 0 to
        /// DataRowCount-1 cover the data rows the view currently shows.
        /// </summary>
        private int SelectOldRows(DateTime selectedDate)
        {
            selectedDate = new DateTime(selectedDate.Year, selectedDate.Month, selectedDate.Day);
            int count = 0;
            for (int rowHandle = 0; rowHandle < vwItems.DataRowCount; rowHandle++)
            {
                DateTime uploadDate = Convert.ToDateTime(vwItems.GetRowCellValue(rowHandle, "UploadDate").ToString());
                uploadDate = new DateTime(uploadDate.Year, uploadDate.Month, uploadDate.Day);
                if (uploadDate < selectedDate)
                {
                    vwItems.SelectRow(rowHandle);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Rejects exactly one checked row; none or several give a warning. After a reason is
        /// chosen the row is marked Rejected and saved, any new reasons are saved, and the grid
        /// reloads.
        /// </summary>
        private void RejectSelected()
        {
            CommitCellEditorChanges(); 
            int selectedCount = SelectedRowCount();
            if (selectedCount == 0)
            {
                MessageBox.Show(_literals[71], _literals[70], MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (selectedCount == 1)
            {
                DataRow[] selectedRow = _sageCaptureTable.Select("Selected = true");

                RejectForm _frmReject = new RejectForm(_literals, _dsSettings);
                _frmReject.ShowDialog();
                // A code above -1 is taken as a chosen reason; otherwise nothing changes.
                if (_frmReject.RejectReasonCode > -1)
                {
                    // Rejection reuses ApprovedDate as its action date, which the processed layout
                    // shows as Actioned.
                    selectedRow[0]["Status"] = (int)enmProcessState.Rejected;
                    selectedRow[0]["RejectionReason"] = _frmReject.RejectReasonText;
                    selectedRow[0]["ApprovedDate"] = DateTime.Now;
                    SetDataState(enmDataChangeState.ChangedByUser);
                    SaveData();
                    // RejectForm is given _dsSettings, so reasons added there sit in its Reasons
                    // table until SaveReasons writes them.
                    SaveReasons();
                    FetchCaptureRows(1, false);
                    SelectFirstRow();
                }
            }
            else
            {
                MessageBox.Show(_literals[72], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the whole settings data set, but only when the Reasons table has pending changes.
        /// </summary>
        private void SaveReasons()
        {
            var _dtChanges = _dsSettings.Tables["Reasons"].GetChanges();
            if (_dtChanges != null && _dtChanges.Rows.Count > 0)
            {
                _dalSageCapture.WriteSageCaptureSettings(_dsSettings, _userId);
            }
        }
        /// <summary>
        /// Deletes the focused row only when at most one row is highlighted. Rows with an Id above
        /// 0 are queued with their raw image location and removed from the grid; rows with Id 0 are
        /// left in place.
        /// </summary>
        private void DeleteCurrentRow()
        {
            if (vwItems.SelectedRowsCount > 1)
            {
                MessageBox.Show(_literals[32], _literals[33], MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                int _rowId = Convert.ToInt32(vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["Id"].ToString()));
                string _imageFile = vwItems.GetRowCellValue(vwItems.FocusedRowHandle, vwItems.Columns["LocalImageLocation"]).ToString();
                if (_rowId > 0)
                {
                    ToDelete _ToDelete = new ToDelete();
                    _ToDelete.Id = _rowId;
                    _ToDelete.FileName = _imageFile;
                    _RowsToDelete.Add(_ToDelete);
                    vwItems.DeleteRow(vwItems.FocusedRowHandle);
                    _deleted = true;
                }
            }
        }

        private void btnSetImage_Click(object sender, EventArgs e)
        {
            SelectImage();
        }

        /// <summary>
        /// Stores the chosen file's full path. ImageFileName returns rooted paths unchanged, so
        /// LoadImage then finds the file where it is.
        /// </summary>
        private void SelectImage()
        {
            OpenFileDialog _ofd = new OpenFileDialog();
            _ofd.Title = _literals[34];
            _ofd.Filter = "Image Files (*.bmp;*.jpg;*.png)|*.bmp;*.jpg;*.png";
            if (_ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string _fileName = _ofd.FileName;
                DataRow _dataRow = vwItems.GetDataRow(vwItems.FocusedRowHandle);
                _dataRow["LocalImageLocation"] = _fileName;
                LoadImage();
                SetDataState(enmDataChangeState.ChangedByUser);
            }
        }

        private void vwItems_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {

        }

        private void btnSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectAll ();
            
        }

        /// <summary>
        /// Checking every row counts as a user change so it can be saved or undone.
        /// </summary>
        private void SelectAll()
        {
            this.grdCapture.SelectAllRows("selected");
            SetDataState(enmDataChangeState.ChangedByUser);
        }

        /// <summary>
        /// Posts each checked row that passed validation and returns how many were approved. A row
        /// whose posting was skipped still counts as approved. A failed import leaves the row
        /// checked, with an error on the column its message points to.
        /// </summary>
        private int ApproveValidSelectedRows(int trnType, int defEntryType, int zeroRatedTaxType, out bool LinkedAccountsSkipped)

        {
            string creditAccountString = "AccountCredit";
            int rowsEntered = 0;
            int overrideMethod = GetOverrideMethod();
            bool _noPostBank;
            bool.TryParse(_settings.Rows[0]["NoPostBank"].ToString(), out _noPostBank);

            LinkedAccountsSkipped = false;

            string _response = "";

            //need to run through each row that is selected
            DataRow[] selectedRows = _sageCaptureTable.Select("Selected = true");
            if(selectedRows.Count() > 0)
            {
                // Rows with validation errors are skipped and stay checked for the user to fix.
                foreach (DataRow row in selectedRows)
                {
                    if (!row.HasErrors)
                    {
                        var accCredit = row[creditAccountString].ToString();
                        // GetEntryType gets the credit account and the default entry type; the
                        // result is written into the row so it is saved, and its cashbook number
                        // decides below whether the row is posted.
                        int entryType = _dalSageCapture.GetEntryType(accCredit, defEntryType);
                        row["EntryType"] = entryType;
                        int CBNumber = _dalSageCapture.GLModule.GetCashbookNumber(entryType);

                        var yodleeLinkRow = _dalSageCapture.YodleeLinkList.Find(x => x.CBNumber == CBNumber);
                        bool isLinked = false;
                        if(yodleeLinkRow != null)
                            isLinked = yodleeLinkRow.Linked; 

                        // Cashbook 0 is always posted. Otherwise: linked with NoPostBank off is
                        // skipped and flagged for the notice, unlinked with NoPostBank off is
                        // posted, and NoPostBank on is skipped without a flag.
                        if(isLinked && !_noPostBank)
                        {
                            LinkedAccountsSkipped = true;
                        }
                        _response = "";
                        if (CBNumber == 0 || (!isLinked && !_noPostBank))
                        {
                            _response = UpdateBatch(row, zeroRatedTaxType);
                        }

                        // An empty response means the row was posted or its posting skipped;
                        // either way it is approved, stamped and unchecked.
                        if (_response == string.Empty)
                        {
                            row["Approved"] = true;
                            row["ApprovedDate"] = DateTime.Now;
                            row["Selected"] = false;
                            rowsEntered++;
                            if (overrideMethod == 1)
                                SetLastAccount();
                            SetDataState(enmDataChangeState.ChangedBySystem);
                        }
                        else if (_response.ToLower().Contains("contra"))
                        {
                            // Import messages are sorted by keyword onto the column the user has
                            // to fix: contra to the credit account, tax type to the tax amount,
                            // period to the transaction date; any other text goes to UploadDate
                            // unchanged.
                            row.SetColumnError("AccountCredit", TranslateBtErr(_response));
                        }
                        else if (_response.ToLower().Contains("taxtype"))
                        {
                            row.SetColumnError("TaxAmount", TranslateBtErr(_response));
                        }
                        else if (_response.ToLower().Contains("period"))
                        {
                            row.SetColumnError("TrnDate", TranslateBtErr(_response));
                        }
                        else
                        {
                            row.SetColumnError("UploadDate", _response);
                        }
                    }
                }
            }
            return rowsEntered;
        }

        /// <summary>
        /// Writes the settings' reimbursement account into the credit column of each highlighted
        /// row that differs, marking the data user-changed; a blank setting does nothing.
        /// </summary>
        private void SetReimbursementAccount()
        {
            string reimbursementAccount = _settings.Rows[0]["AccNum"].ToString().Trim();
            if (reimbursementAccount != string.Empty)
            {
                int[] intSelectedRows = vwItems.GetSelectedRows();
                foreach (int row in intSelectedRows)
                {
                    DataRow selectedRow = vwItems.GetDataRow(row);
                    if (selectedRow["AccountCredit"].ToString() != reimbursementAccount)
                    {
                        selectedRow["AccountCredit"] = reimbursementAccount;
                        SetDataState(enmDataChangeState.ChangedByUser);
                    }
                }
            }
        }

        /// <summary>
        /// Turns one row into batch lines and imports them, returning an empty string on success or
        /// the exception message. A split row posts a taxed line at the reduced amount and then the
        /// remainder at the zero-rated type.
        /// </summary>
        private string UpdateBatch(DataRow row, int zeroRateTaxType)
        {
            string _errMess = "";
            Sage.PartnerAccounting.Modules.Batch _Batch = new Sage.PartnerAccounting.Modules.Batch(_dalSageCapture.DbPath, _dalSageCapture.InstallPath);
            Batch.BatchRow _BatchRow = new Batch.BatchRow();
            SageCaptureT _sageCapture = new SageCaptureT();
            ModuleHelper.AssignDataRowToClass(row, _sageCapture);

            double _taxPerc = 0;
            double _amount = _sageCapture.Amount;
            double _taxAmount = _sageCapture.TaxAmount;
            double _newAmount = _sageCapture.Amount;

            //Get the taxtype percentage
            TaxTypeT taxtypeRow = _dalSageCapture.TaxTypesList.Find(x => x.Code == _sageCapture.TaxType);
            if(taxtypeRow != null)
            {
                _taxPerc = taxtypeRow.Percentage;
            }
            
            if (_sageCapture.SplitTax == true)
            {
                // Rebuilds the inclusive amount the typed tax covers. Example at 15% with
                // TaxAmount 10: 10 × (100/15) × 1.15 = 76.67, posted with tax 10; the remaining
                // 115 - 76.67 = 38.33 goes on the zero-rated line.
                _newAmount = Math.Round((_taxAmount * (100 / _taxPerc) * (1 + (_taxPerc / 100))), 2);
            }

            _BatchRow.EntryType = (int)Convert.ToInt16(_sageCapture.EntryType);
            // When the credit side is a customer or supplier, that account is posted as a credit
            // with the debit account as contra; otherwise the debit account is posted as a debit
            // against the credit account.
            if (_sageCapture.GDCCredit != "G")
            {
                _BatchRow.AccountType =
                    (_sageCapture.GDCCredit == "D") ? Batch.BatchRow.enmAccType.enmAccTypeDebtors :
                    (_sageCapture.GDCCredit == "C") ? Batch.BatchRow.enmAccType.enmAccTypeCreditors :
                    Batch.BatchRow.enmAccType.enmAccTypeGL;
                _BatchRow.AccountNumber = _sageCapture.AccountCredit;
                _BatchRow.ContraAccount = _sageCapture.AccountDebit;
                _BatchRow.DrCr = Batch.BatchRow.enmDrCr.enmDrCrCR;
            }
            else
            {
                _BatchRow.DrCr = Batch.BatchRow.enmDrCr.enmDrCrDR;
                _BatchRow.AccountType =
                    (_sageCapture.GDCDebit == "D") ? Batch.BatchRow.enmAccType.enmAccTypeDebtors :
                    (_sageCapture.GDCDebit == "C") ? Batch.BatchRow.enmAccType.enmAccTypeCreditors :
                    Batch.BatchRow.enmAccType.enmAccTypeGL;
                _BatchRow.AccountNumber = _sageCapture.AccountDebit;
                _BatchRow.ContraAccount = _sageCapture.AccountCredit;
            }
            _BatchRow.Description = _sageCapture.Description;
            _BatchRow.Amount = _newAmount;
            _BatchRow.TaxAmount = _sageCapture.TaxAmount;
            _BatchRow.UserId = _sageCapture.UserId;
            _BatchRow.OriginalInvoice = false;
            _BatchRow.OriginalInvoice = false;
            // Requires a non-null TrnDate; the time of day is dropped before posting.
            _BatchRow.TrnDate = new DateTime(_sageCapture.TrnDate.Value.Year, _sageCapture.TrnDate.Value.Month, _sageCapture.TrnDate.Value.Day);
            _BatchRow.TaxType = _sageCapture.TaxType;
            _BatchRow.Reference = _sageCapture.Reference;

            try
            {
                // If the second import fails, the first line has already been imported, and the
                // row still gets the error. Approving the row again then posts only the second line.
                string guid = row["GUID"].ToString();
                // On a repeat approval of a split row whose taxed line went through before, only
                // the zero-rated line is imported again.
                if (!(_sageCapture.SplitTax == true && _taxedLinePosted.Contains(guid)))
                    _Batch.Import(_BatchRow);
                if (_sageCapture.SplitTax == true)
                {
                    _taxedLinePosted.Add(guid);
                    // The remainder is the full amount less the taxed line's inclusive amount,
                    // posted with no tax and the literal 35 suffix on its description.
                    double _additional = _sageCapture.Amount - _newAmount;
                    _BatchRow.TaxAmount = 0;
                    _BatchRow.Amount = _additional;
                    _BatchRow.TaxType = zeroRateTaxType;
                    _BatchRow.Description = _BatchRow.Description + _literals[35];
                    _Batch.Import(_BatchRow);
                }
            }
            catch (Exception _ex)
            {
                // ApproveValidSelectedRows reads this message's wording to decide which cell gets
                // the error.
                _errMess = _ex.Message;
            }
            return _errMess;
        }

        private void btnSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ShowSettings();
        }

        /// <summary>
        /// Reloads settings from the database and shows the settings dialog with the entry types
        /// that have CBNumber 0 and DefaultGDC 1, the zero-percent tax types and the bank accounts.
        /// Unless cancelled, the settings are written back and _settings is repointed at the new
        /// table.
        /// </summary>
        private void ShowSettings()
        {
            //Load data from DataBase
            _dsSettings = _dalSageCapture.GetSageCaptureSettingsDataSet(_userId);
            DataTable dtEntryTypes = _dtEntryTypes.Select("CBNumber = 0 AND DefaultGDC = 1").CopyToDataTable<DataRow>();
            DataTable dtTaxTypes = _dtTaxTypes.Select("Percentage = 0").CopyToDataTable<DataRow>();
            SageCaptureSettingsForm _SageCaptureSettingsForm = new SageCaptureSettingsForm(_dsSettings, dtEntryTypes, dtTaxTypes, _dtBalanceSheetAccounts, _literals);
            _SageCaptureSettingsForm.ShowDialog();
            if (!_SageCaptureSettingsForm.Cancelled)
            {
                _dalSageCapture.WriteSageCaptureSettings(_dsSettings, _userId);
                _settings = _dsSettings.Tables["Settings"];
                SetAccountButtonProperties(_settings);
            }
        }

        /// <summary>
        /// Hides the reimbursement-account button whatever the settings hold.
        /// </summary>
        private void SetAccountButtonProperties(DataTable dtSettings)
        {
            btnSetAccount.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void btnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveAndRefresh();
        }

        /// <summary>
        /// Saves only when the state is not Clean, then reloads so changes are kept across the
        /// refresh.
        /// </summary>
        private void SaveAndRefresh()
        {
            if (_dataState != enmDataChangeState.Clean)
            {
                SaveData();
            }
            RefreshData();
        }

        /// <summary>
        /// Reloads transaction type 1 for the form's mode and reapplies defaults. Unlike
        /// FetchCaptureRows it keeps the current grid columns, expands all groups and highlights
        /// the first row.
        /// </summary>
        private void RefreshData()
        {
            enmProcessState processState = enmProcessState.Pending;
            if (_formMode == enmSageCaptureFormMode.modeEditAndProcess)
                processState = enmProcessState.Pending;
            else
                processState = enmProcessState.Processed;
            
            _suspendHandleRowChange = true;
            _sageCaptureTable = _dalSageCapture.GetSageCaptureTable(1, processState);
            _sageCaptureTable.Columns.Add("State");
            ModifyRows(processState);
            grdCapture.DataSource = _sageCaptureTable;
            vwItems.ExpandAllGroups();
            _suspendHandleRowChange = false;
            SelectFirstRow();
        }

        private void UnselectSelectedRows()
        {
            int[] intSelectedRows = vwItems.GetSelectedRows();
            foreach (int row in intSelectedRows)
            {
                vwItems.UnselectRow(row);
            }
        }

        /// <summary>
        /// Clears all highlighting, focuses and highlights the first visible row and loads its
        /// image; failures in the highlight steps are ignored.
        /// </summary>
        private void SelectFirstRow()
        {
            try
            {
                UnselectSelectedRows();
            }
            catch { }
            vwItems.MoveFirst();
            try
            {
                vwItems.SelectRow(vwItems.FocusedRowHandle);
            }
            catch
            {
            }
            LoadImage();
        }

        private void btnSetAccount_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            PerformFiltering();
        }

        /// <summary>
        /// Filters the grid from the search box. Text is matched with LIKE against description,
        /// reference, sender and job code. When IsNumeric reports true and there is no minus sign,
        /// the value is also compared with Amount and TaxAmount. Empty text removes the filter.
        /// </summary>
        private void PerformFiltering()
        {
            string _separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            string _searchString = txtSearch.Text;

            //If it is a number then format
            string _number = _searchString;

            // The typed value is converted to two decimals and written with a point for the filter
            // expression. Example with a comma culture: 12.5 becomes 12,5, then 12,50, then 12.50;
            // the LIKE parts use 12,5.
            if (_number.IsNumeric() && !_searchString.Contains("-"))
            {
                if (_separator != ".")
                {
                    _searchString = _searchString.Replace(".", _separator);
                }

                _number = Convert.ToDouble(_searchString).ToString("0.00");

                if (_separator != ".")
                {
                    _number = _number.Replace(_separator, ".");
                }
            }

            if (_searchString == string.Empty)
            {
                vwItems.ActiveFilterString = string.Empty;
            }
            else
            {
                string _filterString = "";
                // Quotes are doubled so typed text cannot end the string literal in the filter
                // expression.
                string _escaped = _searchString.Replace("'", "''");
                if (_searchString.IsNumeric() && !_searchString.Contains("-"))
                {
                    _filterString = "Description Like '%" + _escaped + "%' or Reference Like '%" + _escaped + "%' or Amount = " + _number + " or TaxAmount = " + _number + " or SenderEmail Like '%" + _escaped + "%' or JobCode Like '%" + _escaped + "%'";
                }
                else
                {
                    _filterString = "Description Like '%" + _escaped + "%' or Reference Like '%" + _escaped + "%' or SenderEmail Like '%" + _escaped + "%' or JobCode Like '%" + _escaped + "%'";
                }
               vwItems.ActiveFilterString = _filterString;
               HandleRowChange();
            }
        }

        private void btnDeleteSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteSelectedRows();
        }

        private void btnSelectOlder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectOlderThan();
        }

        //Returns Grid Layout file name for the current Form Mode, Trn type and UserID
        private string GridLayoutName(SageCaptureForm.enmSageCaptureFormMode mode, int trnType, int userId)
        {
            // Example: view-only mode, type 1, user 7 gives GridLayoutSageCapture_View_001.007.
            // The name has no folder, so it is resolved against the current directory.
            return "GridLayoutSageCapture_" + ((mode == enmSageCaptureFormMode.modeViewOnly) ? "View" : "Process") + "_" + (trnType.ToString("000")) + "." + (userId.ToString("000"));
        }

        /// <summary>
        /// AcceptChanges removes rows in the Deleted state and marks the rest unchanged.
        /// </summary>
        private void RemovedDeletedRows(DataTable dt)
        {
            dt.AcceptChanges();
        }

        /// <summary>
        /// Saves the grid layout to the per-mode, per-user file when the form closes; failures are
        /// ignored.
        /// </summary>
        private void SaveGridLayout()
        {
            try
            {
                vwItems.SaveLayoutToXml(GridLayoutName(_formMode, _trnType, _userId));
            }
            catch
            {
            }
        }

        //Want to always load the grid view as some colums are not set by designer and are set by the program 
        //such as visible index properies of fromat strings
        private void LoadGridLayout(bool retainCurrentFilter = false)
        {
            // Restores only when the layout file exists. Saved filters are cleared unless
            // retainCurrentFilter is set; groups are expanded and the first row is highlighted.
            // Errors are ignored.
            string _file = GridLayoutName(_formMode, _trnType, _userId);
            if (File.Exists(_file))
            {
                try
                {
                    _suspendHandleRowChange = true;
                    //Preserve the amount of detail in the grid
                    vwItems.RestoreLayoutFromXml(GridLayoutName(_formMode, _trnType, _userId));
                    if(!retainCurrentFilter)
                    {
                        vwItems.ActiveFilter.Clear();
                    }
                    vwItems.ExpandAllGroups();
                    _suspendHandleRowChange = false;
                    SelectFirstRow();
                }
                catch
                {
                }
            }
        }

        private void SageCaptureForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveGridLayout();
        }

        private void btnRestoreLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RestoreGridLayout();
        }

        /// <summary>
        /// Reapplies the program's own captions, editors and column order over the current layout;
        /// the saved file is left in place and is overwritten when the form closes.
        /// </summary>
        private void RestoreGridLayout()
        {
            enmProcessState processState = enmProcessState.Pending;
            if (_formMode == enmSageCaptureFormMode.modeEditAndProcess)
                processState = enmProcessState.Pending;
            else
                processState = enmProcessState.Processed;
            SetExpenseView(processState);
        }

        private void btnShowInFolder_Click(object sender, EventArgs e)
        {
            ShowCurrentImageInFolder();
        }

        private void ShowCurrentImageInFolder()
        {
            //Show currently selected image in Windows Explorer and hightlight it there
            try
            {
                string _imageFile = vwItems.GetRowCellValue(vwItems.FocusedRowHandle, "LocalImageLocation").ToString();
                _imageFile = ImageFileName(_imageFile);
                if (_imageFile != string.Empty)
                {
                    if (File.Exists(_imageFile))
                    {
                        System.Diagnostics.Process.Start("explorer.exe", string.Format("/select,\"{0}\"", _imageFile));
                    }
                }
            }
            catch
            {
            }
        }

        //Returns the ImageFile of the ImageFileName
        private string ImageFileName(string fileName)
        {
            // Joins the database folder's images\Office365 subfolder with the name; a rooted name
            // is returned unchanged by Path.Combine, and an empty name gives the folder path
            // itself.
            string path = Path.Combine(_dalSageCapture.DbPath + @"\images\Office365", fileName);
            return path;
        }

        /// <summary>
        /// KeyPreview on the form lets these keys reach it before the grid: F1 opens the help topic
        /// and F5 in the job code column opens the project lookup.
        /// </summary>
        private void SageCaptureForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                string _exePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HelpFile);
                Help.ShowHelp(this, _exePath, HelpNavigator.TopicId, HelpID);
            }
            else if (e.KeyCode == Keys.F5 && vwItems.FocusedColumn.FieldName == "JobCode")
            {
                DoLookup();
            }
        }

        private void grdCapture_Click(object sender, EventArgs e)
        {

        }

        private void vwItems_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Turns off the grid's built-in context menus.
            e.Allow = false;
        }

        private void btnExpandAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwItems.ExpandAllGroups();
        }

        private void btnCollapseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwItems.CollapseAllGroups();
        }

        private void toolTipController1_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
        }

        /// <summary>
        /// Replaces two known import messages with localised text (literal 44 for an invalid
        /// contra, 45 for a tax type not valid on the date) and passes any other message through
        /// unchanged.
        /// </summary>
        private string TranslateBtErr(string errMess)
        {
            if (errMess.ToLower().Contains("not a valid contra"))
            {
                return _dalSageCapture.Literals[44];
            }
            else if (errMess.ToLower().Contains("taxtype") && errMess.ToLower().Contains("is not valid for the date"))
            {
                return _dalSageCapture.Literals[45];
            }
            else
            {
                return errMess;
            }

        }

        /// <summary>
        /// A click on the Selected cell flips the checkbox at once, rather than waiting for the
        /// in-place editor.
        /// </summary>
        private void vwItems_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (e.Column.FieldName == "Selected")
            {
                CycleSelectedCheckbox();
            }
        }

        /// <summary>
        /// A DBNull or unreadable value parses as false, so the first click sets it to true.
        /// </summary>
        private void CycleSelectedCheckbox()
        {
            bool _selected;
            bool.TryParse(vwItems.GetRowCellValue(vwItems.FocusedRowHandle, "Selected").ToString(), out _selected);
            vwItems.SetRowCellValue(vwItems.FocusedRowHandle, "Selected", !_selected);
        }

        private void vwItems_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {

        }

        private void btnSearchJobCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DoLookup();
        }

        private void vwItems_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The check is committed at once so the table's Selected value is current before
        /// SelectedRowCount or Select reads it.
        /// </summary>
        private void chkSelected_CheckStateChanged(object sender, EventArgs e)
        {
            CommitCellEditorChanges();
        }

        /// <summary>
        /// Committing each lookup pick raises CellValueChanged right away, so a credit account
        /// choice is recorded against its sender at once.
        /// </summary>
        private void lueBankAccount_EditValueChanged(object sender, EventArgs e)
        {
            CommitCellEditorChanges();
        }

        private void lueExpenseAccount_EditValueChanged(object sender, EventArgs e)
        {
            CommitCellEditorChanges();
        }

        /// <summary>
        /// Cancels any value containing a minus sign, so Amount and TaxAmount can't be entered as
        /// negative.
        /// </summary>
        private void txtAmount_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if(e.NewValue.ToString().Contains("-"))
            {
                e.Cancel = true;
            }
        }

        private void chkSelected_Enter(object sender, EventArgs e)
        {
        }

        private void txtAmount_Enter(object sender, EventArgs e)
        {
        }

        #region Class CodeDescClass
        //Used for GDC type LookUp Edits
        internal class CodeDescClass
        {
            string _code;
            internal string Code
            {
                get { return _code; }
                set { _code = value; }
            }

            string _description;
            internal string Description
            {
                get { return _description; }
                set { _description = value; }
            }
        }
        #endregion Class CodeDescClass

        #region Class ToDelete
        //To keep track of what has been deleted
        public class ToDelete
        {
            /// <summary>
            /// Id is the database key passed to DeleteRow; FileName is either a full path or a name
            /// ImageFileName resolves against the image folder.
            /// </summary>
            public int Id;
            public string FileName;
        }
        #endregion Class ToDelete   
    }
}
