// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): each editor is a Windows Forms control
// hosting the plain control of its kind (TextBox, NumericUpDown, CheckBox, ComboBox,
// DateTimePicker, radio buttons) and showing its Properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, MiddleCenter, MiddleLeft, MiddleRight }

    public static class WindowsFormsSettings
    {
        /// <summary>
        /// Only read back here; setting it changes no control's font, unlike DevExpress, where it
        /// becomes the default font of its controls.
        /// </summary>
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
    }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        private bool _activated;

        protected override void OnActivated(EventArgs e) { _activated = true; base.OnActivated(e); }

        /// <summary>A form that is shown is the active one, as on Windows, also where no window
        /// manager activates it (a display such as Xvfb).</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!_activated) OnActivated(EventArgs.Empty);
        }
    }

    /// <summary>An editor: EditValue, its change events, the settings in Properties, and the
    /// inner control's keys, focus and text passed on as the editor's own.</summary>
    public abstract partial class BaseEdit : Control, ISupportInitialize
    {
        internal readonly RepositoryItem props;
        protected Control Inner;

        protected BaseEdit(RepositoryItem properties, Control inner)
        {
            props = properties;
            Inner = inner;
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Size = new Size(100, 22);
            Inner.KeyDown += (s, e) => { OnKeyDown(e); if (!e.Handled) props.RaiseKeyDown(this, e); };
            Inner.KeyPress += (s, e) => OnKeyPress(e);
            Inner.KeyUp += (s, e) => OnKeyUp(e);
            Inner.Enter += (s, e) => props.RaiseEnter(this);
            Inner.Leave += (s, e) => props.RaiseLeave(this);
            Inner.Click += (s, e) => OnClick(e);
            Inner.MouseClick += (s, e) => OnMouseClick(e);
            props.Changed += (s, e) => ApplyProperties();
        }

        public object MenuManager { get; set; }
        /// <summary>
        /// Only stored: pressing Enter does not move focus to the next control, unlike DevExpress,
        /// where a true value makes it do so.
        /// </summary>
        public bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// Only stored: nothing is shown, unlike DevExpress, where a non-empty ErrorText puts an
        /// error icon in the editor.
        /// </summary>
        public string ErrorText { get; set; }
        public abstract object EditValue { get; set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        protected void RaiseEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            props.RaiseEditValueChanged(this);
        }

        protected bool RaiseEditValueChanging(object oldValue, object newValue)
        {
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging?.Invoke(this, e);
            return !e.Cancel && props.RaiseEditValueChanging(this, oldValue, newValue);
        }

        protected virtual void ApplyProperties()
        {
            if (props.Appearance.Options.UseFont && props.Appearance.Font != null) Inner.Font = props.Appearance.Font;
            if (props.Appearance.Options.UseBackColor) Inner.BackColor = props.Appearance.BackColor;
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }
        public override bool Focused { get { return Inner.Focused || base.Focused; } }

        public void BeginInit() { }
        public void EndInit() { ApplyProperties(); }
    }

    public class TextEdit : BaseEdit
    {
        private string _accepted = string.Empty;
        private bool _setInCode;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        protected internal TextEdit(RepositoryItemTextEdit properties) : base(properties, new TextBox { BorderStyle = BorderStyle.FixedSingle })
        {
            Box.TextChanged += Box_TextChanged;
        }

        internal TextBox Box { get { return (TextBox)Inner; } }
        public RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)props; } }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (Box.Text == _accepted) return;
            // The mask holds what the user types; a value set in code is shown as it is.
            if (!(_setInCode || Properties.Mask.Accepts(Box.Text)) || !RaiseEditValueChanging(_accepted, Box.Text))
            {
                int at = Math.Max(0, Box.SelectionStart - 1);
                Box.Text = _accepted;
                Box.SelectionStart = Math.Min(at, Box.Text.Length);
                return;
            }
            _accepted = Box.Text;
            base.OnTextChanged(EventArgs.Empty);
            RaiseEditValueChanged();
        }

        public override string Text { get { return Box.Text; } set { _setInCode = true; Box.Text = value ?? string.Empty; _setInCode = false; } }
        public override object EditValue { get { return Text; } set { Text = value == null || value is DBNull ? string.Empty : value.ToString(); } }
        public int SelectionStart { get { return Box.SelectionStart; } set { Box.SelectionStart = Math.Min(value, Box.Text.Length); } }
        public void SelectAll() { Box.SelectAll(); }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            // A MaxLength of 0 means no limit in DevExpress; here it falls back to the TextBox
            // default of 32767 characters.
            Box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            Box.CharacterCasing = Properties.CharacterCasing;
            Box.ReadOnly = Properties.ReadOnly;
        }
    }

    /// <summary>A text editor with buttons at its right; a click raises ButtonClick with the button.</summary>
    public partial class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty };

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }

        protected internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            Controls.Add(_buttons);
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)props; } }
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Raises ButtonClick as a click on the button would.</summary>
        public void PerformClick(EditorButton button)
        {
            ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(button));
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            Properties.RaiseButtonClick(this, button);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            _buttons.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons.Where(b => b.Visible))
            {
                EditorButton button = b;
                var shown = new Button { Text = Symbol(b), Width = 22, Height = Math.Max(18, Height - 2), Margin = Padding.Empty, Enabled = b.Enabled, TabStop = false };
                shown.Click += (s, e) => PerformClick(button);
                _buttons.Controls.Add(shown);
            }
        }

        private static string Symbol(EditorButton b)
        {
            if (b.Caption != string.Empty) return b.Caption;
            switch (b.Kind)
            {
                case ButtonPredefines.Delete: return "x";
                case ButtonPredefines.OK: return "ok";
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: return "v";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.SpinUp: return "^";
                default: return "...";
            }
        }
    }

    public class SpinEdit : BaseEdit
    {
        private decimal _value;

        public SpinEdit() : base(new RepositoryItemSpinEdit(), new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue })
        {
            Spin.ValueChanged += (s, e) => Value = Spin.Value;
        }

        private NumericUpDown Spin { get { return (NumericUpDown)Inner; } }
        public RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)props; } }
        public event ButtonPressedEventHandler ButtonClick;
        public event EventHandler ValueChanged;

        /// <summary>Held within MinValue..MaxValue when a range is set (both 0: none).</summary>
        public decimal Value
        {
            get { return _value; }
            set
            {
                decimal v = value;
                if (Properties.MinValue != 0 || Properties.MaxValue != 0) v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
                if (v == _value) { if (Spin.Value != v) Spin.Value = v; return; }
                if (!RaiseEditValueChanging(_value, v)) { Spin.Value = _value; return; }
                _value = v;
                if (Spin.Value != v) Spin.Value = v;
                ValueChanged?.Invoke(this, EventArgs.Empty);
                RaiseEditValueChanged();
            }
        }

        public override object EditValue { get { return _value; } set { Value = value == null || value is DBNull ? 0 : Convert.ToDecimal(value); } }
        public override string Text { get { return _value.ToString(); } set { decimal d; if (decimal.TryParse(value, out d)) Value = d; } }

        public void PerformClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            Properties.RaiseButtonClick(this, button);
        }

    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : base(new RepositoryItemCheckEdit(), new CheckBox())
        {
            Box.CheckedChanged += (s, e) =>
            {
                CheckedChanged?.Invoke(this, EventArgs.Empty);
                Properties.RaiseCheckStateChanged(this);
                RaiseEditValueChanged();
            };
            Size = new Size(100, 19);
        }

        private CheckBox Box { get { return (CheckBox)Inner; } }
        public RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)props; } }
        public event EventHandler CheckedChanged;
        public bool Checked { get { return Box.Checked; } set { Box.Checked = value; } }
        public override object EditValue { get { return Checked; } set { Checked = value != null && !(value is DBNull) && Convert.ToBoolean(value); } }
        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value ?? string.Empty; Box.Text = Properties.Caption; } }

        /// <summary>
        /// ReadOnly is not applied to the check box, so a click still toggles it, unlike
        /// DevExpress, where the user cannot change a read-only CheckEdit.
        /// </summary>
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Box.Text = Properties.Caption;
        }
    }

    public class ComboBoxEdit : BaseEdit
    {
        public ComboBoxEdit() : base(new RepositoryItemComboBox(), new ComboBox())
        {
            Box.SelectedIndexChanged += (s, e) => { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); RaiseEditValueChanged(); };
            Box.DropDown += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
        }

        private ComboBox Box { get { return (ComboBox)Inner; } }
        public RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)props; } }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler Popup;
        public int SelectedIndex { get { return Box.SelectedIndex; } set { Box.SelectedIndex = value; } }
        public object SelectedItem { get { return Box.SelectedItem; } set { Box.SelectedItem = value; } }
        public override object EditValue { get { return Box.SelectedItem ?? Box.Text; } set { Box.SelectedItem = value; if (Box.SelectedItem == null) Box.Text = value?.ToString(); } }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Box.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            object selected = Box.SelectedItem;
            Box.Items.Clear();
            Box.Items.AddRange(Properties.Items.ToArray());
            if (selected != null && Box.Items.Contains(selected)) Box.SelectedItem = selected;
        }
    }

    public class DateEdit : BaseEdit
    {
        private object _editValue;

        public DateEdit() : base(new RepositoryItemDateEdit(), new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = false })
        {
            Picker.ValueChanged += (s, e) => EditValue = Picker.Value.Date;
        }

        private DateTimePicker Picker { get { return (DateTimePicker)Inner; } }
        public RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)props; } }
        public DateTime DateTime { get { return _editValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }

        public override object EditValue
        {
            get { return _editValue; }
            set
            {
                object v = value is DBNull ? null : value;
                if (Equals(v, _editValue)) return;
                if (!RaiseEditValueChanging(_editValue, v)) return;
                _editValue = v;
                if (v is DateTime d && d >= Picker.MinDate && d <= Picker.MaxDate && Picker.Value != d) Picker.Value = d;
                RaiseEditValueChanged();
            }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            string format = Properties.DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(format) && !format.Contains("{")) { Picker.Format = DateTimePickerFormat.Custom; Picker.CustomFormat = format.Length == 1 ? null : format; if (format.Length == 1) Picker.Format = DateTimePickerFormat.Short; }
        }
    }

    /// <summary>A drop-down list of the DataSource rows: shows DisplayMember, its EditValue is ValueMember.</summary>
    public partial class LookUpEdit : BaseEdit
    {
        private object _editValue;
        private bool _filling, _pushing, _changed;

        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }

        protected internal LookUpEdit(RepositoryItemLookUpEditBase properties) : base(properties, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
        {
            Box.SelectedIndexChanged += (s, e) =>
            {
                if (_filling) return;
                DataView rows = Base.Rows;
                int i = Box.SelectedIndex;
                EditValue = rows != null && i >= 0 && i < rows.Count ? rows[i][ValueMember] : null;
            };
            Box.DropDown += (s, e) => QueryPopUp?.Invoke(this, new CancelEventArgs());
            Box.DropDownClosed += (s, e) => RaiseClosed();
            // As on Windows, validation writes back only a value changed since its binding showed one.
            DataBindings.CollectionChanged += (s, e) => { _changed = false; if (e.Element is Binding b) b.Format += (o, f) => _pushing = true; };
        }

        private ComboBox Box { get { return (ComboBox)Inner; } }
        private RepositoryItemLookUpEditBase Base { get { return (RepositoryItemLookUpEditBase)props; } }
        private string ValueMember { get { return Base.ValueMember == string.Empty ? Base.DisplayMember : Base.ValueMember; } }
        public RepositoryItemLookUpEdit Properties { get { return props as RepositoryItemLookUpEdit; } }
        public event ButtonPressedEventHandler ButtonClick;
        public event CancelEventHandler QueryPopUp;
        public bool IsPopupOpen { get { return Box.DroppedDown; } }
        public int ItemIndex { get { return Box.SelectedIndex; } set { Box.SelectedIndex = value; } }
        public override string Text { get { return Box.Text; } set { } }

        public override object EditValue
        {
            get { return _editValue; }
            set
            {
                object v = value is DBNull ? null : value;
                bool pushed = _pushing;
                _pushing = false;
                if (Equals(v?.ToString(), _editValue?.ToString()) && (v == null) == (_editValue == null)) return;
                if (!RaiseEditValueChanging(_editValue, v)) return;
                _editValue = v;
                _changed = !pushed;
                ShowValue();
                RaiseEditValueChanged();
            }
        }

        public DataRowView GetSelectedDataRow() { return Base.FindRow(_editValue); }

        protected override void OnValidating(CancelEventArgs e) { if (_changed) base.OnValidating(e); _changed = e.Cancel; }

        private void ShowValue()
        {
            DataView rows = Base.Rows;
            DataRowView row = Base.FindRow(_editValue);
            _filling = true;
            int index = rows == null || row == null ? -1 : IndexOf(rows, row);
            Box.SelectedIndex = index < Box.Items.Count ? index : -1;
            _filling = false;
        }

        private static int IndexOf(DataView rows, DataRowView row)
        {
            for (int i = 0; i < rows.Count; i++) if (rows[i].Row == row.Row) return i;
            return -1;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            _filling = true;
            Box.Items.Clear();
            DataView rows = Base.Rows;
            if (rows != null && Base.DisplayMember != string.Empty)
                foreach (DataRowView r in rows) Box.Items.Add(r[Base.DisplayMember].ToString());
            _filling = false;
            ShowValue();
        }
    }

    public class RadioGroup : BaseEdit
    {
        private object _editValue;
        private int _selectedIndex = -1;

        public RadioGroup() : base(new RepositoryItemRadioGroup(), new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown }) { }

        public RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)props; } }
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set { if (value >= 0 && value < Properties.Items.Count) EditValue = Properties.Items[value].Value; }
        }

        public override object EditValue
        {
            get { return _editValue; }
            set
            {
                object v = value is DBNull ? null : value;
                if (Equals(v?.ToString(), _editValue?.ToString())) return;
                if (!RaiseEditValueChanging(_editValue, v)) return;
                _editValue = v;
                int index = Properties.Items.FindIndex(i => Equals(i.Value?.ToString(), v?.ToString()));
                bool indexChanged = index != _selectedIndex;
                _selectedIndex = index;
                ShowValue();
                if (indexChanged) SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                RaiseEditValueChanged();
            }
        }

        private void ShowValue()
        {
            for (int i = 0; i < Inner.Controls.Count; i++) ((RadioButton)Inner.Controls[i]).Checked = i == _selectedIndex;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Inner.Controls.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                RadioGroupItem it = item;
                var button = new RadioButton { Text = item.Description, AutoSize = true };
                button.CheckedChanged += (s, e) => { if (button.Checked) EditValue = it.Value; };
                Inner.Controls.Add(button);
            }
            _selectedIndex = Properties.Items.FindIndex(i => Equals(i.Value?.ToString(), _editValue?.ToString()));
            ShowValue();
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        /// <summary>
        /// Only Appearance.Font is applied, when the label paints; its other settings change
        /// nothing, unlike DevExpress, where Appearance.ForeColor, for example, colors the text.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Font != null && Font != Appearance.Font) Font = Appearance.Font;
            base.OnPaint(e);
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Only stored: the caption stays visible when this is false, unlike DevExpress, where
        /// false hides it.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
        public override string Text { get { return base.Text; } set { base.Text = value; } }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Hides Panel.BorderStyle and is only stored, so the border drawn does not follow it,
        /// unlike DevExpress, where it picks the panel's border.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
    }

    public class SimpleButton : Button
    {
        /// <summary>
        /// ImageLocation and ToolTip are only stored: the image stays where Button puts it and no
        /// tooltip shows on hover, unlike DevExpress.
        /// </summary>
        public ImageLocation ImageLocation { get; set; }
        public string ToolTip { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }

    /// <summary>Errors set against controls, shown by a Windows Forms ErrorProvider.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider _provider = new ErrorProvider();
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();

        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }

        public ContainerControl ContainerControl { get { return _provider.ContainerControl; } set { _provider.ContainerControl = value; } }
        /// <summary>
        /// Only stored: no errors are read from the data source, unlike DevExpress, where binding
        /// one shows the errors its objects report.
        /// </summary>
        public object DataSource { get; set; }
        public bool HasErrors { get { return _errors.Count > 0; } }

        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }

        /// <summary>
        /// errorType is ignored, so every error gets the ErrorProvider's one icon, unlike
        /// DevExpress, where the type picks the icon shown, such as a warning or information icon.
        /// </summary>
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(errorText)) _errors.Remove(control); else _errors[control] = errorText;
            _provider.SetError(control, errorText);
        }

        public void ClearErrors()
        {
            foreach (Control c in _errors.Keys.ToList()) _provider.SetError(c, string.Empty);
            _errors.Clear();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
