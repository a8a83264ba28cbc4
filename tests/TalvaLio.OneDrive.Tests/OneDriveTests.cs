/*
 * Tests the OneDrive connectivity adapter against a temp folder set through the process variable,
 * with an in-memory object store as its only service. Each upload goes through CreateUpload,
 * UploadResults, Complete and DisposeAsync in that order. The tests check the files that land
 * under the company code and query name: one file per object by key, numbered combined files, one
 * file per query, and a reset that restarts the numbering. The backup file operations are tested
 * against the same folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TalvaLio.Model;
using TalvaLio.SQLite;
using Xunit;

// The folder setting is an environment variable of the process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvaLio.OneDrive.Tests
{
    public sealed class OneDriveTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own empty folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "onedrive-" + Guid.NewGuid().ToString("N"));
        private readonly IDataset _dataset = new SQLiteDataset("", "company1", "Company 1", "", "", "company1");
        /// <summary>
        /// The services handed to the adapter at Initialise; the object store is in memory and
        /// lasts only as long as this test instance.
        /// </summary>
        private readonly ServiceProvider _services = new ServiceProvider(null, new MemoryObjectStore());
        private readonly ConnectivityAdapter _adapter = new ConnectivityAdapter();

        private class Query : IDataQuery
        {
            public string Name { get; set; } = "customer";
            /// <summary>
            /// The tests vary only Name and Formatting.
            /// </summary>
            public DataQueryCapabilities Capabilities { get; set; } = DataQueryCapabilities.SelectiveRead;
            public DataFormatting Formatting { get; set; }
            /// <summary>
            /// The adapter is never asked to run the query; results are built directly instead.
            /// </summary>
            public IDataReader Run(DataContext context, QueryDeltaState stateBefore) => throw new NotSupportedException();
        }

        public OneDriveTests()
        {
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", _folder);
            _adapter.Initialise(_services);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER", null);
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        private static DataQueryResult Result(string added, string changed)
        {
            // The key property is code, which SingleObject formatting uses to name each file.
            var schema = new ObjectSchema { Name = "customer", Key = new PropertySchema("code", typeof(string)), Properties = new[] { new PropertySchema("code", typeof(string)), new PropertySchema("name", typeof(string)) } };
            // The added and changed objects are passed as JSON text, with no query and a null last
            // argument.
            return new DataQueryResult(null, schema, added, changed, null);
        }

        private async Task<DataContext> Upload(Query query, params DataQueryResult[] results)
        {
            // The context ties the query to company1, so files go under company1 and then the
            // query name.
            var context = new DataContext(_services, _dataset, query);
            IDataSyncUploadContext upload = await _adapter.CreateUpload(context);
            // The files are expected to be in place once this sequence returns.
            await upload.UploadResults(results);
            await upload.Complete();
            await upload.DisposeAsync();
            return context;
        }

        private string QueryFolder => Path.Combine(_folder, "company1", "customer");
        /// <summary>
        /// File names in the query folder, sorted; Directory.GetFiles throws if the folder was
        /// never created.
        /// </summary>
        private string[] Files() => Directory.GetFiles(QueryFolder).Select(Path.GetFileName).OrderBy(f => f).ToArray();

        [Fact]
        public async Task SingleObjectFormattingWritesAFilePerObjectByKey()
        {
            DataQueryResult result = Result("[{\"code\":\"C1\",\"name\":\"Acme\"}]", "[{\"code\":\"C2\",\"name\":\"Beta\"}]");
            await Upload(new Query { Formatting = DataFormatting.SingleObject }, result);
            // C1 came in as new and C2 as changed, yet both are written as their key plus .json.
            Assert.Equal(new[] { "C1.json", "C2.json" }, Files());
            Assert.Equal("Beta", (string)JObject.Parse(File.ReadAllText(Path.Combine(QueryFolder, "C2.json")))["name"]);
            Assert.True(result.IsUploadComplete);
        }

        [Fact]
        public async Task CombineFilesFormattingWritesTheNewAndChangedObjectsOfEachUploadInOneNumberedFile()
        {
            // The first upload's new and changed objects go together into customer.1.json, so it
            // holds three, and the next upload gets number 2.
            await Upload(new Query { Formatting = DataFormatting.CombineFiles }, Result("[{\"code\":\"C1\"},{\"code\":\"C2\"}]", "[{\"code\":\"C3\"}]"));
            await Upload(new Query { Formatting = DataFormatting.CombineFiles }, Result("[{\"code\":\"C4\"}]", "[]"));
            Assert.Equal(new[] { "customer.1.json", "customer.2.json" }, Files());
            Assert.Equal(3, JArray.Parse(File.ReadAllText(Path.Combine(QueryFolder, "customer.1.json"))).Count);
        }

        [Fact]
        public async Task MultipleFormattingWritesOneFileAndAnEmptyResultWritesNothing()
        {
            await Upload(new Query { Formatting = DataFormatting.Multiple }, Result("[{\"code\":\"C1\"}]", "[{\"code\":\"C2\"}]"));
            Assert.Equal(new[] { "customer.json" }, Files());
            Assert.Equal(2, JArray.Parse(File.ReadAllText(Path.Combine(QueryFolder, "customer.json"))).Count);

            // An empty new array and an empty changed string create no supplier folder at all.
            await Upload(new Query { Name = "supplier", Formatting = DataFormatting.Multiple }, Result("[]", ""));
            Assert.False(Directory.Exists(Path.Combine(_folder, "company1", "supplier")));
        }

        [Fact]
        public async Task ResetDeletesTheQueryFilesAndRestartsTheNumbering()
        {
            var query = new Query();
            // With no Formatting set, each upload writes its own numbered file.
            DataContext context = await Upload(query, Result("[{\"code\":\"C1\"}]", "[]"));
            await Upload(query, Result("[{\"code\":\"C2\"}]", "[]"));
            Assert.Equal(new[] { "customer.1.json", "customer.2.json" }, Files());

            // A soft reset deletes the query's files, and the next upload starts again at 1.
            await _adapter.Reset(context, ResetType.Soft);
            Assert.Empty(Files());
            await Upload(query, Result("[{\"code\":\"C3\"}]", "[]"));
            Assert.Equal(new[] { "customer.1.json" }, Files());
        }

        [Fact]
        public async Task FileOperationsCopyInListAndRead()
        {
            // The local file gets a random name in temp and is deleted in finally whatever the
            // outcome.
            string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllText(local, "backup data");
            try
            {
                // File operations are rooted at Backups directly under the OneDrive folder, not
                // under the company code.
                IFileOperationContext files = await _adapter.CreateFileOperation(_dataset, "Backups");
                await files.UploadFile(local, "company1.zip");
                Directory.CreateDirectory(Path.Combine(_folder, "Backups", "old"));

                var children = await files.GetChildren("");
                // Children of the root report name, folder flag and size; the folder made directly
                // on disk shows up too, with size 0, and 11 is the byte length of "backup data".
                Assert.Equal(new[] { "company1.zip:False:11", "old:True:0" }, children.Select(c => c.Name + ":" + c.IsFolder + ":" + c.Size).OrderBy(x => x));
                Assert.Equal("backup data", Encoding.UTF8.GetString(await files.GetFile("", "company1.zip")));
                // A file already in the store is replaced (the file upload's Replace).
                File.WriteAllText(local, "newer");
                await files.UploadFile(local, "company1.zip");
                Assert.Equal("newer", Encoding.UTF8.GetString(await files.GetFile("", "company1.zip")));
                await files.DisposeAsync();
            }
            finally
            {
                File.Delete(local);
            }
        }
    }
}
