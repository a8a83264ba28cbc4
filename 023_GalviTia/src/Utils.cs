/*
 * Finds the engine directory: the TalvaLio folder under the 32-bit common program files folder,
 * or, when a redirect text file in that folder names an existing directory on its first line, that
 * directory instead. The result is worked out once and cached in a static field.
 */
using System;
using System.IO;

namespace GalviTia
{
    static class Utils
    {
        public const String TalvaLioDirectory = "TalvaLio";
        public const String ClientExecutableName = "TalvaLio.Client.exe";
        public const String DevRedirectFileName = "TalvaLio.DevRedirect.txt";

        /// <summary>
        /// Evaluated when the type initializes, so the engine directory is resolved and cached
        /// before this path is read.
        /// </summary>
        public static readonly String AppAdapterConfigurationPath = Path.Combine(EngineDirectory, "AppAdapters");
        
        private static String _engineClientPath;
        public static String EngineDirectory
        {
            get
            {
                if (_engineClientPath != null)
                    return _engineClientPath;
                var commonProgramFilesPath = Environment
                    .GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86);

                var engineClientPath = Path.Combine(commonProgramFilesPath, TalvaLioDirectory);
                engineClientPath = GetDevRedirect(engineClientPath);

                _engineClientPath = engineClientPath;
                return _engineClientPath;
            }
        }

        private static String GetDevRedirect(String directory)
        {
            var filename = Path.Combine(directory, DevRedirectFileName);
            if (!File.Exists(filename))
                return directory;
            String redirectedEngineDescription;
            using (var streamReader = new StreamReader(filename))
            {
                redirectedEngineDescription = streamReader.ReadLine();
            }
            // An empty file (ReadLine returns null), an empty first line or a path that doesn't
            // exist all fall back to the default directory.
            if (String.IsNullOrEmpty(redirectedEngineDescription) || !Directory.Exists(redirectedEngineDescription))
                return directory;
            return redirectedEngineDescription;
        }
    }
}
