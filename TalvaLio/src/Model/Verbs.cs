using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalvaLio.Model
{
    [Flags]
    public enum VerbTypeCapabilities
    {
        None = 0
    }

    /// <summary>Whether a verb completes when applied or is finished later and polled.</summary>
    public enum VerbExecutionMode
    {
        Default,
        Synchronous,
        Asynchronous
    }

    public enum VerbState
    {
        Unknown,
        /// <summary>Applied, the outcome is not known yet.</summary>
        Waiting,
        Accepted,
        Completed,
        Success,
        Failed
    }

    /// <summary>A kind of change (verb) an app adapter can apply to its data.</summary>
    public interface IVerbType
    {
        string Name { get; }
        string Description { get; }
        string Verb { get; }
        bool Hidden { get; }
        VerbExecutionMode ExecutionMode { get; }
        VerbTypeCapabilities Capabilities { get; }
        ObjectSchema GetSchema();
        void ApplyVerb(VerbDataContext context, string jsonObject);
    }

    /// <summary>Base class of the verb types.</summary>
    public abstract class VerbType : IVerbType
    {
        /// <summary>The app service the verb belongs to.</summary>
        public IDataSyncAppService Adapter { get; protected set; }

        public string Name => OnGetName();
        public string Description => OnGetDescription();
        public string Verb => OnGetVerb();
        public bool Hidden => OnGetHidden();
        public VerbExecutionMode ExecutionMode => OnGetExecutionMode();
        public VerbTypeCapabilities Capabilities => OnGetCapabilities();
        public ObjectSchema GetSchema() => OnGetSchema();
        public void ApplyVerb(VerbDataContext context, string jsonObject) => OnApplyVerb(context, jsonObject);

        protected abstract string OnGetName();
        protected abstract string OnGetDescription();
        protected abstract string OnGetVerb();
        protected abstract bool OnGetHidden();
        protected abstract VerbExecutionMode OnGetExecutionMode();
        protected abstract VerbTypeCapabilities OnGetCapabilities();
        protected abstract ObjectSchema OnGetSchema();
        protected abstract void OnApplyVerb(VerbDataContext context, string jsonObject);

        /// <summary>
        /// The verbs reach the JSON helpers of TalvaLio.Data by this name without importing that
        /// namespace.
        /// </summary>
        protected static class JsonCommon
        {
            public static string UnflattenJson(string json, IEnumerable<string> objectProperties) => TalvaLio.Data.JsonCommon.UnflattenJson(json, objectProperties);
        }
    }

    /// <summary>A message about a verb or a job, with the id of what it is about.</summary>
    public class NotificationMessage
    {
        public NotificationMessage(string message, string identifier)
        {
            Message = message;
            Identifier = identifier;
        }

        public string Message { get; set; }
        public string Identifier { get; set; }
    }

    /// <summary>A verb failed; the messages say why, and whether trying again may help.</summary>
    public class VerbExecutionException : Exception
    {
        public VerbExecutionException(NotificationMessage message, bool isRetryable, Exception innerException)
            : this(new[] { message }, isRetryable, innerException)
        {
        }

        public VerbExecutionException(IEnumerable<NotificationMessage> messages, bool isRetryable, Exception innerException = null)
            : base(string.Join(Environment.NewLine, messages.Select(m => m.Message)), innerException)
        {
            Messages = messages.ToList();
            IsRetryable = isRetryable;
        }

        public List<NotificationMessage> Messages { get; private set; }
        public bool IsRetryable { get; private set; }
    }

    /// <summary>A verb as it comes down from a store.</summary>
    public class VerbEnvelope
    {
        public Guid Uuid { get; set; }
        public string Verb { get; set; }
        public JToken PayloadJson { get; set; }
        public string Location { get; set; }
        public string OriginatorIdentifier { get; set; }
        public string Created { get; set; }
        public string ClientId { get; set; }
        public string UserId { get; set; }
        public string Hash { get; set; }
    }

    /// <summary>Hashes an envelope, so a changed envelope can be told from the one sent.</summary>
    public static class VerbEnvelopeValidationProxy
    {
        public static string CalculateHash(VerbEnvelope envelope)
        {
            string text = string.Join("\n", envelope.Uuid, envelope.Verb, envelope.PayloadJson?.ToString(Formatting.None),
                envelope.Location, envelope.OriginatorIdentifier, envelope.Created, envelope.ClientId, envelope.UserId);
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }

    /// <summary>The answer to a verb, as uploaded.</summary>
    public class VerbResponse
    {
        public Guid Uuid { get; set; }
        public VerbState State { get; set; }
        public object CreatedObjectId { get; set; }
        public string OriginatorIdentifier { get; set; }
        public List<NotificationMessage> Messages { get; set; } = new List<NotificationMessage>();
    }

    /// <summary>The result of a verb, handed to the connectivity adapter for upload.</summary>
    public interface IVerbResult : IResult
    {
        Guid VerbId { get; }
        VerbResponse ToVerbResponse();
        void OnUploadComplete();
    }

    /// <summary>A verb result that knows where its verb came from.</summary>
    public interface IVerbResultWithContext : IVerbResult
    {
        string Location { get; }
        string VerbSource { get; }
    }

    public class VerbResult : IVerbResultWithContext
    {
        public Guid VerbId { get; set; }
        public VerbState State { get; set; }
        public bool IsRetryable { get; set; }
        public string CreatedObjectId { get; set; }
        public string OriginatorIdentifier { get; set; }
        public string Location { get; set; }
        public string VerbSource { get; set; }
        public List<NotificationMessage> Messages { get; set; } = new List<NotificationMessage>();
        public bool IsUploadComplete { get; private set; }

        public VerbResponse ToVerbResponse()
        {
            return new VerbResponse { Uuid = VerbId, State = State, CreatedObjectId = CreatedObjectId, OriginatorIdentifier = OriginatorIdentifier, Messages = Messages.ToList() };
        }

        public void OnUploadComplete()
        {
            IsUploadComplete = true;
        }
    }

    /// <summary>Gives the verb types an app adapter applies.</summary>
    public interface IDataSyncVerbWriter
    {
        IEnumerable<IVerbType> GetVerbTypes();
    }

    /// <summary>A verb writer that can tell the state of an asynchronous verb later.</summary>
    public interface IDataSyncVerbResultSource
    {
        VerbState GetState(VerbDataContext context);
    }

    /// <summary>
    /// Applies verbs through a verb writer and turns the outcome (or the failure) into a result.
    /// </summary>
    public static class VerbApplication
    {
        /// <summary>
        /// Finds the verb type by its verb (or name, ignoring case) and applies the payload. A
        /// synchronous verb ends Success; an asynchronous one Waiting, to be polled. An unknown
        /// verb or a failure ends Failed with the messages.
        /// </summary>
        public static VerbResult ApplyVerb(this IDataSyncVerbWriter writer, VerbEnvelope envelope, IDataset dataset, IServiceProvider services)
        {
            var result = NewResult(envelope);
            IVerbType verbType = FindVerbType(writer, envelope.Verb);
            if (verbType == null)
            {
                result.State = VerbState.Failed;
                result.Messages.Add(new NotificationMessage(string.Format("The verb '{0}' is not supported.", envelope.Verb), envelope.Uuid.ToString()));
                return result;
            }
            var context = new VerbDataContext(services, dataset, verbType, envelope.Uuid, envelope.UserId);
            Run(result, () =>
            {
                verbType.ApplyVerb(context, envelope.PayloadJson?.ToString(Formatting.None) ?? "{}");
                result.CreatedObjectId = context.LastCreatedId;
                result.State = verbType.ExecutionMode == VerbExecutionMode.Asynchronous ? VerbState.Waiting : VerbState.Success;
            });
            return result;
        }

        /// <summary>
        /// Asks the verb writer for the state of an asynchronous verb; Unknown when it cannot tell.
        /// </summary>
        public static VerbResult GetVerbState(this IDataSyncVerbWriter writer, VerbEnvelope envelope, IDataset dataset, IServiceProvider services)
        {
            var result = NewResult(envelope);
            IVerbType verbType = FindVerbType(writer, envelope.Verb);
            var source = writer as IDataSyncVerbResultSource;
            if (verbType == null || source == null)
                return result;
            var context = new VerbDataContext(services, dataset, verbType, envelope.Uuid, envelope.UserId);
            Run(result, () => result.State = source.GetState(context));
            return result;
        }

        private static VerbResult NewResult(VerbEnvelope envelope)
        {
            return new VerbResult { VerbId = envelope.Uuid, OriginatorIdentifier = envelope.OriginatorIdentifier, Location = envelope.Location, VerbSource = envelope.Verb, State = VerbState.Unknown };
        }

        private static IVerbType FindVerbType(IDataSyncVerbWriter writer, string verb)
        {
            return writer.GetVerbTypes().FirstOrDefault(t => string.Equals(t.Verb, verb, StringComparison.OrdinalIgnoreCase))
                ?? writer.GetVerbTypes().FirstOrDefault(t => string.Equals(t.Name, verb, StringComparison.OrdinalIgnoreCase));
        }

        private static void Run(VerbResult result, Action action)
        {
            try
            {
                action();
            }
            catch (VerbExecutionException ex)
            {
                result.State = VerbState.Failed;
                result.IsRetryable = ex.IsRetryable;
                result.Messages.AddRange(ex.Messages);
            }
            catch (Exception ex)
            {
                result.State = VerbState.Failed;
                result.Messages.Add(new NotificationMessage(ex.Message, result.VerbId.ToString()));
            }
        }
    }
}
