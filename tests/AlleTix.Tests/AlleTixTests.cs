/*
 * Runs the installer-side executable under Mono inside a throwaway folder and checks what it
 * leaves behind. Those results are values copied from a seeded machine registry key into the
 * user's key, the data folder it chooses, and the one settings row in the VistaDB database in that
 * folder. Each test instance gets its own root holding a home folder, where Mono keeps the current
 * user's registry, and a machine registry that Run points the child process at through environment
 * variables. The constructor creates the home and Dispose deletes the whole root, and xUnit makes
 * a new instance for every test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using VistaDB.Provider;
using Xunit;

namespace AlleTix.Tests
{
    public class AlleTixTests : IDisposable
    {
        /// <summary>
        /// The executable is looked up beside the test assembly, so it has to be in the test output
        /// folder for Run to start it.
        /// </summary>
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlleTix.exe");
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every test instance gets a
        /// distinct root under the temp folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "alletix-" + Guid.NewGuid().ToString("N"));

        string Home { get { return Path.Combine(root, "home"); } }
        /// <summary>
        /// The folder the tests expect the executable to choose: it sits under the XDG_DATA_HOME
        /// that Run sets, and stored paths are compared with it as exact strings.
        /// </summary>
        string LocalDataFolder { get { return Path.Combine(Home, ".local", "share", "Sage CS"); } }

        public AlleTixTests()
        {
            Directory.CreateDirectory(Home);
        }

        public void Dispose()
        {
            // The delete is recursive, so the seeded registry files and the database go with the
            // root.
            Directory.Delete(root, true);
        }

        // Seeds a registry key as Mono keeps it: a values.xml in the key's lower-case folder.
        static void WriteKey(string keyFolder, IDictionary<string, string> values)
        {
            Directory.CreateDirectory(keyFolder);
            var xml = new XElement("values");
            // Every value is written with type "string", and the element's text is the value
            // itself.
            foreach (var value in values) xml.Add(new XElement("value", new XAttribute("name", value.Key), new XAttribute("type", "string"), value.Value));
            xml.Save(Path.Combine(keyFolder, "values.xml"));
        }

        void SeedMachineKey(IDictionary<string, string> values)
        {
            // The key's folders are lower case and sit under root/machine/LocalMachine, which is
            // where MONO_REGISTRY_PATH from Run makes the child look.
            WriteKey(Path.Combine(root, "machine", "LocalMachine", "software", "sage", "cs", "ess"), values);
        }

        string UserKeyFolder(string key)
        {
            // The current user's registry follows HOME, so it lands under the per-test Home that
            // Run passes on.
            return Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "sage", "cs", key);
        }

        Dictionary<string, string> UserKey(string key)
        {
            var values = new Dictionary<string, string>();
            string file = Path.Combine(UserKeyFolder(key), "values.xml");
            // A missing file yields an empty dictionary, so tests can check that a value is
            // absent; a repeated name keeps its last value.
            if (File.Exists(file))
                foreach (var value in XElement.Load(file).Elements("value")) values[(string)value.Attribute("name")] = value.Value;
            return values;
        }

        // Starts AlleTix.exe as the installer does, with the user's home and the machine registry.
        int Run(string arguments)
        {
            // The exe path is quoted so a temp path with spaces stays one argument, while the
            // arguments are passed on as given. UseShellExecute must be false for
            // EnvironmentVariables to apply.
            var start = new ProcessStartInfo("mono", $"\"{Exe}\" {arguments}") { UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = Home;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(Home, ".local", "share");
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine");
            using (var process = Process.Start(start))
            {
                // Blocks until the child exits; the tests expect exit code 0 from every run.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        Dictionary<string, object> Settings()
        {
            var row = new Dictionary<string, object>();
            using (var conn = new VistaDBConnection("Data Source=" + Path.Combine(LocalDataFolder, "SelmeVia.vdb5")))
            {
                conn.Open();
                var command = conn.CreateCommand();
                command.CommandText = "SELECT * FROM [tblSettings]";
                using (var reader = command.ExecuteReader())
                {
                    // Exactly one settings row is expected: the first Read must succeed and a
                    // second must find nothing.
                    Assert.True(reader.Read());
                    // The values keep the provider's own types, so the checks below compare boxed
                    // booleans and integers.
                    for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.GetValue(i);
                    Assert.False(reader.Read());
                }
            }
            return row;
        }

        [Fact]
        public void CopiesTheMachineValuesAndTurnsOnTheOptionsKeepingTheFilterOfAnEarlierRun()
        {
            SeedMachineKey(new Dictionary<string, string>
            {
                ["IntegComInstalled"] = @"SOFTWARE\Sage\Integ",
                ["BaseRegPath"] = @"SOFTWARE\Sage\Base",
                ["MeetingCalleridNumberLength"] = "10",
                ["ManualMinOutboundCallIntervalInSeconds"] = "30",
            });

            // The flag's value is quoted inside the argument, and the filter stored is "Partner"
            // without the quotes.
            Assert.Equal(0, Run("/SCSADVFLAGS=\"Partner\""));

            var user = UserKey("ess");
            Assert.Equal(@"SOFTWARE\Sage\Integ", user["IntegComInstalled"]);
            Assert.Equal(@"SOFTWARE\Sage\Base", user["BaseRegPath"]);
            Assert.Equal("10", user["MeetingCalleridNumberLength"]);
            Assert.Equal("30", user["ManualMinOutboundCallIntervalInSeconds"]);
            Assert.Equal(LocalDataFolder, user["ESSDataPath"]);
            Assert.Equal(LocalDataFolder, user["CloudAppsDataPath"]);
            Assert.True(Directory.Exists(LocalDataFolder));
            // The admin assistant path is built from HKEY_CURRENT_USER plus the IntegComInstalled
            // value copied above, so only its start is checked.
            Assert.StartsWith(@"HKEY_CURRENT_USER\SOFTWARE\Sage\Integ", UserKey("adminassistant")["AAConnectorRegPath"]);

            var settings = Settings();
            // All five options must be switched on after the first run.
            foreach (var option in new[] { "EnableApplications", "EnableApplicationsComm", "EnableFeedsUpdate", "EnableReminders", "EnableRss" })
                Assert.Equal(true, settings[option]);
            Assert.Equal("Partner", settings["RssRowFilter"]);
            Assert.Equal(60, settings["PollFeedsInterval"]);

            // A run without the flag leaves the filter of the first run.
            Assert.Equal(0, Run(""));
            // The second run with no arguments reopens the same database, and the filter from the
            // first run survives.
            Assert.Equal("Partner", Settings()["RssRowFilter"]);
        }

        [Fact]
        public void WithoutTheMachineKeyTheLocalFolderIsUsedAndNoMachineValueIsCopied()
        {
            // No machine key is seeded here, and the flag is passed unquoted.
            Assert.Equal(0, Run("/SCSADVFLAGS=Payroll"));

            var user = UserKey("ess");
            Assert.Equal(LocalDataFolder, user["CloudAppsDataPath"]);
            Assert.False(user.ContainsKey("IntegComInstalled"));
            // Without machine values, the adminassistant key folder is not created at all.
            Assert.False(Directory.Exists(UserKeyFolder("adminassistant")));
            Assert.Equal("Payroll", Settings()["RssRowFilter"]);
        }

        [Fact]
        public void DataPathIsTheUsersFolderThenTheMachineFolderUnlessUnderProgramFilesOrWindows()
        {
            // The machine's folder is taken while the user has none.
            string machineFolder = Path.Combine(root, "machinedata");
            // This folder is never created on disk, yet it is still taken while the user key has
            // no path.
            SeedMachineKey(new Dictionary<string, string> { ["CloudAppsDataPath"] = machineFolder });
            Assert.Equal(0, Run(""));
            Assert.Equal(machineFolder, UserKey("ess")["CloudAppsDataPath"]);

            // A user folder that exists is kept, whatever the machine says.
            string userFolder = Path.Combine(root, "userdata");
            Directory.CreateDirectory(userFolder);
            // This rewrites the user key's values.xml with this single value, replacing what the
            // previous run wrote there.
            WriteKey(UserKeyFolder("ess"), new Dictionary<string, string> { ["CloudAppsDataPath"] = userFolder });
            Assert.Equal(0, Run(""));
            Assert.Equal(userFolder, UserKey("ess")["CloudAppsDataPath"]);

            // A machine folder under Program Files is not a user's data folder: the local one is taken.
            Directory.Delete(userFolder);
            // A path under Program Files is rejected by its text alone, so the local folder is
            // chosen even under Mono.
            SeedMachineKey(new Dictionary<string, string> { ["CloudAppsDataPath"] = @"C:\Program Files\Sage CS\Data" });
            Assert.Equal(0, Run(""));
            Assert.Equal(LocalDataFolder, UserKey("ess")["CloudAppsDataPath"]);
        }
    }
}
