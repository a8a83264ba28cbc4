using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalvaLio.Common;
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.Sdi.Properties;
using Sage.Sdi.Client;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IServiceProvider = TalvaLio.Model.IServiceProvider;
using File = Sage.Sdi.Client.File;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Download uploaded query and verb files from SDI.
    /// </summary>
    internal class SdiDownloadContext : DataSyncDownloadContext, ISupportsAsyncInitialisation
    {
        private const string VerbIdentifierKey = "id";

        /// <summary>
        /// Initialize a new instance of the SdiDownloadContext class.
        /// </summary>
        public SdiDownloadContext(SdiConnectivityAdapter adapter, DataContext context)
        {
            Adapter = adapter;
            Context = context;
        }

        /// <summary>
        /// Gets and sets the SDI connectivity adapter.
        /// </summary>
        public SdiConnectivityAdapter Adapter { get; set; }

        /// <summary>
        /// Gets and sets the SDI data context.
        /// </summary>
        public DataContext Context { get; set; }

        /// <summary>
        /// Gets the SDI service provider.
        /// </summary>
        protected IServiceProvider Services { get; private set; }

        /// <summary>
        /// Gets the service providers SDI file client.
        /// </summary>
        protected ISdiFileClient SdiFileClient => Services?.GetService<ISdiFileClient>();

        /// <summary>
        /// Gets the services providers local object store.
        /// </summary>
        protected IObjectStore ObjectStore => Services?.GetService<IObjectStore>();

        /// <summary>
        /// Gets the service providers SDI key manager.
        /// </summary>
        protected ISdiKeyManager SdiKeyManager => Services?.GetService<ISdiKeyManager>();

        /// <summary>
        /// Initializes the SDI download context object.
        /// </summary>
        /// <param name="serviceProvider">SDI service provider.</param>
        public Task Initialise(IServiceProvider serviceProvider)
        {
            Services = serviceProvider;
            return Task.FromResult(false);
        }

        /// <summary>
        /// Handles the dispose of the SDI download context object.
        /// </summary>
        protected override Task OnDisposeAsync()
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Returns no verbs when no source is given.
        /// </summary>
        protected override Task<string> OnDownloadVerbs()
        {
            return Task.FromResult("");
        }

        /// <summary>
        /// Downloads verbs from SDI for the given source.
        /// </summary>
        /// <param name="source">The source SDI files to download from.</param>
        protected override async Task<string> OnDownloadVerbs(string source)
        {
            // The writer always produces a JSON array, so a source that fails to parse, or an
            // exception part way through, still leaves a closed, well-formed array.
            return await WriteJsonToString(async writer =>
            {
                writer.WriteStartArray();
                try
                {
                    string domain, scope;
                    // An unparseable source ends with an empty array rather than an error.
                    if (!SourceHelper.TryParseSource(source, out domain, out scope))
                        return;

                    // Each SDI call runs through the key manager, and the listed files are then
                    // narrowed to the requested domain and scope.
                    var files = (await SdiKeyManager.DoWithKey(SdiFileClient, async () => await SdiFileClient.ListFiles())).Where(f => f.Domain == domain && f.Scope == scope);
                    foreach (var file in files)
                    {
                        // We need to determine if we are already tracking this file in a state file.
                        var fileState = FileProcessingState.Get(ObjectStore, Context.Dataset, file.Domain, file.Scope, file.IntegrationId);
                        // A file that already has saved state is never downloaded again; only
                        // files seen for the first time are fetched and parsed.
                        if (fileState == null)
                        {
                            // Get the actual file information from SDI.
                            var completeFile = await SdiKeyManager.DoWithKey(SdiFileClient, async () => await SdiFileClient.GetFile(file));
                            using (var content = await SdiKeyManager.DoWithKey(SdiFileClient, async () => await SdiFileClient.GetFileContent(completeFile)))
                            {
                                // Now that we have the file, create processing state and verbs.
                                fileState = CreateFileState(writer, completeFile, content);
                            }
                        }

                        // If the file state is complete upload results into SDI.
                        // Otherwise write out the verbs that are still pending.
                        if (fileState.IsComplete)
                        {
                            // Upload verb results to SDI.
                            await UploadCompleteFileState(fileState);
                        }
                        else
                        {
                            // Only verbs still lacking a response are written, so a verb that has
                            // been answered is not handed out again on the next download.
                            WriteStateToVerbEnvelope(writer, fileState);
                        }
                    }
                }
                finally
                {
                    writer.WriteEndArray();
                }
            });
        }

        /// <summary>
        /// Creates a new file state object based on the verb envelopes in the file content.
        /// </summary>
        /// <param name="writer">JSON writer to write to.</param>
        /// <param name="file">SDI file information for file containing verbs.</param>
        /// <param name="content">SDI file content stream.</param>
        /// <returns>Returns the newly created file state for the verb file content.</returns>
        private FileProcessingState CreateFileState(JsonWriter writer, File file, Stream content)
        {
            // Create the initial processing state first.
            var fileState = new FileProcessingState(Context.Dataset, file.Domain, file.Scope, file.IntegrationId)
            {
                TrackingUrl = file.DownloadTrackingUrl,
            };

            // Any failure while reading or parsing the content marks the whole file invalid and
            // clears its verbs, so one bad file cannot stop the others in the listing.
            try
            {
                // Open the file and get the JSON array of verbs out.
                JToken contentJson;
                // The inner catch turns a JSON reader failure into an SdiException that carries
                // the file, and the outer catch then logs it.
                try
                {
                    using (var sr = new StreamReader(content))
                    using (var jr = new JsonTextReader(sr))
                        contentJson = JToken.ReadFrom(jr);
                }
                catch (Exception ex) { throw new SdiException(Resources.ErrorFileNotValidJson, "InvalidSdiFile", file, ex); }
                // The content must be a top-level JSON array of verb payloads; an object or a
                // scalar is rejected.
                if (!(contentJson is JArray))
                    throw new SdiException(Resources.ErrorFileContentNotArray, "InvalidSdiFile", file, null);

                // Process the JSON verb array...
                foreach (var item in (JArray)contentJson)
                {
                    // Each array element becomes its own envelope, keyed by its Uuid in the file
                    // state.
                    var verbRequest = CreateVerbEnvelope(file, item);

                    // Add verb to the processing state.
                    fileState.VerbStates.Add(verbRequest.Uuid, new VerbProcessingState()
                    {
                        Id = verbRequest.Uuid,
                        Request = verbRequest
                    });
                }
            }
            catch (Exception ex)
            {
                // The state is still saved below even when invalid, so the poison file is recorded
                // and is not fetched again.
                Log(nameof(CreateFileState), LogSeverity.Error, string.Format(Resources.ErrorInvalidFileFromSdi, ex.Message), ex: ex);
                // Mark the file state as invalid so it will always be skipped from now on...
                fileState.IsInvalid = true;
                // Remove all the verbs from the state since this file was poison.
                fileState.VerbStates.Clear();
            }

            // Save the file state to the object store.
            fileState.Save(ObjectStore);

            // The state returned here has already been saved, whether it is valid or invalid.
            return fileState;
        }

        /// <summary>
        /// Create a local file state based on an SDI verb envelope.
        /// </summary>
        /// <param name="file">The SDI file information.</param>
        /// <param name="item">The verb envelope file item.</param>
        /// <returns>The newly created verb envelope.</returns>
        private static VerbEnvelope CreateVerbEnvelope(File file, JToken item)
        {
            // Process single verb item.
            var verbRequest = new VerbEnvelope();

            // If there is no valid UUID generate a random uuid.
            if (verbRequest.Uuid.Equals(Guid.Empty))
            {
                // A new envelope's Uuid is replaced whenever it equals Guid.Empty, so each verb
                // gets a fresh random key in the file state.
                verbRequest.Uuid = Guid.NewGuid();
            }

            // The verb name is built from the file, for example domain "orders" and scope "create"
            // give "orders.create".
            verbRequest.Verb = $"{file.Domain}.{file.Scope}";
            verbRequest.PayloadJson = item;
            verbRequest.Location = file.IntegrationId;
            // This runs after the Uuid is set, because the Uuid is the fallback when the payload
            // has no "id".
            verbRequest.OriginatorIdentifier = GetOriginatorId(verbRequest, item);
            verbRequest.Created = DateTime.UtcNow.ToString("o");

            // These are references for correlation and are otherwise unused.
            verbRequest.ClientId = verbRequest.UserId = file.IntegrationId;

            // The hash is calculated last so that it covers every field set above.
            verbRequest.Hash = VerbEnvelopeValidationProxy.CalculateHash(verbRequest);

            return verbRequest;
        }

        /// <summary>
        /// Get the originating identifier value.
        /// </summary>
        /// <param name="verb">The verb envelope to get the originator identifier for.</param>
        /// <param name="item">The JSON payload that can contain the originator identifier.</param>
        private static string GetOriginatorId(VerbEnvelope verb, JToken item)
        {
            // A missing or null "id" property falls back to the envelope Uuid as a string.
            return item[VerbIdentifierKey]?.Value<string>() ?? verb.Uuid.ToString();
        }

        /// <summary>
        /// Writes the requests of the verbs in the file state that have no response yet.
        /// </summary>
        /// <param name="writer">The JSON writer to write the verbs to.</param>
        /// <param name="fileState">The verb file state to write out.</param>
        private void WriteStateToVerbEnvelope(JsonWriter writer, FileProcessingState fileState)
        {
            foreach (var verb in fileState.VerbStates)
            {
                // If we have not received a response write the request out.
                if (verb.Value.Response == null)
                {
                    JObject.FromObject(verb.Value.Request).WriteTo(writer);
                }
            }
        }

        private async Task<string> WriteJsonToString(Func<JsonWriter, Task> action)
        {
            using (var textWriter = new StringWriter())
            using (var writer = new JsonTextWriter(textWriter))
            {
                await action(writer);
                // Flush before reading the StringWriter so that no buffered JSON is lost.
                writer.Flush();

                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Tries to upload a complete verb file state.
        /// </summary>
        /// <param name="fileState">The file state to write out.</param>
        private async Task UploadCompleteFileState(FileProcessingState fileState)
        {
            // A separate writer is created for each complete file, and it must be initialised
            // before it uploads.
            var verbWriter = new UploadVerbResultWriter(this);
            await verbWriter.Initialise(Services);
            await verbWriter.UploadVerbResultFile(fileState);
        }

        private void Log(string operation, LogSeverity severity, string message, DateTime? start = null, Exception ex = null)
        {
            var entry = new LogEntry()
            {
                Message = message,
                ConnectivityAdapter = "TalvaLio.Sdi",
                EngineType = nameof(SdiDownloadContext),
                Operation = operation,
                Severity = severity,
                Dataset = Context?.Dataset?.Identifier,
                StackTrace = ex?.StackTrace,
                Duration = start.HasValue ? DateTime.UtcNow.Subtract(start.Value) : TimeSpan.Zero
            };

            // Services must already be set by Initialise, or this line throws; a missing log
            // writer is ignored.
            Services.GetService<ILogWriter>()?.Write(entry);
        }
    }
}
