/*
 * Reads and writes TimeSpan as JSON strings in the invariant constant "c" format, so 1 day 2 h 30
 * min is written as "1.02:30:00".
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TaskManager.API.Shared.Infrastructure
{
    public class TimeSpanToStringConverter : JsonConverter<TimeSpan>
    {
        /// <summary>
        /// Throws on JSON null, on non-string tokens, or on strings not in that exact format.
        /// </summary>
        public override TimeSpan Read(
            ref Utf8JsonReader reader,
            Type typeToConvert,
            JsonSerializerOptions options) =>
                TimeSpan.ParseExact(reader.GetString(), "c", CultureInfo.InvariantCulture);

        public override void Write(
            Utf8JsonWriter writer,
            TimeSpan value,
            JsonSerializerOptions options) =>
                writer.WriteStringValue(value.ToString("c", CultureInfo.InvariantCulture));
    }
}
