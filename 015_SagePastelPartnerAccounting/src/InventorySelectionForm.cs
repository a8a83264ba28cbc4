/*
 * Shows a bound list of inventory usage rows in a ribbon-and-grid dialog where the user ticks
 * items for deletion, applies quick filters, groups rows and exports the grid. The caller passes
 * in the list, a reference date, a latest allowed date and a replacement item code, and must set
 * Literals before the form loads, because Load reads captions and messages from it by index. Ticks
 * are checked in vwItems_ValidatingEditor. A rejected tick raises VwItems_InvalidValueException,
 * which sets _validationError, and btnAccept_ItemClick reads that flag after posting the editor.
 * On OK the ticked rows are copied into a disconnected ADODB recordset exposed as ResultSet, and
 * Cancelled is cleared only when that recordset has at least one row.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Sage.Pastel.Partner.Shared;
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using ADODB;

namespace Sage.Pastel.Partner.Accounting
{
    /// <summary>
    /// Provides a screen to select items for deletion as well as to filter and sort items based on parameters
    /// </summary>
    public class InventorySelectionForm : XtraForm
    {
        #region Fields

        /// <summary>
        /// set when the grid rejects an edited value
        /// </summary>
        private bool _validationError = false;
        /// <summary>
        /// latest date that may be chosen for the Last Trans filter
        /// </summary>
        private DateTime _maxDate = DateTime.MinValue;
        /// <summary>
        /// holds a reference to the Result Set
        /// </summary>
        private ADODB.Recordset _resultSet;

        /// <summary>
        /// code of the replacement item, which may not be selected for deletion
        /// </summary>
        private string _replacementItemCode;


        /// <summary>
        /// last reference date entered by the user for the Last Trans
        /// </summary>
        private DateTime _lastDate = DateTime.MinValue;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction / Initialization
        /// <summary>
        /// The same objects the grid is bound to, so DeselectAllRows can clear Selected on them
        /// directly and then refresh the view.
        /// </summary>
        private List<InventoryUsageT> _itemList;
        private HelpProvider helpProvider1;
        private RibbonPage ribbonPage1;
        public RibbonPageGroup rpgButtonGroup;
        private BarButtonItem btnAccept;
        private BarButtonItem btnClose;
        private BarEditItem barEditDetails;
        private BarButtonItem btnCancelGrouping;
        private BarButtonItem btnDeselect;
        private BarButtonItem btnSelect;       
        private RibbonControl ribbonControl1;
        private RibbonPageGroup rpgFilterGroup;
        private BarButtonItem btnDeletable;
        private BarButtonItem btnAllItems;
        private BarEditItem dtPicker;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private BarButtonItem btnInfo;
        private RibbonPageGroup rpgSelection;
        private BarButtonItem btnDeselectHighlighted;
        private BarButtonItem btnSelectHighlighted;
        private BarButtonItem btnCancelGrp;
        private BarButtonItem btnDeselectAll;
        public DevExpress.XtraGrid.GridControl grdItems;
        public DevExpress.XtraGrid.Views.Grid.GridView vwItems;
        private DevExpress.XtraGrid.Views.Grid.GridView vwStores;
        private RibbonPageGroup rbnGrpOther;
        private BarButtonItem btnExport;
        /// <summary>
        /// Filled by btnAccept_ItemClick with one ItemCode/Description record per ticked row;
        /// callers should read it only when Cancelled is false.
        /// </summary>
        public ADODB.Recordset ResultSet
        {
            get { return _resultSet; }
            set { _resultSet = value; }
        }
        /// <summary>
        /// Initial value of the date picker; the picker is loaded from it in
        /// InventorySelectionForm_Load.
        /// </summary>
        public DateTime TransDate { get; set; }
        /// <summary>
        /// Indexed captions and messages; indexes up to 81 are read, so a shorter array throws when
        /// the form loads. A null entry at most indexes falls back to the English text beside it.
        /// </summary>
        public string[] Literals { get; set; }
        /// <summary>
        /// Starts true so that closing by any route other than a successful OK reports a cancel.
        /// </summary>
        public bool Cancelled { get; set; } = true;
        public InventorySelectionForm(List<InventoryUsageT> itemList, DateTime transDate, DateTime maxDate, string replacementItemCode)
        {
            System.Reflection.Assembly asm = typeof(DevExpress.UserSkins.SkinProject8).Assembly;
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(asm);

            DevExpress.Skins.SkinManager.EnableFormSkins();
            // The skin assembly is registered and the default skin and fonts are set before
            // InitializeComponent creates the controls.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Sage 2017";
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new System.Drawing.Font("Segoe UI", 8);         
            this.Font = new System.Drawing.Font("Segoe UI", 9);

            TransDate = transDate;
            // _lastDate starts at the reference date, so a rejected picker change has a value to
            // revert to.
            _lastDate = transDate;
            _itemList = itemList;
            _replacementItemCode = replacementItemCode;
            _maxDate = maxDate;

            InitializeComponent();
        }

        private void InventorySelectionForm_Load(object sender, EventArgs e)
        {
            // The view has no designer-defined columns, so binding here creates them from the
            // list's properties. DisableColumns and SetLiterals look columns up by field name and
            // need this to run first.
            grdItems.DataSource = _itemList;
            DisableColumns();
            // The picker starts empty, so this assignment changes its value.
            dtPicker.EditValue = TransDate;
            SetLiterals();
        }

        /// <summary>
        /// Sets the language specific output
        /// </summary>
        private void SetLiterals()
        {
            // This is the only caption with no fallback text.
            this.Text = Literals[2];
            btnAccept.Caption = Literals[3] ?? "OK";
            btnAllItems.Caption = Literals[4] ?? "All Items";
            btnClose.Caption = Literals[5] ?? "Cancel";
            btnCancelGrouping.Caption = Literals[6] ?? "Cancel Grouping";
            btnDeletable.Caption = Literals[7] ?? "Deletable Items Only";
            btnDeselectAll.Caption = Literals[8] ?? "Deselect All";
            btnDeselectHighlighted.Caption = Literals[30] ?? "Deselect Highlighted";
            btnInfo.Caption = Literals[9] ?? "Help";
            dtPicker.Caption = Literals[10] ?? "Last Transaction Before";
            vwItems.GroupPanelText = Literals[11] ?? "Drag a column here to group by that column";
            // Column keys are the bound property names; renaming a property of the row type breaks
            // these lookups.
            vwItems.Columns["ItemCode"].Caption = Literals[12] ?? "Item Code";
            vwItems.Columns["Description"].Caption = Literals[13] ?? "Description";
            vwItems.Columns["LastTransDate"].Caption = Literals[14] ?? "Last Trans";
            vwItems.Columns["History"].Caption = Literals[15] ?? "History";
            vwItems.Columns["History"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["Manufacturing"].Caption = Literals[16] ?? "Manufacturing";
            vwItems.Columns["Manufacturing"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["KitItems"].Caption = Literals[17] ?? "Kit Items";
            vwItems.Columns["KitItems"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["CustomerDiscount"].Caption = Literals[18] ?? "Customer Discount";
            vwItems.Columns["CustomerDiscount"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["SerialItem"].Caption = Literals[19] ?? "Serial Item";
            vwItems.Columns["SerialItem"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["PreferredSupplier"].Caption = Literals[20] ?? "Preferred Supplier";
            vwItems.Columns["PreferredSupplier"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["OpenBatch"].Caption = Literals[21] ?? "Open Batch";
            vwItems.Columns["OpenBatch"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["RecurringInvoice"].Caption = Literals[75] ?? "Recurr. Inv";
            vwItems.Columns["RecurringInvoice"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["Snapshot"].Caption = Literals[22] ?? "Snapshot";
            vwItems.Columns["Snapshot"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["Notes"].Caption = Literals[23] ?? "Notes";
            vwItems.Columns["Notes"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["TotalOnHand"].Caption = Literals[24] ?? "Total On Hand";
            vwItems.Columns["TotalOnHand"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["Blocked"].Caption = Literals[81]  ?? "Blocked";
            vwItems.Columns["Blocked"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["Deletable"].Caption = Literals[25] ?? "Deletable";
            vwItems.Columns["Deletable"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            vwItems.Columns["Selected"].Caption = Literals[26] ?? "Selected";
            vwItems.Columns["Selected"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            
            rpgFilterGroup.Text = Literals[31] ?? "Quick Filters";
            rpgSelection.Text = Literals[32] ?? "Grouping and Selection";
        }

        /// <summary>
        /// Disables the columns from editing
        /// </summary>
        private void DisableColumns()
        {
            // Leaves only the Selected check box editable; every other column is read-only.
            foreach (GridColumn column in vwItems.Columns)
            {
                if (column.FieldName != "Selected")
                    column.OptionsColumn.AllowEdit = false;
            }           
        }
        #endregion        



        private void btnAllItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RemoveFilters();
        }

        /// <summary>
        /// Removes all active filters
        /// </summary>
        private void RemoveFilters()
        {
            // Clears the view filter and hides the date picker. The two filter buttons are toggled
            // so that only the one for the other mode is enabled.
            vwItems.ActiveFilter.Clear();
            dtPicker.Visibility = BarItemVisibility.Never;
            btnAllItems.Enabled = false;
            btnDeletable.Enabled = true;
        }

        /// <summary>
        /// Sets filters to allow display of only deletable items
        /// </summary>
        private void SetDeleteableItemsFilter(DateTime? filterDate)
        {
            // Deletable means nothing on hand, not in an open batch and not a snapshot; these
            // names are the bound property names used in the grid's filter syntax.
            string filterString = "";
            // exclude items in inventory or items which are snapshot and are in open batch
            filterString = "TotalOnHand = 0 And OpenBatch = False And Snapshot = False";
            
            // With no date, only the stock, batch and snapshot conditions apply.
            if (filterDate != null)
                filterString += " And " + DateFilterString(Convert.ToDateTime(filterDate));

            // Assigning the string replaces any filter the user built through the grid's own
            // filter UI.
            vwItems.ActiveFilterString = filterString;
            vwItems.ActiveFilterEnabled = true;
            dtPicker.Visibility = BarItemVisibility.Always;
            btnAllItems.Enabled = true;
            btnDeletable.Enabled = false;
        }

        private string DateFilterString(DateTime filterDate)
        {
            // Builds a criteria date literal in yyyy-MM-dd form. The comparison is strictly less
            // than, so an item last used on the chosen day is filtered out.
            return "[LastTransDate] < #" + filterDate.ToString("yyyy-MM-dd") + "#";
        }

        private void SetDateFilter(DateTime filterDate)
        {
            // Replaces the whole filter with the date condition alone, dropping the stock, batch
            // and snapshot conditions.
            vwItems.ActiveFilterString = DateFilterString(filterDate);
            vwItems.ActiveFilterEnabled = true;
        }


        private void btnDeletable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unboxes the picker value; it holds a DateTime once Load has set it, and the editor
            // disallows null input.
            SetDeleteableItemsFilter((DateTime)dtPicker.EditValue);
        }

        /// <summary>
        /// gets the value for the relevant boolean column
        /// </summary>
        /// <param name="columnName">relevant boolean column</param>
        /// <returns>boolean value for the requested column</returns>
        private bool GetBooleanColumnValue(string columnName)
        {
            // Reads the named column from the focused row. The cell text is parsed, so
            // "True"/"False" map to booleans; a missing column, a null cell or unparsable text is
            // caught and returns false.
            GridColumn column;
            bool val = false;

            try
            {
                column = vwItems.Columns[columnName];
                val = Convert.ToBoolean(vwItems.GetRowCellValue(
                                        vwItems.FocusedRowHandle, column).ToString());
            }
            catch
            {
               
            }
            return val;
        }

        /// <summary>
        /// Runs when a cell edit is posted, and acts only on the Selected column. A non-deletable
        /// row cannot be ticked, though it can be unticked. The replacement item rejects every
        /// value, tick or untick. Any exception is swallowed, which leaves the edit valid.
        /// </summary>
        private void vwItems_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                ColumnView view = sender as ColumnView;
                // Edit-form validation carries its own column; inline editing falls back to the
                // focused column.
                GridColumn column = (e as EditFormValidateEditorEventArgs)?.Column ?? view.FocusedColumn;
                if (column.FieldName == "Selected")
                {
                    // disallow ticking of undeletable items
                    bool activeSel = Convert.ToBoolean(e.Value);
                    // Deletable and ItemCode are read from the focused row, which is the row being
                    // edited.
                    bool deletable = GetBooleanColumnValue("Deletable");
                    GridColumn colItemCode = vwItems.Columns["ItemCode"];

                    if (!colItemCode.Equals(null))
                    {
                        string itemCode = vwItems.GetRowCellValue(
                                        vwItems.FocusedRowHandle, colItemCode).ToString();

                        if (!deletable && activeSel == true)
                        {

                            // Marking the value invalid makes the grid raise InvalidValueException
                            // with this ErrorText.
                            e.Valid = false;
                            e.ErrorText = Literals[27];
                        }
                        else if (itemCode == _replacementItemCode)
                        {
                            e.Valid = false;
                            e.ErrorText = Literals[28];
                        }
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the rejection with the Literals[29] caption and discards the edited value. It also
        /// sets _validationError so that an OK click in progress stops instead of closing.
        /// </summary>
        private void VwItems_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            ColumnView view = sender as ColumnView;
            if (view == null) return;

            e.ExceptionMode = ExceptionMode.DisplayError;
            e.WindowCaption = Literals[29];
            _validationError = true;

            view.HideEditor();
        }


        private void vwItems_LostFocus(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// PostEditor pushes any open cell edit through validation first. A rejection sets
        /// _validationError during that call, so the grid is refocused and the form stays open.
        /// </summary>
        private void btnAccept_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _validationError = false;

            vwItems.PostEditor();

            if (_validationError)
            {
                // The flag is reset here so that a later OK starts clean.
                _validationError = false;

                vwItems.Focus();
            }
            else
            {
                _resultSet = GetSelectedItems();

                // With nothing ticked, a warning is shown and the form stays open with Cancelled
                // still true.
                if (_resultSet.RecordCount == 0)
                {
                    MessageBox.Show(Literals[67], this.Text
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Only this path marks the dialog as accepted before closing.
                    Cancelled = false;
                    Close();
                }
            }

        }

        private void btnSelectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectHighlighted(true);
        }

        /// <summary>
        /// Applies the given tick state to every highlighted row, which multi-select allows. Group
        /// rows, non-deletable rows and the replacement item are skipped for both selecting and
        /// deselecting. This mirrors the editor validation, which SetRowCellValue does not pass
        /// through.
        /// </summary>
        private void SelectHighlighted(bool selected)
        {
            GridColumn deletableColumn = vwItems.Columns["Deletable"];
            GridColumn selectedColumn = vwItems.Columns["Selected"];

            int[] selectedRows = vwItems.GetSelectedRows();

            foreach (int rowHandle in selectedRows)
            {
                
                if (vwItems.IsGroupRow(rowHandle))
                    continue;
                // The cell text is parsed the same way as in GetBooleanColumnValue, but without a
                // catch, so a null Deletable cell throws here.
                bool deletable = Convert.ToBoolean(vwItems.GetRowCellValue(rowHandle, deletableColumn).ToString());
                string itemCode = Convert.ToString(vwItems.GetRowCellValue(rowHandle, vwItems.Columns["ItemCode"]));
                if (deletable && itemCode != _replacementItemCode)
                {
                    vwItems.SetRowCellValue(rowHandle, selectedColumn, selected);
                }

            }
        }

        private void btnDeselectHighlighted_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectHighlighted(false);
        }


        /// <summary>
        /// Builds a fabricated recordset with fixed-length character fields of 15 and 40. It then
        /// filters the view to ticked rows and copies each visible row. The temporary filter
        /// replaces the user's filter, so ticked rows hidden by an earlier quick filter are still
        /// collected.
        /// </summary>
        private ADODB.Recordset GetSelectedItems()
        {
            // save the current filter
            string activeFilter = vwItems.ActiveFilterString;

            ADODB.Recordset resultSet = new ADODB.Recordset();
            resultSet.Fields.Append("ItemCode", DataTypeEnum.adChar, 15,
                FieldAttributeEnum.adFldUnspecified, Type.Missing);
            resultSet.Fields.Append("Description", DataTypeEnum.adChar, 40,
                FieldAttributeEnum.adFldUnspecified, Type.Missing);

            // Opening with no source or connection creates an in-memory recordset from the
            // appended fields.
            resultSet.Open(Type.Missing, Type.Missing,
               ADODB.CursorTypeEnum.adOpenUnspecified,
               ADODB.LockTypeEnum.adLockUnspecified, -1);

            vwItems.ActiveFilterString = "Selected = true";
            vwItems.ActiveFilterEnabled = true;

            // While the filter is active, handles 0 to RowCount-1 are the ticked data rows; group
            // rows use negative handles and are not visited.
            for (int I = 0; I < vwItems.RowCount; I++)
            {
                string code = vwItems.GetRowCellValue(I, vwItems.Columns["ItemCode"]).ToString();
                string desc = vwItems.GetRowCellValue(I, vwItems.Columns["Description"]).ToString();
                                                    
                // Each iteration adds one record; RecordCount then equals the number of ticked
                // rows.
                resultSet.AddNew(Type.Missing, Type.Missing);
                resultSet.Fields["ItemCode"].Value = code;
                resultSet.Fields["Description"].Value = desc;
            }

            // The user's filter comes back only when nothing was ticked; otherwise the form closes
            // with the Selected filter still applied.
            if (resultSet.RecordCount == 0)
                vwItems.ActiveFilterString = activeFilter;

            return resultSet;
        }

        private void btnCancelGrp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwItems.ClearGrouping();
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Accepts dates up to and including _maxDate. A later date triggers a warning and the
        /// picker reverts to the last accepted date. That assignment changes the value again, so
        /// this handler can run once more.
        /// </summary>
        private void dtPicker_EditValueChanged(object sender, EventArgs e)
        {
            // ensure that dates do not fall in the current year
            DateTime selectedDate = (DateTime)dtPicker.EditValue;
            if (selectedDate > _maxDate)
            {
                MessageBox.Show(Literals[65] ?? "Please select a date before the current financial year.", this.Text
                , MessageBoxButtons.OK, MessageBoxIcon.Warning);

                dtPicker.EditValue = _lastDate;
            }
            else
            {
                _lastDate = (DateTime)dtPicker.EditValue;

                // Any accepted date turns on the deletable-items filter with that date, even when
                // All Items was active.
                SetDeleteableItemsFilter(_lastDate);            
            }
        }

        private void btnDeselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeselectAllRows();
        }
        /// <summary>
        /// The open edit is posted first so that a pending tick is not written back after the
        /// reset. Every item in the list is cleared, including rows hidden by a filter. RefreshData
        /// is then needed because the objects changed outside the grid.
        /// </summary>
        private void DeselectAllRows()
        {
            vwItems.PostEditor();
            Cursor = Cursors.WaitCursor;

            foreach (InventoryUsageT row in _itemList)
            {
                row.Selected = false;
            }

            vwItems.RefreshData();
            vwItems.RefreshRow(vwItems.FocusedRowHandle);
            Cursor = Cursors.Default;
        }

        private void InventorySelectionForm_Resize(object sender, EventArgs e)
        {
            // Column widths are refitted to content on every resize.
            vwItems.BestFitColumns();
        }

        private void vwItems_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
        }

        private void btnExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (Helper helper = new Helper())
            {
                // Passes, in order, the save-dialog filter, the dialog title, the success caption,
                // the question asked after a successful export, and an error format whose {0} is a
                // file name and {1} an error message.
                helper.ExportGrid(grdItems, vwItems, Literals[76] ?? "Excel Workbook (*.Xlsx)|*.Xlsx", Literals[77] ?? "Save Current Grid data to Excel Workbook", Literals[78] ?? "Export Successful", Literals[79] ??
                        "Data exported successfully.Would you like to view the exported file ?", Literals[80] ?? "Unabled to open file {0}. The error message is {1}.");
            }
        }

        /// <summary>
        /// Standard designer disposal of the components container, followed by the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon page with OK/Cancel, quick filters, selection/grouping and export
        /// groups, and the grid with vwItems as its main view. It also wires the click, picker,
        /// validation, load and resize handlers. The designer captions set here are overwritten by
        /// SetLiterals on load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorySelectionForm));
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgButtonGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnAccept = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.rpgFilterGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnDeletable = new DevExpress.XtraBars.BarButtonItem();
            this.btnAllItems = new DevExpress.XtraBars.BarButtonItem();
            this.dtPicker = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.rpgSelection = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnSelectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectHighlighted = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelGrp = new DevExpress.XtraBars.BarButtonItem();
            this.rbnGrpOther = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnExport = new DevExpress.XtraBars.BarButtonItem();
            this.btnInfo = new DevExpress.XtraBars.BarButtonItem();
            this.barEditDetails = new DevExpress.XtraBars.BarEditItem();
            this.btnCancelGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelect = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.grdItems = new DevExpress.XtraGrid.GridControl();
            this.vwItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.vwStores = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStores)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgButtonGroup,
            this.rpgFilterGroup,
            this.rpgSelection,
            this.rbnGrpOther});
            this.ribbonPage1.Name = "ribbonPage1";
            // 
            // rpgButtonGroup
            // 
            this.rpgButtonGroup.AllowTextClipping = false;
            this.rpgButtonGroup.ItemLinks.Add(this.btnAccept);
            this.rpgButtonGroup.ItemLinks.Add(this.btnClose);
            this.rpgButtonGroup.Name = "rpgButtonGroup";
            this.rpgButtonGroup.ShowCaptionButton = false;
            // 
            // btnAccept
            // 
            this.btnAccept.Caption = "@OK";
            this.btnAccept.Id = 27;
            this.btnAccept.LargeGlyph = Properties.Resources.icon_ok2;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAccept_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "@Cancel";
            this.btnClose.Glyph = ((System.Drawing.Image)(resources.GetObject("btnClose.Glyph")));
            this.btnClose.Id = 2;
            this.btnClose.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X));
            this.btnClose.LargeGlyph = Properties.Resources.icon_exit_red1;
            this.btnClose.Name = "btnClose";
            this.btnClose.ShortcutKeyDisplayString = "Alt+X";
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // rpgFilterGroup
            // 
            this.rpgFilterGroup.ItemLinks.Add(this.btnDeletable);
            this.rpgFilterGroup.ItemLinks.Add(this.btnAllItems);
            this.rpgFilterGroup.ItemLinks.Add(this.dtPicker);
            this.rpgFilterGroup.Name = "rpgFilterGroup";
            this.rpgFilterGroup.ShowCaptionButton = false;
            this.rpgFilterGroup.Text = "Quick Filters";
            // 
            // btnDeletable
            // 
            this.btnDeletable.Caption = "Deletable Items Only";
            this.btnDeletable.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnDeletable.Id = 30;
            this.btnDeletable.LargeGlyph = Properties.Resources.DeletableItems_Normal;
            this.btnDeletable.Name = "btnDeletable";
            this.btnDeletable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeletable_ItemClick);
            // 
            // btnAllItems
            // 
            this.btnAllItems.Caption = "All Items";
            this.btnAllItems.Id = 31;
            this.btnAllItems.LargeGlyph = Properties.Resources.AllItems_Normal;
            this.btnAllItems.Name = "btnAllItems";
            this.btnAllItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAllItems_ItemClick);
            // 
            // dtPicker
            // 
            this.dtPicker.Caption = "Last Used Before";
            this.dtPicker.Edit = this.repositoryItemDateEdit1;
            this.dtPicker.Id = 32;
            this.dtPicker.Name = "dtPicker";
            this.dtPicker.Width = 100;
            this.dtPicker.EditValueChanged += new System.EventHandler(this.dtPicker_EditValueChanged);
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // rpgSelection
            // 
            this.rpgSelection.ItemLinks.Add(this.btnSelectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectHighlighted);
            this.rpgSelection.ItemLinks.Add(this.btnDeselectAll);
            this.rpgSelection.ItemLinks.Add(this.btnCancelGrp);
            this.rpgSelection.Name = "rpgSelection";
            this.rpgSelection.ShowCaptionButton = false;
            this.rpgSelection.Text = "Selection and Grouping";
            // 
            // btnSelectHighlighted
            // 
            this.btnSelectHighlighted.Caption = "Select Highlighted";
            this.btnSelectHighlighted.Id = 35;
            this.btnSelectHighlighted.LargeGlyph = Properties.Resources.icon_select_highlighted;
            this.btnSelectHighlighted.Name = "btnSelectHighlighted";
            this.btnSelectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectHighlighted_ItemClick);
            // 
            // btnDeselectHighlighted
            // 
            this.btnDeselectHighlighted.Caption = "Deselect Highlighted";
            this.btnDeselectHighlighted.Id = 34;
            this.btnDeselectHighlighted.LargeGlyph = Properties.Resources.icon_deselect_highlighted2;
            this.btnDeselectHighlighted.Name = "btnDeselectHighlighted";
            this.btnDeselectHighlighted.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectHighlighted_ItemClick);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Caption = "Deselect All";
            this.btnDeselectAll.Id = 38;
            this.btnDeselectAll.LargeGlyph = Properties.Resources.icon_deselect_all;
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectAll_ItemClick);
            // 
            // btnCancelGrp
            // 
            this.btnCancelGrp.Caption = "Cancel Grouping";
            this.btnCancelGrp.Id = 37;
            this.btnCancelGrp.LargeGlyph = Properties.Resources.icon_cancel_grouping;
            this.btnCancelGrp.Name = "btnCancelGrp";
            this.btnCancelGrp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelGrp_ItemClick);
            // 
            // rbnGrpOther
            // 
            this.rbnGrpOther.ItemLinks.Add(this.btnExport);
            this.rbnGrpOther.Name = "rbnGrpOther";
            this.rbnGrpOther.ShowCaptionButton = false;
            // 
            // btnExport
            // 
            this.btnExport.Caption = "Export to Excel";
            this.btnExport.Id = 39;
            this.btnExport.LargeGlyph = Properties.Resources.Export;
            this.btnExport.Name = "btnExport";
            this.btnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // btnInfo
            // 
            this.btnInfo.Caption = "Help";
            this.btnInfo.Id = 33;
            this.btnInfo.LargeGlyph = Properties.Resources.help;
            this.btnInfo.Name = "btnInfo";
            // 
            // barEditDetails
            // 
            this.barEditDetails.Edit = null;
            this.barEditDetails.Id = 24;
            this.barEditDetails.Name = "barEditDetails";
            // 
            // btnCancelGrouping
            // 
            this.btnCancelGrouping.Caption = "Cancel Grouping";
            this.btnCancelGrouping.Id = 12;
            this.btnCancelGrouping.Name = "btnCancelGrouping";
            // 
            // btnDeselect
            // 
            this.btnDeselect.Caption = "Deselect Highlighted";
            this.btnDeselect.Id = 7;
            this.btnDeselect.Name = "btnDeselect";
            // 
            // btnSelect
            // 
            this.btnSelect.Caption = "Select Highlighted";
            this.btnSelect.Id = 6;
            this.btnSelect.Name = "btnSelect";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btnClose,
            this.btnSelect,
            this.btnDeselect,
            this.btnCancelGrouping,
            this.barEditDetails,
            this.btnAccept,
            this.btnDeletable,
            this.btnAllItems,
            this.dtPicker,
            this.btnInfo,
            this.btnDeselectHighlighted,
            this.btnSelectHighlighted,
            this.btnCancelGrp,
            this.btnDeselectAll,
            this.btnExport});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ribbonControl1.MaxItemId = 40;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1024, 95);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // grdItems
            // 
            this.grdItems.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdItems.Location = new System.Drawing.Point(0, 95);
            this.grdItems.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdItems.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdItems.MainView = this.vwItems;
            this.grdItems.Name = "grdItems";
            this.grdItems.Size = new System.Drawing.Size(1024, 542);
            this.grdItems.TabIndex = 4;
            this.grdItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwItems,
            this.vwStores});
            // 
            // vwItems
            // 
            this.vwItems.ActiveFilterEnabled = false;
            this.vwItems.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.vwItems.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.FromArgb(255, 88, 0);
            this.vwItems.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.vwItems.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.vwItems.Appearance.CustomizationFormHint.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.vwItems.Appearance.DetailTip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.DetailTip.Options.UseFont = true;
            this.vwItems.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.Empty.Options.UseFont = true;
            this.vwItems.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.vwItems.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.EvenRow.Options.UseBackColor = true;
            this.vwItems.Appearance.EvenRow.Options.UseFont = true;
            this.vwItems.Appearance.FilterCloseButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FilterCloseButton.Options.UseFont = true;
            this.vwItems.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwItems.Appearance.FilterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FilterPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.FilterPanel.Options.UseFont = true;
            this.vwItems.Appearance.FixedLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FixedLine.Options.UseFont = true;
            this.vwItems.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.vwItems.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vwItems.Appearance.FocusedCell.Options.UseFont = true;
            this.vwItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwItems.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.vwItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwItems.Appearance.FocusedRow.Options.UseFont = true;
            this.vwItems.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vwItems.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.vwItems.Appearance.FooterPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.FooterPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.FooterPanel.Options.UseFont = true;
            this.vwItems.Appearance.GroupButton.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupButton.Options.UseFont = true;
            this.vwItems.Appearance.GroupFooter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupFooter.Options.UseFont = true;
            this.vwItems.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.vwItems.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.vwItems.Appearance.GroupPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.GroupPanel.Options.UseFont = true;
            this.vwItems.Appearance.GroupPanel.Options.UseForeColor = true;
            this.vwItems.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.vwItems.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.GroupRow.Options.UseBackColor = true;
            this.vwItems.Appearance.GroupRow.Options.UseFont = true;
            this.vwItems.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwItems.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(87, 92, 104);
            this.vwItems.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vwItems.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vwItems.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.vwItems.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.vwItems.Appearance.HeaderPanel.Options.UseFont = true;
            this.vwItems.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.vwItems.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwItems.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.vwItems.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vwItems.Appearance.HideSelectionRow.Options.UseFont = true;
            this.vwItems.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vwItems.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(195, 195, 195);
            this.vwItems.Appearance.HorzLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.HorzLine.Options.UseBackColor = true;
            this.vwItems.Appearance.HorzLine.Options.UseFont = true;
            this.vwItems.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(230, 232, 236);
            this.vwItems.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.OddRow.Options.UseBackColor = true;
            this.vwItems.Appearance.OddRow.Options.UseFont = true;
            this.vwItems.Appearance.Preview.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.Preview.Options.UseFont = true;
            this.vwItems.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.Row.Options.UseFont = true;
            this.vwItems.Appearance.RowSeparator.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.RowSeparator.Options.UseFont = true;
            this.vwItems.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(164, 217, 254);
            this.vwItems.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.vwItems.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwItems.Appearance.SelectedRow.Options.UseFont = true;
            this.vwItems.Appearance.SelectedRow.Options.UseForeColor = true;
            this.vwItems.Appearance.TopNewRow.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.TopNewRow.Options.UseFont = true;
            this.vwItems.Appearance.VertLine.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.VertLine.Options.UseFont = true;
            this.vwItems.Appearance.ViewCaption.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwItems.Appearance.ViewCaption.Options.UseFont = true;
            this.vwItems.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwItems.GridControl = this.grdItems;
            this.vwItems.Name = "vwItems";
            this.vwItems.OptionsBehavior.AllowIncrementalSearch = true;
            this.vwItems.OptionsDetail.AllowExpandEmptyDetails = true;
            this.vwItems.OptionsDetail.AllowZoomDetail = false;
            this.vwItems.OptionsDetail.ShowDetailTabs = false;
            this.vwItems.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.vwItems.OptionsMenu.EnableColumnMenu = false;
            this.vwItems.OptionsSelection.MultiSelect = true;
            this.vwItems.OptionsSelection.UseIndicatorForSelection = false;
            this.vwItems.OptionsView.EnableAppearanceEvenRow = true;
            this.vwItems.OptionsView.EnableAppearanceOddRow = true;
            this.vwItems.LostFocus += new System.EventHandler(this.vwItems_LostFocus);
            this.vwItems.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.vwItems_ValidatingEditor);
            this.vwItems.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.VwItems_InvalidValueException);
            // 
            // vwStores
            // 
            this.vwStores.GridControl = this.grdItems;
            this.vwStores.Name = "vwStores";
            this.vwStores.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.vwStores.OptionsView.ShowGroupPanel = false;
            this.vwStores.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // InventorySelectionForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 637);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.ribbonControl1);
            this.MinimizeBox = false;
            this.Name = "InventorySelectionForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Inventory for Deletion";
            this.Load += new System.EventHandler(this.InventorySelectionForm_Load);
            this.Resize += new System.EventHandler(this.InventorySelectionForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwStores)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
