/*
 * System.Text.Json converter that writes dates as yyyy-MM-dd, dropping the time of day. Reading
 * uses DateTime.Parse with the current culture, so it accepts more than that format.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CostInsights.Domain.Helpers.JsonSerializationHelpers
{
    public class StandardDateTimeConverter : JsonConverter<DateTime>
    {
        private const string DateFormat = "yyyy-MM-dd";
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return DateTime.Parse(reader.GetString());
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString(DateFormat));
        }
    }
}
