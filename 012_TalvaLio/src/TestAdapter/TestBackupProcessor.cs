/*
 * Creates a TestBackup for a dataset using the backup location and deletion flag of its data
 * source, found by identifier in the service's config for this computer.
 */
using System;
using TalvaLio.Model;

namespace TalvaLio.TestAdapter
{
    internal class TestBackupProcessor : BackupProcessor
    {
        private TestBackupAppService TestAppService { get; }

        public TestBackupProcessor(TestBackupAppService appService)
            : base(appService)
        {
            this.TestAppService = appService;
        }

        public override IBackup CreateBackup(IDataset dataset)
        {
            // Array.Find returns null when no source matches, and the next line then throws
            // NullReferenceException.
            var datasetConfig = Array.Find(TestAppService.GetConfig().DataSources, x => x.Identifier == dataset.Identifier);
            return new TestBackup(dataset, datasetConfig.BackupLocation, datasetConfig.ShouldDeleteBackupFiles);
        }
    }
}
