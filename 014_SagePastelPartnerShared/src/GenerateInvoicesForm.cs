/*
 * Shows the contracts returned by the RecurringInvoices object in a grouped, multi-select grid,
 * lets the user tick rows and change their references, and then creates invoices for the ticked
 * rows through that same object. On load, the data is fetched before the grid is bound and
 * configured, and the default ticks and any saved per-user layout are applied after that.
 * Selection state lives in the table's "Selected" column, and `_selectedRows` is rebuilt from it
 * before each count or generation run. Reference edits are counted in `_referenceChangeCount`,
 * which decides whether closing asks to save them. `Cancelled` and `SelectedRows` report the
 * outcome to the caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using PastelDatabaseConnection;
using System.Data;
using System.IO;
using DevExpress.XtraGrid.Columns;

namespace Sage.Pastel.Partner.Shared
{
    public partial class GenerateInvoicesForm : Form
    {
        /// <summary>
        /// Holds the contracts table that the grid is bound to; `btnSave_ItemClick` and
        /// `GenerateInvoicesForm_FormClosing` both write its pending changes back through `Update`.
        /// </summary>
        PastelDataObject _contractsDueDataObject;
        RecurringInvoices _recInv;
        /// <summary>
        /// Snapshot of the rows whose "Selected" value is non-zero, refreshed by
        /// `BuildSelectedRows`; the Exit button sets it to null.
        /// </summary>
        DataRow[] _selectedRows;
        bool _forceSalesCode;
        /// <summary>
        /// Counts every row whose reference `ApplyReference` wrote, so one row changed twice counts
        /// as two; any value above zero makes closing prompt for save or discard.
        /// </summary>
        int _referenceChangeCount = 0;
        internal bool ForceSalesCode
        {
            get { return _forceSalesCode; }
            set { _forceSalesCode = value; }
        }

        public DataRow[] SelectedRows
        {
            get { return _selectedRows; }
            set { _selectedRows = value; }
        }

        /// <summary>
        /// Starts as true and becomes false only after a save run creates at least one invoice that
        /// the user does not then reject.
        /// </summary>
        public bool Cancelled = true;

        public GenerateInvoicesForm(RecurringInvoices recInvObject)
        {
            _recInv = recInvObject;

            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the data must exist before `SetControlProperties` binds it and reads
        /// its columns, and the default ticks need the bound table. Restoring the saved layout last
        /// lets it override the grouping and column settings made here.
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
        /// The result is kept for the form's lifetime and backs the grid's DataSource; what the
        /// data object does with the select text is decided inside `NewContractsDueDataObject`.
        /// </summary>
        private void FetchData()
        {
            // fetch contracts due
            _contractsDueDataObject = _recInv.NewContractsDueDataObject(String.Empty, "Select Id, Reference FROM  CustomerContracts", true);
        }

        /// <summary>
        /// Looks up display text by position in `_recInv.Literals`; every caption and message on
        /// this form comes through this table.
        /// </summary>
        private string Literal(int index)
        {
            return _recInv.Literals[index];
        }

        private void SetControlProperties()
        {
            // begin setting captions
            this.Text = Literal(127);
            btnSave.Caption = Literal(67);
            btnClose.Caption = Literal(4);
            btnSelectNextDate.Caption = Literal(68);
            btnDeselectAll.Caption = Literal(69);
            btnSelectHighlighted.Caption = Literal(70);
            btnDeselectHighlighted.Caption = Literal(71);
            btnSelectGroup.Caption = Literal(72);
            btnDeselectGroup.Caption = Literal(73);
            btnDefaultGrouping.Caption = Literal(74);
            btnCancelGrouping.Caption = Literal(75);
            btnRef.Caption = Literal(167);
            rpgGeneral.Text = String.Empty;
            rpgSelection.Text = Literal(76);
            rpgGrouping.Text = Literal(77);

            // specific grid settings
            vwContracts.GroupPanelText = Literal(17);

            // Binding must come before the column lookups below, because the view's columns are
            // created from this table's columns.
            grdContracts.DataSource = _contractsDueDataObject.DataTable;

            // set contract status condition
            DevExpress.XtraGrid.StyleFormatCondition condition1 = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal);
            condition1.Column = vwContracts.Columns["Status"];
            condition1.Appearance.BackColor = System.Drawing.Color.FromArgb(224, 225, 221);
            condition1.Appearance.Options.UseBackColor = true;
            condition1.Appearance.ForeColor = System.Drawing.Color.FromArgb(77, 79, 83);
            condition1.Appearance.Options.UseForeColor = true;
            condition1.ApplyToRow = true;
            condition1.Value1 = Literal(158);

            vwContracts.FormatConditions.Add(condition1);

            // display grid formats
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
            vwContracts.Columns["StartDate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            vwContracts.Columns["StartDate"].DisplayFormat.FormatString = _recInv.PastelDateFormat;

            vwContracts.Columns["RecurringInvoice"].Caption = Literal(26);

            vwContracts.Columns["InvoicesLeft"].Caption = Literal(116);
            vwContracts.Columns["Reference"].Caption = Literal(110);
            vwContracts.Columns["SalesCode"].Caption = Literal(111);
            vwContracts.Columns["SalesCode"].Visible = false;
            vwContracts.Columns["SalesPerson"].Visible = true;
            vwContracts.Columns["SalesPerson"].Caption = Literal(159);
            vwContracts.Columns["NextDate"].Caption = Literal(117);
            vwContracts.Columns["NextDate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            vwContracts.Columns["NextDate"].DisplayFormat.FormatString = _recInv.PastelDateFormat;
            vwContracts.Columns["NextDate"].GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            vwContracts.Columns["NextDate"].GroupFormat.FormatString = "dddd " + _recInv.PastelDateFormat;
            vwContracts.Columns["Schedule"].Caption = Literal(118);
            vwContracts.Columns["Selected"].Caption = Literal(119);

            // The loop stops at Count - 2, and the last column is locked separately after it, so
            // the only column left editable here is the one at index Count - 2. With 20 columns,
            // indices 0 to 17 and 19 are locked and index 18 stays editable.
            for (int i = 0; i < vwContracts.Columns.Count - 2; i++)
            {
                vwContracts.Columns[i].OptionsColumn.AllowEdit = false;
            }
            vwContracts.Columns[vwContracts.Columns.Count - 1].OptionsColumn.AllowEdit = false;

            // set default grouping
            ApplyDefaultGroupings();
        }

        /// <summary>
        /// Clearing first keeps repeated clicks from stacking extra group levels; the grid nests
        /// groups in the order Status, then NextDate, then Schedule.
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
        /// The filter compares the "Selected" column with 0, so the result holds every row marked
        /// true; an empty result gives an empty array, not null.
        /// </summary>
        private DataRow[] GetSelectedRows()
        {
            DataTable table = (DataTable)grdContracts.DataSource;
            DataRow[] rows = table.Select("Selected <> 0");
            return rows;
        }

        /// <summary>
        /// Ticks every row whose NextDate equals the given day and whose Status differs from the
        /// Literal(158) text. The date is written into the filter as two-digit day, short month
        /// name and four-digit year inside quotes. Existing ticks on other rows are left as they
        /// are.
        /// </summary>
        private void SelectRows(DateTime invoiceDate)
        {
            DataTable table = (DataTable)grdContracts.DataSource;
            DataRow[] rows = table.Select(String.Format("NextDate = '{0}' and Status <> '{1}'", 
                                            invoiceDate.ToString("dd MMM yyyy"), Literal(158)));

            SelectRows(rows, true);
        }

        private static void SelectRows(DataRow[] rows, bool value)
        {
            foreach (DataRow row in rows)
            {
                row["Selected"] = value;
            }
        }

        /// <summary>
        /// `PostEditor` and `UpdateCurrentRow` push a cell that is still being edited, such as a
        /// just-clicked tick, into its DataRow. Without them, that last change would be missing
        /// from the count.
        /// </summary>
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.PostEditor();
            vwContracts.UpdateCurrentRow();

            if (SelectedInvoiceCount() > 0)
            {
                // ask for confirmation
                string question = Literal(78);

                if (MessageBox.Show(question, Literal(79), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int errorCount = 0;
                    DataTable errorTable = _recInv.NewErrorTable();

                    // Writes pending changes, including reference edits, before invoices are
                    // generated; resetting the counter afterwards stops `FormClosing` from asking
                    // to save them again.
                    _contractsDueDataObject.Update(String.Empty);
                    _referenceChangeCount = 0;

                    int invoicesCreated = GenerateInvoices(ref errorTable);

                    question = String.Empty;
                    if (invoicesCreated > 0)
                    {
                        Cancelled = false;
                        question = String.Format(Literal(134), invoicesCreated);
                    }

                    // When some rows fail, the user sees the summary and the error list. If
                    // invoices were still created, answering No to the follow-up question sets
                    // `Cancelled` back to true.
                    errorCount = errorTable.Rows.Count;
                    if (errorCount > 0)
                    {
                        question = question + "\n\n" + Literal(95);
                        question += "\n\n" + errorCount.ToString() + " " + Literal(96);
                        MessageBox.Show(question, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ShowErrorList(errorTable);

                        if (invoicesCreated > 0)
                        {
                            if (MessageBox.Show(String.Format(Literal(135), invoicesCreated), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                Cancelled = true;
                            }
                        }
                    }

                    // Closing here runs `GenerateInvoicesForm_FormClosing` and then `FormClosed`,
                    // which saves the grid layout.
                    Close();
                }
            }
            else
            {
                MessageBox.Show(Literal(94), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Has the side effect of refreshing `_selectedRows`, which the save handler relies on.
        /// </summary>
        private int SelectedInvoiceCount()
        {
            BuildSelectedRows();
            return _selectedRows.Count();
        }

        /// <summary>
        /// Nulling the selection lets the caller see that no rows were chosen; `Cancelled` keeps
        /// whatever value it already has.
        /// </summary>
        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            _selectedRows = null;
            Close();
        }

        /// <summary>
        /// Sets the wait cursor and rebuilds the selection from the table again before handing the
        /// rows to `CreateRecurringInvoices`. Failures are added to `errorTable`, and the number of
        /// invoices created is returned.
        /// </summary>
        private int GenerateInvoices(ref DataTable errorTable)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            int invoicesCreated = 0;

            BuildSelectedRows();

            // Passes `_recInv.ForceSalesCode` rather than this form's own `ForceSalesCode`
            // property.
            invoicesCreated = _recInv.CreateRecurringInvoices(_selectedRows, 
                                                _recInv.ForceSalesCode,
                                                ref errorTable);
            return invoicesCreated;
        }

        private void grdContracts_Click(object sender, EventArgs e)
        {
        }

        private void btnSelectNextDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectRows(FirstBillingDate());
        }

        /// <summary>
        /// Passes the tick column name, the status column name and the Literal(158) status text to
        /// the grid extension.
        /// </summary>
        private void btnSelectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.SelectHighlightedRows(true, "Selected", "Status", Literal(158));
        }

        private void btnDeselectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.SelectHighlightedRows(false, "Selected", "Status", Literal(158));
        }

        /// <summary>
        /// Makes the same call as the highlighted-row handler above.
        /// </summary>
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
        /// Returns the earliest NextDate among the rows whose Status equals the Literal(157) text.
        /// If no row matches, `Min` on the empty list throws. A null NextDate makes
        /// `Field&lt;DateTime&gt;` throw. In either case the empty catch lets the method fall back
        /// to today's date.
        /// </summary>
        private DateTime FirstBillingDate()
        {
            DateTime retVal = DateTime.Today;

            try
            {
                DataTable table = (DataTable)grdContracts.DataSource;
                var rows = table.Select(String.Format("Status = '{0}'", _recInv.Literals[157])).ToList();
                var dates = rows.Select(f => f.Field<DateTime>("NextDate")).Distinct().ToList();
                retVal = dates.Min();
            }
            catch
            {
            }

            return retVal;
        }

        private void btnCancelGrouping_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwContracts.ClearGrouping();
        }

        /// <summary>
        /// Wraps the error table in a data object so the shared `SelectionForm` can show it, with
        /// Excel export and print buttons. The dialog's width is multiplied by 1.5 and truncated,
        /// so 600 pixels becomes 900.
        /// </summary>
        private void ShowErrorList(System.Data.DataTable errorTable)
        {
            PastelDatabaseConnection.PastelDataObject dataObject = new PastelDataObject(String.Empty, "");
            dataObject.DataTable = errorTable;

            SelectionForm selectionForm = new SelectionForm(dataObject);
            selectionForm.HelpFilePath = _recInv.HelpFilePath;
            selectionForm.HelpContextID = 1194;
            selectionForm.Text = Literal(143);
            selectionForm.AcceptButtonCaption = Literal(6);
            selectionForm.CloseButtonCaption = Literal(4);

            selectionForm.ExcelButtonCaption = Literal(151);
            GridColumnCollection collection = new GridColumnCollection(selectionForm.vwLookup);
            collection.Add(new GridColumn().NewGridColumn("ID", false));

            selectionForm.SpecificFormatGridColumns = collection;

            double newCoord = selectionForm.Width * 1.5;
            selectionForm.Width = (int)newCoord;
            selectionForm.ShowOKButton = true;
            selectionForm.ShowCloseButton = false;
            selectionForm.CloseButtonCaption = Literal(4);
            selectionForm.ShowExcelButton = true;
            selectionForm.ShowPrintButton = true;
            selectionForm.ExportFileName = "ScheduledInvoiceErrors.xlsx";
            selectionForm.ShowDialog();
        }

        private void vwContracts_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Stops any cell on a row with the Literal(158) status from opening an editor, so that row
        /// cannot be ticked or edited by hand.
        /// </summary>
        private void vwContracts_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataRow row = vwContracts.GetDataRow(vwContracts.FocusedRowHandle);
            if (row["Status"].ToString() == Literal(158)) e.Cancel = true;
        }

        private void btnRef_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ChangeReference();
        }

        /// <summary>
        /// Checks the highlighted rows before opening the reference dialog. With no data rows it
        /// shows one warning; with any Literal(158) row it shows another. Only when neither applies
        /// does the dialog open.
        /// </summary>
        private void ChangeReference()
        {
            int selectedRows = 0;
            int completedTransactions = 0;
            int nonCompletedTransactions = 0;

            ReferenceForm refForm = new ReferenceForm(_recInv.HelpFilePath);

            // Handles returned here can include group rows, so `IsDataRow` filters them out of the
            // counts.
            int[] rows = vwContracts.GetSelectedRows();

            foreach (int i in rows)
            {
                if (vwContracts.IsDataRow(i))
                {
                    DataRow row = vwContracts.GetDataRow(i);
                    // The status is trimmed before comparison here, unlike the untrimmed
                    // comparisons in `vwContracts_ShowingEditor` and the filter strings.
                    string c = row["Status"].ToString().Trim();
                    if (c == _recInv.Literals[158])
                    {
                        completedTransactions++;
                    }
                    else
                    {
                        nonCompletedTransactions++;
                    }
                    selectedRows++;
                }
            }

            refForm.SelectedRowCount = selectedRows;
            if (refForm.SelectedRowCount == 0)
            {
                MessageBox.Show(_recInv.Literals[172], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                vwContracts.Focus();
            }
            else if (completedTransactions > 0)
            {
                MessageBox.Show(_recInv.Literals[177], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                vwContracts.Focus();
            }
            else
            {
                refForm.Text = _recInv.Literals[171];
                refForm.OKCaption = _recInv.Literals[6];
                refForm.CancelCaption = _recInv.Literals[7];
                refForm.Reference = String.Empty;
                refForm.Label = _recInv.Literals[168];
                refForm.CheckBoxText = _recInv.Literals[169];

                refForm.ShowDialog();

                // A null Reference after the dialog means nothing is applied; any other value,
                // even an empty string, is written to the rows.
                if (refForm.Reference != null)
                {
                    ApplyReference(refForm.Reference, refForm.AutoIncrement);
                }
            }
        }

        /// <summary>
        /// With auto-increment on and a non-blank reference, the first highlighted data row gets
        /// the typed reference, the next gets `IncrementAlphaNumeric` of it, and so on in handle
        /// order. For three rows the values are r, inc(r) and inc(inc(r)). A blank or
        /// whitespace-only reference turns auto-increment off and gives every row the same value.
        /// </summary>
        private void ApplyReference(string reference, bool autoIncrement)
        {
            DataRow row = null;
            int[] rows = vwContracts.GetSelectedRows();
            int selectedRowCount = rows.Count();
            string refToAssign = reference;

            foreach (int rowHandle in rows)
            {
                if (vwContracts.IsDataRow(rowHandle))
                {
                    row = vwContracts.GetDataRow(rowHandle);

                    if (autoIncrement && reference.Trim() != String.Empty)
                    {
                        row["reference"] = refToAssign;
                        refToAssign = _recInv.IncrementAlphaNumeric(refToAssign);
                    }
                    else
                    {
                        row["reference"] = reference;
                    }
                    // Counting here is what later makes `GenerateInvoicesForm_FormClosing` prompt;
                    // the edits only change the in-memory rows until `Update` runs.
                    _referenceChangeCount++;
                }
            }
        }

        private void SaveGridLayout()
        {
            // The name is relative, so the file lands in the process's current directory and is
            // kept apart for each user id.
            string fileName = "CreateInvoices.grd." + _recInv.UserId.ToString() + ".xml";

            vwContracts.SaveLayoutToXml(fileName);
        }

        private void LoadGridLayout()
        {
            string fileName = "CreateInvoices.grd." + _recInv.UserId.ToString() + ".xml";

            // A missing file keeps the defaults from `SetControlProperties`, and a file that
            // cannot be restored is ignored by the empty catch.
            if (File.Exists(fileName))
            {
                try
                {
                    vwContracts.RestoreLayoutFromXml(fileName);
                }
                catch { }
            }
        }

        private void GenerateInvoicesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveGridLayout();
        }

        /// <summary>
        /// Regrouping would otherwise leave the new groups collapsed, so each grouping change
        /// expands them all again.
        /// </summary>
        private void vwContracts_EndGrouping(object sender, EventArgs e)
        {
            vwContracts.ExpandAllGroups();
        }

        /// <summary>
        /// Only asked when references changed since the last save. Yes writes them through
        /// `Update`. No calls `AcceptChanges`, which marks the rows unchanged without writing them.
        /// Cancel keeps the form open.
        /// </summary>
        private void GenerateInvoicesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_referenceChangeCount>0)
            {
                DialogResult answer = MessageBox.Show(_recInv.Literals[173],
                 this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.No)
                {
                    _contractsDueDataObject.AcceptChanges();
                }
                else if (answer == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    _contractsDueDataObject.Update(String.Empty);
                }
            }
        }
    }
}
