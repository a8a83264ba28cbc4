/*
 * Runs one backup of a dataset's data folder through the library's Security.Backup and decides
 * whether the resulting file still needs uploading. The constructor fixes the source folder and
 * the output location. OnRun lists the backups already recorded for the dataset, makes a new local
 * backup, and adds it to FilesList only when no recorded file has the same name.
 */
using TalvaLio.Model;
using TalvaLio.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using Sage.PartnerAccounting.Modules;
using TalvaLio.SQLite;

namespace TalvaLio.TestAdapter
{
    public class TestBackup : Backup, IBackupWithOptionalDeletion
    {

        /// <summary>
        /// The dataset must implement IDbDataset, or ArgumentException is thrown, and must also be
        /// a SQLiteDataset, or the cast throws InvalidCastException. When shouldDeleteFiles is set,
        /// backupLocation is ignored and the system temp folder is used instead.
        /// </summary>
        public TestBackup(IDataset dataset, string backupLocation, bool shouldDeleteFiles)
            : base()
        {
            DbDataset = dataset as IDbDataset;
            if (DbDataset == null)
            {
                throw new ArgumentException("dataset argument must be of type IDbDataset");
            }
            SQLiteDataset sqlLiteDataset = (SQLiteDataset)dataset;

            PastelDataFolder = sqlLiteDataset.Path;

            this.ShouldDeleteFiles = shouldDeleteFiles;

            if (shouldDeleteFiles)
            {
                BackupLocation = Path.GetTempPath();
            }
            else
            {
                BackupLocation = backupLocation;
            }
        }

        public bool ShouldDeleteFiles { get; private set; }

        private IDbDataset DbDataset { get; set; }

        private string BackupLocation { get; set; }

        private string PastelDataFolder { get; set; }

        protected override bool OnRun(INotifyProgress progress, out string NotificationText)
        {
            NotificationText = TalvaLio.TestDataAdapter.Properties.Resources.EmailNotificationDefaultText.
                                    Replace("<COMPUTERNAME>", Environment.MachineName);

            string datasetId = DbDataset.Identifier;
            // Backups already known to the engine for this adapter, connectivity adapter and
            // dataset; a null list is treated as empty by FileIsUploaded.
            IList<BackupStatus> backupFileList = EngineLauncher.ListBackup(
                                                    "TalvaLio.TestAppAdapter",
                                                    "TalvaLio.GraphExcelAPI", datasetId);

            string localBackupFilename = new Security( PastelDataFolder).Backup(BackupLocation,true);

            // Only the file name is compared, case-insensitively, so a backup whose name matches
            // an already listed file is not queued again. OnRun returns true either way.
            if (!FileIsUploaded(Path.GetFileName(localBackupFilename), backupFileList))
            {
                this.FilesList.Add(localBackupFilename);
            }
            return true;
        }

        private bool FileIsUploaded(string fileName, IList<BackupStatus> list)
        {
            if (list == null)
                return false;

            foreach (var backupItem in list)
            {
                foreach (var item in backupItem.Files)
                {
                    if (item.ToUpper() == fileName.ToUpper())
                        return true;
                }
            }
            return false;
        }
    }
}
