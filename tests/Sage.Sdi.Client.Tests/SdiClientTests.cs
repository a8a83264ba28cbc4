/*
 * Exercises the SDI client classes end to end against an SdiServer started in each test's
 * constructor, and in one test against a separate service process. The clients find the service
 * through the static SdiClient.ServiceRoot, so the constructor sets it after Start, and the
 * assembly attribute runs tests one at a time so no test reassigns it under another. The helpers
 * chain together: Installation builds the request, Register sends it and returns the key, and
 * CountFiles lists files with that key. Listing files also checks that the service accepts the
 * key.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Sage.Sdi.Client;
using SdiService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Sdi.Client.Tests
{
    /// <summary>
    /// The clients against the stand-in SDI service, started in-process on a free 127.0.0.1 port.
    /// </summary>
    public class SdiClientTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own server with
        /// its own recorded installations and files.
        /// </summary>
        private readonly SdiServer _server = new SdiServer();

        public SdiClientTests()
        {
            _server.Start();
            // Set only after Start, once the server's root is known. The passcode test later
            // overwrites it, and the next test's constructor sets it back.
            SdiClient.ServiceRoot = _server.ServiceRoot;
        }

        public void Dispose() => _server.Dispose();

        /// <summary>
        /// The secret parameter lets a test send null to have the request refused.
        /// </summary>
        private static PostInstallationRequest Installation(string secret = "s1") => new PostInstallationRequest
        {
            Application = "TalvaLio", Provider = "TalvaLio.Sdi", Context = "company", Secret = secret, Email = "a@b.c"
        };

        private static async Task<string> Register(string secret = "s1")
        {
            using (var client = new SdiSageAppClient())
                return (await client.RegisterInstallation(Installation(secret))).ApiKey;
        }

        /// <summary>
        /// Throws SdiApiException when the key is refused, so a count of 0 also shows that the key
        /// works.
        /// </summary>
        private static async Task<int> CountFiles(string key)
        {
            using (var client = new SdiFileClient(new ApiKey(key)))
                return (await client.ListFiles()).Count();
        }

        [Fact]
        public async Task RegisterInstallation_ReturnsAKeyTheServiceAccepts()
        {
            var key = await Register();

            // Single also checks that exactly one installation was recorded.
            var installation = Assert.Single(_server.Installations);
            Assert.Equal(key, installation.CurrentKey);
            Assert.Equal("TalvaLio", installation.Application);
            Assert.Equal("TalvaLio.Sdi", installation.Provider);
            Assert.Equal("s1", installation.Secret);
            Assert.Equal(0, await CountFiles(key));
        }

        [Fact]
        public async Task RegisterInstallation_RefusedRequest_ThrowsWithStatusAndDetail()
        {
            using (var client = new SdiSageAppClient())
            {
                // A null secret gets a 400 from the service, and the exception carries that status
                // with a message naming the detail and the request path.
                var ex = await Assert.ThrowsAsync<SdiApiException>(() => client.RegisterInstallation(Installation(secret: null)));
                Assert.Equal("400", ex.ApiResponse.StatusCode);
                Assert.Contains("secret are required", ex.Message);
                Assert.Contains("/installations", ex.Message);
            }
        }

        [Fact]
        public async Task RefreshApiKey_GivesNewKeyAndOldOneStopsWorking()
        {
            var initial = await Register();
            using (var client = new SdiSageAppClient())
            {
                var refreshed = (await client.RefreshApiKey(new RefreshKeyRequest { InitialApiKey = initial, Secret = "s1" })).ApiKey;

                // The refreshed key is accepted, the replaced one is refused with 401, and a wrong
                // secret cannot refresh.
                Assert.NotEqual(initial, refreshed);
                Assert.Equal(0, await CountFiles(refreshed));
                var ex = await Assert.ThrowsAsync<SdiApiException>(() => CountFiles(initial));
                Assert.Equal("401", ex.ApiResponse.StatusCode);
                await Assert.ThrowsAsync<SdiApiException>(() => client.RefreshApiKey(new RefreshKeyRequest { InitialApiKey = initial, Secret = "wrong" }));
            }
        }

        [Fact]
        public async Task UpdateSecret_NewSecretRefreshesAndOldOneIsRefused()
        {
            var initial = await Register();
            using (var client = new SdiSageAppClient())
            {
                var change = new ChangeSecretRequest { Application = "TalvaLio", Provider = "TalvaLio.Sdi", InitialApiKey = initial, Secret = "s1", NewSecret = "s2" };
                // The update returns a fresh key. Afterwards refreshes still name the initial key
                // but need the new secret.
                var key = (await client.UpdateSecret(change)).ApiKey;

                Assert.Equal(0, await CountFiles(key));
                await Assert.ThrowsAsync<SdiApiException>(() => client.RefreshApiKey(new RefreshKeyRequest { InitialApiKey = initial, Secret = "s1" }));
                Assert.NotNull(await client.RefreshApiKey(new RefreshKeyRequest { InitialApiKey = initial, Secret = "s2" }));
            }
        }

        [Fact]
        public async Task ServiceNotReachable_ThrowsNoNetwork()
        {
            // With the server stopped no HTTP response arrives, which the client reports as
            // SdiNoNetworkException rather than SdiApiException.
            _server.Dispose();
            using (var client = new SdiSageAppClient())
                await Assert.ThrowsAsync<SdiNoNetworkException>(() => client.RegisterInstallation(Installation()));
        }

        [Fact]
        public async Task Files_UploadedFileIsListedDownloadedAndResultClosesIt()
        {
            var key = await Register();
            using (var client = new SdiFileClient(new ApiKey(key)))
            {
                var id = new IdentifierBase { Domain = "orders", Scope = "create", IntegrationId = "int1" };
                // Uploads JSON bytes as a data file under the domain, scope and integration of id.
                await client.PostDataFile(id, new MemoryStream(Encoding.UTF8.GetBytes("[{\"id\":\"1\"}]")));

                var listed = Assert.Single(await client.ListFiles());
                Assert.Equal("orders", listed.Domain);
                Assert.Equal("int1", listed.IntegrationId);
                // The listed entry serves as the identifier, and the file it returns carries the
                // tracking URL used for the result below.
                var file = await client.GetFile(listed);
                using (var reader = new StreamReader(await client.GetFileContent(file)))
                    Assert.Equal("[{\"id\":\"1\"}]", reader.ReadToEnd());

                await client.PostResultFile(file.DownloadTrackingUrl, OperationState.accepted, new MemoryStream(Encoding.UTF8.GetBytes("[]")));

                // The server keeps the state's name and the result bytes, and a file that has a
                // result is no longer listed.
                var stored = Assert.Single(_server.Files);
                Assert.Equal("accepted", stored.ResultStatus);
                Assert.Equal("[]", Encoding.UTF8.GetString(stored.Result));
                Assert.Empty(await client.ListFiles());
            }
        }

        [Fact]
        public async Task GetFile_PicksTheFileOfTheIntegration()
        {
            // Files seeded directly on the server before any key exists. GetFile must return the
            // one whose IntegrationId matches, and Size 1 is the one byte of its content.
            _server.AddFile("orders", "create", "a", Encoding.UTF8.GetBytes("A"));
            _server.AddFile("orders", "create", "b", Encoding.UTF8.GetBytes("B"));
            using (var client = new SdiFileClient(new ApiKey(await Register())))
            {
                var file = await client.GetFile(new IdentifierBase { Domain = "orders", Scope = "create", IntegrationId = "b" });
                Assert.Equal("b", file.IntegrationId);
                Assert.Equal(1, file.Size);
            }
        }

        [Fact]
        public async Task Passcode_SubmitApproveRevoke()
        {
            // The stand-in started as the README starts it, with a passcode and its names.
            var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SdiService.exe") + "\" --passcode P1 Dev App")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var service = System.Diagnostics.Process.Start(start))
            {
                try
                {
                    // The process's first output line ends with its service root, taken as the
                    // last space-separated word. From here every client in this test talks to that
                    // process, Register included.
                    SdiClient.ServiceRoot = service.StandardOutput.ReadLine().Split(' ').Last();
                    using (var client = new SdiPasscodeClient(new ApiKey(await Register())))
                    {
                        var passcode = new Passcode("P1");
                        var consent = await client.SubmitPasscode(passcode);
                        // Same, not Equal: the consent holds the very Passcode object submitted,
                        // while the names come from the process's command line.
                        Assert.Same(passcode, consent.Passcode);
                        Assert.Equal("Dev", consent.Developer["name"]);
                        Assert.Equal("App", consent.Application["name"]);
                        Assert.False(string.IsNullOrEmpty((await client.ApproveConsent(passcode)).IntegrationId));

                        // After revocation the same passcode is refused.
                        await client.RevokeConsent(passcode);
                        await Assert.ThrowsAsync<SdiApiException>(() => client.SubmitPasscode(passcode));
                    }
                }
                finally
                {
                    // Kill runs in finally, so the child process ends even when an assertion
                    // fails.
                    service.Kill();
                }
            }
        }
    }
}
