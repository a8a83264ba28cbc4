/*
 * Shows a data object's table in a read-only grid for picking rows. Properties set before the form
 * is shown control captions, button visibility, grouping and selection mode, and Load applies them
 * through SetControlProperties. Accept takes the focused data row, going down through group rows,
 * and fills SelectedRows by one of three rules and Code from CodeColumn. It then closes with
 * DialogResult.OK. The Close button exits without touching Code or SelectedRows, and the
 * hidden-by-default Excel button writes the grid to a workbook.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// A list of the rows of a data object to choose from. Accept (or a double click) gives the
    /// chosen row's CodeColumn value in Code and the chosen rows in SelectedRows: the rows ticked in
    /// SelectedColumnName when AutoSelectSelectedRows is set, else the highlighted rows, or the
    /// focused one. Closing leaves Code empty. The list may be grouped by GroupColumn and exported to
    /// a spreadsheet.
    /// </summary>
    public class SelectionForm : BaseForm
    {
        private readonly PastelDatabaseConnection.PastelDataObject _dataObject;
        private readonly RibbonControl _ribbon = new RibbonControl();
        private readonly BarButtonItem _accept = new BarButtonItem(), _close = new BarButtonItem(), _excel = new BarButtonItem();
        public RibbonPageGroup rpgButtonGroup = new RibbonPageGroup();
        public GridControl grdLookup = new GridControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Public, along with grdLookup and rpgButtonGroup, so callers can adjust the grid and
        /// ribbon directly.
        /// </summary>
        public GridView vwLookup = new GridView();

        public SelectionForm(PastelDatabaseConnection.PastelDataObject dataObject)
        {
            _dataObject = dataObject;
            ClientSize = new System.Drawing.Size(600, 420);
            StartPosition = FormStartPosition.CenterScreen;
            grdLookup.MainView = vwLookup;
            vwLookup.OptionsBehavior.Editable = false;
            var page = new RibbonPage();
            page.Groups.Add(rpgButtonGroup);
            rpgButtonGroup.ItemLinks.Add(_accept);
            rpgButtonGroup.ItemLinks.Add(_close);
            rpgButtonGroup.ItemLinks.Add(_excel);
            _ribbon.Pages.Add(page);
            // The Excel button stays hidden until ShowExcelButton is set to true.
            _excel.Visibility = BarItemVisibility.Never;
            _accept.ItemClick += (s, e) => Accept();
            _close.ItemClick += (s, e) => Close();
            _excel.ItemClick += (s, e) => Export();
            vwLookup.DoubleClick += (s, e) => Accept();
            Controls.Add(grdLookup);
            Controls.Add(_ribbon);
            Load += (s, e) => SetControlProperties();
        }

        public string AcceptButtonCaption { get { return _accept.Caption; } set { _accept.Caption = value; } }
        public string CloseButtonCaption { get { return _close.Caption; } set { _close.Caption = value; } }
        public string ExcelButtonCaption { get { return _excel.Caption; } set { _excel.Caption = value; } }
        /// <summary>
        /// Any visibility other than Never counts as shown; setting true gives Always and false
        /// gives Never.
        /// </summary>
        public bool ShowOKButton { get { return Shown(_accept); } set { Show(_accept, value); } }
        public bool ShowCloseButton { get { return Shown(_close); } set { Show(_close, value); } }
        public bool ShowExcelButton { get { return Shown(_excel); } set { Show(_excel, value); } }
        public bool ShowPrintButton { get; set; }
        public string ExportFileName { get; set; } = string.Empty;
        public string HelpFilePath { get; set; }
        public int HelpContextID { get; set; }
        /// <summary>
        /// When CodeColumn is left empty, Code stays empty even after Accept.
        /// </summary>
        public string CodeColumn { get; set; } = string.Empty;
        public string GroupColumn { get; set; } = string.Empty;
        public bool ExpandAllGroups { get; set; }
        public bool AllowMultiSelect { get; set; }
        public string SelectedColumnName { get; set; } = string.Empty;
        public bool AutoSelectSelectedRows { get; set; }
        public GridColumnCollection SpecificFormatGridColumns { get; set; }
        /// <summary>
        /// Both results start empty, so a caller reading them after Close sees "" and no rows.
        /// </summary>
        public string Code { get; private set; } = string.Empty;
        public DataRow[] SelectedRows { get; private set; } = new DataRow[0];

        private static bool Shown(BarItem item) { return item.Visibility != BarItemVisibility.Never; }
        private static void Show(BarItem item, bool value) { item.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }

        /// <summary>Binds the rows and applies the column settings, grouping and selection mode.</summary>
        public void SetControlProperties()
        {
            // This only switches multi-select on; false leaves the view's own setting alone.
            if (AllowMultiSelect) vwLookup.OptionsSelection.MultiSelect = true;
            // The grid is rebound only when its source differs, so calling this again does not
            // reset it.
            if (grdLookup.DataSource != _dataObject.DataTable) grdLookup.DataSource = _dataObject.DataTable;
            if (SpecificFormatGridColumns != null) vwLookup.AssignColumnProperties(SpecificFormatGridColumns);
            // Grouping happens only when the column exists and the view has no grouping yet, so
            // repeated calls never add a second grouping level.
            if (GroupColumn != string.Empty && vwLookup.Columns[GroupColumn] != null && vwLookup.GroupCount == 0) vwLookup.Columns[GroupColumn].Group();
            if (ExpandAllGroups) vwLookup.ExpandAllGroups();
        }

        private void Accept()
        {
            // Commits any active cell editor before the rows are read.
            vwLookup.PostEditor();
            int handle = vwLookup.FocusedRowHandle;
            while (vwLookup.IsGroupRow(handle)) handle = vwLookup.GetChildRowHandle(handle, 0);
            DataRow focused = vwLookup.GetDataRow(handle);
            if (AutoSelectSelectedRows && SelectedColumnName != string.Empty)
                SelectedRows = _dataObject.DataTable.Select(SelectedColumnName + " <> 0");
            else if (AllowMultiSelect)
                SelectedRows = vwLookup.GetSelectedRows().Select(h => vwLookup.GetDataRow(h)).Where(r => r != null).ToArray();
            else
                SelectedRows = focused == null ? new DataRow[0] : new[] { focused };
            // Code always comes from the focused row, even when SelectedRows came from ticks or
            // highlights; it is trimmed.
            if (CodeColumn != string.Empty && focused != null) Code = focused[CodeColumn].ToString().Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Export()
        {
            // The dialog suggests ExportFileName; if the user cancels, nothing is written.
            using (var dlg = new SaveFileDialog { FileName = ExportFileName, DefaultExt = "xlsx", Filter = "Excel Workbook (*.xlsx)|*.xlsx" })
                if (dlg.ShowDialog(this) == DialogResult.OK) grdLookup.ExportToXlsx(dlg.FileName);
        }
    }
}
