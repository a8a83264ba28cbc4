/*
 * Lists contracts in a grouped grid, lets the user tick rows, and then creates invoices for the
 * ticked rows through the RecurringInvoices object passed to the constructor. On load, the form
 * gets the contracts data object and relabels its controls from the Literals table. It then groups
 * rows by status, next date and schedule, ticks the rows due on the earliest date among rows with
 * status Literals[157], and restores a per-user layout. The ticks live in the Selected column of
 * the bound DataTable, and saving reads the ticked rows back out and hands them to
 * CreateRecurringInvoices. Reference edits are counted so that closing can ask whether to keep
 * them, and the caller reads Cancelled and SelectedRows once the form is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using Sage.Pastel.Partner.Shared;

namespace Sage.Pastel.Partner.Accounting
{


    public class GenerateInvoicesForm : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Holds the grid's DataTable. Saving and FormClosing call Update on it, or FormClosing
        /// calls AcceptChanges instead.
        /// </summary>
        private Sage.Pastel.Partner.Shared.PastelDatabaseConnection.PastelDataObject _contractsDueDataObject;
        /// <summary>
        /// Counts rows whose reference was changed since the last save. A nonzero count makes
        /// FormClosing ask before closing, and the save handler resets it to zero.
        /// </summary>
        private int _referenceChangeCount = 0;
        private RecurringInvoices _recInv;
        /// <summary>
        /// Holds the ticked rows found by BuildSelectedRows. The caller reads them through
        /// SelectedRows, and the Exit button sets this to null.
        /// </summary>
        private System.Data.DataRow[] _selectedRows;
        /// <summary>
        /// Combined by OR with the RecurringInvoices flag of the same name, so either one being
        /// true forces the sales code during generation.
        /// </summary>
        internal bool ForceSalesCode { get; set; }

        public System.Data.DataRow[] SelectedRows
        {
            get { return _selectedRows; }
            set { _selectedRows = value; }
        }

        public GenerateInvoicesForm(RecurringInvoices recInvObject)
        {

            // The skin and default fonts are set before InitializeComponent runs, so the controls
            // it creates pick them up.
            var skin = typeof(DevExpress.UserSkins.SkinProject8).Assembly;         // Load the assembly that contains a specified skin.
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(skin);           // Register the assembly.
            DevExpress.Skins.SkinManager.EnableFormSkins();                        // Allow forms' skins manipulation.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Sage 2017"; // Specify the skin used by the current user.
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new Font("Segoe UI", 8f); // Specify the application's default font.
            this.Font = new Font("Segoe UI", 9f);                                  // Specify a font for this form.



            _recInv = recInvObject;
            InitializeComponent();
        }

        /// <summary>
        /// The order matters. The data source must be bound before columns are set up and rows are
        /// ticked, and the saved layout is applied after the defaults so its grouping and column
        /// settings replace them.
        /// </summary>
        private void GenerateInvoicesForm_Load(object sender, EventArgs e)
        {
            helpProvider1.HelpNamespace = _recInv.HelpFilePath;

            FetchData();
            SetControlProperties();

            SelectRows(FirstBillingDate());

            LoadGridLayout();

            vwContracts.ExpandAllGroups();
        }

        /// <summary>
        /// Builds a command on the open connection and lets RecurringInvoices turn it into the
        /// contracts data object. The columns set up later, such as Status and NextDate, must exist
        /// in the resulting DataTable.
        /// </summary>
        private void FetchData()
        {
            var sql = "Select Id, Reference FROM  CustomerContracts";
            var cmd = _recInv.DatabaseConnection.DBConnection.CreateCommand();
            cmd.CommandText = sql;

            _contractsDueDataObject = _recInv.NewContractsDueDataObject(null, cmd, true);
        }

        /// <summary>
        /// Returns the display string at the given index in the Literals array. An index past the
        /// end of the array throws.
        /// </summary>
        private string Literal(int index)
        {
            return _recInv.Literals[index];
        }

        /// <summary>
        /// Every column named below must exist in the bound table. Columns[name] returns null for
        /// an unknown field, and the property access that follows then throws.
        /// </summary>
        private void SetControlProperties()
        {
            this.Text = Literal(127);

            this.btnSave.Caption = Literal(67);
            this.btnClose.Caption = Literal(4);
            this.btnSelectNextDate.Caption = Literal(68);
            this.btnDeselectAll.Caption = Literal(69);
            this.btnSelectHighlighted.Caption = Literal(70);
            this.btnDeselectHighlighted.Caption = Literal(71);
            this.btnSelectGroup.Caption = Literal(72);
            this.btnDeselectGroup.Caption = Literal(73);
            this.btnDefaultGrouping.Caption = Literal(74);
            this.btnCancelGrouping.Caption = Literal(75);
            this.btnRef.Caption = Literal(167);

            this.rpgGeneral.Text = string.Empty;
            this.rpgSelection.Text = Literal(76);
            this.rpgGrouping.Text = Literal(77);

            this.vwContracts.GroupPanelText = Literal(17);

            this.grdContracts.DataSource = _contractsDueDataObject.DataTable;

            // Paints each whole row whose Status equals Literals[158] grey. These are the same
            // rows that ShowingEditor, RowCellClick and the date-based SelectRows leave unticked.
            var cond1 = new StyleFormatCondition(FormatConditionEnum.Equal);
            cond1.Column = vwContracts.Columns["Status"];
            cond1.Appearance.BackColor = Color.FromArgb(224, 225, 221);
            cond1.Appearance.Options.UseBackColor = true;
            cond1.Appearance.ForeColor = Color.FromArgb(77, 79, 83);
            cond1.Appearance.Options.UseForeColor = true;
            cond1.ApplyToRow = true;
            cond1.Value1 = Literal(158);
            vwContracts.FormatConditions.Add(cond1);

            vwContracts.Columns["Id"].Visible = false;
            vwContracts.Columns["TemplateId"].Visible = false;
            vwContracts.Columns["Interval"].Visible = false;
            vwContracts.Columns["Recur"].Visible = false;
            vwContracts.Columns["LastInvoiceDate"].Visible = false;
            vwContracts.Columns["LastInvoice"].Visible = false;
            vwContracts.Columns["BillDay"].Visible = false;

            vwContracts.Columns["CustCode"].Caption = Literal(113);
            vwContracts.Columns["Customer"].Caption = Literal(114);

            vwContracts.Columns["StartDate"].Visible = false;
            vwContracts.Columns["StartDate"].DisplayFormat.FormatType = FormatType.Custom;
            vwContracts.Columns["StartDate"].DisplayFormat.FormatString = _recInv.PastelDateFormat;

            vwContracts.Columns["RecurringInvoice"].Caption = Literal(26);
            vwContracts.Columns["InvoicesLeft"].Caption = Literal(116);
            vwContracts.Columns["Reference"].Caption = Literal(110);
            vwContracts.Columns["SalesCode"].Caption = Literal(111);
            vwContracts.Columns["SalesCode"].Visible = false;
            vwContracts.Columns["SalesPerson"].Visible = true;
            vwContracts.Columns["SalesPerson"].Caption = Literal(159);
            vwContracts.Columns["NextDate"].Caption = Literal(117);
            vwContracts.Columns["NextDate"].DisplayFormat.FormatType = FormatType.Custom;
            vwContracts.Columns["NextDate"].DisplayFormat.FormatString = _recInv.PastelDateFormat;
            vwContracts.Columns["NextDate"].GroupFormat.FormatType = FormatType.Custom;
            // Group headings put the weekday name in front of the date, which is shown in the
            // configured date format.
            vwContracts.Columns["NextDate"].GroupFormat.FormatString = "dddd " + _recInv.PastelDateFormat;
            vwContracts.Columns["Schedule"].Caption = Literal(118);
            vwContracts.Columns["Selected"].Caption = Literal(119);

            // Locks every column before index Count - 2, and the statement after the loop locks
            // the last column too. With 20 columns, indexes 0 to 17 and 19 become read-only and
            // only index 18 stays editable.
            for (int i = 0; i < vwContracts.Columns.Count - 2; i++)
            {
                vwContracts.Columns[i].OptionsColumn.AllowEdit = false;
            }

            vwContracts.Columns[vwContracts.Columns.Count - 1].OptionsColumn.AllowEdit = false;


            ApplyDefaultGroupings();
        }

        /// <summary>
        /// Clearing first stops repeated clicks from stacking duplicate group levels. The result
        /// nests Status, then NextDate, then Schedule.
        /// </summary>
        private void ApplyDefaultGroupings()
        {
            vwContracts.ClearGrouping();
            vwContracts.Columns["Status"].Group();
            vwContracts.Columns["NextDate"].Group();
            vwContracts.Columns["Schedule"].Group();
        }


        private void BuildSelectedRows()
        {
            _selectedRows = GetSelectedRows();
        }

        /// <summary>
        /// Reads the ticked rows straight from the DataTable rather than from the view, so rows
        /// inside collapsed groups are still included.
        /// </summary>
        private DataRow[] GetSelectedRows()
        {
            var contractsDataTable = (DataTable)grdContracts.DataSource;

            var selectedRows = contractsDataTable.Select("Selected <> 0");
            return selectedRows;
        }

        private void SelectRows(DateTime invoiceDate)
        {
            // Ticks rows whose NextDate matches the given day and whose Status is not
            // Literals[158]. The date goes into the filter text as the day, the abbreviated month
            // name and the four-digit year, with no time part.
            var contractsDataTable = (DataTable)grdContracts.DataSource;

            var selectedRows = contractsDataTable.Select(String.Format("NextDate = '{0}' and Status <> '{1}'", invoiceDate.ToString("dd MMM yyyy"), Literal(158)));

            SelectRows(selectedRows, true);
        }

        /// <summary>
        /// Writes the same flag to every row given. An empty array changes nothing.
        /// </summary>
        private static void SelectRows(DataRow[] rows, bool value)
        {
            foreach (var row in rows)
            {
                row["Selected"] = value;
            }
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Commits any check box still being edited, so its tick is counted below.
            vwContracts.PostEditor();                                    
            vwContracts.UpdateCurrentRow();                             

            if (SelectedInvoiceCount() > 0)
            {
                var msg = Literal(78);

                if (MessageBox.Show(msg, Literal(79), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    var errorCount = 0;
                    DataTable errorTable = _recInv.NewErrorTable();
                    // Calls Update on the data object before generating. Resetting the count then
                    // stops FormClosing from asking about reference changes again.
                    _contractsDueDataObject.Update("");
                    _referenceChangeCount = 0;

                    var recCount = GenerateInvoices(ref errorTable);

                    msg = string.Empty;
                    if (recCount > 0)
                    {
                        // Cancelled starts as true and becomes false only when at least one
                        // invoice was created. Answering No after the error report sets it back to
                        // true.
                        Cancelled = false;
                        msg = string.Format(Literal(134), recCount);
                    }

                    // CreateRecurringInvoices fills the error table. Any rows in it trigger a
                    // warning and then the error list dialog.
                    errorCount = errorTable.Rows.Count;

                    if (errorCount > 0)
                    {
                        msg += "\n\n" + Literal(95);
                        msg += "\n\n" + errorCount.ToString() + " " + Literal(96);
                        MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ShowErrorList(errorTable);

                        if (recCount > 0)
                        {
                            var ans = MessageBox.Show(String.Format(Literal(135), recCount), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (ans == System.Windows.Forms.DialogResult.No)
                            {
                                this.Cancelled = true;
                            }
                        }
                    }

                    // The form closes whether or not errors occurred. Declining the first
                    // confirmation skips this, so the form stays open with nothing generated.
                    this.Close();
                }

            }
            else
            {
                MessageBox.Show(Literal(94), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Refreshes _selectedRows from the table and returns its length. A count of zero blocks
        /// saving with a warning.
        /// </summary>
        private int SelectedInvoiceCount()
        {
            BuildSelectedRows();
            return _selectedRows.Count();
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A null selection tells the caller that nothing was chosen, and Cancelled keeps its
            // initial value of true.
            _selectedRows = null;
            Close();
        }

        /// <summary>
        /// Takes the ticked rows again and returns the invoice count that CreateRecurringInvoices
        /// reports. Errors are added to the table passed by reference.
        /// </summary>
        private int GenerateInvoices(ref DataTable errorTable)
        {
            this.Cursor = Cursors.WaitCursor;

            var cnt = 0;
            BuildSelectedRows();

            cnt = _recInv.CreateRecurringInvoices(_selectedRows, ForceSalesCode || _recInv.ForceSalesCode, ref errorTable);
            return cnt;
        }

        private void grdContracts_Click(object sender, EventArgs e)
        {

        }

        private void btnSelectNextDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectRows(FirstBillingDate());
        }

        private void btnSelectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passes the shared helper the flag field, the status field and the Literals[158]
            // status text, with the flag value true.
            vwContracts.SelectHighlightedRows(true, "Selected", "Status", Literal(158));
        }

        private void btnDeselectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.SelectHighlightedRows(false, "Selected", "Status", Literal(158));
        }

        private void btnSelectGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.SelectHighlightedRows(true, "Selected", "Status", Literal(158));
        }

        private void btnDeselectGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.SelectHighlightedRows(false, "Selected", "Status", Literal(158));
        }

        private void btnDeselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            grdContracts.DeselectAllRows("selected");
        }

        private void btnDefaultGrouping_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyDefaultGroupings();
        }

        /// <summary>
        /// Returns the smallest NextDate among rows whose Status equals Literals[157]. If no row
        /// matches, Min on the empty list throws and the catch returns today's date. A null
        /// NextDate makes Field&lt;DateTime&gt; throw, with the same result. For example, three
        /// matching rows due on two distinct days reduce to two dates, and the earlier one is
        /// returned.
        /// </summary>
        private DateTime FirstBillingDate()
        {
            var res = DateTime.Today;

            try
            {
                var contractsDataTable = (DataTable)grdContracts.DataSource;

                var contractsDue = contractsDataTable.Select(String.Format("Status = '{0}'", _recInv.Literals[157]));

                var dates = contractsDue.Select(al => al.Field<DateTime>("NextDate")).Distinct().ToList();

                res = dates.Min();
            }
            catch
            {
            }

            return res;
        }

        private void btnCancelGrouping_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.ClearGrouping();
        }

        /// <summary>
        /// Wraps the error table in a new data object and shows it modally in the shared selection
        /// form. The width is scaled by 1.5, so a 600-pixel form opens at 900 pixels.
        /// </summary>
        private void ShowErrorList(DataTable errorTable)
        {
            var outputDataObject = new Sage.Pastel.Partner.Shared.PastelDatabaseConnection.PastelDataObject();
            outputDataObject.DataTable = errorTable;

            var frm = new Sage.Pastel.Partner.Shared.SelectionForm(outputDataObject);

            frm.HelpFilePath = _recInv.HelpFilePath;
            frm.HelpContextID = 1194;
            frm.Text = Literal(143);
            frm.AcceptButtonCaption = Literal(6);
            frm.CloseButtonCaption = Literal(4);
            frm.ExcelButtonCaption = Literal(151);

            GridColumnCollection cols = new GridColumnCollection(frm.vwLookup);
            cols.Add(new GridColumn().NewGridColumn("ID", false));
            frm.SpecificFormatGridColumns = cols;

            var frmWidth = (double)frm.Width * 1.5D;
            frm.Width = (int)frmWidth;
            frm.ShowOKButton = true;
            frm.ShowCloseButton = false;
            frm.CloseButtonCaption = Literal(4);
            frm.ShowExcelButton = true;
            frm.ShowPrintButton = true;
            frm.ExportFileName = "ScheduledInvoiceErrors.xlsx";
            frm.ShowDialog();
        }

        private void vwContracts_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Blocks the editor on rows whose Status equals Literals[158], so their Selected check box
        /// cannot be changed there.
        /// </summary>
        private void vwContracts_ShowingEditor(object sender, CancelEventArgs e)
        {
            DataRow Row;
            Row = vwContracts.GetDataRow(vwContracts.FocusedRowHandle);
            if (Row["Status"].ToString() == Literal(158))
                e.Cancel = true;
        }

        /// <summary>
        /// The caller reads this after the form closes. It stays true unless invoices were created
        /// and the user kept them.
        /// </summary>
        public bool Cancelled = true;

        private void btnRef_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangeReference();
        }

        /// <summary>
        /// Counts the highlighted data rows, skipping group rows, and splits them by whether Status
        /// equals Literals[158]. If none are highlighted, or any of them has that status, a warning
        /// is shown instead of the reference dialog. For example, three highlighted rows with one
        /// of that status show the second warning and change nothing.
        /// </summary>
        private void ChangeReference()
        {
            int AvailableCount = 0;
            int BilledOrCancelledCount = 0;
            int rows = 0;

            var referenceForm = new ReferenceForm(_recInv.HelpFilePath);

            var selectedRows = vwContracts.GetSelectedRows();

            foreach (var selRowHandle in selectedRows)
            {
                if (vwContracts.IsDataRow(selRowHandle))
                {
                    // get the current row
                    DataRow dr = vwContracts.GetDataRow(selRowHandle);
                    var status = dr["Status"].ToString().Trim();
                    if (status == _recInv.Literals[158])
                    {
                        BilledOrCancelledCount++;
                    }
                    else
                    {
                        AvailableCount++;
                    }
                    rows++;
                }
            }

            referenceForm.SelectedRowCount = rows;

            if (referenceForm.SelectedRowCount == 0)
            {
                MessageBox.Show(_recInv.Literals[172],
                       this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.vwContracts.Focus();
            }
            else if (BilledOrCancelledCount > 0)
            {
                MessageBox.Show(_recInv.Literals[177],
                       this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.vwContracts.Focus();
            }
            else
            {
                referenceForm.Text = _recInv.Literals[171];
                referenceForm.OKCaption = _recInv.Literals[6];
                referenceForm.CancelCaption = _recInv.Literals[7];
                referenceForm.Reference = string.Empty;
                referenceForm.Label = _recInv.Literals[168];
                referenceForm.CheckBoxText = _recInv.Literals[169];
                referenceForm.ShowDialog();

                // Only a non-null Reference is applied. Otherwise the rows keep their current
                // values.
                if (referenceForm.Reference != null)
                {
                    ApplyReference(referenceForm.Reference, referenceForm.AutoIncrement);
                }
            }

        }

        /// <summary>
        /// Writes to the reference column of every highlighted data row. With autoIncrement on and
        /// a non-blank reference, the first row gets the typed text and each later row gets
        /// IncrementAlphaNumeric applied to the previous value; otherwise every row gets the same
        /// text. Each row written adds one to _referenceChangeCount.
        /// </summary>
        private void ApplyReference(string reference, bool autoIncrement)
        {
            DataRow drow = null;

            var selectedRows = vwContracts.GetSelectedRows();

            var count = selectedRows.Count();
            var autoRef = reference;

            foreach (var selRowHandle in selectedRows)
            {
                if (vwContracts.IsDataRow(selRowHandle))
                {
                    // get the current row
                    drow = vwContracts.GetDataRow(selRowHandle);

                    if (autoIncrement && reference.Trim() != string.Empty)
                    {
                        drow["reference"] = autoRef;
                        autoRef = _recInv.IncrementAlphaNumeric(autoRef);
                    }
                    else
                    {
                        drow["reference"] = reference;
                    }

                    _referenceChangeCount++;
                }
            }
        }


        private void SaveGridLayout()
        {
            // The file name contains the user id but no folder. It therefore resolves against the
            // process's current directory, and each user keeps a separate layout.
            var fileName = "CreateInvoices.grd." + _recInv.UserId.ToString() + ".xml";
            vwContracts.SaveLayoutToXml(fileName);
        }

        private void LoadGridLayout()
        {
            var fileName = "CreateInvoices.grd." + _recInv.UserId.ToString() + ".xml";

            // A missing file leaves the defaults in place, and so does a file that fails to
            // restore, because its exception is ignored.
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    vwContracts.RestoreLayoutFromXml(fileName);
                }
                catch
                {
                }

            }
        }

        /// <summary>
        /// Saves the layout on every close, including closes after invoices were generated.
        /// </summary>
        private void GenerateInvoicesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveGridLayout();
        }

        /// <summary>
        /// Re-expands all groups after each grouping change, so rows stay visible without extra
        /// clicks.
        /// </summary>
        private void vwContracts_EndGrouping(object sender, EventArgs e)
        {
            vwContracts.ExpandAllGroups();
        }

        /// <summary>
        /// Asks only when references changed since the last save. Yes calls Update, No calls
        /// AcceptChanges instead, and Cancel keeps the form open.
        /// </summary>
        private void GenerateInvoicesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_referenceChangeCount > 0)
            {
                DialogResult ans;

                ans = MessageBox.Show(_recInv.Literals[173], this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (ans == System.Windows.Forms.DialogResult.No)
                {
                    _contractsDueDataObject.AcceptChanges();
                }
                else if (ans == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    _contractsDueDataObject.Update("");
                }

            }
        }

        /// <summary>
        /// A single click on the Selected cell flips its tick, but only for rows whose Status is
        /// not Literals[158]. The cell text is parsed as a bool; text that does not parse, such as
        /// the empty text of a DBNull value, counts as false, so the cell becomes true.
        /// </summary>
        private void vwContracts_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            vwContracts.ShowEditor();

            if (e.Column.FieldName == "Selected" && vwContracts.GetDataRow(vwContracts.FocusedRowHandle)["Status"].ToString() != Literal(158))
            {
                bool value;

                bool.TryParse(e.CellValue.ToString(), out value);
                vwContracts.SetRowCellValue(vwContracts.FocusedRowHandle, "Selected", !value);
            }

        }

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl grdContracts;
        private DevExpress.XtraGrid.Views.Grid.GridView vwContracts;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGeneral;
        private DevExpress.XtraBars.BarButtonItem btnSelectNextDate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSelection;
        private DevExpress.XtraBars.BarButtonItem btnDeselectAll;
        private DevExpress.XtraBars.BarButtonItem btnSelectHighlighted;
        private DevExpress.XtraBars.BarButtonItem btnDeselectHighlighted;
        private DevExpress.XtraBars.BarButtonItem btnSelectGroup;
        private DevExpress.XtraBars.BarButtonItem btnDeselectGroup;
        private DevExpress.XtraBars.BarButtonItem btnDefaultGrouping;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgGrouping;
        private DevExpress.XtraBars.BarButtonItem btnCancelGrouping;
        private DevExpress.XtraBars.BarButtonItem btnRef;
        private System.Windows.Forms.HelpProvider helpProvider1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid, ribbon and help provider and wires up the event handlers. Captions
        /// starting with @ are placeholders that SetControlProperties replaces from Literals, and
        /// the Select Group and Deselect Group buttons are created with visibility Never.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateInvoicesForm));
            this.grdContracts = new DevExpress.XtraGrid.GridControl();
            this.vwContracts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectNextDate = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnDefaultGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.btnRef = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgGeneral = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSelection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgGrouping = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.grdContracts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwContracts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdContracts
            // 
            this.grdContracts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdContracts.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdContracts.Location = new System.Drawing.Point(0, 102);
            this.grdContracts.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdContracts.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdContracts.MainView = this.vwContracts;
            this.grdContracts.Name = "grdContracts";
            this.grdContracts.Size = new System.Drawing.Size(898, 417);
            this.grdContracts.TabIndex = 0;
            this.grdContracts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwContracts});
            this.grdContracts.Click += new System.EventHandler(this.grdContracts_Click);
            // 
            // vwContracts
            // 
            this.vwContracts.ActiveFilterEnabled = false;
            this.vwContracts.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwContracts.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(255, 88, 0);
            this.vwContracts.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.vwContracts.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.vwContracts.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.vwContracts.Appearance.DetailTip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.DetailTip.Options.UseFont = true;
            this.vwContracts.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.Empty.Options.UseFont = true;
            this.vwContracts.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.vwContracts.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.EvenRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.EvenRow.Options.UseFont = true;
            this.vwContracts.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.FilterCloseButton.Options.UseFont = true;
            this.vwContracts.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwContracts.Appearance.FilterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.FilterPanel.Options.UseBackColor = true;
            this.vwContracts.Appearance.FilterPanel.Options.UseFont = true;
            this.vwContracts.Appearance.FixedLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.FixedLine.Options.UseFont = true;
            this.vwContracts.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.vwContracts.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwContracts.Appearance.FocusedCell.Options.UseFont = true;
            this.vwContracts.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwContracts.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwContracts.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.FocusedRow.Options.UseFont = true;
            this.vwContracts.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwContracts.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.vwContracts.Appearance.FooterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.FooterPanel.Options.UseBackColor = true;
            this.vwContracts.Appearance.FooterPanel.Options.UseFont = true;
            this.vwContracts.Appearance.GroupButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.GroupButton.Options.UseFont = true;
            this.vwContracts.Appearance.GroupFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.GroupFooter.Options.UseFont = true;
            this.vwContracts.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.vwContracts.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.GroupPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vwContracts.Appearance.GroupPanel.Options.UseBackColor = true;
            this.vwContracts.Appearance.GroupPanel.Options.UseFont = true;
            this.vwContracts.Appearance.GroupPanel.Options.UseForeColor = true;
            this.vwContracts.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.vwContracts.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.GroupRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.GroupRow.Options.UseFont = true;
            this.vwContracts.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwContracts.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwContracts.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwContracts.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vwContracts.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwContracts.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.vwContracts.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwContracts.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwContracts.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwContracts.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.vwContracts.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwContracts.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vwContracts.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(195, 195, 195);
            this.vwContracts.Appearance.HorzLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.HorzLine.Options.UseBackColor = true;
            this.vwContracts.Appearance.HorzLine.Options.UseFont = true;
            this.vwContracts.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.vwContracts.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.OddRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.OddRow.Options.UseFont = true;
            this.vwContracts.Appearance.Preview.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.Preview.Options.UseFont = true;
            this.vwContracts.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.Row.Options.UseFont = true;
            this.vwContracts.Appearance.RowSeparator.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.RowSeparator.Options.UseFont = true;
            this.vwContracts.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwContracts.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.vwContracts.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwContracts.Appearance.SelectedRow.Options.UseFont = true;
            this.vwContracts.Appearance.SelectedRow.Options.UseForeColor = true;
            this.vwContracts.Appearance.TopNewRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.TopNewRow.Options.UseFont = true;
            this.vwContracts.Appearance.VertLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.VertLine.Options.UseFont = true;
            this.vwContracts.Appearance.ViewCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwContracts.Appearance.ViewCaption.Options.UseFont = true;
            this.vwContracts.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.vwContracts.GridControl = this.grdContracts;
            this.vwContracts.Name = "vwContracts";
            this.vwContracts.OptionsBehavior.AllowIncrementalSearch = true;
            this.vwContracts.OptionsBehavior.Editable = false;
            this.vwContracts.OptionsDetail.ShowDetailTabs = false;
            this.vwContracts.OptionsMenu.EnableColumnMenu = false;
            this.vwContracts.OptionsSelection.MultiSelect = true;
            this.vwContracts.OptionsView.EnableAppearanceEvenRow = true;
            this.vwContracts.OptionsView.EnableAppearanceOddRow = true;
            this.vwContracts.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.vwContracts_RowCellClick);
            this.vwContracts.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vwContracts_ShowingEditor);
            this.vwContracts.EndGrouping += new System.EventHandler(this.vwContracts_EndGrouping);
            this.vwContracts.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwContracts_CellValueChanging);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.BackColor = System.Drawing.Color.FromArgb(224, 225, 221);
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnSave,
            this.btnClose,
            this.btnSelectNextDate,
            this.btnDeselectAll,
            this.btnSelectHighlighted,
            this.btnDeselectHighlighted,
            this.btnSelectGroup,
            this.btnDeselectGroup,
            this.btnDefaultGrouping,
            this.btnCancelGrouping,
            this.btnRef});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 23;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(898, 95);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "@Create Scheduled Invoices";
            this.btnSave.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSave.Glyph")));
            this.btnSave.Id = 1;
            this.btnSave.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_ok2;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "@Exit";
            this.btnClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClose.Glyph")));
            this.btnClose.Id = 2;
            this.btnClose.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_exit_red1;
            this.btnClose.Name = "btnClose";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // btnSelectNextDate
            // 
            this.btnSelectNextDate.Caption = "@Select All in Next Invoice Date";
            this.btnSelectNextDate.Id = 10;
            this.btnSelectNextDate.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_all_next_invoice_date;
            this.btnSelectNextDate.Name = "btnSelectNextDate";
            this.btnSelectNextDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectNextDate_ItemClick);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Caption = "@Deselect All";
            this.btnDeselectAll.Id = 11;
            this.btnDeselectAll.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnDeselectAll.LargeGlyph")));
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectAll_ItemClick);
            // 
            // btnSelectHighlighted
            // 
            this.btnSelectHighlighted.Caption = "@Select Highlighted";
            this.btnSelectHighlighted.Id = 12;
            this.btnSelectHighlighted.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_highlighted1;
            this.btnSelectHighlighted.Name = "btnSelectHighlighted";
            this.btnSelectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectHighlighted_ItemClick);
            // 
            // btnDeselectHighlighted
            // 
            this.btnDeselectHighlighted.Caption = "@Deselect Highlighted";
            this.btnDeselectHighlighted.Id = 13;
            this.btnDeselectHighlighted.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_deselect_highlighted2;
            this.btnDeselectHighlighted.Name = "btnDeselectHighlighted";
            this.btnDeselectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectHighlighted_ItemClick);
            // 
            // btnSelectGroup
            // 
            this.btnSelectGroup.Caption = "@Select Group";
            this.btnSelectGroup.Id = 14;
            this.btnSelectGroup.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_select_group1;
            this.btnSelectGroup.Name = "btnSelectGroup";
            this.btnSelectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSelectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectGroup_ItemClick);
            // 
            // btnDeselectGroup
            // 
            this.btnDeselectGroup.Caption = "@Deselect Group";
            this.btnDeselectGroup.Id = 15;
            this.btnDeselectGroup.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_deselect_group3;
            this.btnDeselectGroup.Name = "btnDeselectGroup";
            this.btnDeselectGroup.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDeselectGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectGroup_ItemClick);
            // 
            // btnDefaultGrouping
            // 
            this.btnDefaultGrouping.Caption = "@Group By Date + Contract";
            this.btnDefaultGrouping.Id = 16;
            this.btnDefaultGrouping.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_group_by_date_invoice1;
            this.btnDefaultGrouping.Name = "btnDefaultGrouping";
            this.btnDefaultGrouping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDefaultGrouping_ItemClick);
            // 
            // btnCancelGrouping
            // 
            this.btnCancelGrouping.Caption = "@Cancel Grouping";
            this.btnCancelGrouping.Id = 17;
            this.btnCancelGrouping.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icon_cancel_grouping;
            this.btnCancelGrouping.Name = "btnCancelGrouping";
            this.btnCancelGrouping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelGrouping_ItemClick);
            // 
            // btnRef
            // 
            this.btnRef.Caption = "Change Reference on highlighted rows";
            this.btnRef.Id = 18;
            this.btnRef.LargeGlyph = global::Sage.Pastel.Partner.Accounting.Properties.Resources.icons_set_reference;
            this.btnRef.Name = "btnRef";
            this.btnRef.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRef_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgGeneral,
            this.rpgSelection,
            this.rpgGrouping});
            this.ribbonPage1.Name = "ribbonPage1";
            // 
            // rpgGeneral
            // 
            this.rpgGeneral.AllowTextClipping = false;
            this.rpgGeneral.ItemLinks.Add(this.btnSave);
            this.rpgGeneral.ItemLinks.Add(this.btnRef);
            this.rpgGeneral.Name = "rpgGeneral";
            this.rpgGeneral.ShowCaptionButton = false;
            this.rpgGeneral.Text = "@Contracts";
            // 
            // rpgSelection
            // 
            this.rpgSelection.ItemLinks.Add(this.btnSelectNextDate);
            this.rpgSelection.ItemLinks.Add(this.btnSelectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnSelectGroup);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectGroup);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectAll);
            this.rpgSelection.Name = "rpgSelection";
            this.rpgSelection.ShowCaptionButton = false;
            this.rpgSelection.Text = "@Selection";
            // 
            // rpgGrouping
            // 
            this.rpgGrouping.AllowTextClipping = false;
            this.rpgGrouping.ItemLinks.Add(this.btnDefaultGrouping);
            this.rpgGrouping.ItemLinks.Add(this.btnCancelGrouping);
            this.rpgGrouping.Name = "rpgGrouping";
            this.rpgGrouping.ShowCaptionButton = false;
            this.rpgGrouping.Text = "@Grouping";
            // 
            // GenerateInvoicesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 521);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.grdContracts);
            this.helpProvider1.SetHelpKeyword(this, "1094");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GenerateInvoicesForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Invoices";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenerateInvoicesForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GenerateInvoicesForm_FormClosed);
            this.Load += new System.EventHandler(this.GenerateInvoicesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdContracts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwContracts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


}
