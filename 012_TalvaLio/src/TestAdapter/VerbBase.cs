/*
 * Base for test-adapter verbs that turn a JSON payload into one parameterised SQL command.
 * OnApplyVerb parses the payload, validates it against the verb type's schema, and only then asks
 * the subclass to build the command, which it runs with any failure wrapped. Validation collects
 * errors into a list and throws them together; subclasses extend it and may inject test failures
 * through trigger values. Helpers build SET and INSERT fragments with positional ? parameters,
 * which must be added in the same order as their placeholders.
 */
using TalvaLio.Engine;
using TalvaLio.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalvaLio.Data;

namespace TalvaLio.TestAdapter
{
    public abstract class VerbBase : DbVerbImplementation
    {
        /// <summary>
        /// Properties whose object values are passed on as JSON text rather than as nested objects.
        /// </summary>
        private static readonly string[] ObjectPropertiesToSerialize = new string[] { "extensionProperties" };

        /// <summary>
        /// Trigger values for CreateErrorForSpecificValue: the first adds a validation error, the
        /// second throws at once.
        /// </summary>
        public const string ThrowWithMessage = "ThrowWithMessage";
        public const string ThrowException = "ThrowException";

        protected abstract string GetResourceType();

        protected abstract IDbCommand BuildCommand(VerbDataContext context, IDbConnection connection, ObjectSchema schema, JObject data);

        protected override void OnApplyVerb(IDbConnection connection, VerbDataContext context, string jsonObject)
        {
            JObject verbData = GetVerbData(jsonObject);
            ObjectSchema verbObjectSchema = context.VerbType.GetSchema();

            // Validation throws before BuildCommand, so an invalid payload never produces or runs
            // SQL.
            ValidateVerb(verbObjectSchema, verbData);

            IDbCommand command = BuildCommand(context, connection, verbObjectSchema, verbData);

            ExecuteCommand(command, context);
        }

        private static JObject GetVerbData(string jsonObject)
        {
            return StringifyObjectProperties(JsonConvert.DeserializeObject<JObject>(jsonObject), ObjectPropertiesToSerialize);
        }

        private static JObject StringifyObjectProperties(JObject data, IEnumerable<string> objectPropertiesToSerialize)
        {
            // The payload is reserialised, unflattened for the listed properties and parsed again
            // into a new object.
            string stringifiedVerbData = JsonCommon.UnflattenJson(data.ToString(), objectPropertiesToSerialize);
            data = JObject.Parse(stringifiedVerbData);

            foreach (string propertyToStringify in objectPropertiesToSerialize)
            {
                JToken unparsedObject = data[propertyToStringify];

                // Each listed property that is present is replaced by its JSON text, a string
                // JValue, so the Post and Patch builders write it instead of skipping it as a
                // non-scalar.
                if (unparsedObject != null)
                {
                    data[propertyToStringify] = unparsedObject.ToString();
                }
            }

            return data;
        }

        private void ExecuteCommand(IDbCommand command, VerbDataContext context)
        {
            // Any database error becomes a non-retryable VerbExecutionException with a generic
            // message, keeping the original as the inner exception.
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // NOTE: Replacing an insert/set verb should be replaceable since the creation command failed.
                throw new VerbExecutionException(new NotificationMessage("Database command failed.", ""), isRetryable: false, innerException: ex);
            }
        }

        protected void ValidateVerb(ObjectSchema schema, JObject data)
        {
            List<NotificationMessage> errorList = new List<NotificationMessage>();
            OnValidateVerb(errorList, schema, data);

            // All collected errors are thrown together in one exception; an empty list lets the
            // verb proceed.
            if (errorList.Count > 0)
            {
                throw new VerbExecutionException(errorList, false, null);
            }
        }

        protected virtual void OnValidateVerb(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            ValidateRequiredFields(schema, data, errorList);

            EnsureNoExtraFields(errorList, schema, data);
        }

        private void ValidateRequiredFields(ObjectSchema schema, JObject data, List<NotificationMessage> errorList)
        {
            var requiredFields = new HashSet<string>(GetRequiredFields(schema));

            // Ensure required fields are present
            foreach (PropertySchema field in schema.Properties)
            {
                // Only schema properties that are also required are checked, so a required name
                // absent from the schema is never reported.
                if (data[field.Name] == null && requiredFields.Contains(field.Name))
                {
                    errorList.Add(new NotificationMessage("Field not present " + field.Name, ""));
                }
            }
        }

        protected virtual void EnsureRequiredFieldsPresent(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
            // Only forwards to EnsureNoExtraFields, which does nothing unless overridden.
            EnsureNoExtraFields(errorList, schema, data);
        }

        protected virtual IEnumerable<string> GetRequiredFields(ObjectSchema schema)
        {
            // By default only id is required.
            yield return "id";
        }

        protected virtual void EnsureNoExtraFields(List<NotificationMessage> errorList, ObjectSchema schema, JObject data)
        {
        }

        protected virtual void CreateErrorForSpecificValue(List<NotificationMessage> errorList, JObject data, string fieldName)
        {
            JToken field = data[fieldName];

            if (field == null)
            {
                return;
            }

            // The value is compared as a string with the two trigger constants; any other value
            // adds nothing.
            string value = field.Value<string>();

            switch (value)
            {
                case ThrowWithMessage:
                    errorList.Add(new NotificationMessage("A test error message.", ""));
                    break;
                case ThrowException:
                    // This exception bypasses the error list and escapes validation directly.
                    throw new Exception("A test exception message.");
            }
        }

        /// <summary>
        /// isFirst is passed by value, so callers must store the returned flag: the first call
        /// appends nothing and returns false, and later calls append a comma and still return
        /// false.
        /// </summary>
        protected static bool AddComma(StringBuilder sql, bool isFirst)
        {
            if (isFirst)
            {
                isFirst = false;
            }
            else
            {
                sql.Append(", ");
            }
            return isFirst;
        }

        protected void AddSetParameter(IDbCommand cmd, StringBuilder sql, string fieldName, object value)
        {
            sql.AppendFormat("{0} = {1}", fieldName, CreateParameter(cmd, value));
        }

        /// <summary>
        /// Each call adds one unnamed parameter and returns the positional placeholder, so SQL text
        /// and parameter order must match; e.g. SET a = ?, b = ? needs a's value added before b's.
        /// </summary>
        protected string CreateParameter(IDbCommand cmd, object value)
        {
            IDbDataParameter parameter = cmd.CreateParameter();
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
            return "?";
        }

        protected bool IsSpecialField(string fieldName)
        {
            // Matching is exact and case-sensitive; these bookkeeping fields are set by the
            // builders themselves and skipped when copying verb data.
            if (fieldName == "id" || fieldName == "lastModified" || fieldName == "created" || fieldName == "isDeleted")
            {
                return true;
            }
            return false;
        }
    }
}
