/*
 * Collects data query results into SDI data files, one file per domain and scope, and posts a file
 * when a result arrives for another domain or scope, or when the writer completes. Consecutive
 * results whose schemas share a domain and scope but differ in name or security category go into
 * the same JSON array of one file. Each result's completion callback runs after the file holding
 * it is posted, and its cancellation callback runs if the writer is disposed before completing.
 * Initialise must run before any upload, since OnInitialize creates the callback lists.
 */
using TalvaLio.Model;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Sage.Sdi.Client;
using Newtonsoft.Json;
using System.IO;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Sdi
{
    internal class UploadDataQueryResultWriter : UploadResultWriterBase
    {
        /// <summary>
        /// The id field is kept by the field filter even when the schema does not list it.
        /// </summary>
        private const string IdField = "id";

        private DataFileWriter _fileWriter;
        private List<Action> _completed;
        private List<Action> _cancelled;
        private bool _isComplete = false;

        public UploadDataQueryResultWriter(SdiUploadContext uploadContext)
            : base(uploadContext)
        { }

        /// <summary>
        /// Gets or sets the current SDI domain being processed.
        /// </summary>
        public string CurrentDomain { get; protected set; }

        /// <summary>
        /// Gets or sets the current SDI scope being processed.
        /// </summary>
        public string CurrentScope { get; protected set; }

        /// <summary>
        /// SetSchema runs first so that, if it posts the previous file, that file's callbacks fire
        /// and are cleared before this result's callbacks are added.
        /// </summary>
        public async Task UploadDataQueryResult(IDataQueryResult result)
        {
            await SetSchema(result.Schema);
            _completed.Add(() => result.OnUploadComplete());
            _cancelled.Add(() => result.OnUploadCancelled());
            // Filter order: id is kept; fields absent from the current schema are dropped;
            // AlwaysInclude fields are kept even if they are special fields; other special fields
            // are dropped; everything else is kept.
            _fileWriter.WriteCollection(result.NewJsonArray, key => {
                if (key == IdField) {
                    return true;
                }
                var property = _fileWriter.CurrentSchema?.Properties.FirstOrDefault(p => p.Name == key);
                if (property == null) {
                    return false;
                }
                if (property.AlwaysInclude) {
                    return true;
                }
                if (SpecialFields.IsOverDriveSpecialField(key)) {
                    return false;
                }
                return true;
            });
        }

        protected override async Task OnInitialize(IServiceProvider serviceProvider)
        {
            await base.OnInitialize(serviceProvider);
            _completed = new List<Action>();
            _cancelled = new List<Action>();
        }

        /// <summary>
        /// Example: schema x followed by schema y with the same domain and scope ends x and starts
        /// y on the same writer; a following schema with another scope posts the file and creates a
        /// new writer whose domain and scope become CurrentDomain and CurrentScope.
        /// </summary>
        protected async Task SetSchema(ObjectSchema schema)
        {
            var endSchema = _fileWriter != null && !SchemasEqual(schema, _fileWriter.CurrentSchema);
            var startNewFile = _fileWriter != null && !SchemasInSameFile(schema, _fileWriter.CurrentSchema);
            if (endSchema) {
                if (_fileWriter.CurrentSchema != null) {
                    _fileWriter.EndSchema();
                }
            }
            if (startNewFile) {
                await UploadCurrentFile();
            }
            if (schema != null) {
                if (_fileWriter == null) {
                    _fileWriter = new DataFileWriter();
                    CurrentDomain = schema.Domain;
                    CurrentScope = schema.Scope;
                }
                // StartSchema opens the JSON array only on its first call for a writer, so each
                // later schema adds to the same array.
                if (!SchemasEqual(schema, _fileWriter.CurrentSchema)) {
                    _fileWriter.StartSchema(schema);
                }
            }

        }

        /// <summary>
        /// The flag is set after the final post so that a later dispose does not fire cancellation
        /// callbacks.
        /// </summary>
        protected override async Task OnComplete()
        {
            await UploadCurrentFile();

            await base.OnComplete();

            _isComplete = true;
        }

        protected override Task OnDisposeAsync()
        {
            // Only results written since the last post still have callbacks registered, so only
            // those are told they were cancelled.
            if (!_isComplete) {
                foreach(var cancelled in _cancelled) {
                    cancelled();
                }
                _completed.Clear();
                _cancelled.Clear();

                _isComplete = true;
            }

            if (_fileWriter != null) {
                _fileWriter.Dispose();
                _fileWriter = null;
            }

            return base.OnDisposeAsync();
        }

        /// <summary>
        /// A null or empty domain or scope throws ArgumentNullException before anything is posted.
        /// The stream stays open until the post awaited inside DoWithKey completes.
        /// </summary>
        protected async Task StoreFile(byte[]content, string domain, string scope, string integrationId = null)
        {
            if (String.IsNullOrEmpty(domain)) throw new ArgumentNullException(nameof(domain));
            if (String.IsNullOrEmpty(scope)) throw new ArgumentNullException(nameof(scope));

            var fileId = new IdentifierBase() {
                Domain = domain,
                Scope = scope,
                IntegrationId = integrationId
            };
            using (var stream = new MemoryStream(content)) {
                await SdiKeyManager.DoWithKey(SdiFileClient, async () => {
                    await SdiFileClient.PostDataFile(fileId, stream);
                });
            }
        }

        /// <summary>
        /// Schemas share a file when domain and scope match; two null schemas also count as the
        /// same file.
        /// </summary>
        private bool SchemasInSameFile(ObjectSchema x, ObjectSchema y)
        {
            if (x == null && y == null) {
                return true;
            }
            if (x?.Domain != y?.Domain) {
                return false;
            }
            if (x?.Scope != y?.Scope) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Equal schemas must also match on name, compared with the invariant culture, and on
        /// security category.
        /// </summary>
        private bool SchemasEqual(ObjectSchema x, ObjectSchema y)
        {
            if (x == null && y == null) {
                return true;
            }
            if (!SchemasInSameFile(x, y)) {
                return false;
            }
            if (!String.Equals(x?.Name, y?.Name, StringComparison.InvariantCulture)) {
                return false;
            }
            if (x?.SecurityCategory != y?.SecurityCategory) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// With no writer no file is posted, but the pending completion callbacks still run and are
        /// cleared. The writer is disposed and cleared only after the post returns; if StoreFile
        /// throws it stays in place.
        /// </summary>
        private async Task UploadCurrentFile()
        {
            if (_fileWriter != null) {
                UploadContext.Adapter.AnyChangesInLastSync(UploadContext.Context.Dataset);

                var content = _fileWriter.GetContent();
                await StoreFile(content, CurrentDomain, CurrentScope);
                _fileWriter.Dispose();
                _fileWriter = null;
            }
            foreach(var completed in _completed) {
                completed();
            }
            _completed.Clear();
            _cancelled.Clear();
        }
    }
}
