/*
 * Lets the user edit the search criteria held by a Search object. On Load, SetControlProperties
 * fills captions from _search.Language, copies the criteria into the controls, and binds a
 * DataTable built from the master columns to the grid. While the user edits, grid handlers keep
 * each row's Show and Search flags consistent and lock rows that must not change. OK validates the
 * grid (unless the standard Zoom option is ticked), then SetSearchCriteria writes the controls and
 * table rows back into _search.Criteria and closes the form. Cancel closes without writing
 * anything back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace Sage.Pastel.Partner.Shared
{
    public partial class SearchSettingsForm : BaseForm
    {
        /// <summary>
        /// SetSearchCriteria and btnRestore_Click change _search.Criteria directly; nothing is
        /// written back on Cancel.
        /// </summary>
        private Search _search;
        /// <summary>
        /// Built by GetMasterColumns, bound to the grid, and read again on OK. Its rows are matched
        /// back to master columns by caption.
        /// </summary>
        private DataTable _dtMasterColumns;

        /// <summary>
        /// Read once on Load to set chkUseZoom, and written from chkUseZoom only when OK is
        /// clicked.
        /// </summary>
        public bool UseOldZoom { get; set; }

        public SearchSettingsForm(Search search)
        {
            InitializeComponent();

            _search = search;
        }

        /// <summary>
        /// Replacing the object after Load leaves the grid showing rows built from the previous
        /// object, while SetSearchCriteria then matches them by caption against the new object's
        /// columns.
        /// </summary>
        public Search SearchObject
        {
            get { return _search; }
            set { _search = value; }
        }

        private void SearchSettingsForm_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The column setup below depends on GetSettingsRows binding the table first, so that the
        /// grid generates columns named Name, Show, Search, AllowSearch and FieldName.
        /// </summary>
        private void SetControlProperties()
        {
            this.Text = _search.Language.SettingsFormCaption;
            btnOK.Text = _search.Language.SettingsOK;
            btnCancel.Text = _search.Language.SettingsCancel;
            btnRestore.Text = _search.Language.SettingsRestoreDefaults;
            lblGridCaption.Text = _search.Language.SettingsGridCaption;
            lblSearchMin.Text = _search.Language.SettingsMinSearchLengthCaption;
            lblSearchType.Text = _search.Language.SettingsSearchTypeCaption;
            lblTopN.Text = _search.Language.TopNText;
            chkGrouping.Text = _search.Language.SettingsAllowGroupingCaption;

            chkUseZoom.Text = _search.Language.SettingsUseZoomCaption;

            chkGrouping.Checked = _search.Criteria.AllowGrouping;

            cmbSearchType.Properties.Items.Clear();
            cmbSearchType.Properties.Items.Add(_search.Language.SettingsSearchTypeCaption1);
            cmbSearchType.Properties.Items.Add(_search.Language.SettingsSearchTypeCaption2);
            // The enum value is used as the combo index, so values 0 and 1 select the first and
            // second captions added above.
            cmbSearchType.SelectedIndex = (int)_search.Criteria.SearchMethod;
            spnAutoSearchLength.Value = _search.Criteria.AutoSearchLength;
            spnRecs.Value = _search.Criteria.TopN;

            chkUseZoom.Checked = UseOldZoom;

            GetSettingsRows();

            // Name is display only: it cannot be edited or focused, and its background matches the
            // form.
            vwSearchCols.Columns["Name"].OptionsColumn.AllowEdit = false;
            vwSearchCols.Columns["Name"].AppearanceCell.BackColor = this.BackColor;
            vwSearchCols.Columns["Name"].OptionsColumn.AllowFocus = false;
            vwSearchCols.Columns["Name"].Caption = _search.Language.SettingsFieldNameColumnCaption;
            vwSearchCols.Columns["Show"].Caption = _search.Language.SettingsShowColumnCaption;
            vwSearchCols.Columns["Search"].Caption = _search.Language.SettingsSearchColumnCaption;
            // AllowSearch and FieldName stay in the table because vwSearchCols_FocusedRowChanged
            // reads them.
            vwSearchCols.Columns["AllowSearch"].Visible = false;
            vwSearchCols.Columns["FieldName"].Visible = false;

            vwSearchCols.BestFitColumns();
        }

        private void GetSettingsRows()
        {
            _dtMasterColumns = GetMasterColumns();

            grdSearchColumns.DataSource = _dtMasterColumns;
        }

        private void SetSearchCriteria()
        {
            _search.Criteria.SearchMethod = (enmSearchMethods)cmbSearchType.SelectedIndex;
            _search.Criteria.AutoSearchLength = (int)spnAutoSearchLength.Value;
            _search.Criteria.AllowGrouping = chkGrouping.Checked;
            _search.Criteria.TopN = (int)spnRecs.Value;


            foreach(DataRow row in _dtMasterColumns.Rows)
            {
                // Rows are matched by caption, so if two master columns share a caption both rows
                // update the first match. Rows with no match are skipped.
                SearchColumn col = _search.Criteria.MasterColumns.Find(x => x.Caption == row["Name"].ToString());
                if (col != null)
                {
                    bool search = false;
                    bool show = false;
                    // A DBNull cell gives an empty string, which fails to parse and leaves the
                    // flag false.
                    bool.TryParse(row["Show"].ToString(), out show);
                    bool.TryParse(row["Search"].ToString(), out search);

                    // Only a change in visibility flags a data refresh; changing the Search flag
                    // alone does not.
                    if (show != col.Visible)
                    {
                        col.Visible = show;
                        _search.Criteria.DataRefreshRequired = true;
                    }
                    col.IncludeInSearch = search;
                }
            }
        }

        private DataTable GetMasterColumns()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", Type.GetType("System.String"));
            dt.Columns.Add("Show", Type.GetType("System.Boolean"));
            dt.Columns.Add("Search", Type.GetType("System.Boolean"));
            dt.Columns.Add("AllowSearch", Type.GetType("System.Boolean"));
            dt.Columns.Add("FieldName", Type.GetType("System.String"));

            foreach (SearchColumn col in _search.Criteria.MasterColumns)
            {
                
                // Columns with an empty FieldName get no row, so the user cannot edit them here; a
                // null FieldName does not equal string.Empty and gets a row.
                if (col.FieldName != string.Empty)
                {
                    DataRow row = dt.NewRow();
                    row["Name"] = col.Caption;
                    row["Show"] = col.Visible;
                    row["Search"] = col.IncludeInSearch;
                    row["AllowSearch"] = col.IsSearchable;
                    row["FieldName"] = col.FieldName;

                    dt.Rows.Add(row);
                }
            }

            return dt;
        }

        /// <summary>
        /// Ticking the Zoom option skips validation entirely. Otherwise a failed check keeps the
        /// form open with the grid focused, and nothing is saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            UseOldZoom = chkUseZoom.Checked;
            if (UseOldZoom)
            {
                SetSearchCriteria();
                this.Close();
            }
            else
            {
                bool passed = ValidateColumns();
                if (!passed)
                {
                    MessageBox.Show(_search.Language.SettingsColumnsErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    grdSearchColumns.Focus();
                }
                else
                {
                    SetSearchCriteria();
                    this.Close();
                }
            }
           
        }

        private void vwSearchCols_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
       
        }

        /// <summary>
        /// Requires at least two shown columns and at least one searched column. For example, three
        /// shown and none searched fails; two shown and one searched passes.
        /// </summary>
        private bool ValidateColumns()
        {
            bool result = true;

            int showCount = 0;
            int searchCount = 0;

            foreach (DataRow row in _dtMasterColumns.Rows)
            {
                bool show;
                bool.TryParse(row["Show"].ToString(),out show);

                bool search;
                bool.TryParse(row["Search"].ToString(), out search);

                if (show) ++showCount;
                if (search) ++searchCount;
            }

            if (showCount < 2 || searchCount < 1)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Keeps the rule that a searched column is always shown: clearing Show clears Search, and
        /// setting Search sets Show. The change goes to the focused row, which is taken to be the
        /// row being edited, and UpdateCurrentRow posts it to the table.
        /// </summary>
        private void vwSearchCols_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "Show")
            {
                if ((bool)e.Value == false)
                {
                    vwSearchCols.SetRowCellValue(vwSearchCols.FocusedRowHandle, "Search", false);
                    vwSearchCols.UpdateCurrentRow();
                }
            }
            else if (e.Column.FieldName == "Search")
            {
                if ((bool)e.Value == true)
                {
                    vwSearchCols.SetRowCellValue(vwSearchCols.FocusedRowHandle, "Show", true);
                    vwSearchCols.UpdateCurrentRow();
                }
            }
        }

        private void SearchSettingsForm_Load(object sender, EventArgs e)
        {
            SetControlProperties();
        }

        /// <summary>
        /// AllowEdit is set on whole grid columns, so it is recomputed each time the focus moves to
        /// a new row. Key and description columns are fully locked. Other rows can always toggle
        /// Show, but can toggle Search only when AllowSearch is true.
        /// </summary>
        private void vwSearchCols_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DataRow row = vwSearchCols.GetDataRow(vwSearchCols.FocusedRowHandle);
            string fieldName = row["FieldName"].ToString();

            if (fieldName == _search.Criteria.KeyColumnName || fieldName == _search.Criteria.DescriptionColumnName)
            {
                vwSearchCols.Columns["Search"].OptionsColumn.AllowEdit = false;
                vwSearchCols.Columns["Show"].OptionsColumn.AllowEdit = false;
            }
            else
            {

                bool allowSearch;
                bool.TryParse(row["AllowSearch"].ToString(),out allowSearch);
                vwSearchCols.Columns["Search"].OptionsColumn.AllowEdit = allowSearch;
                vwSearchCols.Columns["Show"].OptionsColumn.AllowEdit = true;
            }
        }

        private void spnAutoSearchLength_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Index 1 is the Delete button added second in the designer; index 0 is the spin button.
        /// </summary>
        private void spnAutoSearchLength_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 1)
            {
                spnAutoSearchLength.Value = 0;
            }
        }

        /// <summary>
        /// Leaves the criteria and UseOldZoom untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void spnRecs_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }

        /// <summary>
        /// Resets only the table rows and the controls; the criteria change only when OK is
        /// clicked. DataRefreshRequired is set straight away, however, and stays set even if the
        /// user then cancels.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in _dtMasterColumns.Rows)
            {
                SearchColumn col = _search.Criteria.MasterColumns.Find(x => x.Caption == row["Name"].ToString());
                if (col != null)
                {
                    row["Show"] = col.DefaultShow;
                    row["Search"] = col.DefaultSearch;
                }
            }

            // These defaults are fixed here and can differ from the designer's initial values; for
            // example, the designer starts the auto search length at 3, but this resets it to 0.
            spnAutoSearchLength.Value = 0;
            spnRecs.Value = 100;
            cmbSearchType.SelectedIndex = 0;
            chkGrouping.Checked = false;
            chkUseZoom.Checked = false;
            _search.Criteria.DataRefreshRequired = true;
        }
    }
}
