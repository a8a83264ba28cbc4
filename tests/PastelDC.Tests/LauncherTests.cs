/*
 * Runs the built PastelDC.exe under Mono the way a user starts it, against a local UpdateServer on
 * a free loopback port. The server serves an update package and an application notice out of each
 * test's own temp folder. Setup writes a DC.xml naming that server and seeds installed instances
 * into a registry folder. The static constructor clears that folder and hands it to this process,
 * and Start passes it to every launched process, so test and launcher share one registry. Tests
 * then check the exit code, the server's instances.xml, users.xml and downloads.log, and the files
 * fetched into Update, or drive windows through xdotool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Microsoft.Win32;
using UpdateService;
using Xunit;

namespace PastelDC.Tests
{
    // Runs PastelDC.exe under Mono (and Xvfb) as a user starts it, against the stand-in update
    // server in a temp folder. The installed instances live in Mono's registry emulation, kept in a
    // folder beside the tests through MONO_REGISTRY_PATH for this process and the launcher.
    public class LauncherTests : IDisposable
    {
        /// <summary>
        /// The test output folder, which holds PastelDC.exe and the DLLs that the default-mode test
        /// copies beside its own exe.
        /// </summary>
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Registry = Path.Combine(Bin, "registry");
        /// <summary>
        /// Setup appends the product number straight after this prefix. Each test uses a different
        /// number (15 to 20), so no two tests share instance keys in the common registry folder.
        /// </summary>
        const string Uninstall = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{02AAD481-AC63-4B3E-B35A-D111E9DB2B8";

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own server data and
        /// DC.xml folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "pasteldc-" + Guid.NewGuid().ToString("N"));
        readonly string serverData;
        readonly string serverUrl;
        readonly UpdateServer server;

        static LauncherTests()
        {
            // The registry folder sits beside the binaries and serves all tests, so it is wiped
            // once per run. Setting the variable before any key is created makes this process's
            // emulated registry live there.
            if (Directory.Exists(Registry)) Directory.Delete(Registry, true);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
        }

        public LauncherTests()
        {
            serverData = Path.Combine(folder, "server");
            // Files are served per product number: updates/15 holds the package and
            // applications/15 the notice. The user-mode test renames updates/15 to match its
            // product 16.
            Directory.CreateDirectory(Path.Combine(serverData, "updates", "15"));
            Directory.CreateDirectory(Path.Combine(serverData, "applications", "15"));
            File.WriteAllText(Path.Combine(serverData, "updates", "15", "setup.msi"), "setup 17.2");
            File.WriteAllText(Path.Combine(serverData, "applications", "15", "notice.txt"), "New tax tables");
            serverUrl = string.Format("http://127.0.0.1:{0}/", FreePort());
            server = new UpdateServer(serverUrl, serverData);
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        static int FreePort()
        {
            // Port 0 lets the system pick an unused port; the listener stops at once so the server
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // DC.xml naming the server and the product, and one installed instance of the product with a
        // package path, named by a product code the installer knows, and one without a package path.
        string Setup(string dcFolder, int product)
        {
            Directory.CreateDirectory(dcFolder);
            string dc = Path.Combine(dcFolder, "DC.xml");
            new XDocument(new XElement("DC", new XElement("ServerUrl", serverUrl),
                new XElement("Applications", new XElement("Application", new XAttribute("ID", product))))).Save(dc);
            // A fresh braced upper-case GUID serves as the product code. It goes into Company1's
            // UninstallString and names a second Uninstall key, whose DisplayName the launcher
            // reports as the instance's code.
            string code = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            // Mono writes a key's values out when the key is closed.
            Seed(Uninstall + product + @"\Company1", "PackagePath", "/data/Company1", "UninstallString", code, "DisplayVersion", "17.1");
            // Company2 has a version but no package path and no UninstallString. In default mode
            // it is left out of instances.xml; in user mode it takes PACKAGEPATH and is named by
            // DisplayVersion.
            Seed(Uninstall + product + @"\Company2", "DisplayVersion", "17.1");
            Seed(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + code, "DisplayName", "Pastel Partner 17");
            return dc;
        }

        static void Seed(string key, params string[] values)
        {
            // Values alternate name then value, two per loop step, all set on the one created key.
            using (RegistryKey created = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key))
                for (int i = 0; i < values.Length; i += 2) created.SetValue(values[i], values[i + 1]);
        }

        static Process Start(string exe, string arguments)
        {
            // The exe path is quoted so a temp path with spaces stays one argument; the rest is
            // passed as written.
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", exe, arguments)) { UseShellExecute = false };
            // The child sees the same registry folder. MONO_IOMAP=all has Mono map backslashes and
            // file-name case, so Windows-style paths the launcher builds still resolve.
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Registry;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        static int Run(string exe, string arguments)
        {
            using (Process process = Start(exe, arguments))
            {
                // A run that has not ended within a minute is killed, so a hung launcher cannot
                // stall the test run.
                if (!process.WaitForExit(60000)) process.Kill();
                return process.ExitCode;
            }
        }

        static bool Exited(Process launcher)
        {
            // Windowed modes get 20 seconds to close on their own; false means the launcher had to
            // be killed.
            if (launcher.WaitForExit(20000)) return true;
            launcher.Kill();
            return false;
        }

        static string XDoTool(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                // Only trimmed standard output is returned. For search it is one window id per
                // line, and with --sync search waits until a match exists.
                if (!process.WaitForExit(30000)) process.Kill();
                return process.StandardOutput.ReadToEnd().Trim();
            }
        }

        [Fact]
        public void DefaultModeReadsDcXmlNextToTheExeUpdatesEachInstanceRegistersTheUserAndProcessesTheDownloads()
        {
            // The launcher gets its own folder with its two DLLs, so the DC.xml beside this exe is
            // the one it finds.
            string app = Path.Combine(folder, "app");
            Setup(app, 15);
            foreach (string file in new[] { "PastelDC.exe", "DownloadComms.dll", "WindowsInstaller.dll" })
                File.Copy(Path.Combine(Bin, file), Path.Combine(app, file));
            // RegPath left empty in the exe's settings: DC.xml is looked up next to the exe.
            File.WriteAllText(Path.Combine(app, "PastelDC.exe.config"), @"<configuration><configSections>
<sectionGroup name=""applicationSettings"" type=""System.Configuration.ApplicationSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"">
<section name=""PastelDC.Properties.Settings"" type=""System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"" /></sectionGroup></configSections>
<applicationSettings><PastelDC.Properties.Settings><setting name=""RegPath"" serializeAs=""String""><value /></setting></PastelDC.Properties.Settings></applicationSettings></configuration>");
            // The server already knows the user, with downloads withheld.
            new XElement("users", new XElement("Users", new XElement("UserName", Environment.UserName), new XElement("ComputerName", Environment.MachineName),
                new XElement("DTCreated", "2020-01-01T00:00:00"), new XElement("CanDownload", "false"))).Save(Path.Combine(serverData, "users.xml"));

            // With no arguments the launcher runs its default mode, which must end with exit code
            // 0.
            Assert.Equal(0, Run(Path.Combine(app, "PastelDC.exe"), ""));

            // Single asserts that only Company1 was reported: Company2 has no package path, and no
            // PACKAGEPATH was given.
            XElement instance = XDocument.Load(Path.Combine(serverData, "instances.xml")).Root.Elements().Single();
            // Compared lower-cased, so only the spelling of the registry key name matters, not its
            // case.
            Assert.Equal("company1", ((string)instance.Attribute("customer")).ToLowerInvariant());
            Assert.Equal("Pastel Partner 17", (string)instance.Attribute("code"));
            Assert.Equal("/data/Company1", (string)instance.Attribute("access"));
            // The product 15 package from the server lands in an Update folder beside the exe and
            // DC.xml.
            Assert.Equal("setup 17.2", File.ReadAllText(Path.Combine(app, "Update", "setup.msi")));
            XElement user = XDocument.Load(Path.Combine(serverData, "users.xml")).Root.Elements().Single();
            Assert.Equal(Environment.UserName, (string)user.Element("UserName"));
            // The launcher asks for every right; the server keeps the ones it holds.
            Assert.Equal(new[] { "2020-01-01T00:00:00", "false" }, new[] { (string)user.Element("DTCreated"), (string)user.Element("CanDownload") });
            Assert.Equal("New tax tables", File.ReadAllText(Path.Combine(app, "Update", "notice.txt")));
            // downloads.log holds tab-separated fields; the tail checked here is product, package
            // path and file name.
            Assert.Contains("\t15\t/data/Company1\tnotice.txt", File.ReadAllText(Path.Combine(serverData, "downloads.log")));
        }

        [Fact]
        public void UserModeUpdatesTheInstancesFromDownloadPathAndStopsBeforeRegistration()
        {
            // DC.xml goes straight into the test folder, which DOWNLOADPATH then names; the
            // package moves to product 16 to match.
            Setup(folder, 16);
            Directory.Move(Path.Combine(serverData, "updates", "15"), Path.Combine(serverData, "updates", "16"));

            // The DOWNLOADPATH pair is quoted whole so a temp path with spaces stays one argument.
            Assert.Equal(0, Run(Path.Combine(Bin, "PastelDC.exe"), string.Format("USER \"DOWNLOADPATH={0}\" PACKAGEPATH=/data/Shared", folder)));

            Assert.Equal("setup 17.2", File.ReadAllText(Path.Combine(folder, "Update", "setup.msi")));
            // The registry's package path wins over PACKAGEPATH; Company2 has none and takes it, and
            // its product code (the ProductCode setting) is unknown, so DisplayVersion names it.
            string[] instances = XDocument.Load(Path.Combine(serverData, "instances.xml")).Root.Elements()
                .Select(i => (string)i.Attribute("access") + " " + (string)i.Attribute("code")).OrderBy(i => i).ToArray();
            // Sorted before comparing, so the order in which instances reach the server does not
            // matter.
            Assert.Equal(new[] { "/data/Company1 Pastel Partner 17", "/data/Shared 17.1" }, instances);
            // In USER mode no users.xml or downloads.log appears, so neither registration nor
            // application downloads took place.
            Assert.False(File.Exists(Path.Combine(serverData, "users.xml")));
            Assert.False(File.Exists(Path.Combine(serverData, "downloads.log")));
        }

        [Fact]
        public void MissingDcXmlExitsWithMinus102()
        {
            // BACKUPPATH names the file even when DOWNLOADPATH's folder holds a DC.xml.
            Setup(folder, 20);
            // Only the low byte of the exit code is compared, since a process status under Mono
            // keeps 8 bits; -102 reads back as 154.
            Assert.Equal(unchecked((byte)-102), Run(Path.Combine(Bin, "PastelDC.exe"), string.Format("DOWNLOADPATH={0} BACKUPPATH={1}", folder, Path.Combine(folder, "missing.xml"))) & 0xFF);
        }

        [Fact]
        public void AnUnreachableUpdateServerExitsWithMinus1()
        {
            string dc = Setup(folder, 17);
            // Disposing the server before the run leaves its address unreachable; the expected -1
            // reads back as 255.
            server.Dispose();
            Assert.Equal(unchecked((byte)-1), Run(Path.Combine(Bin, "PastelDC.exe"), string.Format("BACKUPPATH={0}", dc)) & 0xFF);
        }

        [Fact]
        public void ServerSettingsOpensTheSettingsWindowThatSavesTheServerAddress()
        {
            string dc = Setup(folder, 18);
            // Start rather than Run, because the window has to be driven while the launcher is
            // still running.
            using (Process launcher = Start(Path.Combine(Bin, "PastelDC.exe"), string.Format("SERVERSETTINGS BACKUPPATH={0} DOWNLOADPATH={1}", dc, folder)))
            {
                string window = XDoTool("search --sync --name \"Update Server Settings\"");
                Assert.NotEqual("", window);
                // search may print several ids; the first one is the window used.
                window = window.Split('\n')[0];
                // Typed through XTEST into the focused window (sent events would lose the shift).
                XDoTool("windowfocus --sync " + window);
                // Port 1 differs from the test server's address, so the saved ServerUrl shows that
                // the typed value was stored.
                XDoTool("type http://127.0.0.1:1/");
                XDoTool("key Return");
                Assert.True(Exited(launcher));
                Assert.Equal(0, launcher.ExitCode);
            }
            // The settings window writes to the DC.xml that BACKUPPATH names.
            Assert.Equal("http://127.0.0.1:1/", (string)XDocument.Load(dc).Root.Element("ServerUrl"));
        }

        [Fact]
        public void SplashShowsTheSplashWindowUntilItClosesItself()
        {
            string dc = Setup(folder, 19);
            using (Process launcher = Start(Path.Combine(Bin, "PastelDC.exe"), string.Format("SPLASH BACKUPPATH={0} DOWNLOADPATH={1}", dc, folder)))
            {
                // The splash must appear and then close with no input.
                Assert.NotEqual("", XDoTool("search --sync --name \"Download Communication\""));
                Assert.True(Exited(launcher));
                Assert.Equal(0, launcher.ExitCode);
            }
            // No users.xml means splash mode never registered the user.
            Assert.False(File.Exists(Path.Combine(serverData, "users.xml")));
        }
    }
}
