// Stand-in for DevExpress WinForms (DevExpress.XtraGrid, Views.Base, Views.Grid): a GridControl
// shows its main GridView in a DataGridView. The view holds the bound rows (a DataView of the
// DataTable, filtered by the active filter, sorted by the group and sort columns), lays them out as
// group rows, data rows and the detail rows of expanded master rows, and writes edits back to the
// rows. Row handles are as in the grid: data rows 0..n-1 in the view's order, group rows -1, -2...
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        private BaseView _mainView;
        private object _dataSource;
        internal readonly DataGridView Grid;
        internal readonly Label GroupPanel;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.White,
                EditMode = DataGridViewEditMode.EditOnEnter,
                MultiSelect = false,
            };
            GroupPanel = new Label { Dock = DockStyle.Top, Height = 24, Visible = false, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Gray, ForeColor = Color.White };
            Controls.Add(Grid);
            Controls.Add(GroupPanel);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.Click += (s, e) => OnClick(e);
            Grid.KeyDown += (s, e) => { ProcessGridKey?.Invoke(this, e); if (!e.Handled) OnKeyDown(e); };
            Grid.Enter += (s, e) => OnEnter(e);
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        /// <summary>
        /// DataMember is stored but never read. A DataSet source always shows its first table (see
        /// SetDataSource), whereas DevExpress picks the table or relation that DataMember names.
        /// </summary>
        public string DataMember { get; set; }
        public event KeyEventHandler ProcessGridKey;

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value == null) return;
                value.GridControl = this;
                if (_dataSource != null) (value as ColumnView)?.SetDataSource(_dataSource);
            }
        }

        public BaseView DefaultView { get { return MainView; } }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; (MainView as ColumnView)?.SetDataSource(value); }
        }

        public void ForceInitialize() { (MainView as ColumnView)?.Rebuild(); }

        /// <summary>Writes the main view's rows, as the grid shows them, to an xlsx workbook.</summary>
        public void ExportToXlsx(string filePath) { ((ColumnView)MainView).ExportToXlsx(filePath); }

        public void BeginInit() { }
        public void EndInit() { (MainView as ColumnView)?.Rebuild(); }
    }

    public class ViewRepositoryCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) { base.AddRange(views); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _grid;
        private bool _attached;
        internal int UpdateCount;

        /// <summary>The grid the view shows in. Only the grid's main view acts on it; another view
        /// of its ViewCollection, given the grid too, leaves it alone.</summary>
        public GridControl GridControl { get { return _attached ? _grid : null; } set { _grid = value; if (!_attached && value?.MainView == this) { _attached = true; OnAttached(); } } }
        public string Name { get; set; }
        public string PaintStyleName { get; set; }
        public bool IsEditing { get { return _grid != null && _grid.Grid.IsCurrentCellInEditMode; } }

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event EventHandler DoubleClick;
        public event EventHandler LostFocus;

        protected virtual void OnAttached()
        {
            DataGridView g = _grid.Grid;
            g.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            g.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
            g.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            g.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            g.Leave += (s, e) => LostFocus?.Invoke(this, e);
        }

        public virtual void PostEditor() { if (IsEditing) _grid.Grid.EndEdit(); }
        public virtual void UpdateCurrentRow() { PostEditor(); }
        public virtual void CloseEditor() { PostEditor(); }
        public virtual void HideEditor() { if (IsEditing) _grid.Grid.CancelEdit(); }
        public virtual void ShowEditor() { _grid?.Grid.BeginEdit(true); }
        /// <summary>
        /// This method does nothing in this stub. In DevExpress it refreshes the open in-place
        /// editor, and with true reloads the editor's value from the cell.
        /// </summary>
        public virtual void RefreshEditor(bool updateEditorValue) { }
        public void Focus() { _grid?.Grid.Focus(); }
        public void BeginUpdate() { UpdateCount++; }
        public void EndUpdate() { if (--UpdateCount == 0) (this as ColumnView)?.Rebuild(); }
        public void BeginInit() { UpdateCount++; }
        public void EndInit() { if (--UpdateCount == 0) (this as ColumnView)?.Rebuild(); }
    }

    public class ViewFilter
    {
        private readonly ColumnView _view;
        internal ViewFilter(ColumnView view) { _view = view; }
        public string Expression { get { return _view.ActiveFilterString; } }
        public void Clear() { _view.ActiveFilterString = string.Empty; }
        public bool IsEmpty { get { return Expression == string.Empty; } }
    }

    /// <summary>A view of columns over bound rows; see the file's head for how rows are kept.</summary>
    public partial class ColumnView : BaseView
    {
        internal class ShownRow
        {
            public int Handle;
            public DataRow Row;
            public GroupRow Group;
            public bool Detail;
        }

        internal class GroupRow
        {
            public int Handle;
            public int Level;
            public GridColumn Column;
            public object Value;
            public string Key;
            public List<int> Children = new List<int>();
            public List<int> DataHandles = new List<int>();
        }

        private DataView _rows;
        private string _filter = string.Empty;
        private bool _filterEnabled = true;
        private List<DataRowView> _data = new List<DataRowView>();
        private List<GroupRow> _groups = new List<GroupRow>();
        private readonly List<ShownRow> _shown = new List<ShownRow>();
        private readonly HashSet<string> _expandedGroups = new HashSet<string>();
        private readonly HashSet<DataRow> _expandedMasters = new HashSet<DataRow>();
        private readonly Dictionary<DataRow, GridView> _detailViews = new Dictionary<DataRow, GridView>();
        private bool _building;
        private bool _writing;
        private int _focused = GridControl.InvalidRowHandle;
        private int _lastDataRowCount;
        internal ColumnView MasterView;
        internal DataRow DetailOf;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            ActiveFilter = new ViewFilter(this);
        }

        public GridColumnCollection Columns { get; }
        public ViewFilter ActiveFilter { get; }
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public object DataSource { get { return _rows; } }
        public GridColumn FocusedColumn { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler RowCountChanged;
        public event EventHandler TopRowChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event RowObjectEventHandler RowUpdated;

        #region data
        internal void SetDataSourceForList(object source) { SetDataSource(source); }

        internal void SetDataSource(object source)
        {
            BoundSource = source as BindingSource;
            DataView rows = source as DataView;
            if (source is DataTable dt) rows = _rows != null && _rows.Table == dt ? _rows : new DataView(dt);
            if (source is BindingSource bs) rows = bs.List as DataView ?? (bs.DataSource as DataTable)?.DefaultView;
            if (source is DataSet ds && ds.Tables.Count > 0) rows = new DataView(ds.Tables[0]);
            if (rows == null && source is System.Collections.IList list) rows = _objects == list && _rows != null ? _rows : new DataView(ObjectTable(list));
            if (rows != _rows)
            {
                if (_rows != null) _rows.ListChanged -= Rows_ListChanged;
                _rows = rows;
                _expandedMasters.Clear();
                _detailViews.Clear();
                if (_rows != null) _rows.ListChanged += Rows_ListChanged;
            }
            if (_rows != null && Columns.Count == 0) PopulateColumns();
            Rebuild();
        }

        private System.Collections.IList _objects;

        /// <summary>A list of objects is shown as a table of their public properties; an edit of a
        /// cell is written to the object's property.</summary>
        private DataTable ObjectTable(System.Collections.IList list)
        {
            _objects = list;
            Type type = list.GetType().IsGenericType ? list.GetType().GetGenericArguments()[0] : list.Count > 0 ? list[0].GetType() : typeof(object);
            var table = new DataTable(type.Name);
            foreach (var p in type.GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (object o in list) table.Rows.Add(table.NewRow());
            ReadObjects(table);
            table.AcceptChanges();
            table.ColumnChanged += (s, e) =>
            {
                int i = table.Rows.IndexOf(e.Row);
                var p = type.GetProperty(e.Column.ColumnName);
                if (i >= 0 && i < _objects.Count && p.CanWrite) p.SetValue(_objects[i], e.ProposedValue is DBNull ? null : e.ProposedValue);
            };
            return table;
        }

        /// <summary>Reads the bound objects' properties into their rows again.</summary>
        private void ReadObjects(DataTable table)
        {
            bool was = _writing;
            _writing = true;
            try
            {
                for (int i = 0; i < _objects.Count && i < table.Rows.Count; i++)
                    foreach (DataColumn c in table.Columns)
                    {
                        object v = _objects[i].GetType().GetProperty(c.ColumnName).GetValue(_objects[i]) ?? DBNull.Value;
                        if (!Equals(table.Rows[i][c], v)) table.Rows[i][c] = v;
                    }
            }
            finally { _writing = was; }
        }

        /// <summary>A visible column for each column of the bound rows.</summary>
        public void PopulateColumns()
        {
            if (_rows == null) return;
            UpdateCount++;
            Columns.Clear();
            int i = 0;
            foreach (DataColumn c in _rows.Table.Columns)
                Columns.Add(new GridColumn { FieldName = c.ColumnName, Name = "col" + c.ColumnName, VisibleIndex = i++ });
            UpdateCount--;
            Rebuild();
        }

        internal Type ColumnTypeOf(string fieldName)
        {
            return _rows != null && _rows.Table.Columns.Contains(fieldName) ? _rows.Table.Columns[fieldName].DataType : null;
        }

        private void Rows_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (_writing || _building) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < _rows.Count)
            {
                DataRow row = _rows[e.NewIndex].Row;
                int at = _shown.FindIndex(s => s.Row == row && !s.Detail);
                if (at >= 0 && GroupCount == 0) { ShowCells(at); return; }
            }
            Rebuild();
        }

        public int DataRowCount { get { return _data.Count; } }
        public int RowCount { get { return _shown.Count(s => !s.Detail); } }

        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < _data.Count; }
        public bool IsGroupRow(int rowHandle) { return rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle && -rowHandle - 1 < _groups.Count; }
        public bool IsValidRowHandle(int rowHandle) { return IsDataRow(rowHandle) || IsGroupRow(rowHandle); }
        /// <summary>The row of a data row handle; a group row answers with its group's first data row.</summary>
        public object GetRow(int rowHandle) { int h = IsGroupRow(rowHandle) ? Group(rowHandle).DataHandles[0] : rowHandle; return IsDataRow(h) ? _data[h] : null; }
        /// <summary>
        /// A group row handle gives its group's first data row here, through GetRow. DevExpress
        /// gives null for a group row.
        /// </summary>
        public DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }
        private DataRow DataRowAt(int rowHandle) { return IsDataRow(rowHandle) ? _data[rowHandle].Row : null; }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public int GetRowHandle(int dataSourceIndex)
        {
            if (_rows == null || dataSourceIndex < 0 || dataSourceIndex >= _rows.Table.Rows.Count) return GridControl.InvalidRowHandle;
            DataRow row = _rows.Table.Rows[dataSourceIndex];
            int h = _data.FindIndex(r => r.Row == row);
            return h < 0 ? GridControl.InvalidRowHandle : h;
        }

        /// <summary>
        /// Only data row handles give a value here, so a group row handle always gives null.
        /// DevExpress gives the group's value when the field is the one the row is grouped by.
        /// </summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataRow row = DataRowAt(rowHandle);
            return row != null && row.Table.Columns.Contains(fieldName) ? row[fieldName] : null;
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column.FieldName); }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            GridColumn c = Columns[fieldName];
            object v = GetRowCellValue(rowHandle, fieldName);
            return c == null ? v?.ToString() ?? string.Empty : DisplayText(c, v);
        }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return GetRowCellDisplayText(rowHandle, column.FieldName); }

        /// <summary>Writes a value into the row, as an edit of the cell would, and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            DataRow row = DataRowAt(rowHandle);
            if (row == null) return;
            _writing = true;
            try { row[fieldName] = value ?? DBNull.Value; }
            finally { _writing = false; }
            int at = _shown.FindIndex(s => s.Row == row && !s.Detail);
            if (at >= 0) ShowCells(at);
            GridColumn c = Columns[fieldName];
            if (c != null) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, c, value));
        }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { SetRowCellValue(rowHandle, column.FieldName, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column.FieldName, value); }
        public void SetFocusedValue(object value) { if (FocusedColumn != null) SetRowCellValue(FocusedRowHandle, FocusedColumn.FieldName, value); }

        public void DeleteRow(int rowHandle) { DataRowAt(rowHandle)?.Delete(); }
        public void DeleteSelectedRows() { foreach (DataRow r in GetSelectedRows().Select(DataRowAt).Where(r => r != null).ToList()) r.Delete(); }
        public void RefreshData() { if (_objects != null && _rows != null) ReadObjects(_rows.Table); Rebuild(); }
        public void RefreshRow(int rowHandle) { int at = IndexOfHandle(rowHandle); if (at >= 0) ShowCells(at); }
        #endregion

        #region filter
        /// <summary>The filter in the grid's criteria language; rows that don't match are hidden.
        /// A new filter is an active one.</summary>
        public string ActiveFilterString
        {
            get { return _filter; }
            set
            {
                string v = value ?? string.Empty;
                if (v == _filter) return;
                _filter = v;
                if (v != string.Empty) _filterEnabled = true;
                Rebuild();
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ActiveFilterEnabled { get { return _filterEnabled; } set { _filterEnabled = value; Rebuild(); } }
        public CriteriaOperator ActiveFilterCriteria { get { return new CriteriaOperator(_filter); } set { ActiveFilterString = value?.ToString(); } }
        public void ClearColumnsFilter() { ActiveFilterString = string.Empty; }
        #endregion

        #region grouping
        public int GroupCount
        {
            get { return Columns.Cast<GridColumn>().Count(c => c.GroupIndex >= 0); }
            set { if (value == 0) ClearGrouping(); }
        }

        public string GroupPanelText { get; set; } = string.Empty;
        /// <summary>
        /// GroupFormat is never read in this stub. ShowCells always writes a group row as caption,
        /// value and row count in its own layout, while DevExpress builds the group row text from
        /// this format.
        /// </summary>
        public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
        public event EventHandler EndGrouping;

        internal void OnGroupingChanged()
        {
            int i = 0;
            foreach (GridColumn c in GroupedColumns()) c.GroupIndexSet(i++);
            DataRow focused = DataRowAt(_focused);
            Rebuild();
            // The focused data row stays focused in the new groups, which are expanded to show it.
            if (focused != null) MoveFocus(_data.FindIndex(r => r.Row == focused), false);
            EndGrouping?.Invoke(this, EventArgs.Empty);
        }

        private List<GridColumn> GroupedColumns() { return Columns.Cast<GridColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList(); }

        public void ClearGrouping()
        {
            if (GroupCount == 0) return;
            UpdateCount++;
            foreach (GridColumn c in Columns) c.GroupIndexSet(-1);
            UpdateCount--;
            OnGroupingChanged();
        }

        public void ExpandAllGroups() { foreach (GroupRow g in _groups) _expandedGroups.Add(g.Key); Rebuild(); }
        public void CollapseAllGroups() { _expandedGroups.Clear(); Rebuild(); }
        public bool GetRowExpanded(int rowHandle) { GroupRow g = Group(rowHandle); return g != null && _expandedGroups.Contains(g.Key); }
        public void SetRowExpanded(int rowHandle, bool expanded)
        {
            GroupRow g = Group(rowHandle);
            if (g == null) return;
            if (expanded) _expandedGroups.Add(g.Key); else _expandedGroups.Remove(g.Key);
            Rebuild();
        }
        public int GetChildRowCount(int rowHandle) { return Group(rowHandle)?.Children.Count ?? 0; }
        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            GroupRow g = Group(rowHandle);
            return g != null && childIndex >= 0 && childIndex < g.Children.Count ? g.Children[childIndex] : GridControl.InvalidRowHandle;
        }
        private GroupRow Group(int rowHandle) { return IsGroupRow(rowHandle) ? _groups[-rowHandle - 1] : null; }
        #endregion

        #region master-detail
        private DataRelation Relation { get { return _rows != null && _rows.Table.ChildRelations.Count > 0 ? _rows.Table.ChildRelations[0] : null; } }

        public bool IsMasterRowEmpty(int rowHandle)
        {
            DataRow row = DataRowAt(rowHandle);
            return row == null || Relation == null || row.GetChildRows(Relation).Length == 0;
        }

        public bool GetMasterRowExpanded(int rowHandle) { DataRow row = DataRowAt(rowHandle); return row != null && _expandedMasters.Contains(row); }

        public void SetMasterRowExpanded(int rowHandle, bool expand)
        {
            if (expand) ExpandMasterRow(rowHandle); else CollapseMasterRow(rowHandle);
        }

        public event MasterRowCanExpandEventHandler MasterRowExpanding;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event MasterRowCanExpandEventHandler MasterRowCollapsing;
        public event CustomMasterRowEventHandler MasterRowCollapsed;

        /// <summary>Shows the row's detail rows under it, unless MasterRowExpanding refuses.</summary>
        public void ExpandMasterRow(int rowHandle)
        {
            DataRow row = DataRowAt(rowHandle);
            if (row == null || _expandedMasters.Contains(row)) return;
            var e = new MasterRowCanExpandEventArgs(rowHandle, 0, true);
            MasterRowExpanding?.Invoke(this, e);
            if (!e.Allow || Relation == null) return;
            _expandedMasters.Add(row);
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
            Rebuild();
        }

        public void CollapseMasterRow(int rowHandle)
        {
            DataRow row = DataRowAt(rowHandle);
            if (row == null || !_expandedMasters.Contains(row)) return;
            var e = new MasterRowCanExpandEventArgs(rowHandle, 0, true);
            MasterRowCollapsing?.Invoke(this, e);
            if (!e.Allow) return;
            _expandedMasters.Remove(row);
            MasterRowCollapsed?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
            Rebuild();
        }

        /// <summary>The view of an expanded master row's detail rows: a column for each column of the detail table.</summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            // The relationIndex argument is ignored, and the table's first child relation is
            // always used. DevExpress picks the relation by that index. The returned view is a
            // plain GridView with a column for each detail column, not a clone of a pattern view
            // from the grid's level tree.
            DataRow row = DataRowAt(rowHandle);
            if (row == null || Relation == null || !_expandedMasters.Contains(row)) return null;
            GridView detail;
            if (!_detailViews.TryGetValue(row, out detail))
            {
                detail = new GridView { MasterView = this, DetailOf = row };
                detail.SetDataSource(new DataView(Relation.ChildTable, null, null, DataViewRowState.CurrentRows));
                _detailViews[row] = detail;
            }
            return detail;
        }

        private DataRow[] DetailRows(DataRow row) { return Relation == null ? new DataRow[0] : row.GetChildRows(Relation); }
        #endregion

        #region focus and selection
        public int FocusedRowHandle
        {
            get { return _focused; }
            set { MoveFocus(value, true); }
        }

        internal bool MoveFocus(int rowHandle, bool askLeave)
        {
            if (rowHandle == _focused || GridControl == null) return rowHandle == _focused;
            if (askLeave && BeforeLeaveRow != null && _focused != GridControl.InvalidRowHandle)
            {
                var e = new RowAllowEventArgs(_focused, true);
                BeforeLeaveRow(this, e);
                if (!e.Allow) return false;
            }
            int at = IndexOfHandle(rowHandle);
            if (at < 0 && IsDataRow(rowHandle)) { ExpandGroupsOf(rowHandle); at = IndexOfHandle(rowHandle); }
            if (at < 0) return false;
            SetFocused(at);
            return true;
        }

        private void SetFocused(int shownIndex)
        {
            DataGridView g = GridControl.Grid;
            int prev = _focused;
            _focused = _shown[shownIndex].Handle;
            _building = true;
            try
            {
                DataGridViewColumn first = g.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (first != null && shownIndex < g.Rows.Count) g.CurrentCell = g.Rows[shownIndex].Cells[first.Index];
                if (!g.MultiSelect) { g.ClearSelection(); if (shownIndex < g.Rows.Count) g.Rows[shownIndex].Selected = true; }
            }
            finally { _building = false; }
            if (prev != _focused) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, _focused));
        }

        private void ExpandGroupsOf(int rowHandle)
        {
            foreach (GroupRow g in _groups.Where(g => g.DataHandles.Contains(rowHandle))) _expandedGroups.Add(g.Key);
            Rebuild();
        }

        private int IndexOfHandle(int rowHandle) { return _shown.FindIndex(s => s.Handle == rowHandle && !s.Detail); }

        private List<int> RowIndexes() { return Enumerable.Range(0, _shown.Count).Where(i => !_shown[i].Detail).ToList(); }

        public bool IsLastRow { get { List<int> rows = RowIndexes(); return rows.Count > 0 && IndexOfHandle(_focused) == rows.Last(); } }

        private void MoveBy(int step)
        {
            List<int> rows = RowIndexes();
            if (rows.Count == 0) return;
            int at = rows.IndexOf(IndexOfHandle(_focused));
            int to = Math.Max(0, Math.Min(rows.Count - 1, at < 0 ? 0 : at + step));
            MoveFocus(_shown[rows[to]].Handle, true);
        }

        public void MoveNext() { MoveBy(1); }
        public void MovePrev() { MoveBy(-1); }
        public void MoveFirst() { MoveBy(-int.MaxValue / 2); }
        public void MoveLast() { MoveBy(int.MaxValue / 2); }
        public void MoveNextPage() { MoveBy(GridControl?.Grid.DisplayedRowCount(false) ?? 10); }
        public void MovePrevPage() { MoveBy(-(GridControl?.Grid.DisplayedRowCount(false) ?? 10)); }

        public int[] GetSelectedRows()
        {
            if (GridControl == null) return new int[0];
            if (!GridControl.Grid.MultiSelect) return IsValidRowHandle(_focused) ? new[] { _focused } : new int[0];
            return GridControl.Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(i => i < _shown.Count && !_shown[i].Detail)
                .OrderBy(i => i).Select(i => _shown[i].Handle).Distinct().ToArray();
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public bool IsRowSelected(int rowHandle) { return GetSelectedRows().Contains(rowHandle); }

        public void SelectRow(int rowHandle) { SetSelected(rowHandle, true); }
        public void UnselectRow(int rowHandle) { SetSelected(rowHandle, false); }

        private void SetSelected(int rowHandle, bool selected)
        {
            int at = IndexOfHandle(rowHandle);
            if (at < 0 || GridControl == null) return;
            GridControl.Grid.Rows[at].Selected = selected;
            SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs());
        }

        public void SelectRows(int startRowHandle, int endRowHandle)
        {
            int a = IndexOfHandle(startRowHandle), b = IndexOfHandle(endRowHandle);
            if (a < 0 || b < 0 || GridControl == null) return;
            for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++) if (!_shown[i].Detail) GridControl.Grid.Rows[i].Selected = true;
            SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs());
        }

        public void SelectAll() { GridControl?.Grid.SelectAll(); SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs()); }
        public void ClearSelection() { GridControl?.Grid.ClearSelection(); SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs()); }
        /// <summary>
        /// BeginSelection and EndSelection do nothing in this stub. SelectRow, SelectRows and the
        /// other calls raise SelectionChanged once each. DevExpress holds SelectionChanged back
        /// between these two calls and raises it once at EndSelection.
        /// </summary>
        public void BeginSelection() { }
        public void EndSelection() { }
        #endregion

        #region display
        internal int NextVisibleIndex() { return Columns.Cast<GridColumn>().Select(c => c.VisibleIndex).DefaultIfEmpty(-1).Max() + 1; }

        internal void OnColumnChanged()
        {
            if (UpdateCount > 0) return;
            if (MasterView != null) MasterView.Rebuild(); else Rebuild();
        }

        internal List<GridColumn> ShownColumns()
        {
            return Columns.Cast<GridColumn>().Where(c => c.Visible && c.GroupIndex < 0).OrderBy(c => c.VisibleIndex).ToList();
        }

        internal string DisplayText(GridColumn column, object value)
        {
            if (column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit)) return column.ColumnEdit.GetDisplayText(value);
            return column.DisplayFormat.GetDisplayText(value);
        }

        private bool Editable(GridColumn c)
        {
            return ((GridView)this).OptionsBehavior.Editable && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly && !((GridView)this).OptionsBehavior.ReadOnly;
        }

        /// <summary>Lays the rows out again: filter, sort, groups, data rows and detail rows.</summary>
        internal void Rebuild()
        {
            if (UpdateCount > 0 || _building) return;
            if (MasterView != null)
            {
                DataRow[] children = DetailOf.GetChildRows(MasterView.Relation);
                _data = _rows == null ? new List<DataRowView>() : _rows.Cast<DataRowView>().Where(v => Array.IndexOf(children, v.Row) >= 0).ToList();
                MasterView.Rebuild();
                return;
            }
            var gv = (GridView)this;
            int oldCount = _data.Count;
            int focused = _focused;
            DataRow focusedRow = DataRowAt(focused);
            // The selected data rows, and groups by their key, stay selected.
            HashSet<object> selected = GridControl != null && GridControl.Grid.MultiSelect ? new HashSet<object>(GetSelectedRows().Select(h => IsGroupRow(h) ? Group(h).Key : (object)DataRowAt(h)).Where(r => r != null)) : null;
            int newHandle = focused;
            _building = true;
            try
            {
                List<GridColumn> groups = GroupedColumns();
                if (_rows != null)
                {
                    string filter = WithBindingFilter(_filterEnabled ? CriteriaToWhereClauseHelper.GetDataSetWhere(new CriteriaOperator(_filter)) : string.Empty);
                    try { _rows.RowFilter = filter; } catch (Exception) { _rows.RowFilter = string.Empty; }
                    IEnumerable<string> sort = groups.Select(c => "[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : ""))
                        .Concat(Columns.Cast<GridColumn>().Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None)
                            .Select(c => "[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : "")));
                    try { _rows.Sort = string.Join(", ", sort.Where(s => _rows.Table.Columns.Contains(s.Split(']')[0].TrimStart('[')))); } catch (Exception) { _rows.Sort = string.Empty; }
                    _data = _rows.Cast<DataRowView>().ToList();
                }
                else _data = new List<DataRowView>();
                // The focused row's new handle holds while the rows are shown, so RowStyle sees it focused.
                if (focusedRow != null) { newHandle = _data.FindIndex(r => r.Row == focusedRow); if (newHandle >= 0) _focused = newHandle; }
                _groups = new List<GroupRow>();
                _shown.Clear();
                LayOut(groups, 0, 0, _data.Count, null, string.Empty);
                if (GridControl != null) Show(gv);
            }
            finally { _building = false; }
            // The focused row stays on the same data row where it is still shown, with no
            // FocusedRowChanged, though a sort moves its handle.
            if (GridControl != null)
            {
                int at = IndexOfHandle(newHandle);
                if (at < 0 && _shown.Count > 0) at = RowIndexes().FirstOrDefault();
                if (at >= 0 && _shown.Count > 0) { _focused = focusedRow != null && _shown[at].Row == focusedRow ? _shown[at].Handle : focused; SetFocused(at); }
                else if (_focused != GridControl.InvalidRowHandle) { int prev = _focused; _focused = GridControl.InvalidRowHandle; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, _focused)); }
                // After the focus, which Mono's grid gives the current row alone.
                if (selected != null)
                    for (int i = 0; i < _shown.Count && i < GridControl.Grid.Rows.Count; i++) if (!_shown[i].Detail && selected.Contains((object)_shown[i].Row ?? _shown[i].Group.Key)) GridControl.Grid.Rows[i].Selected = true;
            }
            if (_data.Count != oldCount || _lastDataRowCount != _data.Count) { _lastDataRowCount = _data.Count; RowCountChanged?.Invoke(this, EventArgs.Empty); }
        }

        private void LayOut(List<GridColumn> groups, int level, int from, int to, GroupRow parent, string keyPrefix)
        {
            if (level >= groups.Count)
            {
                for (int h = from; h < to; h++)
                {
                    parent?.Children.Add(h);
                    _shown.Add(new ShownRow { Handle = h, Row = _data[h].Row });
                    if (_expandedMasters.Contains(_data[h].Row)) _shown.AddRange(DetailRows(_data[h].Row).Select(d => new ShownRow { Handle = h, Row = d, Detail = true }));
                }
                return;
            }
            GridColumn column = groups[level];
            int start = from;
            while (start < to)
            {
                object value = _data[start][column.FieldName];
                int end = start;
                while (end < to && Equals(_data[end][column.FieldName], value)) end++;
                var g = new GroupRow { Handle = -(_groups.Count + 1), Level = level, Column = column, Value = value, Key = keyPrefix + "|" + value };
                for (int h = start; h < end; h++) g.DataHandles.Add(h);
                _groups.Add(g);
                parent?.Children.Add(g.Handle);
                _shown.Add(new ShownRow { Handle = g.Handle, Group = g });
                if (_expandedGroups.Contains(g.Key)) LayOut(groups, level + 1, start, end, g, g.Key);
                else if (level + 1 < groups.Count) CountChildGroups(groups, level + 1, start, end, g);
                else for (int h = start; h < end; h++) g.Children.Add(h);
                start = end;
            }
        }

        private void CountChildGroups(List<GridColumn> groups, int level, int from, int to, GroupRow parent)
        {
            // Collapsed groups still know their children (as the grid does) without showing them.
            int before = _shown.Count;
            var expanded = new HashSet<string>(_expandedGroups);
            LayOut(groups, level, from, to, parent, parent.Key);
            _shown.RemoveRange(before, _shown.Count - before);
        }

        private void Show(GridView gv)
        {
            DataGridView g = GridControl.Grid;
            List<GridColumn> columns = ShownColumns();
            g.SuspendLayout();
            // No cell is edited while the rows are laid out: its editor would keep the text the
            // cell had before it was filled.
            g.EditMode = DataGridViewEditMode.EditProgrammatically;
            g.Rows.Clear();
            g.Columns.Clear();
            g.MultiSelect = gv.OptionsSelection.MultiSelect;
            g.ReadOnly = !gv.OptionsBehavior.Editable;
            g.ColumnHeadersVisible = gv.OptionsView.ShowColumnHeaders;
            g.RowHeadersVisible = false;
            GridControl.GroupPanel.Visible = gv.OptionsView.ShowGroupPanel;
            GridControl.GroupPanel.Text = GroupCount > 0 ? string.Join("  >  ", GroupedColumns().Select(c => c.GetCaption())) : GroupPanelText;
            ApplyAppearance(gv, g);
            foreach (GridColumn c in columns)
            {
                bool check = c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnEdit == null && ColumnTypeOf(c.FieldName) == typeof(bool));
                DataGridViewColumn shown = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                shown.HeaderText = c.GetCaption();
                shown.Name = c.FieldName;
                shown.Tag = c;
                shown.Width = Math.Max(c.Width, 20);
                shown.ReadOnly = !Editable(c);
                shown.SortMode = DataGridViewColumnSortMode.Programmatic;
                if (c.SortOrder != ColumnSortOrder.None) shown.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                if (c.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Far) shown.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                g.Columns.Add(shown);
            }
            if (g.Columns.Count > 0)
                for (int i = 0; i < _shown.Count; i++) { g.Rows.Add(); ShowCells(i); }
            g.EditMode = DataGridViewEditMode.EditOnEnter;
            g.ResumeLayout();
        }

        private void ApplyAppearance(GridView gv, DataGridView g)
        {
            g.EnableHeadersVisualStyles = !gv.Appearance.HeaderPanel.Options.UseBackColor;
            if (gv.Appearance.HeaderPanel.Options.UseBackColor) g.ColumnHeadersDefaultCellStyle.BackColor = gv.Appearance.HeaderPanel.BackColor;
            if (gv.Appearance.HeaderPanel.Options.UseForeColor) g.ColumnHeadersDefaultCellStyle.ForeColor = gv.Appearance.HeaderPanel.ForeColor;
            if (gv.Appearance.Row.Options.UseFont && gv.Appearance.Row.Font != null) g.DefaultCellStyle.Font = gv.Appearance.Row.Font;
            if (gv.Appearance.SelectedRow.Options.UseBackColor) g.DefaultCellStyle.SelectionBackColor = gv.Appearance.SelectedRow.BackColor;
            if (gv.Appearance.SelectedRow.Options.UseForeColor) g.DefaultCellStyle.SelectionForeColor = gv.Appearance.SelectedRow.ForeColor;
            if (gv.OptionsView.EnableAppearanceOddRow && gv.Appearance.OddRow.Options.UseBackColor) g.AlternatingRowsDefaultCellStyle.BackColor = gv.Appearance.OddRow.BackColor;
        }

        /// <summary>Fills one shown row's cells from its data, group or detail row.</summary>
        private void ShowCells(int at)
        {
            DataGridView g = GridControl?.Grid;
            if (g == null || at >= g.Rows.Count) return;
            ShownRow s = _shown[at];
            DataGridViewRow shown = g.Rows[at];
            bool wasBuilding = _building;
            _building = true;
            try
            {
                if (s.Group != null)
                {
                    shown.ReadOnly = true;
                    shown.DefaultCellStyle.BackColor = Color.Gainsboro;
                    shown.DefaultCellStyle.Font = new Font(g.Font, FontStyle.Bold);
                    // A group row has no tick box of its own.
                    foreach (DataGridViewCell box in shown.Cells.OfType<DataGridViewCheckBoxCell>().ToList()) shown.Cells[box.ColumnIndex] = new DataGridViewTextBoxCell();
                    string mark = _expandedGroups.Contains(s.Group.Key) ? "- " : "+ ";
                    DataGridViewCell first = shown.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c is DataGridViewTextBoxCell);
                    if (first != null) first.Value = new string(' ', s.Group.Level * 3) + mark + s.Group.Column.GetCaption() + ": " + GroupText(s.Group) + " (" + s.Group.DataHandles.Count + ")";
                    return;
                }
                // Detail rows appear as extra read-only rows of the master grid, each cell holding
                // a "caption: value" pair of the detail view's columns in order. DevExpress shows
                // a nested detail grid with its own columns and headers under the master row.
                if (s.Detail)
                {
                    shown.ReadOnly = true;
                    shown.DefaultCellStyle.BackColor = Color.FromArgb(240, 244, 250);
                    GridView detail = (GridView)GetDetailView(s.Handle, 0);
                    List<GridColumn> dcols = detail?.ShownColumns() ?? new List<GridColumn>();
                    List<DataGridViewCell> cells = shown.Cells.Cast<DataGridViewCell>().Where(c => c is DataGridViewTextBoxCell).ToList();
                    for (int i = 0; i < cells.Count; i++)
                        cells[i].Value = i < dcols.Count ? dcols[i].GetCaption() + ": " + detail.DisplayText(dcols[i], s.Row[dcols[i].FieldName]) : null;
                    return;
                }
                foreach (DataGridViewColumn col in g.Columns)
                {
                    var c = (GridColumn)col.Tag;
                    object v = s.Row.Table.Columns.Contains(c.FieldName) ? s.Row[c.FieldName] : null;
                    if (col is DataGridViewCheckBoxColumn) shown.Cells[col.Index].Value = v != null && !(v is DBNull) && Convert.ToBoolean(v);
                    else shown.Cells[col.Index].Value = CellText(s.Row, c, v);
                    shown.Cells[col.Index].ErrorText = v == null ? string.Empty : s.Row.GetColumnError(c.FieldName);
                }
                ((GridView)this).StyleRow(s.Handle, shown);
                StyleCells(s.Handle, shown);
            }
            finally { _building = wasBuilding; }
        }

        private string GroupText(GroupRow g)
        {
            FormatInfo f = g.Column.GroupFormat.FormatString != string.Empty ? g.Column.GroupFormat : g.Column.DisplayFormat;
            return f.GetDisplayText(g.Value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            DataGridView g = GridControl.Grid;
            g.CurrentCellChanged += Grid_CurrentCellChanged;
            g.RowValidating += (s, e) =>
            {
                if (_building || BeforeLeaveRow == null || !IsValidRowHandle(_focused)) return;
                var a = new RowAllowEventArgs(_focused, true);
                BeforeLeaveRow(this, a);
                e.Cancel = !a.Allow;
            };
            g.CellBeginEdit += (s, e) =>
            {
                _editStart = g[e.ColumnIndex, e.RowIndex].Value;
                if (_building) return;
                var a = new CancelEventArgs();
                ShowingEditor?.Invoke(this, a);
                e.Cancel = a.Cancel;
                if (a.Cancel) return;
                OpenEditor(_shown[e.RowIndex].Row, (GridColumn)g.Columns[e.ColumnIndex].Tag);
                ShownEditor?.Invoke(this, EventArgs.Empty);
            };
            g.EditingControlShowing += (s, e) => { if (e.Control is TextBox box) OfferList(box); };
            g.CellEndEdit += (s, e) => _activeEditor = null;
            // A tick is posted at once: Mono's grid raises no dirty state for it, only the click (or Space).
            g.CellContentClick += (s, e) =>
            {
                if (g.CurrentCell is DataGridViewCheckBoxCell) g.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            g.CellValueChanged += Grid_CellValueChanged;
            g.DataError += (s, e) => e.ThrowException = false;
            g.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.RowIndex < _shown.Count && _shown[e.RowIndex].Group != null) SetRowExpanded(_shown[e.RowIndex].Handle, !GetRowExpanded(_shown[e.RowIndex].Handle));
            };
            g.ColumnHeaderMouseClick += (s, e) =>
            {
                var c = (GridColumn)g.Columns[e.ColumnIndex].Tag;
                var gv = (GridView)this;
                // A right click on a column header groups or ungroups that column in this stub. In
                // DevExpress a right click opens the column header menu instead, and grouping is
                // done by dragging the header to the group panel.
                if (e.Button == MouseButtons.Right && gv.OptionsView.ShowGroupPanel && gv.OptionsCustomization.AllowGroup) { if (c.GroupIndex < 0) c.Group(); else c.UnGroup(); return; }
                if (e.Button != MouseButtons.Left || !gv.OptionsCustomization.AllowSort) return;
                ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                UpdateCount++;
                foreach (GridColumn o in Columns) if (o.GroupIndex < 0) o.SortOrder = ColumnSortOrder.None;
                c.SortOrder = next;
                UpdateCount--;
                Rebuild();
            };
            g.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0 || e.RowIndex >= _shown.Count || _shown[e.RowIndex].Group != null || _shown[e.RowIndex].Detail || e.ColumnIndex < 0) return;
                var c = (GridColumn)g.Columns[e.ColumnIndex].Tag;
                ((GridView)this).RaiseRowCellClick(e, _shown[e.RowIndex].Handle, c, GetRowCellValue(_shown[e.RowIndex].Handle, c.FieldName));
            };
            g.ColumnWidthChanged += (s, e) => { if (!_building && e.Column.Tag is GridColumn c) c.Width = e.Column.Width; };
            g.Scroll += (s, e) => TopRowChanged?.Invoke(this, EventArgs.Empty);
            g.SelectionChanged += (s, e) => { if (!_building) SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs()); };
            Rebuild();
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridView g = GridControl.Grid;
            if (_building || g.CurrentCell == null) return;
            GridColumn prevColumn = FocusedColumn;
            FocusedColumn = g.CurrentCell.OwningColumn.Tag as GridColumn;
            if (prevColumn != FocusedColumn) FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prevColumn, FocusedColumn));
            int at = g.CurrentCell.RowIndex;
            if (at < _shown.Count && _shown[at].Handle != _focused)
            {
                int prev = _focused;
                _focused = _shown[at].Handle;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, _focused));
            }
            // A column's AllowEdit, which FocusedRowChanged may set for the row, holds for its cells.
            foreach (DataGridViewColumn col in g.Columns) col.ReadOnly = !Editable((GridColumn)col.Tag);
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_building || e.RowIndex < 0 || e.RowIndex >= _shown.Count || _shown[e.RowIndex].Group != null || _shown[e.RowIndex].Detail) return;
            DataGridView g = GridControl.Grid;
            var c = (GridColumn)g.Columns[e.ColumnIndex].Tag;
            ShownRow s = _shown[e.RowIndex];
            object value = g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (!ParseEdit(s.Row, c, ref value)) { ShowCells(e.RowIndex); return; }
            Type type = ColumnTypeOf(c.FieldName);
            if (type != null && value != null && !(value is DBNull) && value.GetType() != type)
            {
                try { value = value.ToString() == string.Empty && type != typeof(string) ? (object)DBNull.Value : Convert.ChangeType(value, type); } catch (Exception) { ShowCells(e.RowIndex); return; }
            }
            if (!((GridView)this).ValidateEditor(ref value)) { ShowCells(e.RowIndex); return; }
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(s.Handle, c, value));
            _writing = true;
            try { s.Row[c.FieldName] = value ?? DBNull.Value; }
            finally { _writing = false; }
            // What the row's change did to its other cells (and their errors) is shown too.
            ShowCells(e.RowIndex);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(s.Handle, c, value));
            RowUpdated?.Invoke(this, new RowObjectEventArgs(s.Handle, _data[s.Handle]));
        }

        public void BestFitColumns()
        {
            if (GridControl == null || MasterView != null) return;
            DataGridView g = GridControl.Grid;
            _building = true;
            try
            {
                g.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                foreach (DataGridViewColumn col in g.Columns) ((GridColumn)col.Tag).Width = col.Width;
            }
            finally { _building = false; }
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo();
            if (GridControl == null) return info;
            DataGridView.HitTestInfo hit = GridControl.Grid.HitTest(point.X, point.Y);
            info.InColumnPanel = hit.Type == DataGridViewHitTestType.ColumnHeader;
            info.InRow = hit.RowIndex >= 0 && hit.RowIndex < _shown.Count;
            info.RowHandle = info.InRow ? _shown[hit.RowIndex].Handle : GridControl.InvalidRowHandle;
            info.Column = hit.ColumnIndex >= 0 ? GridControl.Grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            return info;
        }
        #endregion

        #region layout and export
        /// <summary>Writes the columns (place, visibility, width, grouping, sort) and the filter to an XML file.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            // The file holds only these column settings and the filter, in an XML layout of this
            // stub's own. DevExpress's layout serializer writes a different and much fuller
            // format, so files from one are not read by the other.
            var doc = new XElement("XtraSerializer",
                new XElement("Columns", Columns.Cast<GridColumn>().Select(c => new XElement("Column",
                    new XAttribute("Name", c.Name), new XAttribute("FieldName", c.FieldName), new XAttribute("Visible", c.Visible),
                    new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width), new XAttribute("GroupIndex", c.GroupIndex),
                    new XAttribute("SortOrder", c.SortOrder)))),
                new XElement("ActiveFilterString", _filter));
            doc.Save(xmlFile);
        }

        /// <summary>Puts back what SaveLayoutToXml wrote, on the columns of the same field.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XElement doc = XElement.Load(xmlFile);
            UpdateCount++;
            try
            {
                foreach (XElement e in doc.Element("Columns").Elements("Column"))
                {
                    GridColumn c = Columns[(string)e.Attribute("FieldName")] ?? Columns.ColumnByName((string)e.Attribute("Name"));
                    if (c == null) continue;
                    c.VisibleIndex = (int)e.Attribute("VisibleIndex");
                    c.Visible = (bool)e.Attribute("Visible");
                    c.Width = (int)e.Attribute("Width");
                    c.GroupIndexSet((int)e.Attribute("GroupIndex"));
                    c.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)e.Attribute("SortOrder"));
                }
                _filter = (string)doc.Element("ActiveFilterString") ?? string.Empty;
            }
            finally { UpdateCount--; }
            Rebuild();
            EndGrouping?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The shown columns' captions, then each data row as shown (and, when the print
        /// options ask for details, each master row's detail rows under it), to an xlsx workbook.</summary>
        internal void ExportToXlsx(string filePath)
        {
            var gv = (GridView)this;
            List<GridColumn> columns = ShownColumns();
            using (var book = new ClosedXML.Excel.XLWorkbook())
            {
                var sheet = book.Worksheets.Add(string.IsNullOrEmpty(Name) ? "Sheet1" : Name.Length > 31 ? Name.Substring(0, 31) : Name);
                int r = 1;
                for (int i = 0; i < columns.Count; i++) sheet.Cell(r, i + 1).Value = columns[i].GetCaption();
                foreach (DataRowView row in _data)
                {
                    r++;
                    for (int i = 0; i < columns.Count; i++)
                    {
                        object v = row.Row.Table.Columns.Contains(columns[i].FieldName) ? row[columns[i].FieldName] : null;
                        SetCell(sheet.Cell(r, i + 1), v);
                    }
                    if (gv.OptionsPrint.PrintDetails && gv.OptionsPrint.ExpandAllDetails)
                        foreach (DataRow d in DetailRows(row.Row))
                        {
                            r++;
                            for (int i = 0; i < d.Table.Columns.Count; i++) SetCell(sheet.Cell(r, i + 2), d[i]);
                        }
                }
                book.SaveAs(filePath);
            }
        }

        private static void SetCell(ClosedXML.Excel.IXLCell cell, object v)
        {
            if (v == null || v is DBNull) return;
            if (v is DateTime d) cell.Value = d;
            else if (v is bool b) cell.Value = b;
            else if (v is IConvertible && !(v is string) && !(v is char)) cell.Value = Convert.ToDouble(v);
            else cell.Value = v.ToString().TrimEnd();
        }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    public enum DetailExpandButtonMode { Default, AlwaysEnabled }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class MasterRowCanExpandEventArgs : EventArgs
    {
        public MasterRowCanExpandEventArgs(int rowHandle, int relationIndex, bool allow) { RowHandle = rowHandle; RelationIndex = relationIndex; Allow = allow; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
        public bool Allow { get; set; }
    }
    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
    }
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>
    /// Of these appearances, ApplyAppearance and StyleRow read only HeaderPanel, Row, SelectedRow,
    /// EvenRow and OddRow. The rest are stored but never applied, whereas DevExpress paints each of
    /// them.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject CustomizationFormHint { get; } = new AppearanceObject();
        public AppearanceObject DetailTip { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public DevExpress.Utils.EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowZoomDetail { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
    }

    /// <summary>
    /// AllowFindPanel is never read, so no find panel is ever shown. DevExpress shows a find panel
    /// above the rows when this is true.
    /// </summary>
    public class GridOptionsFind { public bool AllowFindPanel { get; set; } }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }
    public class GridOptionsPrint { public bool ExpandAllDetails { get; set; } public bool PrintDetails { get; set; } }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class GridOptionsView
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        /// <summary>
        /// NewItemRowPosition is never read, and the underlying DataGridView has AllowUserToAddRows
        /// set to false. No new item row appears, unlike DevExpress, which shows one at the top or
        /// bottom.
        /// </summary>
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        /// <summary>
        /// ShowFooter is never read, so no footer is drawn. DevExpress shows a footer panel under
        /// the rows when this is true.
        /// </summary>
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        /// <summary>
        /// ShowIndicator is never read. Show always hides the row headers, while DevExpress shows
        /// the indicator column when this is true, which is its default.
        /// </summary>
        public bool ShowIndicator { get; set; } = true;
    }

    public partial class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) { GridControl = grid; }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// RowHeight, FocusRectStyle, VertScrollVisibility and BorderStyle are stored but never
        /// applied to the DataGridView. In DevExpress, RowHeight sets the height of data rows.
        /// </summary>
        public int RowHeight { get; set; }
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler InvalidValueException;

        /// <summary>A right click asks PopupMenuShowing (the stand-in has no menu to show).</summary>
        internal void RaiseRowCellClick(MouseEventArgs e, int rowHandle, GridColumn column, object value)
        {
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, rowHandle, column, value));
            if (e.Button == MouseButtons.Right) PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs());
        }

        /// <summary>An edited value is posted only when ValidatingEditor leaves it valid; else
        /// InvalidValueException is raised, and shows the error unless it is told otherwise.</summary>
        internal bool ValidateEditor(ref object value)
        {
            if (ValidatingEditor == null) return true;
            var e = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor(this, e);
            value = e.Value;
            if (e.Valid) return true;
            var x = new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs(e.ErrorText, e.Value);
            InvalidValueException?.Invoke(this, x);
            if (x.ExceptionMode == DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError)
                MessageBox.Show(x.ErrorText, x.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>Colours a shown data row: even/odd appearance, format conditions, then RowStyle.</summary>
        internal void StyleRow(int rowHandle, DataGridViewRow shown)
        {
            var appearance = new AppearanceObject();
            if (OptionsView.EnableAppearanceEvenRow && rowHandle % 2 == 0 && Appearance.EvenRow.Options.UseBackColor) appearance.BackColor = Appearance.EvenRow.BackColor;
            if (OptionsView.EnableAppearanceOddRow && rowHandle % 2 == 1 && Appearance.OddRow.Options.UseBackColor) appearance.BackColor = Appearance.OddRow.BackColor;
            foreach (StyleFormatCondition f in FormatConditions)
            {
                // Only Equal conditions tied to a column take effect, and they compare the cell
                // and Value1 as text. Other kinds are skipped here, whereas DevExpress also
                // applies Between, Greater, Less, Expression and the rest.
                if (f.Column == null || f.Condition != FormatConditionEnum.Equal) continue;
                if (Equals(GetRowCellValue(rowHandle, f.Column.FieldName)?.ToString(), f.Value1?.ToString()))
                {
                    if (f.Appearance.Options.UseBackColor) appearance.BackColor = f.Appearance.BackColor;
                    if (f.Appearance.Options.UseForeColor) appearance.ForeColor = f.Appearance.ForeColor;
                }
            }
            // HighPriority is never read after the handler returns. A RowStyle colour is always
            // written to the row, but the DataGridView's selection colours still paint selected
            // rows. DevExpress uses HighPriority to let the RowStyle appearance override the
            // focused and selected row appearance.
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, appearance));
            shown.DefaultCellStyle.BackColor = appearance.BackColor.IsEmpty ? Color.Empty : appearance.BackColor;
            shown.DefaultCellStyle.ForeColor = appearance.ForeColor.IsEmpty ? Color.Empty : appearance.ForeColor;
            if (RowCellStyle == null) return;
            foreach (DataGridViewCell cell in shown.Cells)
            {
                var a = new AppearanceObject { BackColor = appearance.BackColor, ForeColor = appearance.ForeColor };
                RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, (GridColumn)cell.OwningColumn.Tag, a));
                cell.Style.BackColor = a.BackColor;
                cell.Style.ForeColor = a.ForeColor;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InColumnPanel { get; set; }
        public bool InRow { get; set; }
        public int RowHandle { get; set; } = DevExpress.XtraGrid.GridControl.InvalidRowHandle;
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
    }
}
