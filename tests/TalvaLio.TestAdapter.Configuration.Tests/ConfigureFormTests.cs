/*
 * Drives ConfigureForm and the dialogs it opens through a DialogScript. Each test queues handlers
 * for forms, message boxes and file dialogs in the order they appear. Show then opens
 * ConfigureForm modally on a UI thread and Verify checks that the script was played out. The
 * constructor builds a temporary folder with a company subfolder, points the process-wide
 * store-folder variable inside it, and creates a SQLite storage. A real engine then returns the
 * initialised TestAppAdapter, so whatever the window saves ends up in that storage, where the
 * tests read it with TryGetValue. Parallel runs are off because the environment variable is shared
 * by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TalvaLio.Engine;
using TalvaLio.Model;
using Xunit;
using static TalvaLio.TestAdapter.Configuration.Tests.DialogScript;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvaLio.TestAdapter.Configuration.Tests
{
    /// <summary>
    /// ConfigureForm opened with 012's adapter as the engine starts it. The registration stand-in
    /// refuses, so the adapter's GetConfig gives nothing and the window starts by adding the
    /// company's data source; what it saves goes through the adapter into the engine's store.
    /// </summary>
    public class ConfigureFormTests : IDisposable
    {
        /// <summary>
        /// Passed to the form as its second argument and expected as every saved source's sync
        /// adapter.
        /// </summary>
        private const string OneDrive = "TalvaLio.OneDrive";
        /// <summary>
        /// A fresh folder per test instance holds the company, the store and the engine database,
        /// so tests share no files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "Configuration.Tests." + Guid.NewGuid().ToString("N"));
        private readonly string _company;
        private readonly SQLiteStorage _storage;
        private readonly DataExchangeCoreEngine _engine;
        private readonly TestAppAdapter _adapter;

        public ConfigureFormTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "my_co"));
            // The window takes the company name from the last "\" part of the path.
            _company = _folder.Replace('/', '\\') + @"\my_co";
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", Path.Combine(_folder, "store"));
            _storage = SQLiteStorage.GetNewInstance(Path.Combine(_folder, "engine.sqlite"));
            // 012 is loaded before the engine looks in AppAdapters, so the engine takes this copy.
            Assert.NotNull(typeof(TestAppAdapter).Assembly);
            _engine = new DataExchangeCoreEngine(new DataExchangeRealServiceProvider(_storage), null, null, null);
            // The engine finds the adapter by its id; the cast throws if the engine created a
            // different type.
            _adapter = (TestAppAdapter)_engine.GetInitializedAppAdapter("TalvaLio.TestAppAdapter");
        }

        public void Dispose()
        {
            _engine.Dispose();
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", null);
            // Deletion can fail while a file is still open; the IOException is ignored so cleanup
            // never fails a test.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void Company_without_a_source_adds_one_lists_it_and_saves_it_into_the_engine_store()
        {
            // Filled by a handler while the dialog runs, and read after ShowDialog returns.
            string[] row = null;
            DialogResult result = Show(script => script
                .On<DataSourceForm>(f =>
                {
                    Assert.Equal("Myco", f.txtName.Text);
                    Assert.Equal(_company, f.txtPath.Text);
                    // Ticking data exchange is what shows as "Yes" in the row's third column.
                    f.chkDataExchange.Checked = true;
                    f.btnOK.PerformClick();
                })
                .On<ConfigureForm>(f =>
                {
                    row = Row(f, 0);
                    // Save closes the window with OK, which is the result checked below.
                    Field<Button>(f, "btnSave").PerformClick();
                }));

            Assert.Equal(DialogResult.OK, result);
            // The first four columns are name, path, data exchange and cloud backup.
            Assert.Equal(new[] { "Myco", _company, "Yes", "No" }, row.Take(4));
            Assert.True(_storage.TryGetValue("TestAppAdapter", "Config", out Config saved));
            DataSource source = Assert.Single(saved.DataSources);
            Assert.Equal("Myco", source.Name);
            Assert.Equal(_company, source.Path);
            Assert.True(source.useDataExchange);
            Assert.Equal(OneDrive, source.DataSyncConnectivityAdapter);
            // A newly added source gets the same value for both identifiers.
            Assert.Equal(source.Identifier, source.GlobalIdentifier);
            Assert.NotNull(saved.LastModified);
        }

        [Fact]
        public void Edit_changes_the_source_and_its_row_and_close_saves_nothing()
        {
            string[] before = null, after = null;
            DataSource edited = null;
            DialogResult result = Show(script => script
                .On<DataSourceForm>(f => f.btnOK.PerformClick())
                .On<ConfigureForm>(f =>
                {
                    before = Row(f, 0);
                    Field<Button>(f, "btnEdit").PerformClick();
                    after = Row(f, 0);
                    edited = (DataSource)Field<ListView>(f, "lstDataSources").Items[0].Tag;
                    // Close rather than Save gives Cancel and leaves the store without a config.
                    Field<Button>(f, "btnClose").PerformClick();
                })
                .On<DataSourceForm>(f =>
                {
                    f.txtName.Text = "My Company";
                    // Ticking cloud backup gives the source one daily backup schedule. The notify
                    // text below is split on ";" and trimmed into two addresses.
                    f.chkCloudBackup.Checked = true;
                    f.txtNotify.Text = "a@example.com; b@example.com";
                    f.btnOK.PerformClick();
                }));

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(new[] { "Myco", "No" }, new[] { before[0], before[3] });
            Assert.Equal(new[] { "My Company", "Yes" }, new[] { after[0], after[3] });
            Assert.True(edited.useCloudBackup);
            Assert.Equal(TimeSpan.FromDays(1), Assert.Single(edited.ScheduledBackups).Interval);
            Assert.Equal(new[] { "a@example.com", "b@example.com" }, edited.ToNotificationAddresses);
            Assert.False(_storage.TryGetValue("TestAppAdapter", "Config", out Config _));
        }

        [Fact]
        public void Disconnect_asks_first_and_the_saved_company_then_has_no_source()
        {
            int afterNo = -1, afterYes = -1;
            string question = null;
            Show(script => script
                .On<DataSourceForm>(f => f.btnOK.PerformClick())
                .On<ConfigureForm>(f =>
                {
                    // Saved once first, so the source is in the loaded list as well as the rows.
                    Field<Button>(f, "btnSave").PerformClick();
                    // The first Disconnect is answered No and keeps the row; the second is
                    // answered Yes and removes it. The two message-box steps are consumed in that
                    // order.
                    Field<Button>(f, "btnDisconnect").PerformClick();
                    afterNo = Field<ListView>(f, "lstDataSources").Items.Count;
                    Field<Button>(f, "btnDisconnect").PerformClick();
                    afterYes = Field<ListView>(f, "lstDataSources").Items.Count;
                    // Saving after the disconnect stores a config whose source list is empty.
                    Field<Button>(f, "btnSave").PerformClick();
                })
                .OnMessageBox("Office 365 Integration", DialogResult.No, text => question = text)
                .OnMessageBox("Office 365 Integration", DialogResult.Yes));

            Assert.StartsWith("Are you sure you want to disconnect", question);
            Assert.Equal(1, afterNo);
            Assert.Equal(0, afterYes);
            Assert.True(_storage.TryGetValue("TestAppAdapter", "Config", out Config saved));
            Assert.Empty(saved.DataSources);
        }

        [Fact]
        public void List_backups_shows_the_backups_in_the_cloud_store()
        {
            string[][] rows = null;
            Show(script => script
                .On<DataSourceForm>(f => { f.chkCloudBackup.Checked = true; f.btnOK.PerformClick(); })
                .On<ConfigureForm>(f =>
                {
                    string id = ((DataSource)Field<ListView>(f, "lstDataSources").Items[0].Tag).Identifier;
                    // The listing reads Backups, then the source id, then one folder per backup,
                    // inside the store folder set in the constructor.
                    string backup = Path.Combine(_folder, "store", "Backups", id, "20260101120000");
                    Directory.CreateDirectory(backup);
                    File.WriteAllText(Path.Combine(backup, "my_co.zip"), "zip");
                    Field<Button>(f, "btnListBackups").PerformClick();
                    f.Close();
                })
                .On<BackupListForm>(f =>
                {
                    // The text of every column of every listed backup.
                    rows = f.lstBackups.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
                    f.Close();
                }));

            string[] row = Assert.Single(rows);
            Assert.Equal("20260101120000", row[0]);
            // Column 0 is the backup folder name and column 2 is the file inside it.
            Assert.Equal("my_co.zip", row[2]);
        }

        [Fact]
        public void List_backups_of_a_source_without_cloud_backup_says_so()
        {
            string message = null;
            Show(script => script
                .On<DataSourceForm>(f => f.btnOK.PerformClick())
                .On<ConfigureForm>(f => { Field<Button>(f, "btnListBackups").PerformClick(); f.Close(); })
                .OnMessageBox("Error", DialogResult.OK, text => message = text));

            // Without cloud backup ticked, the listing shows an error box instead of a list.
            Assert.Equal("Dataset not configured for backup.", message);
        }

        [Fact]
        public void Upload_files_queues_each_chosen_file_where_its_dialog_says()
        {
            // Both files are chosen in one open-file dialog, and each then gets its own
            // FileUploadItemForm.
            string first = Path.Combine(_folder, "invoice1.pdf"), second = Path.Combine(_folder, "invoice2.pdf");
            File.WriteAllText(first, "1");
            File.WriteAllText(second, "2");
            string id = null;
            Show(script => script
                .On<DataSourceForm>(f => f.btnOK.PerformClick())
                .On<ConfigureForm>(f =>
                {
                    id = ((DataSource)Field<ListView>(f, "lstDataSources").Items[0].Tag).Identifier;
                    Field<Button>(f, "btnUploadFiles").PerformClick();
                    f.Close();
                })
                .OnOpenFileDialog(first, second)
                .On<FileUploadItemForm>(f => { f.cboLinkType.Text = "Customer"; f.txtLinkId.Text = "C001"; f.cboType.Text = "Invoice"; f.btnOK.PerformClick(); })
                .On<FileUploadItemForm>(f => { f.txtLinkId.Text = "C002"; f.cboConflictMode.SelectedItem = "Skip"; f.btnOK.PerformClick(); }));

            var queued = new LocalFileQueue(_adapter.Id, _storage).GetItems(id);
            // StorePath is link type, link id and document type joined by "/". The second item
            // shows the defaults "Company" and "Document", because its dialog does not inherit the
            // first one's choices.
            Assert.Equal(new[] { "Customer/C001/Invoice", "Company/C002/Document" }, queued.Select(q => q.StorePath));
            Assert.Equal(new[] { "invoice1.pdf", "invoice2.pdf" }, queued.Select(q => q.StoreFilename));
            Assert.Equal(new[] { first, second }, queued.Select(q => q.LocalPath));
            // "Replace" is the default conflict mode, while "Skip" was chosen for the second file.
            Assert.Equal(new[] { "Replace", "Skip" }, queued.Select(q => q.ConflictMode));
            // Each queued file gets its own id.
            Assert.Equal(2, queued.Select(q => q.Id).Distinct().Count());
        }

        [Fact]
        public void Upload_files_queues_nothing_when_one_file_dialog_is_cancelled()
        {
            string first = Path.Combine(_folder, "a.pdf"), second = Path.Combine(_folder, "b.pdf");
            File.WriteAllText(first, "1");
            File.WriteAllText(second, "2");
            string id = null;
            Show(script => script
                .On<DataSourceForm>(f => f.btnOK.PerformClick())
                .On<ConfigureForm>(f =>
                {
                    id = ((DataSource)Field<ListView>(f, "lstDataSources").Items[0].Tag).Identifier;
                    Field<Button>(f, "btnUploadFiles").PerformClick();
                    f.Close();
                })
                .OnOpenFileDialog(first, second)
                .On<FileUploadItemForm>(f => { f.txtLinkId.Text = "C001"; f.btnOK.PerformClick(); })
                .On<FileUploadItemForm>(f => f.btnCancel.PerformClick()));

            // Cancelling the second dialog discards the first file as well, so nothing is queued.
            Assert.Empty(new LocalFileQueue(_adapter.Id, _storage).GetItems(id));
        }

        [Fact]
        public void Rows_show_the_state_of_their_sync_task_and_running_while_its_mutex_is_held()
        {
            string[] idle = null, running = null;
            // A fixed local time, so the row's text can be compared with the same time formatted
            // as "g".
            DateTime lastRun = new DateTime(2026, 3, 4, 5, 6, 0);
            Show(script => script
                .On<DataSourceForm>(f => f.btnOK.PerformClick())
                .On<ConfigureForm>(f =>
                {
                    string id = ((DataSource)Field<ListView>(f, "lstDataSources").Items[0].Tag).Identifier;
                    // A data-sync task is registered for the source with the engine's scheduler,
                    // so the form can find the task and its stored state.
                    var task = new PersistentScheduledTask(_adapter.Id, StandardJobNames.GetDataSyncJobName(id), AdapterJobType.DataSync, id,
                        new PlatformTaskSchedule { Interval = TimeSpan.FromHours(1) });
                    ((PersistentTaskScheduler)_engine.GetService<IPersistentTaskScheduler>()).Register(_adapter.Id, new[] { task });
                    var status = new JobStatus { TaskId = task.Id, ProviderId = _adapter.Id, Name = task.Name, DatasetIdentifier = id };
                    status.JobState.LastRun = lastRun;
                    status.JobState.LastRunSucceeded = false;
                    _storage.SetTaskState(status);
                    // The form refreshes on a timer, so the test waits until column 4 is filled.
                    idle = WaitForRow(f, r => r[4] != "");

                    status.JobState.CurrentPhase = "Uploading";
                    _storage.SetTaskState(status);
                    // While the task mutex is held, the row shows running with the current phase.
                    // Disposing the handle releases the mutex.
                    using (PersistentTaskMutex.TryAcquire(_storage, task.Id))
                        running = WaitForRow(f, r => r[4].StartsWith("Running"));
                    f.Close();
                }));

            // Columns 4 to 6 hold the schedule state, the last run and its outcome.
            Assert.Equal(new[] { "Enabled", lastRun.ToString("g"), "Failed" }, idle.Skip(4));
            Assert.Equal("Running - Uploading", running[4]);
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, and the script's handlers run inside that
        /// modal loop. Verify runs before the script is disposed, so an unplayed step fails the
        /// test.
        /// </summary>
        private DialogResult Show(Action<DialogScript> steps)
        {
            DialogResult result = DialogResult.None;
            ConfigureForm shown = null;
            OnUiThread(() =>
            {
                using (var script = new DialogScript())
                {
                    steps(script);
                    // The form takes the company path and the sync adapter name, like the two
                    // adapter arguments given on a command line.
                    shown = new ConfigureForm(_adapter, new[] { _company, OneDrive });
                    result = shown.ShowDialog();
                    script.Verify();
                }
            });

            return result;
        }

        /// <summary>
        /// The text of every column in one row of the source list.
        /// </summary>
        private static string[] Row(ConfigureForm form, int index)
        {
            return Field<ListView>(form, "lstDataSources").Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>Lets the window's refresh timer run until the first row is as wanted.</summary>
        private static string[] WaitForRow(ConfigureForm form, Func<string[], bool> done)
        {
            // Tries up to 100 times at 50 ms apart, about five seconds in all, pumping messages so
            // the timer can fire. It returns the last row even if the condition never held, so the
            // caller's assertion shows what was there.
            for (int i = 0; i < 100 && !done(Row(form, 0)); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return Row(form, 0);
        }
    }
}
