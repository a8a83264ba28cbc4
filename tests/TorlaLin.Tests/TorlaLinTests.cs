/*
 * Tests drive TorlaLin.exe as a child process under Mono, then check its exit code, its trimmed
 * standard output and what it did to a Site's OneDrive folder, job state and later syncs. Run
 * builds the process. Command wraps Run: it suppresses the shadow copy, passes the site's database
 * path and adds one /engineCommandArgs switch per word. SyncedCustomers syncs in-process and
 * returns the sorted customer codes that sync uploaded, which shows the executable's effect on
 * sync state. AssertError checks failures that the executable prints as a JSON object with Type
 * and Message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using TalvaLio.Engine;
using TalvaLio.Engine.Tests;
using TalvaLio.Model;
using Xunit;

namespace TorlaLin.Tests
{
    public class TorlaLinTests
    {
        /// <summary>
        /// Resolved from Site.EngineFolder, which Run also uses as the working directory.
        /// </summary>
        static readonly string Exe = Path.Combine(Site.EngineFolder, "TorlaLin.exe");

        /// <summary>Runs TorlaLin.exe under Mono in the engine folder, as GalviTia starts it.</summary>
        internal static (int ExitCode, string Output) Run(string arguments, string oneDrive = "", string dataHome = null)
        {
            // Only the executable path is quoted, so spaces in the engine folder survive; the
            // arguments are appended exactly as given.
            var start = new ProcessStartInfo("mono", $"\"{Exe}\" {arguments}")
            {
                WorkingDirectory = Site.EngineFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // Set on every run, even to an empty string, so a value inherited from the test
            // process is replaced.
            start.EnvironmentVariables["TALVALIO_ONEDRIVE_FOLDER"] = oneDrive;
            // Only overridden when given; the shadow-copy test uses it to choose where the copy is
            // written.
            if (dataHome != null)
                start.EnvironmentVariables["XDG_DATA_HOME"] = dataHome;
            using (var process = Process.Start(start))
            {
                // Standard error is drained and discarded in the background, so the child cannot
                // stall on a full error pipe while this thread reads standard output.
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                // ReadToEnd returns only once every writer has closed standard output, which
                // includes a shadow copy that shares it.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Trimmed so a trailing newline does not break comparisons with "" or "null".
                return (process.ExitCode, output.Trim());
            }
        }

        /// <summary>Runs an engine command (its words as repeated /engineCommandArgs switches) on the site's storage.</summary>
        static (int ExitCode, string Output) Command(Site site, params string[] words)
        {
            // Example: Command(site, "SYNCNOW", "A", "B") gives "/suppressShadowCopy:true
            // /databasePath:<path> /engineCommandArgs:SYNCNOW /engineCommandArgs:A
            // /engineCommandArgs:B". Words are not quoted, so a word containing a space would
            // split.
            return Run($"/suppressShadowCopy:true /databasePath:{site.DatabasePath} " + string.Join(" ", words.Select(w => "/engineCommandArgs:" + w)), site.OneDrive);
        }

        /// <summary>
        /// Sorted so assertions do not depend on the order of records in the JSON array.
        /// </summary>
        static string[] Codes(string jsonArray) => JArray.Parse(jsonArray).Select(o => (string)o["code"]).OrderBy(c => c).ToArray();

        /// <summary>
        /// Single throws unless exactly one query result is named "customer"; NewJsonArray holds
        /// only what this sync uploaded, so it is empty when nothing has changed.
        /// </summary>
        static string[] SyncedCustomers(Site site) => Codes(site.Sync().QueryResults.Single(r => r.Query.Name == "customer").NewJsonArray);

        [Fact]
        public void NoArgumentsExitsWithOne()
        {
            Assert.Equal(1, Run("").ExitCode);
        }

        [Fact]
        public void SyncNowFromTheStartFindsNoDatasetWhileRegistrationIsRefused()
        {
            using (var site = new Site())
            {
                // Expects exit 0 with no output, nothing written to OneDrive and no job recorded.
                Assert.Equal((0, ""), Command(site, "SYNCNOW", Site.AppId, Site.ConId));
                Assert.Empty(Directory.GetFileSystemEntries(site.OneDrive));
                Assert.Empty(EngineLauncher.GetState(Site.AppId).JobStatuses);
            }
        }

        [Fact]
        public void GetAppAdapterConfigPrintsNullJsonWhileRegistrationIsRefused()
        {
            using (var site = new Site())
                Assert.Equal((0, "null"), Command(site, "GETAPPADAPTERCONFIG", Site.AppId));
        }

        [Fact]
        public void ResetClearsTheSyncStateSoTheNextSyncUploadsEverythingAgain()
        {
            using (var site = new Site())
            {
                Assert.Equal(new[] { "C001", "C002" }, SyncedCustomers(site));
                // A second sync with no changes uploads nothing.
                Assert.Empty(SyncedCustomers(site));

                Assert.Equal((0, ""), Command(site, "RESET", Site.AppId, Site.ConId));
                // After RESET, both customers count as new again.
                Assert.Equal(new[] { "C001", "C002" }, SyncedCustomers(site));
            }
        }

        [Fact]
        public void HardResetAlsoDeletesTheUploadedFilesAndTheJobState()
        {
            using (var site = new Site())
            {
                SyncedCustomers(site);
                string customers = Path.Combine(site.OneDrive, "company1", "customer");
                Assert.NotEmpty(Directory.GetFiles(customers));

                // HARDRESET goes further than RESET: the uploaded files and the job statuses are
                // gone too.
                Assert.Equal((0, ""), Command(site, "HARDRESET", Site.AppId, Site.ConId));
                Assert.Empty(Directory.GetFiles(customers));
                Assert.Empty(EngineLauncher.GetState(Site.AppId).JobStatuses);
                Assert.Equal(new[] { "C001", "C002" }, SyncedCustomers(site));
            }
        }

        [Fact]
        public void StateExitsWithOneAfterAFailedRunAndZeroOnceARunSucceeds()
        {
            using (var site = new Site())
            {
                Assert.Equal(0, Command(site, "STATE", Site.AppId).ExitCode);
                // A store that is down makes the in-process sync throw and leaves a failed run
                // behind.
                Assert.Throws<IOException>(() => site.Sync(new VerbStore { Down = true }));
                Assert.Equal(1, Command(site, "STATE", Site.AppId).ExitCode);
                // A job with no result yet (a first backup running) does not hide the failed one.
                site.Storage.SetTaskState(new JobStatus { TaskId = Guid.NewGuid(), ProviderId = Site.AppId, Name = "Backup:company1", DatasetIdentifier = "company1", JobState = { CurrentPhase = "Running" } });
                Assert.Equal(1, Command(site, "STATE", Site.AppId).ExitCode);
                // A successful sync brings STATE back to exit 0.
                site.Sync();
                Assert.Equal(0, Command(site, "STATE", Site.AppId).ExitCode);
            }
        }

        [Fact]
        public void DownloadCopiesTheFileAtAFourPartStorePath()
        {
            using (var site = new Site())
            {
                Directory.CreateDirectory(Path.Combine(site.OneDrive, "customer", "C001", "receipt"));
                File.WriteAllText(Path.Combine(site.OneDrive, "customer", "C001", "receipt", "r1.txt"), "paid");
                string dest = Path.Combine(site.Folder, "r1.txt");
                // The destination already exists, so the check shows that DOWNLOAD overwrites it.
                File.WriteAllText(dest, "old");

                Assert.Equal((0, ""), Command(site, "DOWNLOAD", Site.AppId, Site.ConId, "customer/C001/receipt/r1.txt", dest));
                Assert.Equal("paid", File.ReadAllText(dest));

                File.Delete(dest);
                // A three-part path still exits 0 but writes nothing.
                Assert.Equal((0, ""), Command(site, "DOWNLOAD", Site.AppId, Site.ConId, "C001/receipt/r1.txt", dest));
                Assert.False(File.Exists(dest));

                // A missing source is reported as JSON; the message is not checked.
                AssertError(Command(site, "DOWNLOAD", Site.AppId, Site.ConId, "customer/C001/receipt/missing.txt", dest), "System.IO.FileNotFoundException", null);
            }
        }

        static void AssertError((int ExitCode, string Output) result, string type, string message)
        {
            Assert.Equal(1, result.ExitCode);
            // The output must parse as a single JSON object; a null message skips the Message
            // check.
            JObject error = JObject.Parse(result.Output);
            Assert.Equal(type, (string)error["Type"]);
            if (message != null)
                Assert.Equal(message, (string)error["Message"]);
        }

        [Fact]
        public void AnUnknownAdapterIsPrintedAsEngineErrorJsonWithExitCodeOneByEveryCommand()
        {
            using (var site = new Site())
            {
                // Both adapter names are checked for SYNCNOW, RESET and DOWNLOAD.
                AssertError(Command(site, "SYNCNOW", "Nope", Site.ConId), "System.ArgumentException", "There is no app adapter 'Nope'.");
                AssertError(Command(site, "SYNCNOW", Site.AppId, "Nope"), "System.ArgumentException", "There is no connectivity adapter 'Nope'.");
                AssertError(Command(site, "RESET", Site.AppId, "Nope"), "System.ArgumentException", "There is no connectivity adapter 'Nope'.");
                AssertError(Command(site, "DOWNLOAD", "Nope", Site.ConId, "customer/C001/receipt/r1.txt", site.Folder + "/r1.txt"), "System.ArgumentException", "There is no app adapter 'Nope'.");
                AssertError(Command(site, "DOWNLOAD", Site.AppId, "Nope", "customer/C001/receipt/r1.txt", site.Folder + "/r1.txt"), "System.ArgumentException", "There is no connectivity adapter 'Nope'.");
                // The /appAdapter switch is checked against the same adapter list as the commands.
                AssertError(Run("/suppressShadowCopy:true /databasePath:" + site.DatabasePath + " /appAdapter:Nope", site.OneDrive), "System.ArgumentException", "There is no app adapter 'Nope'.");
            }
        }

        [Fact]
        public void CommandSwitchesAreReadInAnyCaseInTheirOrderAndACommandOfTheWrongLengthDoesNothing()
        {
            using (var site = new Site())
            {
                string db = "/suppressShadowCopy:true /databasePath:" + site.DatabasePath;
                // Switch names and command words match in any case; the command word must come
                // first.
                Assert.Equal((0, "null"), Run(db + " /ENGINECOMMANDARGS:getConAdapterConfig /EngineCommandArgs:" + Site.ConId, site.OneDrive));
                // With the words reversed, no command is recognised, so the run exits 0 with no
                // output.
                Assert.Equal((0, ""), Run(db + " /engineCommandArgs:" + Site.ConId + " /engineCommandArgs:GETCONADAPTERCONFIG", site.OneDrive));
                // SYNCNOW with one word instead of two does nothing, so the unknown adapter is
                // never looked up.
                Assert.Equal((0, ""), Command(site, "SYNCNOW", "Nope"));
                Assert.Equal((0, ""), Command(site, "GETAPPADAPTERCONFIG", Site.AppId, "extra"));
            }
        }

        // The test app adapter's configuration (011, beside it) opens a window, so the switch is run
        // here with the connectivity adapter, which has no configuration provider.
        [Fact]
        public void AnAdapterSwitchFailsWhenNoConfigurationProviderConfiguresTheAdapter()
        {
            using (var site = new Site())
            {
                string db = "/suppressShadowCopy:true /databasePath:" + site.DatabasePath;
                // The lowercased ID gets past the name check: the result is exit 1 with no output,
                // not the ArgumentException JSON.
                Assert.Equal((1, ""), Run(db + " /appAdapter:" + Site.ConId.ToLower(), site.OneDrive));
            }
        }

        [Fact]
        public void WithoutSuppressionTheShadowCopyRunsTheCommandAndTheStarterReturnsAtOnce()
        {
            using (var site = new Site())
            {
                // The copy writes to the same output, which is read to its end.
                var result = Run($"/databasePath:{site.DatabasePath} /engineCommandArgs:SYNCNOW /engineCommandArgs:Nope /engineCommandArgs:{Site.ConId}", site.OneDrive, site.Folder);
                // The starter exits 0 even though the command failed; the error JSON comes from
                // the copy, which writes to the same output.
                Assert.Equal(0, result.ExitCode);
                Assert.Equal("There is no app adapter 'Nope'.", (string)JObject.Parse(result.Output)["Message"]);
                // The copy is placed under the folder given as XDG_DATA_HOME.
                Assert.True(File.Exists(Path.Combine(site.Folder, "Sage", "ShadowCopies", "TalvaLio", "bin", "TorlaLin.ShadowCopy.exe")));
            }
        }
    }
}
