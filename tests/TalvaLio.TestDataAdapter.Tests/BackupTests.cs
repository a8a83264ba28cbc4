/*
 * Exercises the test app adapter's backup job and its local file queue against a throwaway company
 * folder. Each test builds a Company fixture and an engine. The engine's connectivity-adapter
 * folder holds a copy of this test assembly, so the engine discovers BackupStoreAdapter under the
 * id the backup asks for. The backup test zips the company folder, uploads the zip through that
 * adapter, and checks that a second backup run makes no new zip. The queue test checks that one
 * queued upload item is seen both by the file service and by the data-sync file extractor.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.TestAdapter;
using Xunit;

namespace TalvaLio.TestDataAdapter.Tests
{
    /// <summary>
    /// The store TestBackup asks the engine about (by the id TalvaLio.GraphExcelAPI): the OneDrive
    /// adapter under that id.
    /// </summary>
    [ConnectivityAdapter]
    public class BackupStoreAdapter : OneDrive.ConnectivityAdapter
    {
        /// <summary>
        /// Only the id is overridden, so the engine finds this adapter by the name TestBackup looks
        /// up, while its behaviour stays that of the base OneDrive adapter.
        /// </summary>
        protected override string OnGetId() => "TalvaLio.GraphExcelAPI";
    }

    public class BackupTests
    {
        /// <summary>An engine over a new storage whose only adapter is the backup store (this assembly).</summary>
        private static DataExchangeCoreEngine Engine(string folder)
        {
            string adapters = Path.Combine(folder, "ConnectivityAdapters");
            Directory.CreateDirectory(adapters);
            // The engine loads connectivity adapters from this folder, so this copy is what makes
            // BackupStoreAdapter available to GetInitializedConnectivityAdapter below.
            File.Copy(typeof(BackupStoreAdapter).Assembly.Location, Path.Combine(adapters, "TalvaLio.TestDataAdapter.Tests.dll"));
            SQLiteStorage storage = SQLiteStorage.GetNewInstance(Path.Combine(folder, "engine.db"));
            // The AppAdapters folder is never created here, so the copied connectivity adapter is
            // the only adapter on disk for the engine.
            return new DataExchangeCoreEngine(new DataExchangeRealServiceProvider(storage), Path.Combine(folder, "AppAdapters"), adapters, null);
        }

        [Fact]
        public async Task BackupZipsTheCompanyFolderAndSkipsAFileAlreadyUploaded()
        {
            using (var company = new Company())
            using (DataExchangeCoreEngine engine = Engine(company.OneDrive))
            {
                string backups = Path.Combine(company.OneDrive, "local");
                Directory.CreateDirectory(backups);
                // The loop runs at most twice: it retries only on the first attempt, and only when
                // the two runs straddled a minute boundary.
                for (int attempt = 0; ; attempt++)
                {
                    DateTime started = DateTime.Now;
                    var first = new TestBackup(company.Dataset, backups, false);
                    Assert.True(first.Run(null, out string text));
                    Assert.Contains(Environment.MachineName, text);
                    // Single also asserts that the first run produced exactly one zip.
                    string zip = first.FilesList.Single();
                    using (ZipArchive archive = ZipFile.OpenRead(zip))
                        Assert.Contains("DEBTOR.DAT", archive.Entries.Select(e => e.Name));

                    IConnectivityAdapter store = engine.GetInitializedConnectivityAdapter("TalvaLio.GraphExcelAPI");
                    // The zip is uploaded under the dataset's backup base path, where the second
                    // run is expected to find it already present.
                    IFileOperationContext files = await store.CreateFileOperation(company.Dataset, BackupJob.GetBasePath(company.Dataset) + "/20260101000000");
                    await files.UploadFile(zip, Path.GetFileName(zip));

                    var second = new TestBackup(company.Dataset, backups, false);
                    Assert.True(second.Run(null, out text));
                    // The backup file is named by the minute; a run across a minute makes a new name.
                    if (started.Minute != DateTime.Now.Minute && attempt == 0)
                        continue;
                    // An empty FilesList means the second run made no new zip, and the first zip
                    // is still on disk.
                    Assert.Empty(second.FilesList);
                    Assert.True(File.Exists(zip));
                    break;
                }
            }
        }

        [Fact]
        public void LocalFileQueueOffersTheQueuedFilesToTheFileServiceAndTheDataSync()
        {
            using (var company = new Company())
            using (DataExchangeCoreEngine engine = Engine(company.OneDrive))
            {
                EngineLauncher.SetFileItems("TalvaLio.TestAppAdapter", "company1", new[] { new FileUploadItem("f1", "C001", "customer", "receipt", "r1.jpg", "/tmp/r1.jpg", "overwrite") }, null);

                IFileItem stored = company.Adapter.GetService<IFileAppService>().GetFileStorage().Single().GetFiles(company.Dataset).Single();
                Assert.Equal("customer/C001/receipt", stored.StorePath);
                Assert.Equal("r1.jpg", stored.StoreFilename);

                IFileQuery query = ((IDataSyncAppServiceWithFileSync)company.DataSync).GetFileExtractor().GetFileQueries().Single();
                IFileItem queued = query.GetFiles(company.Dataset).Single();
                Assert.Equal("/tmp/r1.jpg", queued.LocalPath);
                query.OnUploaded(company.Dataset, queued);
                Assert.Empty(query.GetFiles(company.Dataset));
            }
        }
    }
}
