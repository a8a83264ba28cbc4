/*
 * Lets a user view and change the data sources set up for one company folder, shown in a modal
 * form. On load, the adapter's full configuration is read. Every data source is kept in
 * _allDataSources, but only those whose path matches the company path become list rows, and each
 * row carries its DataSource in Tag. Edit, add, disconnect, backup listing and file upload act on
 * the selected row. Saving merges the rows back into the full list before the adapter writes it. A
 * one-second timer and every selection change fill the status columns from the adapter's task
 * scheduler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalvaLio.Model;
using TalvaLio.Engine;
using Sage.PartnerAccounting.Modules;
using TalvaLio.Framework;
using TalvaLio.TestAdapter.Configuration.Properties;
using TalvaLio.UI;

namespace TalvaLio.TestAdapter.Configuration
{
  public partial class ConfigureForm : Form
  {
    private TestAppAdapter _adapter;
    private DataExchangeCoreEngine _engine;
    private string _companyPath;
    private string _comAdapter;
    private string _companyName;
    /// <summary>
    /// Holds every data source in the loaded configuration, including those for other company
    /// paths, so SaveConfig writes them back alongside the rows listed here.
    /// </summary>
    private List<DataSource> _allDataSources = new List<DataSource>();

    /// <summary>
    /// Expects at least two arguments: the company folder path, then the adapter name passed on to
    /// each DataSourceForm.
    /// </summary>
    public ConfigureForm(TestAppAdapter adapter, string[] arguments)
    {
      this._engine = new DataExchangeCoreEngine(null, null, null, null);
      this._adapter = adapter;
      this._companyPath = arguments[0];
      this._comAdapter = arguments[1];
      this._companyName = GetCompanyName(_companyPath);
      InitializeComponent();
    }

    /// <summary>
    /// Takes the last non-empty backslash-separated segment and strips underscores. For example, a
    /// path ending in \Data\my_company\ yields "my_company", then "mycompany", which is passed to
    /// Utils.FirstCharToUpper. An empty path gives an empty name.
    /// </summary>
    private string GetCompanyName(string companyPath)
    {
      if (companyPath.Length == 0)
        return string.Empty;

      string[] parts = companyPath.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

      return Utils.FirstCharToUpper(parts[parts.Length - 1].Replace("_", ""));
    }

    public Config Config { get; set; }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      LoadConfig();
    }

    /// <summary>
    /// The engine is shared with every DataSourceForm opened from here, so it is disposed only
    /// after this form has closed.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
      _engine.Dispose();
      _engine = null;
    }

    #region Event Handlers
    private void btnClose_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      // The configuration is stored before OK closes the form, so a caller that sees OK knows the
      // adapter has already saved.
      SaveConfig();

      DialogResult = DialogResult.OK;
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
      ListViewItem item = lstDataSources.SelectedItems.Count == 0 ? null : lstDataSources.SelectedItems[0];

      if (item == null)
        return;

      DataSource ds = GetDataSource(item);

      DataSourceForm form = new DataSourceForm(ds, _engine, this._comAdapter);

      // The dialog is given the same DataSource object held in the row's Tag, so on OK the row is
      // redrawn from it; on cancel the row text is left as it was.
      if (form.ShowDialog() == DialogResult.OK)
        UpdateDataSource(item, ds);

      RefreshState();
    }

    private void btnDisconnect_Click(object sender, EventArgs e)
    {
      // No is the default button, so pressing Enter keeps the source. Confirming drops the
      // selected source from both the list view and _allDataSources, matched by name and path
      // ignoring case.
      if (MessageBox.Show("Are you sure you want to disconnect this company from Office 365 Integration?" +
        "\nThe Office 365 Integration feature will no longer be accessible for this company.",
        "Office 365 Integration", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
        return;

      if (lstDataSources.SelectedItems.Count > 0)
      {
        DataSource removed = GetDataSource(lstDataSources.SelectedItems[0]);
        _allDataSources.RemoveAll(x => x.Name.Equals(removed.Name, StringComparison.CurrentCultureIgnoreCase) &&
           x.Path.Equals(removed.Path, StringComparison.CurrentCultureIgnoreCase));
        lstDataSources.Items.Remove(lstDataSources.SelectedItems[0]);
      }

      RefreshState();
    }

    private void lstDataSources_SelectedIndexChanged(object sender, EventArgs e)
    {
      RefreshState();
    }

    private void timerRefresh_Tick(object sender, EventArgs e)
    {
      // Fires every 1000 ms once LoadConfig has enabled the timer.
      UpdateAllStatuses();
    }

    private void btnListBackups_Click(object sender, EventArgs e)
    {
      if (lstDataSources.SelectedItems.Count > 0)
      {
        ListViewItem item = lstDataSources.SelectedItems[0];
        DataSource ds = GetDataSource(item);

        // Only sources with cloud backup enabled are queried; for any other source an error is
        // shown and no call is made.
        if (!ds.useCloudBackup)
        {
          MessageBox.Show("Dataset not configured for backup.", "Error");
        }
        else
        {
          try
          {
            UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            // Repainting here makes the wait cursor visible before ListBackup blocks the UI
            // thread.
            Refresh();
            IList<BackupStatus> list = EngineLauncher.ListBackup(_adapter.Id, ds.CloudBackupConnectivityAdapter, ds.Identifier);
            UseWaitCursor = false;
            using (BackupListForm backupForm = new BackupListForm())
            {
              backupForm.Adapter = _adapter;
              backupForm.BackupList = list;
              backupForm.Datasource = ds;
              backupForm.ShowDialog();
            }
          }
          catch (Exception ex)
          {
            MessageBox.Show("Error while performing Backup List: " + ex.Message, "Error");
          }
          finally
          {
            UseWaitCursor = false;
          }
        }
      }

      RefreshState();
    }

    private void btnUploadFiles_Click(object sender, EventArgs e)
    {
      var item = lstDataSources.SelectedItems.Count == 0 ? null : lstDataSources.SelectedItems[0];

      if (item == null)
        return;

      //--------------------------
      // choose local file
      //
      var open = new OpenFileDialog() { Multiselect = true, Title = "Add Files to Upload Queue" };

      if (open.ShowDialog() != DialogResult.OK)
        return;

      //--------------------------
      // Create file upload items
      //
      var fileUploadItems = CreateUploadItems(open.FileNames);

      // CreateUploadItems returns an empty list when any per-file dialog is cancelled, so nothing
      // is queued in that case.
      if (fileUploadItems.Count() == 0)
        return;

      //------------------------------------
      // queue up file 
      //
      DataSource ds = GetDataSource(item);
      // Files are queued for the selected source, keyed by the adapter Id and the source's
      // Identifier.
      EngineLauncher.SetFileItems(_adapter.Id, ds.Identifier, fileUploadItems, null);
    }
    #endregion

    private void LoadConfig()
    {
      lstDataSources.BeginUpdate();

      try
      {
        Config = _adapter.GetConfig(thisComputerOnly: false);

        if (Config != null)
        {
          _allDataSources.Clear();
          // Every loaded source is kept, but only those whose path equals the company path,
          // ignoring case, are listed.
          _allDataSources = Config.DataSources.ToList<DataSource>();

          foreach (DataSource ds in Config.DataSources)
          {
            if (string.Equals(ds.Path, _companyPath, StringComparison.CurrentCultureIgnoreCase))
            {
              AddDataSource(ds);
            }
          }
        }
      }
      finally
      {
        // Runs even if reading the configuration throws. With no matching rows the add dialog
        // opens at once; otherwise the first row is selected, so the action buttons start enabled.
        // The timer is turned on only here.
        if (this.lstDataSources.Items.Count < 1)
        {
          this.AddDatasourceForm();
        }
        else
        {
          lstDataSources.Items[0].Selected = true;
        }
        lstDataSources.EndUpdate();
        RefreshState();
        timerRefresh.Enabled = true;
      }
    }

    /// <summary>
    /// Upper-cases both the cell text and the search text, then returns the first matching row
    /// index, or -1 when none match.
    /// </summary>
    int FindListviewIndex(ListView.ListViewItemCollection items, int column, string text)
    {
      for (int i = 0; i < items.Count; i++)
      {
        if (items[i].SubItems[column].Text.ToUpper() == text.ToUpper())
          return i;
      }

      return -1;
    }

    private void SaveConfig()
    {
      Config config = new Config();
      // This is the same list object as _allDataSources, not a copy, so the merge below also
      // changes the field.
      var all_data_sources = _allDataSources;

      //--------------------
      // Update config
      // add data sources from listview
      foreach (ListViewItem item in lstDataSources.Items)
      {
        DataSource ds = GetDataSource(item);
        // A listed source replaces a loaded one with the same name and path, ignoring case;
        // otherwise it is appended. Disconnecting a row also drops it from this list, so it is
        // not saved.
        int index = all_data_sources.FindIndex(x => x.Name.Equals(ds.Name, StringComparison.CurrentCultureIgnoreCase) &&        // check originally loaded data sources
           x.Path.Equals(ds.Path, StringComparison.CurrentCultureIgnoreCase));

        if (index >= 0)
          all_data_sources[index] = ds;                                                                                         // add or modify (if it originally existed)
        else
          all_data_sources.Add(ds);
      }

      config.DataSources = all_data_sources.ToArray();

      //--------------------
      // save config
      _adapter.SaveConfig(config);

      Config = config;
    }

    private DataSource GetDataSource(ListViewItem item)
    {
      // Uses as, so a row whose Tag is not a DataSource gives null.
      DataSource ds = item.Tag as DataSource;

      return ds;
    }

    private void RefreshState()
    {
      bool hasSelection = lstDataSources.SelectedItems.Count > 0;

      btnDisconnect.Enabled = hasSelection;
      btnEdit.Enabled = hasSelection;
      btnListBackups.Enabled = hasSelection;
      btnUploadFiles.Enabled = hasSelection;

      UpdateAllStatuses();
    }


    /// <summary>
    /// Items.Add creates sub-item 0 from the name. The six empty sub-items bring the row to seven
    /// cells, one per column, so UpdateDataSource can index 0 to 6.
    /// </summary>
    private void AddDataSource(DataSource dataSource)
    {
      ListViewItem item = lstDataSources.Items.Add(dataSource.Name);
      item.Tag = dataSource;
      item.SubItems.Add("");
      item.SubItems.Add("");
      item.SubItems.Add("");
      item.SubItems.Add("");
      item.SubItems.Add("");
      item.SubItems.Add("");

      UpdateDataSource(item, dataSource);
    }

    private void UpdateDataSource(ListViewItem item, DataSource dataSource)
    {
      item.SubItems[0].Text = dataSource.Name;
      item.SubItems[1].Text = dataSource.Path;
      item.SubItems[2].Text = dataSource.useDataExchange ? "Yes" : "No";
      item.SubItems[3].Text = dataSource.useCloudBackup ? "Yes" : "No";
      // These columns are refilled by the next UpdateAllStatuses, but only for sources that have a
      // scheduled task.
      item.SubItems[4].Text = string.Empty;
      item.SubItems[5].Text = string.Empty;
      item.SubItems[6].Text = string.Empty;
    }

    private void UpdateAllStatuses()
    {
      // Tasks are fetched once per call. Each row is matched to the task named by
      // GetDataSyncJobName for its Identifier, and rows without such a task keep their current
      // status text.
      IPersistentTaskScheduler scheduler = _adapter.GetService<IPersistentTaskScheduler>();
      var tasks = scheduler.Get(_adapter.Id);

      foreach (ListViewItem item in lstDataSources.Items)
      {
        DataSource ds = (DataSource)item.Tag;
        var task = tasks.FirstOrDefault(t => t.Name.Equals(StandardJobNames.GetDataSyncJobName(ds.Identifier)));

        if (task != null)
        {
          IPersistentScheduledTaskState state = scheduler.GetState(task);
          string status;

          // A locked task mutex means the task is running now, so its current phase is shown
          // instead of enabled or disabled.
          if (PersistentTaskMutex.IsLocked(task.Id))
          {
            status = Resources.TaskRunning + " - " + (state != null ? state.CurrentPhase : string.Empty);
          }
          else
          {
            if (task.Status == PersistentScheduledTaskStatus.Enabled)
              status = Resources.TaskEnabled;
            else
              status = Resources.TaskDisabled;
          }

          item.SubItems[Columns.Status].Text = status;

          string lastRun = string.Empty;
          string succeeded = string.Empty;

          if (state != null)
          {
            // Format "g" gives the current culture's short date and short time. A value left unset
            // shows as empty text.
            lastRun = state.LastRun.HasValue ? state.LastRun.Value.ToString("g") : string.Empty;
            succeeded = state.LastRunSucceeded.HasValue ? state.LastRunSucceeded.Value ? Resources.Succeeded : Resources.Failed : string.Empty;
          }

          item.SubItems[Columns.LastRun].Text = lastRun;
          item.SubItems[Columns.LastRunSucceeded].Text = succeeded;
        }
      }
    }

    private DialogResult AddDatasourceForm()
    {
      var adapter = _comAdapter;
      // One new GUID serves as both Identifier and GlobalIdentifier, and the _comAdapter value is
      // used for both data sync and cloud backup.
      var guid = Guid.NewGuid().ToString();
      DataSource ds = new DataSource()
      {
        Name = this._companyName,
        Path = this._companyPath,
        IsRoleEnabled = true,
        Identifier = guid,
        GlobalIdentifier = guid,
        SchemaName = "dbSchema.json",
        SeedDataName = "dataset1.json",
        DataSyncConnectivityAdapter = adapter,
        CloudBackupConnectivityAdapter = adapter,
        ShouldDeleteBackupFiles = true
      };

      DataSourceForm form = new DataSourceForm(ds, this._engine, this._comAdapter);
      var result = form.ShowDialog();

      // On OK the source is listed but not added to _allDataSources; SaveConfig appends it because
      // no loaded source matches it. Its row is then selected by matching the name column against
      // the company name.
      if (result == DialogResult.OK)
      {
        AddDataSource(ds);
        var index = this.FindListviewIndex(lstDataSources.Items, ((int)Columns.Name), this._companyName);
        if (index > -1) lstDataSources.Items[index].Selected = true;
      }

      return result;

    }

    /// <summary>
    /// Shows one dialog per file, passing the total count and the zero-based position. Cancelling
    /// any dialog discards the items already built; each accepted file gets a new GUID as its id.
    /// </summary>
    private IEnumerable<FileUploadItem> CreateUploadItems(IEnumerable<string> filenames)
    {
      var items = new List<FileUploadItem>();

      int index = 0;

      foreach (var filename in filenames)
      {
        FileUploadItemForm uploadItemForm = new FileUploadItemForm(filename, filenames.Count(), index);

        if (uploadItemForm.ShowDialog() != DialogResult.OK)
        {
          items.Clear();
          break;
        }

        var id = Guid.NewGuid().ToString();
        var linkId = uploadItemForm.LinkId;
        var linkType = uploadItemForm.LinkType;
        var type = uploadItemForm.Type;
        var storeFilename = uploadItemForm.StoreFilename;
        var localPath = uploadItemForm.LocalPath;
        var conflictMode = uploadItemForm.ConflictMode;

        var item = new FileUploadItem(id, linkId, linkType, type, storeFilename, localPath, conflictMode);

        items.Add(item);
        index++;
      }

      return items;
    }

    private void button1_Click(object sender, EventArgs e)
    {
      this.AddDatasourceForm();
    }

    #region Explicit column references
    /// <summary>
    /// These indexes must follow the column order set in InitializeComponent: name, path, data
    /// exchange, backup, status, last run, success.
    /// </summary>
    private class Columns
    {
      public const int Name = 0;
      public const int Path = 1;
      public const int DataExchange = 2;
      public const int Backup = 3;
      public const int Status = 4;
      public const int LastRun = 5;
      public const int LastRunSucceeded = 6;
    }
    #endregion
  }
}
