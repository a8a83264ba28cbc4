// Stand-in for DevExpress WinForms (DevExpress.XtraEditors and its Controls, Repository,
// ListControls and Popup namespaces): what the cashbook import (005) calls on the editors. A
// look-up's DataSource may be a list of objects: its rows are the objects, its fields their
// properties.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum PopupCloseMode { Normal, Cancel, ButtonClick }

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; }
    }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    /// <summary>A text typed into a look-up that is none of its values.</summary>
    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public partial class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption) { Width = width; }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            Visible = visible;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarView { Default, Classic, Vista }

    public partial class RepositoryItemDateEdit
    {
        public CalendarView CalendarView { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit { }

    public partial class RepositoryItem
    {
        /// <summary>An editor over a copy of these settings (a look-up, button or text editor; none
        /// for other kinds) holding the value, as a grid's active editor: its value is given without
        /// raising the value events, and a change of its settings leaves these alone.</summary>
        internal BaseEdit CreateEditor(object value)
        {
            var copy = (RepositoryItem)MemberwiseClone();
            copy.Changed = copy.EditValueChanged = null;
            copy.EditValueChanging = null;
            BaseEdit editor = copy is RepositoryItemGridLookUpEdit grid ? new GridLookUpEdit(grid) : copy is RepositoryItemLookUpEditBase list ? new LookUpEdit(list)
                : copy is RepositoryItemButtonEdit buttons ? new ButtonEdit(buttons) : copy is RepositoryItemTextEdit text ? new TextEdit(text) : (BaseEdit)null;
            if (editor != null) editor.EditValue = value;
            copy.OwnerEdit = editor;
            copy.EditValueChanged = EditValueChanged;
            copy.EditValueChanging = EditValueChanging;
            return editor;
        }

        /// <summary>The text to show for a value, as CustomDisplayText leaves it.</summary>
        protected string RaiseCustomDisplayText(object value, string text)
        {
            if (CustomDisplayText == null) return text;
            var e = new CustomDisplayTextEventArgs(value, text);
            CustomDisplayText(OwnerEdit ?? (object)this, e);
            return e.DisplayText;
        }
    }

    public partial class RepositoryItemLookUpEditBase
    {
        private IList _list;
        private object[] _listItems;
        private DataView _listRows;

        public Size PopupFormMinSize { get; set; }
        public bool ShowPopupShadow { get; set; } = true;
        public int BestFitRowCount { get; set; }

        public event ClosedEventHandler Closed;
        public event ProcessNewValueEventHandler ProcessNewValue;
        public event CancelEventHandler QueryPopUp;

        internal void RaiseClosed(object sender) { Closed?.Invoke(sender, new ClosedEventArgs(PopupCloseMode.Normal)); }

        /// <summary>The item of the data source whose ValueMember is the key; null when none is.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            DataRowView row = FindRow(keyValue);
            if (row == null) return null;
            if (_list != null && Rows == _listRows) return _listItems[_listRows.Table.Rows.IndexOf(row.Row)];
            return row;
        }

        /// <summary>The row of the list that shows this text.</summary>
        internal DataRowView FindByText(string text)
        {
            return DisplayMember == string.Empty ? null : Rows?.Cast<DataRowView>().FirstOrDefault(r => r[DisplayMember]?.ToString() == text);
        }

        /// <summary>A list of objects as rows of their public properties; made again when the list changes.</summary>
        private DataView ListRows(object source)
        {
            var list = source as IList;
            if (list == null) return null;
            object[] items = list.Cast<object>().ToArray();
            if (list == _list && items.SequenceEqual(_listItems)) return _listRows;
            Type itemType = source.GetType().IsGenericType ? source.GetType().GetGenericArguments()[0] : items.FirstOrDefault()?.GetType();
            var table = new DataTable();
            if (itemType != null)
            {
                var properties = itemType.GetProperties().Where(p => p.GetIndexParameters().Length == 0).ToArray();
                foreach (var p in properties) table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
                foreach (object item in items) table.Rows.Add(properties.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            }
            _list = list;
            _listItems = items;
            _listRows = table.DefaultView;
            return _listRows;
        }
    }

    public partial class RepositoryItemGridLookUpEdit
    {
        public PopupFilterMode PopupFilterMode { get; set; }
        public bool AutoComplete { get; set; } = true;
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
        public bool SuppressMouseEventOnOuterMouseClick { get; set; }
    }
}

namespace DevExpress.XtraEditors.ListControls
{
    /// <summary>
    /// The rows a look-up's popup lists: those whose FilterField starts with the typed FilterPrefix.
    /// </summary>
    public class LookUpListDataAdapter
    {
        public LookUpListDataAdapter(RepositoryItemLookUpEdit item) { Item = item; }

        public RepositoryItemLookUpEdit Item { get; }
        /// <summary>The fields of the look-up's data source.</summary>
        public PropertyDescriptorCollection Columns { get { return ListBindingHelper.GetListItemProperties(Item.DataSource); } }
        public string FilterPrefix { get; set; } = string.Empty;
        public virtual string FilterField { get { return Item.DisplayMember; } }

        /// <summary>The filter that keeps the rows for a typed text.</summary>
        internal string FilterFor(string text) { FilterPrefix = text; return CreateFilterExpression(); }

        protected virtual string CreateFilterExpression()
        {
            if (string.IsNullOrEmpty(FilterPrefix)) return string.Empty;
            return new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.StartsWith,
                new DevExpress.Data.Filtering.OperandProperty(FilterField), FilterPrefix).ToString();
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>A look-up's popup window; CurrentValue is the value of its highlighted row.</summary>
    public class PopupLookUpEditForm : Form
    {
        public object CurrentValue { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public enum PopupFilterMode { Default, StartsWith, Contains }

    public partial class ButtonEdit
    {
        public event ButtonPressedEventHandler ButtonPressed;
    }

    public abstract partial class BaseEdit
    {
        public bool EditorContainsFocus { get { return Focused || ContainsFocus; } }
    }

    /// <summary>
    /// The look-up's list is the inner combo box's own drop-down, so no popup window of the
    /// editor's shows (PopupWindow is null); its closing raises Closed.
    /// </summary>
    public partial class LookUpEdit : DevExpress.Utils.Win.IPopupControl
    {
        public event ClosedEventHandler Closed;
        public event ProcessNewValueEventHandler ProcessNewValue;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public Control PopupWindow { get { return null; } }

        private void RaiseClosed()
        {
            Closed?.Invoke(this, new ClosedEventArgs(PopupCloseMode.Normal));
            ((RepositoryItemLookUpEditBase)props).RaiseClosed(this);
        }

        public void SelectAll() { Box.SelectAll(); }
    }

    /// <summary>A splitter between two docked controls.</summary>
    public class SplitterControl : Splitter
    {
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}
