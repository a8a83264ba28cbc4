using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.Data
{
    /// <summary>
    /// A verb applied over a connection to the dataset's database; the connection is opened for
    /// the verb and closed after it.
    /// </summary>
    public abstract class DbVerbImplementation
    {
        public void ApplyVerb(VerbDataContext context, string jsonObject)
        {
            using (IDbConnection connection = ((IDbDataset)context.Dataset).CreateConnection())
            {
                OnApplyVerb(connection, context, jsonObject);
            }
        }

        protected abstract void OnApplyVerb(IDbConnection connection, VerbDataContext context, string jsonObject);
    }

    /// <summary>Verb writer whose derived class lists the verb types of an app service.</summary>
    public abstract class DbVerbWriter<TAppService> : IDataSyncVerbWriter where TAppService : IDataSyncAppService
    {
        protected DbVerbWriter(TAppService appService)
        {
            AppService = appService;
        }

        public TAppService AppService { get; private set; }

        public IEnumerable<IVerbType> GetVerbTypes() => OnGetVerbTypes();

        protected abstract IEnumerable<IVerbType> OnGetVerbTypes();
    }

    /// <summary>JSON helpers of the verbs.</summary>
    public static class JsonCommon
    {
        /// <summary>
        /// Turns dotted keys into nested objects ({"a.b":1} gives {"a":{"b":1}}). A listed object
        /// property whose value is JSON text is parsed, so {"taxAmounts":"[...]"} gives an array.
        /// </summary>
        public static string UnflattenJson(string json, IEnumerable<string> objectProperties)
        {
            var listed = new HashSet<string>(objectProperties ?? Enumerable.Empty<string>());
            var flat = JObject.Parse(json);
            var result = new JObject();
            foreach (JProperty property in flat.Properties())
            {
                string[] parts = property.Name.Split('.');
                JObject parent = result;
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    if (!(parent[parts[i]] is JObject child))
                    {
                        child = new JObject();
                        parent[parts[i]] = child;
                    }
                    parent = child;
                }
                JToken value = property.Value;
                if (listed.Contains(property.Name) && value.Type == JTokenType.String)
                {
                    string text = value.Value<string>().Trim();
                    if (text.StartsWith("[") || text.StartsWith("{"))
                        value = JToken.Parse(text);
                }
                parent[parts[parts.Length - 1]] = value;
            }
            return result.ToString(Formatting.None);
        }
    }
}
