/*
 * Edits a DataSource object directly. The constructor lays out the controls and copies the
 * source's values into them. RefreshState enables the hours box only while data exchange is
 * checked, and the backup time and notify box only while backup is checked. btnOK_Click checks the
 * name, writes every field back and closes with OK. Cancel writes nothing, so the source keeps its
 * values. The engine serves only to look up the adapter's display name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvaLio.Engine;
using TalvaLio.Model;

namespace TalvaLio.TestAdapter.Configuration
{
  /// <summary>
  /// Edits one data source of the company in place: its name, whether it takes part in data
  /// exchange (and how often its data is refreshed) and in cloud backup (daily time and whom to
  /// notify). On OK the source is set to sync and back up through the connectivity adapter the
  /// window was opened for.
  /// </summary>
  public class DataSourceForm : Form
  {
    private readonly DataSource _dataSource;
    private readonly DataExchangeCoreEngine _engine;
    private readonly string _connectivityAdapter;

    internal TextBox txtName = new TextBox();
    internal TextBox txtPath = new TextBox { ReadOnly = true };
    internal TextBox txtConnectivity = new TextBox { ReadOnly = true };
    internal CheckBox chkDataExchange = new CheckBox { Text = "Synchronise data (Office 365 data exchange)", AutoSize = true };
    /// <summary>
    /// The refresh interval ranges from 1 to 168 hours. Stored values outside this range are
    /// clamped when shown.
    /// </summary>
    internal NumericUpDown numRefreshHours = new NumericUpDown { Minimum = 1, Maximum = 168, Width = 60 };
    internal CheckBox chkCloudBackup = new CheckBox { Text = "Back up to the cloud every day at", AutoSize = true };
    /// <summary>
    /// Only hours and minutes are edited here; the date part is replaced by today on save.
    /// </summary>
    internal DateTimePicker dtpBackupTime = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Width = 70 };
    internal TextBox txtNotify = new TextBox();
    internal Button btnOK = new Button { Text = "OK", Size = new Size(90, 30) };
    internal Button btnCancel = new Button { Text = "Cancel", Size = new Size(90, 30), DialogResult = DialogResult.Cancel };

    public DataSourceForm(DataSource dataSource, DataExchangeCoreEngine engine, string connectivityAdapter)
    {
      _dataSource = dataSource;
      _engine = engine;
      _connectivityAdapter = connectivityAdapter;
      InitializeComponent();
      ShowDataSource();
    }

    private void InitializeComponent()
    {
      Text = "Data Source";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = MinimizeBox = false;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new Size(520, 300);

      int y = 16;
      AddRow("Name", txtName, ref y);
      AddRow("Path", txtPath, ref y);
      AddRow("Connectivity adapter", txtConnectivity, ref y);
      chkDataExchange.Location = new Point(12, y);
      Controls.Add(chkDataExchange);
      y += 30;
      Controls.Add(new Label { Text = "Refresh data every (hours)", Location = new Point(30, y + 3), AutoSize = true });
      numRefreshHours.Location = new Point(200, y);
      Controls.Add(numRefreshHours);
      y += 36;
      chkCloudBackup.Location = new Point(12, y);
      dtpBackupTime.Location = new Point(260, y - 2);
      Controls.Add(chkCloudBackup);
      Controls.Add(dtpBackupTime);
      y += 34;
      AddRow("Notify (e-mail; e-mail)", txtNotify, ref y);

      btnOK.Location = new Point(ClientSize.Width - 204, ClientSize.Height - 42);
      btnCancel.Location = new Point(ClientSize.Width - 102, ClientSize.Height - 42);
      btnOK.Click += btnOK_Click;
      Controls.Add(btnOK);
      Controls.Add(btnCancel);
      AcceptButton = btnOK;
      CancelButton = btnCancel;
      chkDataExchange.CheckedChanged += (s, e) => RefreshState();
      chkCloudBackup.CheckedChanged += (s, e) => RefreshState();
    }

    /// <summary>
    /// Puts the caption at x 12 and the field at x 170, 330 wide, then moves y down 32 for the next
    /// row. The three rows thus start at y 16, 48 and 80.
    /// </summary>
    private void AddRow(string caption, Control field, ref int y)
    {
      Controls.Add(new Label { Text = caption, Location = new Point(12, y + 3), AutoSize = true });
      field.Location = new Point(170, y);
      field.Width = 330;
      Controls.Add(field);
      y += 32;
    }

    private void ShowDataSource()
    {
      txtName.Text = _dataSource.Name;
      txtPath.Text = _dataSource.Path;
      // The engine knows the connectivity adapter's display name; an id it does not know is shown as it is.
      string adapterName = string.IsNullOrEmpty(_connectivityAdapter) ? null : _engine?.GetInitializedConnectivityAdapter(_connectivityAdapter)?.Name;
      // For example, an adapter the engine knows shows as "Name (id)".
      txtConnectivity.Text = adapterName == null ? _connectivityAdapter : adapterName + " (" + _connectivityAdapter + ")";
      chkDataExchange.Checked = _dataSource.useDataExchange;
      // TotalHours is clamped into 1..168 because NumericUpDown rejects values outside its range.
      // For example, a zero interval shows as 1 and 200 hours shows as 168.
      numRefreshHours.Value = Math.Max(numRefreshHours.Minimum, Math.Min(numRefreshHours.Maximum, (decimal)_dataSource.DataRefreshInterval.TotalHours));
      // Only the first schedule is read. Its start time fills the picker, with 18:00 when there is
      // no schedule or no start.
      PlatformTaskSchedule backup = _dataSource.ScheduledBackups?.FirstOrDefault();
      chkCloudBackup.Checked = _dataSource.useCloudBackup;
      dtpBackupTime.Value = DateTime.Today + (backup?.Start?.TimeOfDay ?? TimeSpan.FromHours(18));
      // Addresses are joined with "; ", one of the separators accepted on save.
      txtNotify.Text = string.Join("; ", _dataSource.ToNotificationAddresses ?? new List<string>());
      RefreshState();
    }

    private void RefreshState()
    {
      numRefreshHours.Enabled = chkDataExchange.Checked;
      dtpBackupTime.Enabled = txtNotify.Enabled = chkCloudBackup.Checked;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // A name of only whitespace counts as empty, and the form stays open.
      if (txtName.Text.Trim().Length == 0)
      {
        MessageBox.Show(this, "Please enter a name for the data source.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      _dataSource.Name = txtName.Text.Trim();
      _dataSource.useDataExchange = chkDataExchange.Checked;
      // The interval is taken as whole hours from the box; 24, for example, becomes one day.
      _dataSource.DataRefreshInterval = TimeSpan.FromHours((double)numRefreshHours.Value);
      _dataSource.useCloudBackup = chkCloudBackup.Checked;
      // An empty adapter id leaves both adapter settings of the source unchanged.
      if (!string.IsNullOrEmpty(_connectivityAdapter))
        _dataSource.DataSyncConnectivityAdapter = _dataSource.CloudBackupConnectivityAdapter = _connectivityAdapter;
      // One daily backup at the chosen time, starting today.
      _dataSource.ScheduledBackups = chkCloudBackup.Checked
        ? new[] { new PlatformTaskSchedule { Start = DateTime.Today + dtpBackupTime.Value.TimeOfDay, Interval = TimeSpan.FromDays(1) } }
        : new PlatformTaskSchedule[0];
      // Splits on ';' or ',', trims each part and drops blanks, so "a; , b" gives "a" and "b".
      _dataSource.ToNotificationAddresses = txtNotify.Text.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(a => a.Trim()).Where(a => a.Length > 0).ToList();

      // Setting DialogResult closes the modal form with OK.
      DialogResult = DialogResult.OK;
    }
  }
}
