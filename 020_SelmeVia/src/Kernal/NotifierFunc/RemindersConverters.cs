using System;
using System.Globalization;
using Newtonsoft.Json;

namespace SelmeVia.Kernal.NotifierFunc
{
    /// <summary>
    /// Writes a reminder's enum (status, priority, occurrence) as its number, as COM clients and the
    /// stored data hold it, and reads it from its number or its name.
    /// </summary>
    public class RemindersExNEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return (Nullable.GetUnderlyingType(objectType) ?? objectType).IsEnum;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            Type type = Nullable.GetUnderlyingType(objectType) ?? objectType;
            return reader.TokenType == JsonToken.String ? Enum.Parse(type, (string)reader.Value, true) : Enum.ToObject(type, Convert.ToInt64(reader.Value));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(Convert.ToInt64(value));
        }
    }

    /// <summary>
    /// Reminder dates as local date and time text, "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    public class RemindersDateTimeConverter : JsonConverter
    {
        const string Format = "yyyy-MM-dd HH:mm:ss";

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value is DateTime) return reader.Value;
            return string.IsNullOrEmpty(reader.Value as string) ? DateTime.MinValue : DateTime.Parse((string)reader.Value, CultureInfo.InvariantCulture);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(((DateTime)value).ToString(Format, CultureInfo.InvariantCulture));
        }
    }
}
