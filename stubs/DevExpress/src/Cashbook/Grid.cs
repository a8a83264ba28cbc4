// Stand-in for DevExpress WinForms (DevExpress.XtraGrid): what the cashbook import (005) calls on
// the grid. A view bound to a BindingSource keeps the binding's filter under its own; each shown
// cell's text passes CustomColumnDisplayText, and its colours RowCellStyle and CustomDrawCell.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem> { }

    public partial class GridControl
    {
        /// <summary>Shown, the grid lays its rows out again, so their texts pass the display
        /// events that its window subscribed to on loading.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) (MainView as ColumnView)?.Rebuild();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Like, Equals, Contains }

    public partial class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public partial class GridColumn
    {
        /// <summary>A change of the column's editor (its list, for a look-up) shows the cells again.</summary>
        private void Watch(RepositoryItem previous, RepositoryItem editor)
        {
            if (previous != null) previous.Changed -= ColumnEdit_Changed;
            if (editor != null) editor.Changed += ColumnEdit_Changed;
        }

        private void ColumnEdit_Changed(object sender, EventArgs e) { Changed(); }

        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        /// <summary>The column's place among the sorted columns; 0 and up sorts it ascending, -1 not at all.</summary>
        public int SortIndex
        {
            get { return SortOrder == ColumnSortOrder.None || View == null ? -1 : View.Columns.Cast<GridColumn>().Where(c => c.SortOrder != ColumnSortOrder.None).ToList().IndexOf(this); }
            set { SortOrder = value < 0 ? ColumnSortOrder.None : ColumnSortOrder.Ascending; }
        }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] sortInfo)
        {
            base.AddRange(sortInfo);
            foreach (GridColumnSortInfo s in sortInfo) s.Column.SortOrder = s.SortOrder;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
    }
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex;
        }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, object info)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; Info = info;
        }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public object Info { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public partial class ColumnView
    {
        private BindingSource _boundSource;

        /// <summary>The binding the view is bound to: when its list is made anew (at the end of its
        /// initialisation, or for another data source), the view shows the new list.</summary>
        internal BindingSource BoundSource
        {
            get { return _boundSource; }
            set
            {
                if (_boundSource == value) return;
                if (_boundSource != null) _boundSource.ListChanged -= BoundSource_ListChanged;
                _boundSource = value;
                if (value != null) value.ListChanged += BoundSource_ListChanged;
            }
        }

        private void BoundSource_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset && _boundSource.List is DataView rows && rows != _rows) SetDataSource(_boundSource);
        }

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        internal bool Building { get { return _building; } }

        /// <summary>The filter of the binding the view is bound to, and the view's own.</summary>
        private string WithBindingFilter(string filter)
        {
            string bound = BoundSource?.Filter;
            if (string.IsNullOrWhiteSpace(bound)) return filter;
            return string.IsNullOrEmpty(filter) ? bound : "(" + bound + ") AND (" + filter + ")";
        }

        /// <summary>The cell being edited shows its text through the active editor.</summary>
        private string CellText(DataRow row, GridColumn column, object value)
        {
            string text = _activeEditor != null && column == FocusedColumn && row == GetDataRow(FocusedRowHandle) ? _activeEditor.props.GetDisplayText(value) : DisplayText(column, value);
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(column, value, text, row.Table.Rows.IndexOf(row));
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }

        internal virtual void StyleCells(int rowHandle, DataGridViewRow shown) { }

        private object _editStart;

        /// <summary>
        /// A cell shows the text of its value: a cell left as its editing began (Mono's grid keeps
        /// no dirty state for it) or as it was last posted (again while it is posted, by a handler
        /// that posts the editor), or the text it already showed, committed again, changes nothing;
        /// with a look-up editor, an edited text is read back as the value of the row showing it in
        /// the active editor's list (or else as a value itself).
        /// </summary>
        private bool ParseEdit(DataRow row, GridColumn column, ref object value)
        {
            if (Equals(value, _editStart)) return false;
            _editStart = value;
            string text = value == null || value is DBNull ? string.Empty : value.ToString();
            object current = row.Table.Columns.Contains(column.FieldName) ? row[column.FieldName] : null;
            if (text == (current is bool ? current.ToString() : DisplayText(column, current))) return false;
            var lookUp = (_activeEditor?.props ?? column.ColumnEdit) as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase;
            if (lookUp == null) return true;
            DataRowView match = lookUp.FindByText(text) ?? (_offered != null && _offered.Visible && _offered.SelectedIndex >= 0 ? _offeredRows[_offered.SelectedIndex] : null);
            if (match != null) value = match[lookUp.ValueMember == string.Empty ? lookUp.DisplayMember : lookUp.ValueMember];
            return true;
        }

        private DevExpress.XtraEditors.BaseEdit _activeEditor;

        /// <summary>The editor of the cell being edited, null when none is: made as the cell's
        /// editing begins (before ShownEditor) over a copy of the column's editor settings, with
        /// the cell's value, so a list given to it holds for this cell alone. The grid edits the
        /// text in a text box of its own, which offers the active editor's list as the user types.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get { return _activeEditor; } }

        private void OpenEditor(DataRow row, GridColumn column)
        {
            _activeEditor = column.ColumnEdit?.CreateEditor(row.Table.Columns.Contains(column.FieldName) ? row[column.FieldName] : null);
        }

        private void OfferList(TextBox box)
        {
            box.KeyDown -= RaiseEditorKeyDown;
            box.KeyDown += RaiseEditorKeyDown;
            box.TextChanged -= OfferRows;
            box.TextChanged += OfferRows;
            var lookUp = _activeEditor?.props as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase;
            box.AutoCompleteMode = lookUp is RepositoryItemLookUpEdit || lookUp?.Rows == null || lookUp.DisplayMember == string.Empty ? AutoCompleteMode.None : AutoCompleteMode.SuggestAppend;
            if (box.AutoCompleteMode == AutoCompleteMode.None) return;
            var texts = new AutoCompleteStringCollection();
            texts.AddRange(lookUp.Rows.Cast<DataRowView>().Select(r => r[lookUp.DisplayMember].ToString()).ToArray());
            box.AutoCompleteCustomSource = texts;
            box.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>A key pressed in the cell's editor is the editor's: its settings' KeyDown is raised.</summary>
        private void RaiseEditorKeyDown(object sender, KeyEventArgs e) { _activeEditor?.props.RaiseKeyDown(_activeEditor, e); }

        private ListBox _offered;
        private List<DataRowView> _offeredRows = new List<DataRowView>();

        /// <summary>
        /// While the user types in a look-up's cell, a list under the cell offers the rows that the
        /// look-up's data adapter keeps for the typed text (its first row highlighted); a click on
        /// one puts its text in the cell, and the cell's value posted from a text no row shows is
        /// the highlighted row's.
        /// </summary>
        private void OfferRows(object sender, EventArgs e)
        {
            var box = (TextBox)sender;
            var item = _activeEditor?.props as RepositoryItemLookUpEdit;
            DataGridView g = GridControl.Grid;
            if (_offered == null)
            {
                _offered = new ListBox { Visible = false, IntegralHeight = false };
                _offered.Click += (s, a) =>
                {
                    _offered.Visible = false;
                    if (!(g.EditingControl is TextBox edited) || _offered.SelectedIndex < 0) return;
                    edited.Text = _offeredRows[_offered.SelectedIndex][((RepositoryItemLookUpEdit)_activeEditor.props).DisplayMember].ToString();
                    edited.Focus();
                };
                g.Controls.Add(_offered);
                g.CellEndEdit += (s, a) => _offered.Visible = false;
            }
            _offered.Visible = false;
            if (item?.Rows == null || item.DisplayMember == string.Empty || !box.Focused || box.Text == string.Empty) return;
            string filter = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(new DevExpress.Data.Filtering.CriteriaOperator(item.CreateDataAdapter().FilterFor(box.Text)));
            _offeredRows = new DataView(item.Rows.Table, filter, item.Rows.Sort, DataViewRowState.CurrentRows).Cast<DataRowView>().ToList();
            if (_offeredRows.Count == 0) return;
            string[] fields = item.Columns.Count > 0 ? item.Columns.Where(c => c.Visible).Select(c => c.FieldName).ToArray() : new[] { item.DisplayMember };
            _offered.Items.Clear();
            _offered.Items.AddRange(_offeredRows.Select(r => (object)string.Join("  ", fields.Select(f => r[f].ToString().TrimEnd()))).ToArray());
            _offered.SelectedIndex = 0;
            Rectangle cell = g.GetCellDisplayRectangle(g.CurrentCell.ColumnIndex, g.CurrentCell.RowIndex, false);
            int width = _offered.Items.Cast<string>().Max(t => TextRenderer.MeasureText(t, _offered.Font).Width) + 8;
            _offered.SetBounds(cell.Left, cell.Bottom, Math.Max(Math.Max(cell.Width, item.PopupWidth), width), Math.Min(item.DropDownRows, _offeredRows.Count) * _offered.ItemHeight + 4);
            _offered.Visible = true;
            _offered.BringToFront();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();


        /// <summary>Focuses the row and the column's cell.</summary>
        public void SelectCell(int rowHandle, GridColumn column)
        {
            FocusedRowHandle = rowHandle;
            if (GridControl == null || !IsDataRow(rowHandle)) return;
            DataGridViewColumn shown = GridControl.Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            DataGridViewRow row = GridControl.Grid.CurrentRow;
            if (shown != null && row != null) GridControl.Grid.CurrentCell = row.Cells[shown.Index];
        }
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler ColumnPositionChanged;

        /// <summary>Colours each cell of a shown data row (once its row and RowCellStyle have
        /// coloured it): the column's cell appearance, then CustomDrawCell.</summary>
        internal override void StyleCells(int rowHandle, DataGridViewRow shown)
        {
            if (CustomDrawCell == null && !Columns.Cast<GridColumn>().Any(c => c.AppearanceCell.Options.UseBackColor || c.AppearanceCell.Options.UseForeColor)) return;
            foreach (DataGridViewCell cell in shown.Cells)
            {
                var column = (GridColumn)cell.OwningColumn.Tag;
                var appearance = new AppearanceObject();
                if (column.AppearanceCell.Options.UseBackColor) appearance.BackColor = column.AppearanceCell.BackColor;
                if (column.AppearanceCell.Options.UseForeColor) appearance.ForeColor = column.AppearanceCell.ForeColor;
                CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(rowHandle, column, appearance));
                if (!appearance.BackColor.IsEmpty) cell.Style.BackColor = appearance.BackColor;
                if (!appearance.ForeColor.IsEmpty) cell.Style.ForeColor = appearance.ForeColor;
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            DataGridView g = GridControl.Grid;
            g.ColumnWidthChanged += (s, e) => { if (!Building && e.Column.Tag is GridColumn c) ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(c)); };
            g.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (Building || !(e.Column.Tag is GridColumn c)) return;
                c.VisibleIndex = e.Column.DisplayIndex;
                ColumnPositionChanged?.Invoke(c, EventArgs.Empty);
            };
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>A group row being drawn: EditValue is the value its rows share.</summary>
    public class GridGroupRowInfo
    {
        public object EditValue { get; set; }
    }
}
