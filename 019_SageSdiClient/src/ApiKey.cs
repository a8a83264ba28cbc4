/*
 * Wraps an API key string serialized as "key"; the parameterless constructor leaves Key null for
 * deserialization.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class ApiKey
    {      
        public ApiKey()
        {
        }

        public ApiKey(string key)
        {
            Key = key;
        }

        [JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}
