// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Columns and the grid's event arguments):
// a grid column names a field of the bound rows, its caption, place, width, format and editor.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public partial class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public DefaultBoolean AllowFilterModeChanging { get; set; }
        public DefaultBoolean FilterBySortField { get; set; }
        public DefaultBoolean ShowBlanksFilterItems { get; set; }
    }

    /// <summary>One column of a grid view. A change of what it shows is shown at once.</summary>
    public partial class GridColumn : Component
    {
        private string _caption = string.Empty;
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private int _groupIndex = -1;
        private ColumnSortOrder _sortOrder;
        private RepositoryItem _columnEdit;

        public GridColumn() { }

        internal ColumnView View { get; set; }
        public string Name { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; Changed(); } }
        /// <summary>
        /// In this stub the setter only stores the width and does not tell the view, so nothing on
        /// screen changes; in DevExpress, setting a column's width resizes that column in the grid.
        /// </summary>
        public int Width { get { return _width; } set { _width = value; } }
        public int MinWidth { get; set; }
        public object Tag { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowUnboundExpressionMenu { get; set; }
        public RepositoryItem ColumnEdit { get { return _columnEdit; } set { Watch(_columnEdit, value); _columnEdit = value; Changed(); } }
        public Type ColumnType { get { return View?.ColumnTypeOf(FieldName) ?? typeof(object); } }

        /// <summary>A visible column has a place (VisibleIndex 0 and up); a hidden one has -1.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (value && _visibleIndex < 0) _visibleIndex = View == null ? 0 : View.NextVisibleIndex();
                if (!value) _visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            // Only this column's index changes here, and other columns keep theirs, so two visible
            // columns can end up sharing one place; DevExpress shifts the other visible columns to
            // make room.
            set { _visibleIndex = value; _visible = value >= 0; Changed(); }
        }

        public int GroupIndex
        {
            get { return _groupIndex; }
            set { _groupIndex = value; if (View != null) View.OnGroupingChanged(); }
        }

        public ColumnSortOrder SortOrder { get { return _sortOrder; } set { _sortOrder = value; Changed(); } }
        internal void GroupIndexSet(int index) { _groupIndex = index; }

        /// <summary>Groups the view's rows by this column, after the columns grouped before it.</summary>
        public void Group() { if (_groupIndex < 0) GroupIndex = View == null ? 0 : View.GroupCount; }
        public void UnGroup() { GroupIndex = -1; }

        private void Changed() { View?.OnColumnChanged(); }

        internal string GetCaption() { return _caption != string.Empty ? _caption : FieldName; }
        public override string ToString() { return GetCaption(); }
    }

    /// <summary>A view's columns; the string indexer finds one by field name (null when none has it).</summary>
    public class GridColumnCollection : CollectionBase, IEnumerable
    {
        public GridColumnCollection(ColumnView view) { View = view; }

        public ColumnView View { get; }
        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn c in List) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
                return null;
            }
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in List) if (c.Name == name) return c;
            return null;
        }

        public GridColumn Add(GridColumn column)
        {
            if (column.FieldName == string.Empty) column.FieldName = column.Name;
            column.View = View;
            if (column.Visible && column.VisibleIndex < 0 && View != null) column.VisibleIndex = View.NextVisibleIndex();
            List.Add(column);
            View?.OnColumnChanged();
            return column;
        }

        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }

        protected override void OnClearComplete() { View?.OnColumnChanged(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Expression }

    /// <summary>Colours a row (ApplyToRow) or a cell whose Column value equals Value1.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { }
        public StyleFormatCondition(FormatConditionEnum condition) { Condition = condition; }
        public FormatConditionEnum Condition { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ApplyToRow { get; set; }
        public GridColumn Column { get; set; }
        public object Value1 { get; set; }
    }

    public class StyleFormatConditionCollection : System.Collections.Generic.List<StyleFormatCondition> { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Never, Always }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
        public int RowHandle { get; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}
