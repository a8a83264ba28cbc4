/*
 * Runs the TorlaLin engine three ways. The first test starts it as a separate process that
 * configures the test adapter. The second reaches its non-public AdapterManager.ScheduleTasks
 * through reflection. The third calls its non-public Program.SetupLogging and RealMain to show the
 * log viewer. Each test gets its own temporary folder and database path, and the assembly is
 * loaded once by name from the test folder. The process test finds the message box by its window
 * title with an external tool and sends it Enter, so it depends on a windowing session where that
 * tool works.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.UI;
using Xunit;
using static TalvaLio.TestAdapter.Configuration.Tests.DialogScript;

namespace TalvaLio.TestAdapter.Configuration.Tests
{
    /// <summary>TorlaLin's /appAdapter, task scheduling and SHOWLOG, from its engine folder (this test folder).</summary>
    public class TorlaLinTests : IDisposable
    {
        /// <summary>
        /// Loaded by name, so it resolves from the test output folder; its Location is the path
        /// handed to the runtime.
        /// </summary>
        private static readonly Assembly TorlaLin = Assembly.Load("TorlaLin");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "Configuration.Tests." + Guid.NewGuid().ToString("N"));
        private readonly string _database;

        public TorlaLinTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "my_co"));
            _database = Path.Combine(_folder, "engine.sqlite");
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void Configuring_the_test_adapter_says_not_registered_and_exits_1()
        {
            // The arguments are: no shadow copy, the adapter id, two adapter arguments (company
            // folder and sync adapter), and the database path. Paths are quoted so spaces survive.
            var start = new ProcessStartInfo("mono", string.Join(" ", new[]
            {
                Quote(TorlaLin.Location), "/suppressShadowCopy:true", "/appAdapter:TalvaLio.TestAppAdapter",
                Quote("/appAdapterArgs:" + Path.Combine(_folder, "my_co")), "/appAdapterArgs:TalvaLio.OneDrive", Quote("/databasePath:" + _database)
            })) { UseShellExecute = false };
            using (Process torlaLin = Process.Start(start))
            {
                try
                {
                    // The user sees the message box and presses Enter.
                    string window = null;
                    // Polls up to 300 times at 100 ms, about 30 seconds, and stops early if the
                    // process exits.
                    for (int i = 0; i < 300 && string.IsNullOrEmpty(window) && !torlaLin.HasExited; i++)
                    {
                        // Takes the first window id from the search output; the output is empty
                        // while no window matches.
                        window = Run("xdotool", "search --name \"^Not registered$\"").Split('\n')[0].Trim();
                        if (string.IsNullOrEmpty(window))
                            System.Threading.Thread.Sleep(100);
                    }
                    Assert.False(string.IsNullOrEmpty(window), "No \"Not registered\" message box.");
                    Run("xdotool", "key --window " + window + " Return");
                    Assert.True(torlaLin.WaitForExit(30000));
                    Assert.Equal(1, torlaLin.ExitCode);
                }
                finally
                {
                    // If an assertion failed while the process was still running, the process is
                    // killed here.
                    if (!torlaLin.HasExited)
                        torlaLin.Kill();
                }
            }
            // Nothing was configured, so nothing was stored.
            Assert.False(SQLiteStorage.GetNewInstance(_database).TryGetValue("TestAppAdapter", "Config", out Config _));
        }

        [Fact]
        public void Schedule_tasks_stores_the_adapter_tasks_and_a_second_run_does_not_duplicate_them()
        {
            SQLiteStorage storage = SQLiteStorage.GetNewInstance(_database);
            var adapter = new TaskAdapter();
            // AdapterManager is created through its non-public constructor from parsed arguments
            // and the storage, and disposed after the two calls.
            using (var manager = (IDisposable)Activator.CreateInstance(TorlaLin.GetType("TorlaLin.AdapterManager"), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { new EngineCommandLineArgs(new[] { "/databasePath:" + _database }), storage }, null))
            {
                MethodInfo schedule = manager.GetType().GetMethod("ScheduleTasks", BindingFlags.Instance | BindingFlags.NonPublic);
                schedule.Invoke(manager, new object[] { adapter });
                // A second run with the same adapter must not add the tasks again.
                schedule.Invoke(manager, new object[] { adapter });
            }

            var scheduler = new PersistentTaskScheduler(storage);
            List<IPersistentScheduledTask> stored = scheduler.Get(adapter.Id).OrderBy(t => t.Name).ToList();
            // Exactly these two names after sorting, so neither task was stored twice.
            Assert.Equal(new[] { "Backup:ds1", "DataSync:ds1" }, stored.Select(t => t.Name));
            // The stored ids match the ids the adapter gives for its own tasks.
            Assert.Equal(adapter.GetPersistentScheduledTasks().Select(t => t.Id).OrderBy(i => i), stored.Select(t => t.Id).OrderBy(i => i));
            // The stored schedule keeps the adapter's two-hour interval.
            Assert.Equal(TimeSpan.FromHours(2), scheduler.Get(adapter.Id, "DataSync:ds1").Schedule.Interval);
        }

        [Fact]
        public void Showlog_shows_what_an_earlier_command_logged()
        {
            SQLiteStorage storage = SQLiteStorage.GetNewInstance(_database);
            // The earlier command logs as TorlaLin sets it up; its job fails.
            TorlaLin.GetType("TorlaLin.Program").GetMethod("SetupLogging", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new EngineCommandLineArgs(new string[0]), storage });
            var dataset = new DatasetReference { Identifier = "ds1" };
            try
            {
                // RunRecorded logs the job's start and its failure, then rethrows the job's
                // exception.
                Assert.Throws<InvalidOperationException>(() => EngineLauncher.RunRecorded(storage, "TalvaLio.TestAppAdapter", AdapterJobType.DataSync, dataset,
                    () => throw new InvalidOperationException("The company files are locked.")));
            }
            finally
            {
                // SetupLogging adds LogTraceListeners to the process-wide Trace listeners.
                // Removing them stops them from recording anything logged after this point in the
                // run.
                foreach (var listener in System.Diagnostics.Trace.Listeners.OfType<LogTraceListener>().ToList())
                    System.Diagnostics.Trace.Listeners.Remove(listener);
            }

            IList<LogEntry> shown = null;
            int exitCode = -1;
            OnUiThread(() =>
            {
                // The log viewer step captures the entries it shows and closes the viewer so
                // RealMain can return.
                using (var script = new DialogScript().On<LogViewerForm>(f => { shown = f.Entries; f.Close(); }))
                {
                    exitCode = (int)TorlaLin.GetType("TorlaLin.Program").GetMethod("RealMain", BindingFlags.Static | BindingFlags.NonPublic)
                        .Invoke(null, new object[] { new[] { "/databasePath:" + _database, "/logs:nodb", "/engineCommandArgs:SHOWLOG" } });
                    script.Verify();
                }
            });

            Assert.Equal(0, exitCode);
            // Start messages take the form job name, "of", adapter id, "started.".
            Assert.Contains(shown, e => e.Message == "DataSync:ds1 of TalvaLio.TestAppAdapter started.");
            Assert.Contains(shown, e => e.Level == "Error" && e.Message.StartsWith("DataSync:ds1 of TalvaLio.TestAppAdapter failed: System.InvalidOperationException: The company files are locked."));
        }

        /// <summary>
        /// Wraps the argument in double quotes without escaping anything inside it.
        /// </summary>
        private static string Quote(string arg) => "\"" + arg + "\"";

        /// <summary>
        /// Reads all standard output before waiting, so the child cannot block on a full pipe.
        /// </summary>
        private static string Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>An adapter that provides a data-sync and a backup task of one dataset.</summary>
        private class TaskAdapter : AppAdapter
        {
            protected override string OnGetId() => "Tests.TaskAdapter";
            protected override string OnGetName() => "Task adapter";
            protected override string OnGetDescription() => "Provides two tasks.";

            /// <summary>
            /// Two tasks for "ds1": data sync every two hours and backup every day. Their names
            /// match those the scheduling test expects.
            /// </summary>
            protected override IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
            {
                yield return new PersistentScheduledTask(Id, StandardJobNames.GetDataSyncJobName("ds1"), AdapterJobType.DataSync, "ds1", new PlatformTaskSchedule { Interval = TimeSpan.FromHours(2) });
                yield return new PersistentScheduledTask(Id, StandardJobNames.GetJobName(AdapterJobType.Backup, "ds1"), AdapterJobType.Backup, "ds1", new PlatformTaskSchedule { Interval = TimeSpan.FromDays(1) });
            }
        }
    }
}
