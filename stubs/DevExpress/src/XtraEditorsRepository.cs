// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls, Mask, Repository): an editor's
// settings ("Properties"), kept by the editor control that shows them, or by a grid column's editor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, Plus, Undo, Delete, OK, Search, Clear, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, UltraFlat, Style3D, Office2003 }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum CheckStyles { Standard, Style5 }
    public enum SearchMode { None, AutoComplete }
    public enum ExceptionMode { Default, DisplayError, ThrowException, Ignore }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// width, isLeft, imageLocation, appearance, toolTip, superTip and enableImageTransparency
        /// are ignored here, unlike DevExpress, where they set the button's matching properties.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            DevExpress.XtraEditors.ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Enabled = enabled; Visible = visible; Image = image; Shortcut = shortcut; Tag = tag;
        }

        private bool _visible = true;
        internal event EventHandler Changed;
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        public bool Enabled { get; set; } = true;
        public bool Visible { get { return _visible; } set { _visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        internal event EventHandler Changed;
        public new void AddRange(IEnumerable<EditorButton> buttons) { foreach (var b in buttons) Add(b); }
        public new void Add(EditorButton button)
        {
            button.Index = Count;
            base.Add(button);
            button.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        internal event EventHandler Changed;
        public new void Add(RadioGroupItem item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ComboBoxItemCollection : List<object>
    {
        internal event EventHandler Changed;
        public new void Add(object item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public new void AddRange(IEnumerable<object> items) { base.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public partial class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Optimistic }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public AutoCompleteType AutoComplete { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;

        /// <summary>Whether a text may stand in the editor: a RegEx mask must match it whole.</summary>
        public bool Accepts(string text)
        {
            // Only RegEx masks are checked; a Numeric, DateTime or Simple mask accepts any text in
            // this stub, unlike DevExpress, which limits typing to what the mask allows.
            if (MaskType != MaskType.RegEx || string.IsNullOrEmpty(EditMask)) return true;
            return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;

    /// <summary>An editor's settings. Those of every editor kind the project uses sit here once.</summary>
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        internal event EventHandler Changed;
        protected internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public string Name { get; set; }
        /// <summary>
        /// AutoHeight, and BorderStyle below, are only stored: no editor's height or border follows
        /// them, unlike DevExpress.
        /// </summary>
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public string NullText { get; set; } = string.Empty;
        /// <summary>The editor whose own settings these are (null for settings in a repository):
        /// the sender of the display-text event raised for it.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event KeyEventHandler KeyDown;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }
        internal void RaiseEnter(object sender) { Enter?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseLeave(object sender) { Leave?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); }

        public virtual string GetDisplayText(object value)
        {
            return RaiseCustomDisplayText(value, DisplayFormat.GetDisplayText(value));
        }

        public void BeginInit() { }
        public void EndInit() { OnChanged(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnChanged(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, EditorButton button) { ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button)); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public bool ImmediatePopup { get; set; }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public DefaultBoolean AllowNullInput { get; set; }
        public DefaultBoolean CalendarTimeEditing { get; set; }
    }

    /// <summary>A list to pick from: DataSource rows, the value from ValueMember, the text from DisplayMember.</summary>
    public partial class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        private object _dataSource;
        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnChanged(); } }
        private string _displayMember = string.Empty, _valueMember = string.Empty;
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? string.Empty; OnChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value ?? string.Empty; OnChanged(); } }
        public BestFitMode BestFitMode { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool ShowFooter { get; set; }
        public int PopupWidth { get; set; }

        internal DataView Rows
        {
            get
            {
                if (_dataSource is DataView dv) return dv;
                if (_dataSource is DataTable dt) return dt.DefaultView;
                return ListRows(_dataSource);
            }
        }

        internal DataRowView FindRow(object value)
        {
            DataView rows = Rows;
            string member = ValueMember == string.Empty ? DisplayMember : ValueMember;
            if (rows == null || value == null || value is DBNull || member == string.Empty) return null;
            foreach (DataRowView r in rows)
                if (Equals(r[member]?.ToString(), value.ToString())) return r;
            return null;
        }

        public override string GetDisplayText(object value)
        {
            DataRowView row = FindRow(value);
            return RaiseCustomDisplayText(value, row == null ? NullText : row[DisplayMember].ToString());
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool HideSelection { get; set; }
        public bool AllowFocused { get; set; } = true;
        public int SortColumnIndex { get; set; }
        public int DropDownRows { get; set; } = 7;
        public SearchMode SearchMode { get; set; }

        /// <summary>The adapter that keeps the list's rows for the text typed in the editor.</summary>
        protected internal virtual DevExpress.XtraEditors.ListControls.LookUpListDataAdapter CreateDataAdapter() { return new DevExpress.XtraEditors.ListControls.LookUpListDataAdapter(this); }

        /// <summary>A column for each column of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            DataView rows = Rows;
            if (rows == null) return;
            foreach (DataColumn c in rows.Table.Columns) Columns.Add(new LookUpColumnInfo(c.ColumnName, c.ColumnName));
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = string.Empty;
        public HorzAlignment GlyphAlignment { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckStateChanged(object sender) { CheckStateChanged?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.Changed += (s, e) => OnChanged(); }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    /// <summary>
    /// An empty body: none of DevExpress's progress bar settings, such as Minimum, Maximum or Step,
    /// exist here.
    /// </summary>
    public class RepositoryItemProgressBar : RepositoryItem { }

    public class RepositoryItemCollection : List<RepositoryItem> { }
}
