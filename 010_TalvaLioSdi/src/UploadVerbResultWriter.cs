/*
 * Records each verb result against the persisted FileProcessingState for the file its verb came
 * from, and once every verb in that file has a response, posts one result file to the file's
 * tracking URL and deletes the state. Results without context, with an unparsable source, or whose
 * file state or verb id is not found are dropped without error. A file state marked invalid
 * receives an empty bad-request result instead of a result file.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TalvaLio.Model;
using Sage.Sdi.Client;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Responsible for uploading the results of verb operations.
    /// </summary>
    internal class UploadVerbResultWriter : UploadResultWriterBase
    {
        /// <summary>
        /// A set of actions to be executed once the verb results have been uploaded.
        /// </summary>
        public List<Action> _completed = new List<Action>();

        /// <summary>
        /// A set of actions to be executed if the verb result upload has been cancelled.
        /// </summary>
        public List<Action> _cancelled = new List<Action>();

        public UploadVerbResultWriter(SdiUploadContext uploadContext)
            : base(uploadContext)
        { }

        public UploadVerbResultWriter(SdiDownloadContext downloadContext)
            : base(downloadContext)
        { }

        /// <summary>
        /// Upload the results of a verb operation.
        /// </summary>
        /// <param name="result">The verb result entry to be uploaded.</param>
        /// <returns></returns>
        public async Task UploadVerbResult(IVerbResult result)
        {
            // Results returned here are not marked complete; OnUploadComplete is still called when
            // AddVerbResultToFile finds no file state or verb.
            if (!(result is IVerbResultWithContext resultWithContext)) {
                return;
            }
            if (!SourceHelper.TryParseSource(resultWithContext.VerbSource, out string domain, out string scope)) {
                return;
            }
            var integrationId = resultWithContext.Location;
            await AddVerbResultToFile(domain, scope, integrationId, result);
            result.OnUploadComplete();
        }

        private ObjectSchema GetVerbSchema(string domain, string scope, string integrationId)
        {
            return new ObjectSchema() {
                Name = "verbResponse",
                Domain = domain,
                Scope = scope
            };
        }

        private async Task AddVerbResultToFile(string domain, string scope, string integrationId, IVerbResult result)
        {
            // Reads UploadContext, so this needs the upload-context constructor. The state is
            // saved after each response, so responses arriving in separate calls accumulate.
            // Example: a file with three verbs is saved after the first and second responses; the
            // third makes IsComplete true and triggers the upload.
            var fileState = FileProcessingState.Get(ObjectStore, UploadContext.Context.Dataset, domain, scope, integrationId);
            if (fileState == null) {
                return;
            }
            if (!fileState.VerbStates.TryGetValue(result.VerbId, out VerbProcessingState verbState)) {
                return;
            }

            verbState.Response = result.ToVerbResponse();

            fileState.Save(ObjectStore);

            if (fileState.IsComplete) {
                await UploadVerbResultFile(fileState);
            }
        }

        /// <summary>
        /// The state is deleted after posting by storing null under its key; if the post throws,
        /// the state remains.
        /// </summary>
        public async Task UploadVerbResultFile(FileProcessingState fileState)
        {
            if (fileState.IsInvalid) {
                await MarkAsInvalid(fileState);
            }
            else {
                var content = CreateVerbResultFile(fileState);
                await StoreResultFile(content, fileState);
            }

            fileState.Delete(ObjectStore);
        }

        private byte[] CreateVerbResultFile(FileProcessingState fileState)
        {
            // Writes one SdiResultItem per verb state, in the dictionary's enumeration order, into
            // a single JSON array.
            var writer = new DataFileWriter();
            writer.StartSchema(GetVerbSchema(fileState.Domain, fileState.Scope, fileState.IntegrationId));
            foreach (var pair in fileState.VerbStates) {
                writer.WriteObject(ToSdiResponse(pair.Value.Response));
            }
            writer.EndSchema();
            return writer.GetContent();
        }

        protected async Task StoreResultFile(byte[] content, FileProcessingState fileState)
        { 
            using (var stream = new MemoryStream(content)) {
                await SdiKeyManager.DoWithKey(SdiFileClient, async () => {
                    await SdiFileClient.PostResultFile(fileState.TrackingUrl, state: OperationState.accepted, content: stream);
                });
            }
        }

        /// <summary>
        /// Posts an empty body with the badrequest state.
        /// </summary>
        protected async Task MarkAsInvalid(FileProcessingState fileState)
        {
            using (var stream = new MemoryStream(new byte[0])) {
                await SdiKeyManager.DoWithKey(SdiFileClient, async() => {
                    await SdiFileClient.PostResultFile(fileState.TrackingUrl, state: OperationState.badrequest, content: stream);
                });
            }
        }

        /// <summary>
        /// ProductIdentifier is null when no object was created; FailureReason is set only when
        /// messages exist and holds each message's text.
        /// </summary>
        private object ToSdiResponse(VerbResponse response)
        {
            var item = new SdiResultItem() {
                OriginatorIdentifier = response.OriginatorIdentifier,
                ProductIdentifier = response.CreatedObjectId?.ToString(),
                State = ToSdiState(response.State)
            };
            if (response.Messages != null) {
                item.FailureReason = response.Messages.Select(m => m.Message).ToList();
            }
            return item;
        }

        /// <summary>
        /// Every state other than Success maps to failed.
        /// </summary>
        private string ToSdiState(VerbState state)
        {
            if (state == VerbState.Success) {
                return "success";
            }
            return "failed";
        }
    }
}
