/*
 * Start GalviTia.exe under Mono as a child process in a fresh temporary folder with a TalvaLio
 * subfolder, capturing its standard output and exit code. Without a redirect file, the program
 * must exit with 1 and print nothing. With a redirect file that names the built TorlaLin folder,
 * the arguments must reach TorlaLin, and TorlaLin's exit code and output must come back. The
 * folder-name arguments show that a path holding spaces or quotes arrives as one argument, because
 * the database file appears under that exact name. Each test deletes its folder in a finally
 * block, even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GalviTia.Tests
{
    public class LauncherTests
    {
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalviTia.exe");

        // Runs GalviTia.exe under Mono in the given folder, as a user would start it.
        internal static (int ExitCode, string Output) Run(string folder, string arguments)
        {
            // The executable path is quoted so that a path with spaces stays one argument;
            // arguments are passed on exactly as the caller wrote them.
            var start = new ProcessStartInfo("mono", $"\"{Exe}\" {arguments}")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                // Standard output is read to its end before waiting, so a child that fills the
                // pipe cannot block while the test waits for it to exit.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }

        [Fact]
        public void MissingLauncherExitsWithOneAndStartsNothing()
        {
            var folder = Path.Combine(Path.GetTempPath(), "galvitia-" + Guid.NewGuid().ToString("N"));
            // The TalvaLio folder exists but holds no redirect file, so there is no launcher to
            // find.
            Directory.CreateDirectory(Path.Combine(folder, "TalvaLio"));
            try
            {
                // Any argument will do here, because nothing should start.
                var result = Run(folder, "x");
                Assert.Equal(1, result.ExitCode);
                Assert.Equal("", result.Output);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    
        [Fact]
        public void PresentLauncherGetsTheArgumentsAndItsExitCodeIsReturned()
        {
            var folder = Path.Combine(Path.GetTempPath(), "galvitia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "TalvaLio"));
            // The redirect names the engine folder the build lays out, with TorlaLin.exe in it.
            File.WriteAllText(Path.Combine(folder, "TalvaLio", "TalvaLio.DevRedirect.txt"),
                Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "TorlaLin")) + "\n");
            try
            {
                // Nope names no app adapter, so TorlaLin fails; its exit code 1 and its message
                // must pass through unchanged.
                var result = Run(folder, $"/suppressShadowCopy:true /databasePath:{folder}/engine.db /engineCommandArgs:SYNCNOW /engineCommandArgs:Nope /engineCommandArgs:TalvaLio.OneDrive");
                Assert.Equal(1, result.ExitCode);
                Assert.Contains("There is no app adapter 'Nope'.", result.Output);
                // An argument holding a space reaches TorlaLin as one argument.
                Assert.Equal(0, Run(folder, $"/suppressShadowCopy:true \"/databasePath:{folder}/engine db.sqlite\" /engineCommandArgs:STATE /engineCommandArgs:TalvaLio.TestAppAdapter").ExitCode);
                Assert.True(File.Exists(Path.Combine(folder, "engine db.sqlite")));
                // So does one holding quotes.
                Assert.Equal(0, Run(folder, $"/suppressShadowCopy:true \"/databasePath:{folder}/engine \\\"db\\\".sqlite\" /engineCommandArgs:STATE /engineCommandArgs:TalvaLio.TestAppAdapter").ExitCode);
                // The C# escapes put \" inside the quoted argument, so the file must be created
                // with literal quotes in its name.
                Assert.True(File.Exists(Path.Combine(folder, "engine \"db\".sqlite")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
