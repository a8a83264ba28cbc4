using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;


namespace GalviTia
{
    class Program
    {
        private const String LauncherName = "TorlaLin.exe";

        static int Main(string[] args)
        {
            var engineDirectory = Utils.EngineDirectory;
            var filename = Path.Combine(engineDirectory, LauncherName);
    
            // Returns 1 before any process is started, so callers cannot tell a missing launcher
            // from a launcher that exits with 1.
            if (!File.Exists(filename))
                return 1; // File not found exit code

            var exitCode = RunProgram(filename, args);
            return exitCode;
        }

        private static int RunProgram(string filename, string[] args)
        {
            // Each argument is quoted (a quote in it escaped, and backslashes before a quote or the
            // end doubled), so an argument containing spaces or quotes reaches the launcher as it is.
            var start = new ProcessStartInfo
            {
                Arguments = string.Join(" ", args.Select(a => "\"" + Regex.Replace(Regex.Replace(a, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"")),
                FileName = Path.GetFullPath(filename),
                WorkingDirectory = Path.GetDirectoryName(filename)
            };

            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
