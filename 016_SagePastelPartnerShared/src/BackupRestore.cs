namespace Sage.Pastel.Partner.Shared
{
    public class BackupRestore
    {
        /// <summary>
        /// Always returns false; no folder is read and no output file is written.
        /// </summary>
        public bool Backup(string folderPath, string pattern, string outputFile)
        {
            bool result = false;

            return result;
        }
    }
}
