/*
 * Lists backups read-only in a details view. The caller sets BackupList and Datasource before the
 * form loads, and OnLoad fills the header line and one row per backup from them. Each row keeps
 * its BackupStatus in Tag. Close is the cancel button, so Escape closes the form too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalvaLio.Engine;

namespace TalvaLio.TestAdapter.Configuration
{
  /// <summary>
  /// Shows the backups of a data source that are in the cloud store: one row per backup with
  /// when it was made and its files.
  /// </summary>
  public class BackupListForm : Form
  {
    internal ListView lstBackups = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
    internal Label lblInfo = new Label { AutoSize = true, Location = new Point(12, 12) };
    internal Button btnClose = new Button { Text = "Close", Size = new Size(90, 30), DialogResult = DialogResult.Cancel };

    public BackupListForm()
    {
      Text = "Backups";
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new Size(640, 360);
      MinimumSize = new Size(400, 240);
      lstBackups.Location = new Point(12, 36);
      lstBackups.Size = new Size(616, 270);
      lstBackups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      lstBackups.Columns.Add("Backup", 180);
      lstBackups.Columns.Add("Created", 130);
      lstBackups.Columns.Add("Files", 290);
      btnClose.Location = new Point(538, 318);
      btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      Controls.Add(lblInfo);
      Controls.Add(lstBackups);
      Controls.Add(btnClose);
      CancelButton = btnClose;
    }

    public TestAppAdapter Adapter { get; set; }

    public IList<BackupStatus> BackupList { get; set; }

    public DataSource Datasource { get; set; }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // A null BackupList shows as 0 backups and an empty list instead of failing. A null
      // Datasource leaves the name and the adapter blank in the label.
      int count = BackupList == null ? 0 : BackupList.Count;
      lblInfo.Text = string.Format("{0} backup(s) of {1} in {2}", count, Datasource?.Name, Datasource?.CloudBackupConnectivityAdapter);

      // BeginUpdate and EndUpdate hold off repainting while the rows are added. Clear makes a
      // reload start from an empty list.
      lstBackups.BeginUpdate();
      lstBackups.Items.Clear();
      foreach (BackupStatus backup in BackupList ?? new List<BackupStatus>())
      {
        ListViewItem item = lstBackups.Items.Add(backup.Name);
        // "g" is the current culture's general pattern: short date with short time.
        item.SubItems.Add(backup.Created.ToString("g"));
        // Files are joined as "a, b", and a null list gives an empty cell.
        item.SubItems.Add(string.Join(", ", backup.Files ?? new List<string>()));
        item.Tag = backup;
      }
      lstBackups.EndUpdate();
    }
  }
}
