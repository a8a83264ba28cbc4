using System;
using System.IO;
using System.IO.Compression;

namespace Sage.Pastel.Partner.Shared
{
    public class BackupRestore
    {
        /// <summary>
        /// Writes the files of folderPath that match pattern (for example "*.dat") into the zip file
        /// outputFile, replacing it. Returns false, and leaves no output file, when the folder is
        /// missing or a file can't be read or written.
        /// </summary>
        public bool Backup(string folderPath, string pattern, string outputFile)
        {
            bool result = false;

            try
            {
                string[] files = Directory.GetFiles(folderPath, pattern);
                if (File.Exists(outputFile)) File.Delete(outputFile);
                using (ZipArchive zip = ZipFile.Open(outputFile, ZipArchiveMode.Create))
                {
                    foreach (string file in files)
                    {
                        if (Path.GetFullPath(file) != Path.GetFullPath(outputFile))
                            zip.CreateEntryFromFile(file, Path.GetFileName(file));
                    }
                }
                result = true;
            }
            catch (Exception)
            {
                if (File.Exists(outputFile)) File.Delete(outputFile);
            }

            return result;
        }
    }
}
