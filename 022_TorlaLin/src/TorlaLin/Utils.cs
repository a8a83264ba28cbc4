/*
 * Finds the engine directory: the TalvaLio folder under the 32-bit common program files folder. It
 * is replaced by the folder named on the first line of a redirect text file inside it, when that
 * line names an existing directory. The result is cached after first use, and the app adapter
 * configuration path is built from it.
 */
using System;
using System.IO;

namespace TorlaLin
{
    static class Utils
    {
        private static string _engineClientPath;
        public const string TalvaLioDirectory = @"TalvaLio";
        public const string ClientExecutableName = @"TalvaLio.Client.exe";
        public const string DevRedirectFileName = @"TalvaLio.DevRedirect.txt";

        public static readonly string AppAdapterConfigurationPath = Path.Combine(EngineDirectory, "AppAdapters");

        public static string EngineDirectory
        {
            get
            {
                // The first read fixes the value for the rest of the process, so later changes to
                // the redirect file are not seen.
                if (_engineClientPath != null)
                {
                    return _engineClientPath;
                }
                _engineClientPath = GetDevRedirect(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), TalvaLioDirectory));
                return _engineClientPath;
            }
        }

        private static string GetDevRedirect(string directory)
        {
            string devRedirectFile = Path.Combine(directory, DevRedirectFileName);

            if (!File.Exists(devRedirectFile))
            {
                return directory;
            }

            string newDirectory;
            using (StreamReader myFile = new StreamReader(devRedirectFile))
            {
                newDirectory = myFile.ReadLine();
            }

            if (string.IsNullOrEmpty(newDirectory) || !Directory.Exists(newDirectory))
            {
                return directory;
            }

            return newDirectory;
        }


    }
}
