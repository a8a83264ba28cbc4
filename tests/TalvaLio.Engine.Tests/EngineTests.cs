/*
 * Runs the engine end to end over a Site: it finds the adapters, syncs data with delta state that
 * carries over an engine restart, and applies downloaded verbs. It also drains the file upload
 * queue, backs up the company, records a failed run under the job mutex, schedules tasks and
 * writes trace output to the log. Each test builds its own Site in a using block, so the company
 * folder, OneDrive folder, storage file and engine are new for that test and removed at its end.
 * Several assertions read back through EngineLauncher's static calls, keyed by app id and company
 * code. They depend on the job state that Site.Sync records in storage, not on the job object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.TestAdapter;
using Xunit;

namespace TalvaLio.Engine.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Parses a JSON array of objects and returns their code values sorted, so assertions don't
        /// depend on the order the adapter wrote the objects in; for example
        /// [{"code":"C002"},{"code":"C001"}] gives C001, C002.
        /// </summary>
        private static string[] Codes(string jsonArray) => JArray.Parse(jsonArray).Select(o => (string)o["code"]).OrderBy(c => c).ToArray();

        [Fact]
        public void EngineFindsAndInitialisesTheAdaptersOfTheEngineFolder()
        {
            using (var site = new Site())
            {
                // The test app adapter is expected to be the only app adapter found in the engine
                // folder.
                Assert.Equal(new[] { Site.AppId }, site.Engine.GetInitializedAppAdapters().Select(a => a.Id));
                // Sorted ordinally so the result doesn't depend on discovery order: in
                // "TalvaLio.OneDrive" against "TalvaLio.Sdi", the upper-case O comes before S.
                Assert.Equal(new[] { Site.ConId, "TalvaLio.Sdi" }, site.Engine.GetInitializedConnectivityAdapters().Select(a => a.Id).OrderBy(id => id, StringComparer.Ordinal));
                // A lower-case id returns the same instance as Con, so connectivity ids match
                // without regard to case; an unknown id gives null rather than throwing.
                Assert.Same(site.Con, site.Engine.GetInitializedConnectivityAdapter("talvalio.onedrive"));
                // The app adapter's object store is the very storage instance the engine was built
                // over.
                Assert.Same(site.Storage, site.App.GetService<IObjectStore>());
                Assert.Null(site.Engine.GetInitializedConnectivityAdapter("Nope"));
            }
        }

        [Fact]
        public void SyncPutsTheCompanyInTheOneDriveFolderAndASecondSyncOnlyWhatChanged()
        {
            using (var site = new Site())
            {
                // There is no delta state before the first sync, so both customers land in the one
                // customer file it writes.
                DataSyncJob first = site.Sync();
                Assert.Equal(22, first.QueryResults.Count);
                string customers = Path.Combine(site.OneDrive, "company1", "customer");
                // Single() asserts that exactly one file was written for the customer query; its
                // text is kept so the second sync's file can be told apart from it.
                string uploaded = File.ReadAllText(Directory.GetFiles(customers).Single());
                Assert.Equal(new[] { "C001", "C002" }, Codes(uploaded));
                Assert.Equal(new[] { "S001" }, Codes(File.ReadAllText(Directory.GetFiles(Path.Combine(site.OneDrive, "company1", "supplier")).Single())));

                // Between the two syncs only C001 changes, and only in its description.
                site.RenameCustomer("C001", "Acme Ltd");
                // The delta state is kept in the storage file, so a new engine carries on from it.
                site.Stop();
                site.Start();
                DataSyncJob second = site.Sync();
                DataQueryResult customer = second.QueryResults.Single(r => r.Query.Name == "customer");
                // On the second sync the renamed C001 comes back as an existing object, not a new
                // one, and the supplier query, untouched, yields nothing.
                Assert.Empty(JArray.Parse(customer.NewJsonArray));
                Assert.Equal(new[] { "C001" }, Codes(customer.ExistingJsonArray));
                Assert.Equal(0, second.QueryResults.Single(r => r.Query.Name == "supplier").Count);
                // The customer folder now holds two files; the one that differs from the first
                // upload is the second sync's, and it holds only the renamed customer.
                string changed = Directory.GetFiles(customers).Select(File.ReadAllText).Single(t => t != uploaded);
                Assert.Contains("Acme Ltd", changed);
                Assert.DoesNotContain("C002", changed);

                // The recorded job is named from the job type and company code, here
                // DataSync:company1, and its state survived the engine restart.
                JobStatus state = EngineLauncher.GetState(Site.AppId).JobStatuses.Single();
                Assert.Equal("DataSync:company1", state.Name);
                Assert.True(state.JobState.LastRunSucceeded);
            }
        }

        [Fact]
        public void SyncAppliesTheDownloadedVerbsAndUploadsTheirResults()
        {
            using (var site = new Site())
            {
                // Two verbs go down: a patch of C001 that should succeed and a verb name the app
                // is expected to reject.
                Guid patch = Guid.NewGuid(), unknown = Guid.NewGuid();
                var store = new VerbStore
                {
                    Verbs = new JArray(
                        JObject.FromObject(new VerbEnvelope { Uuid = patch, Verb = "patchcustomer", PayloadJson = JObject.FromObject(new { id = "C001", description = "Acme Ltd" }), UserId = "u" }),
                        JObject.FromObject(new VerbEnvelope { Uuid = unknown, Verb = "nosuchverb", PayloadJson = new JObject(), UserId = "u" })).ToString()
                };
                // VerbStore is built in the test rather than found in the engine folder, so it is
                // initialised with the engine before Sync uses it.
                store.Initialise(site.Engine);
                site.Sync(store);

                Assert.Equal("Acme Ltd", site.CustomerDescription("C001"));
                // Verb results and query results both arrive through UploadResults, so they are
                // told apart by interface and each verb result is keyed by its verb id.
                var results = store.Uploaded.OfType<IVerbResult>().ToDictionary(r => r.VerbId, r => r.ToVerbResponse());
                Assert.Equal(VerbState.Success, results[patch].State);
                Assert.Equal(VerbState.Failed, results[unknown].State);
                // The rejected verb carries exactly one message, and that message names the verb.
                Assert.Contains("nosuchverb", results[unknown].Messages.Single().Message);
                // The query results went up too, before the verbs.
                Assert.Equal(22, store.Uploaded.OfType<IDataQueryResult>().Count());
            }
        }

        [Fact]
        public void QueuedFilesArePutInTheStoreByTheSyncByTheirConflictModeAndLeaveTheQueue()
        {
            using (var site = new Site())
            {
                // C001's receipt folder in the store gets four files holding "old"; renamed
                // (1).jpg is among them, so Rename has to move on to the next free number.
                string store = Path.Combine(site.OneDrive, "customer", "C001", "receipt");
                Directory.CreateDirectory(store);
                foreach (string name in new[] { "kept.jpg", "renamed.jpg", "renamed (1).jpg", "replaced.jpg" })
                    File.WriteAllText(Path.Combine(store, name), "old");
                string local = Path.Combine(site.Folder, "r1.jpg");
                File.WriteAllText(local, "receipt");
                // Every item uploads the same local file and uses its store file name as the item
                // name too; only the conflict mode differs between them.
                FileUploadItem Item(string name, string mode) => new FileUploadItem(name, "C001", "customer", "receipt", name, local, mode);
                // The items go into the company's local file queue, which the sync drains.
                EngineLauncher.SetFileItems(Site.AppId, "company1", new[] { Item("new.jpg", "Skip"), Item("kept.jpg", "Skip"), Item("renamed.jpg", "Rename"), Item("replaced.jpg", "Replace") }, null);

                DataSyncJob job = site.Sync();

                // Skip writes only when no file of that name is there: new.jpg is written and
                // kept.jpg keeps "old".
                Assert.Equal("receipt", File.ReadAllText(Path.Combine(store, "new.jpg")));
                Assert.Equal("old", File.ReadAllText(Path.Combine(store, "kept.jpg")));
                // Rename leaves renamed.jpg alone and, with renamed (1).jpg taken, writes renamed
                // (2).jpg; Replace overwrites replaced.jpg.
                Assert.Equal("old", File.ReadAllText(Path.Combine(store, "renamed.jpg")));
                Assert.Equal("receipt", File.ReadAllText(Path.Combine(store, "renamed (2).jpg")));
                Assert.Equal("receipt", File.ReadAllText(Path.Combine(store, "replaced.jpg")));
                // UploadedFiles lists the written items in queue order, without the skipped
                // kept.jpg; the renamed item still reports renamed.jpg, not the name it was
                // written as.
                Assert.Equal(new[] { "new.jpg", "renamed.jpg", "replaced.jpg" }, job.UploadedFiles.Select(f => f.StoreFilename));
                // A fresh LocalFileQueue for the same app reads an empty queue, so the sync
                // removed every item, the skipped one included.
                Assert.Empty(new LocalFileQueue(Site.AppId).GetItems("company1"));
            }
        }

        /// <summary>A backup service of the company: 012's backup, which deletes its file once uploaded.</summary>
        private class CompanyBackups : IBackupAppService, IBackupProcessor
        {
            /// <summary>
            /// The folder handed to each TestBackup this service creates.
            /// </summary>
            public string Folder;
            public string Id => "backups";
            public string Name => "";
            public string Description => "";
            public IAppAdapter AppAdapter => null;
            public IBackupProcessor GetBackupProcessor() => this;
            public IEnumerable<IDataset> GetDatasets() => throw new NotSupportedException();
            /// <summary>
            /// Every dataset's backup is routed to the OneDrive adapter.
            /// </summary>
            public string GetConnectivityAdapter(IDataset dataset) => Site.ConId;
            public List<string> ToNotificationAddresses(IDataset dataset) => null;
            public List<string> CcNotificationAddresses(IDataset dataset) => null;
            public IBackup CreateBackup(IDataset dataset) => new TestBackup(dataset, Folder, true);
        }

        [Fact]
        public async Task BackupPutsTheCompanyBackupInTheStoreWhereListBackupFindsIt()
        {
            using (var site = new Site())
            {
                // The backup job runs straight from the test, not through RunRecorded, with this
                // service, the OneDrive adapter and the site's company.
                var job = new BackupJob(new CompanyBackups { Folder = site.Folder }, site.Con, site.Dataset);
                await job.Run();

                // ListBackup reads back what the OneDrive adapter holds for company1; exactly one
                // backup with exactly one file is expected.
                BackupStatus backup = EngineLauncher.ListBackup(Site.AppId, Site.ConId, "company1").Single();
                string file = backup.Files.Single();
                Assert.EndsWith(".zip", file, StringComparison.OrdinalIgnoreCase);
                // The zip lies under Backups, the company code and the backup's name in the
                // OneDrive folder, and no file of that name is left in the temp folder.
                Assert.True(File.Exists(Path.Combine(site.OneDrive, "Backups", "company1", backup.Name, file)));
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), file)));
                // Asking a different connectivity adapter id for the same company finds no
                // backups.
                Assert.Empty(EngineLauncher.ListBackup(Site.AppId, "TalvaLio.GraphExcelAPI", "company1"));
            }
        }

        [Fact]
        public void AFailedRunIsKeptWithItsErrorAndTheJobCannotRunTwiceAtOnce()
        {
            using (var site = new Site())
            {
                // A VerbStore that is down throws an IOException from UploadResults, and that
                // exception comes out of Sync.
                var down = new VerbStore { Down = true };
                Assert.Throws<IOException>(() => site.Sync(down));
                // The failed run is still recorded, with the exception's message, no current phase
                // and its mutex no longer held.
                JobStatus failed = EngineLauncher.GetState(Site.AppId, "company1").JobStatuses.Single();
                Assert.False(failed.JobState.LastRunSucceeded);
                Assert.Equal("The store is down.", failed.JobState.Message);
                Assert.Null(failed.JobState.CurrentPhase);
                Assert.False(PersistentTaskMutex.IsLocked(failed.TaskId));

                // While the task's mutex is held from outside, a second acquire returns null and
                // Sync refuses to start; disposing the handle unlocks it again.
                using (PersistentTaskMutex.TryAcquire(site.Storage, failed.TaskId))
                {
                    Assert.True(PersistentTaskMutex.IsLocked(failed.TaskId));
                    Assert.Null(PersistentTaskMutex.TryAcquire(site.Storage, failed.TaskId));
                    var running = Assert.Throws<InvalidOperationException>(() => site.Sync());
                    Assert.Contains("already running", running.Message);
                }
                Assert.False(PersistentTaskMutex.IsLocked(failed.TaskId));
            }
        }

        [Fact]
        public void SchedulingRegistersTheProvidersTasksReplacingTheOldOnes()
        {
            using (var site = new Site())
            {
                // The first task runs daily; the second has no schedule, and the scheduler stores
                // it as Disabled.
                var daily = new PlatformTaskSchedule { Interval = TimeSpan.FromDays(1) };
                var first = new PersistentScheduledTask("p", "DataSync:a", AdapterJobType.DataSync, "a", daily);
                var second = new PersistentScheduledTask("p", "Backup:b", AdapterJobType.Backup, "b", null);
                var scheduler = site.Engine.GetService<IPersistentTaskScheduler>();
                using (var scheduling = new SchedulingEngine(site.Engine))
                {
                    // Registering the provider's tasks under provider id p stores both of them,
                    // each keeping its own id.
                    scheduling.ProcessScheduledTasksForProvider(new Provider(first, second), "p");
                    Assert.Equal(new[] { "Backup:b", "DataSync:a" }, scheduler.Get("p").Select(t => t.Name).OrderBy(n => n));
                    Assert.Equal(PersistentScheduledTaskStatus.Disabled, scheduler.Get("p", "Backup:b").Status);
                    Assert.Equal(first.Id, scheduler.Get("p", "DataSync:a").Id);

                    // A pass with only the first task removes Backup:b, so each pass replaces the
                    // provider's set instead of adding to it; a null provider clears the set.
                    scheduling.ProcessScheduledTasksForProvider(new Provider(first), "p");
                    Assert.Null(scheduler.Get("p", "Backup:b"));
                    scheduling.ProcessScheduledTasksForProvider(null, "p");
                    Assert.Empty(scheduler.Get("p"));
                }
                // No run state was recorded for the first task, since it never ran.
                Assert.Null(scheduler.GetState(first));
            }
        }

        private class Provider : IPersistentScheduledTaskProvider
        {
            private readonly IPersistentScheduledTask[] _tasks;
            /// <summary>
            /// Keeps the given array and hands the same array back on every call.
            /// </summary>
            public Provider(params IPersistentScheduledTask[] tasks) => _tasks = tasks;
            public IEnumerable<IPersistentScheduledTask> GetPersistentScheduledTasks() => _tasks;
        }

        [Fact]
        public void TraceGoesIntoTheStorageLog()
        {
            using (var site = new Site())
            {
                // The listener writes to the site's storage log with source "test"; it is removed
                // in finally because Trace.Listeners is process-wide and would otherwise outlive
                // the storage.
                var listener = new LogTraceListener(new DbLogWriter("test", site.Storage));
                LogManager.SetupLogging(listener);
                try
                {
                    Trace.TraceError("broken {0}", 7);
                    Trace.WriteLine("plain");
                }
                finally
                {
                    Trace.Listeners.Remove(listener);
                }
                var entries = site.Storage.GetLogEntries();
                // TraceError's arguments are formatted into "broken 7" and stored at Error level
                // with some source set, while WriteLine is stored at Information level with the
                // listener's source.
                Assert.Contains(entries, e => e.Level == "Error" && e.Message == "broken 7" && e.Source != null);
                Assert.Contains(entries, e => e.Level == "Information" && e.Message == "plain" && e.Source == "test");
            }
        }
    }
}
