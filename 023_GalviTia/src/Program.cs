using System;
using System.Diagnostics;
using System.IO;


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
            // Arguments are joined with single spaces and no quoting, so an argument containing
            // spaces reaches the launcher as several arguments.
            var start = new ProcessStartInfo
            {
                Arguments = string.Join(" ", args),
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
