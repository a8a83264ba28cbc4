/*
 * Edits the named properties of a clone of Settings.CurrentSettings, one label and editor per
 * name, so Cancel leaves the current settings untouched. A bool gets a CheckBox, an int a
 * NumericUpDown, and anything else a TextBox. OK runs Save, which matches each editor to its
 * property by the control's Name and passes the clone to Settings.UpdateSettings.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelmeVia.Kernal.DataLayer.NotifierFunc;

namespace SelmeVia.Kernal.NotifierFunc
{
    /// <summary>
    /// A window of some fields of the current settings: OK saves them with Settings.UpdateSettings,
    /// Cancel leaves them as they were.
    /// </summary>
    [ComVisible(false)]
    public class SettingsWindow : Form
    {
        /// <summary>
        /// Each name must be a public bool, int or string property of SettingsDefinition, since the
        /// constructor reads it by name.
        /// </summary>
        public static readonly string[] OptionFields = { "EnableReminders", "PollRemindersInterval", "EnableRss", "EnableFeedsUpdate", "PollFeedsInterval", "RssRowFilter", "EnableApplications", "EnableApplicationsComm", "CSURL", "CSIDURL", "Theme" };
        public static readonly string[] ProxyFields = { "ProxyUseSystemProxy", "ProxyUseDefaultCredentials", "ProxyServer", "ProxyPort", "ProxyUser", "ProxyPassword" };

        readonly SettingsDefinition edited = (SettingsDefinition)Settings.CurrentSettings.Clone();
        readonly TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };

        public SettingsWindow(string title, string[] fieldNames)
        {
            Text = title;
            // E.g. the 11 OptionFields give 90 + 30 × 11 = 420 pixels high, and the 6 ProxyFields
            // give 270.
            Size = new Size(460, 90 + 30 * fieldNames.Length);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            foreach (string name in fieldNames)
            {
                PropertyInfo prop = typeof(SettingsDefinition).GetProperty(name);
                // Minimum and Maximum are set before Value in the initializer, since NumericUpDown
                // rejects a Value outside its range. Math.Max lifts a stored value below the
                // minimum, so a poll interval of 0 shows as 1.
                Control field;
                if (prop.PropertyType == typeof(bool)) field = new CheckBox { Checked = (bool)prop.GetValue(edited, null) };
                // Poll intervals are at least a minute; a port runs to 65535.
                else if (prop.PropertyType == typeof(int)) field = new NumericUpDown { Minimum = name.StartsWith("Poll") ? 1 : 0, Maximum = name.StartsWith("Poll") ? 1440 : 65535, Value = Math.Max(name.StartsWith("Poll") ? 1 : 0, (int)prop.GetValue(edited, null)) };
                else field = new TextBox { Text = (string)prop.GetValue(edited, null), Width = 250, UseSystemPasswordChar = name == "ProxyPassword" };
                // Save finds the property by this Name; labels keep an empty Name, match no
                // property and are skipped.
                field.Name = name;
                fields.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 6, 3, 0) });
                fields.Controls.Add(field);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.Click += delegate { Save(); };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            // Fill is added before the Bottom panel because docking takes the last added control
            // first, so the buttons claim the bottom and the fields fill what is left.
            Controls.Add(fields);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The fields' values into the settings, saved.
        /// </summary>
        public void Save()
        {
            foreach (Control field in fields.Controls)
            {
                PropertyInfo prop = typeof(SettingsDefinition).GetProperty(field.Name ?? "");
                if (prop == null) continue;
                if (field is CheckBox) prop.SetValue(edited, ((CheckBox)field).Checked, null);
                else if (field is NumericUpDown) prop.SetValue(edited, (int)((NumericUpDown)field).Value, null);
                else prop.SetValue(edited, field.Text, null);
            }
            Settings.UpdateSettings(edited);
        }
    }
}
