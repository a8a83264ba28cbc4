/*
 * Tests the SDI connectivity adapter end to end. Each test gets its own in-process server and a
 * temporary SQLite storage from the constructor, and Dispose removes both. SdiClient's static
 * ServiceRoot is pointed at that server, so the assembly attribute below turns off parallel runs;
 * otherwise two tests could repoint the client at once. Upload tests push DataQueryResults through
 * UploadResults and read back the files the server received. Download tests seed files with
 * AddFile, read verb envelopes through Download, and send VerbResults back to watch each file's
 * result status change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Sage.Sdi.Client;
using SdiService;
using TalvaLio.Common;
using TalvaLio.Engine;
using TalvaLio.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvaLio.Sdi.Tests
{
    /// <summary>
    /// The SDI connectivity adapter as the engine drives it (create upload / download contexts,
    /// reset) with the services of an engine storage, against the stand-in SDI service started
    /// in-process on a free 127.0.0.1 port.
    /// </summary>
    public class SdiAdapterTests : IDisposable
    {
        /// <summary>
        /// Minimal dataset. Its Identifier "company1" is what the server records as the
        /// installation context and what the adapter writes as the dataset of its log entries.
        /// </summary>
        private class Dataset : IDataset
        {
            public string Identifier => "company1";
            public string GlobalIdentifier => Identifier;
            public string Name => "Company 1";
            public string Description => Name;
            public string InstallLocation => null;
            public bool IsRoleEnabled => false;
        }

        private readonly SdiServer _server = new SdiServer();
        /// <summary>
        /// A fresh file name per test instance, so every test starts on an empty database that
        /// Dispose deletes.
        /// </summary>
        private readonly string _databasePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sdi-" + Guid.NewGuid().ToString("N") + ".sqlite");
        private readonly SQLiteStorage _storage;
        private readonly SdiConnectivityAdapter _adapter = new SdiConnectivityAdapter();
        private readonly DataContext _context;

        public SdiAdapterTests()
        {
            _server.Start();
            // ServiceRoot is static, so each test instance repoints it at its own server before
            // the adapter makes any call.
            SdiClient.ServiceRoot = _server.ServiceRoot;
            _storage = SQLiteStorage.GetNewInstance(_databasePath);
            // The adapter and the context get separate service providers over the same storage, so
            // adapter state and log entries land in the one database the tests inspect.
            _adapter.Initialise(new DataExchangeRealServiceProvider(_storage));
            _context = new DataContext(new DataExchangeRealServiceProvider(_storage), new Dataset());
        }

        public void Dispose()
        {
            _server.Dispose();
            System.IO.File.Delete(_databasePath);
        }

        /// <summary>
        /// Builds a query-scoped schema whose properties are all strings. Only listed properties
        /// plus "id" reach the file, as the first upload test shows by dropping "secret".
        /// </summary>
        private static ObjectSchema Schema(string name, string domain, params string[] properties) => new ObjectSchema
        {
            Name = name, Domain = domain, Scope = "query",
            Properties = properties.Select(p => new PropertySchema(p, typeof(string))).ToArray()
        };

        /// <summary>
        /// Follows the engine's download sequence: open a context, fetch the verbs for a
        /// "domain.scope" source, and dispose the context before parsing. Each call therefore works
        /// through a new context over the same stored state.
        /// </summary>
        private async Task<JArray> Download(string source)
        {
            var download = await _adapter.CreateDownload(_context);
            var json = await download.DownloadVerbs(source);
            await download.DisposeAsync();
            return JArray.Parse(json);
        }

        /// <summary>
        /// Follows the engine's upload sequence: create, upload, Complete, then dispose. The
        /// download test relies on this path to send verb results back to the server.
        /// </summary>
        private async Task UploadResults(params IResult[] results)
        {
            var upload = await _adapter.CreateUpload(_context);
            await upload.UploadResults(results);
            await upload.Complete();
            await upload.DisposeAsync();
        }

        /// <summary>
        /// Turns a downloaded envelope back into a result for the same verb. CreatedObjectId is
        /// "P-" plus the originator id, so "A1" becomes "P-A1", which later comes back as
        /// productIdentifier.
        /// </summary>
        private static VerbResult Result(JToken envelope, VerbState state) => new VerbResult
        {
            VerbId = (Guid)envelope["Uuid"], State = state, CreatedObjectId = "P-" + envelope["OriginatorIdentifier"],
            OriginatorIdentifier = (string)envelope["OriginatorIdentifier"], Location = (string)envelope["Location"],
            VerbSource = (string)envelope["Verb"]
        };

        [Fact]
        public async Task Upload_QueryFilesReachTheServiceOneFilePerDomainAndScope()
        {
            // customers and contacts share the "customers" domain, so their rows are expected in
            // one file; products gets a file of its own.
            var customers = new DataQueryResult(null, Schema("customers", "customers", "name"), "[{\"id\":\"1\",\"name\":\"A\",\"secret\":\"x\"}]", null, null);
            var contacts = new DataQueryResult(null, Schema("contacts", "customers", "phone"), "[{\"id\":\"2\",\"phone\":\"9\"}]", null, null);
            var products = new DataQueryResult(null, Schema("products", "products", "code"), "[{\"id\":\"3\",\"code\":\"P\"}]", null, null);

            await UploadResults(customers, contacts, products);

            var installation = Assert.Single(_server.Installations);
            Assert.Equal("TalvaLio.Sdi", installation.Provider);
            Assert.Equal("company1", installation.Context);
            // Two files, not three, in the order their domains were first uploaded.
            Assert.Equal(new[] { "customers.query", "products.query" }, _server.Files.Select(f => f.Domain + "." + f.Scope));
            Assert.All(_server.Files, f => Assert.True(f.Completed));
            var customerFile = JArray.Parse(Encoding.UTF8.GetString(_server.Files[0].Content));
            // "secret" is absent because the schema does not list it, while "id" stays even though
            // it is not listed.
            Assert.Equal("[{\"id\":\"1\",\"name\":\"A\"},{\"id\":\"2\",\"phone\":\"9\"}]", customerFile.ToString(Newtonsoft.Json.Formatting.None));
            Assert.True(customers.IsUploadComplete && contacts.IsUploadComplete && products.IsUploadComplete);
        }

        [Fact]
        public async Task Upload_DatesAndFloatsGoOutAsTheyCameIn()
        {
            // A timestamp with milliseconds and a float in exponent form. Parsing and
            // reserialising could rewrite either one, so the file text is compared exactly.
            var rates = new DataQueryResult(null, Schema("rates", "rates", "at", "rate"), "[{\"id\":\"1\",\"at\":\"2026-03-01T10:00:00.123Z\",\"rate\":1E-05}]", null, null);

            await UploadResults(rates);

            var file = JArray.Parse(Encoding.UTF8.GetString(Assert.Single(_server.Files).Content));
            Assert.Equal("[{\"id\":\"1\",\"at\":\"2026-03-01T10:00:00.123Z\",\"rate\":1E-05}]", file.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public async Task Download_VerbFileComesDownAsEnvelopesAndResultsGoBackWhenComplete()
        {
            // Two files in the same domain and location but different scopes; only the "create"
            // one matches the source requested below.
            _server.AddFile("orders", "create", "int1", Encoding.UTF8.GetBytes("[{\"id\":\"A1\",\"qty\":2},{\"qty\":3}]"));
            _server.AddFile("orders", "update", "int1", Encoding.UTF8.GetBytes("[{\"id\":\"B1\"}]"));

            var verbs = await Download("orders.create");

            Assert.Equal(2, verbs.Count);
            Assert.All(verbs, v => Assert.Equal("orders.create", (string)v["Verb"]));
            Assert.All(verbs, v => Assert.Equal("int1", (string)v["Location"]));
            Assert.Equal("A1", (string)verbs[0]["OriginatorIdentifier"]);
            // The second item has no "id", so its originator identifier falls back to the
            // envelope's Uuid.
            Assert.Equal((string)verbs[1]["Uuid"], (string)verbs[1]["OriginatorIdentifier"]);
            Assert.Equal(2, (int)verbs[0]["PayloadJson"]["qty"]);

            // The state is kept: the same envelopes come down again, and a verb with a result drops out.
            await UploadResults(Result(verbs[0], VerbState.Success));
            // The first verb now has a result, so only the second comes down again. The file's
            // status stays null while any of its verbs is still without a result.
            var pending = Assert.Single(await Download("orders.create"));
            Assert.Equal((string)verbs[1]["Uuid"], (string)pending["Uuid"]);
            Assert.Null(_server.Files[0].ResultStatus);

            await UploadResults(Result(verbs[1], VerbState.Failed));

            var file = _server.Files[0];
            // Once every verb has a result, the server holds "accepted" and the results in
            // envelope order.
            Assert.Equal("accepted", file.ResultStatus);
            var results = JArray.Parse(Encoding.UTF8.GetString(file.Result));
            Assert.Equal(new[] { "success", "failed" }, results.Select(r => (string)r["state"]));
            Assert.Equal("P-A1", (string)results[0]["productIdentifier"]);
            Assert.Empty(await Download("orders.create"));
            // The "update" file was never downloaded, so its status is untouched.
            Assert.Null(_server.Files[1].ResultStatus);
        }

        [Theory]
        [InlineData("not json")]
        [InlineData("{\"id\":\"A1\"}")]
        public async Task Download_BadFileIsMarkedInvalid(string content)
        {
            // Content that is not JSON, or a JSON object instead of an array, is refused.
            _server.AddFile("orders", "create", "int1", Encoding.UTF8.GetBytes(content));

            Assert.Empty(await Download("orders.create"));

            // The bad file is marked on the server as a bad request.
            Assert.Equal("badrequest", _server.Files[0].ResultStatus);
            // The entry is kept in the engine's log with the fields the adapter wrote.
            LogEntry entry = Assert.Single(_storage.GetLogEntries());
            Assert.Equal(new object[] { LogSeverity.Error, "TalvaLio.Sdi", "SdiDownloadContext", "CreateFileState", "company1" },
                new object[] { entry.Severity, entry.ConnectivityAdapter, entry.EngineType, entry.Operation, entry.Dataset });
            Assert.NotEmpty(entry.StackTrace);
            // The rejected file stays out of later downloads.
            Assert.Empty(await Download("orders.create"));
        }

        [Fact]
        public async Task Download_SourceWithoutDomainAndScopeGivesNoVerbs()
        {
            _server.AddFile("orders", "create", "int1", Encoding.UTF8.GetBytes("[{}]"));

            // A source with no "." in it gives no verbs, even though a file exists in that domain.
            Assert.Empty(await Download("orders"));
        }

        [Fact]
        public async Task RefusedKey_IsRefreshedOnceAndKept()
        {
            _server.AddFile("orders", "create", "int1", Encoding.UTF8.GetBytes("[{}]"));
            // A download that matches no file still registers the installation and obtains a key;
            // ExpireKeys then makes the server refuse that key.
            Assert.Empty(await Download("orders.update"));
            _server.ExpireKeys();

            // This call still succeeds, so the refused key was replaced and the request retried.
            Assert.Single(await Download("orders.create"));

            var key = Assert.Single(_server.Installations).CurrentKey;
            Assert.NotNull(key);
            Assert.Single(await Download("orders.create"));
            // The key obtained by the refresh is reused on the next call rather than renewed
            // again.
            Assert.Equal(key, _server.Installations[0].CurrentKey);
        }

        [Fact]
        public async Task Reset_ForgetsTheStateOfFilesStillOnTheService()
        {
            _server.AddFile("orders", "create", "int1", Encoding.UTF8.GetBytes("[{}]"));
            var before = Assert.Single(await Download("orders.create"));

            // A soft reset drops the stored envelope state, so the same file comes down again
            // under new Uuids.
            await _adapter.Reset(_context, ResetType.Soft);

            var after = Assert.Single(await Download("orders.create"));
            Assert.NotEqual((string)before["Uuid"], (string)after["Uuid"]);
        }
    }
}
