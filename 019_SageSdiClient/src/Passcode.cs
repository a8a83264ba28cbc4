/*
 * Wraps a passcode string serialized as "value"; SdiPasscodeClient builds each of its URLs from
 * Value.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Sage.Sdi.Client
{
    [DataContract]
    public class Passcode 
    {
        public Passcode() { }

        public Passcode(string value)
        {
            Value = value;
        }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
