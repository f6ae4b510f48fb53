/*
 * Deserializes JSON declared as object into plain CLR values instead of JsonElement: booleans,
 * long or double numbers, strings, and objects as ExpandoObject dictionaries. Read handles the
 * top-level token and hands objects to ReadObject. ReadObject walks the properties through
 * ReadValue, which recurses through ReadList for arrays. Top-level and nested values are treated
 * differently. Only top-level strings are tried as DateTime. Top-level arrays come back as a
 * cloned JsonElement, while nested arrays become lists.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TaskManager.API.Shared.Infrastructure
{
    public class DynamicJsonConverter : JsonConverter<object>
    {
        public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.True)
            {
                return true;
            }

            if (reader.TokenType == JsonTokenType.False)
            {
                return false;
            }

            if (reader.TokenType == JsonTokenType.Number)
            {
                // Integers that fit in 64 bits become long, such as 42; others, such as 1.5 or
                // 9999999999999999999, become double.
                if (reader.TryGetInt64(out long l))
                {
                    return l;
                }

                return reader.GetDouble();
            }

            if (reader.TokenType == JsonTokenType.String)
            {
                // A string the reader accepts as an ISO 8601 date comes back as DateTime, not
                // string.
                if (reader.TryGetDateTime(out var date))
                {
                    return date;
                }

                return reader.GetString();
            }

            if (reader.TokenType == JsonTokenType.StartObject)
            {
                // ParseValue consumes the whole object from the reader, so the reader ends on the
                // object's last token as a converter requires.
                using var document = JsonDocument.ParseValue(ref reader);
                return ReadObject(document.RootElement);
            }

            // Remaining tokens, such as arrays, come back as a JsonElement; Clone detaches it from
            // the document, which is disposed when the method returns.
            using var doc = JsonDocument.ParseValue(ref reader);
            return doc.RootElement.Clone();
        }

#pragma warning disable S3218 // Inner class members should not shadow outer class "static" or type members
        private dynamic ReadObject(JsonElement jsonElement)
#pragma warning restore S3218 // Inner class members should not shadow outer class "static" or type members
        {
            IDictionary<string, object> expandoObject = new ExpandoObject();
            foreach (var obj in jsonElement.EnumerateObject())
            {
                var propertyName = obj.Name;
                var value = ReadValue(obj.Value);

                // Duplicate property names keep the last value, because the indexer overwrites.
                expandoObject[propertyName] = value;
            }

            return expandoObject;
        }

        private dynamic ReadValue(JsonElement jsonElement)
        {
            dynamic result = null;
            switch (jsonElement.ValueKind)
            {
                case JsonValueKind.Object:
                    result = ReadObject(jsonElement);
                    break;

                case JsonValueKind.Array:
                    result = ReadList(jsonElement);
                    break;

                // Nested strings are not tried as dates, unlike top-level strings in Read.
                case JsonValueKind.String:
                    result = jsonElement.GetString();
                    break;

                case JsonValueKind.Number:
                    // Starts at int 0, which remains only if neither long nor double parsing
                    // succeeds.
                    result = 0;
                    if (jsonElement.TryGetInt64(out long bigintValue))
                    {
                        result = bigintValue;
                    }
                    else if (jsonElement.TryGetDouble(out double doubleValue))
                    {
                        result = doubleValue;
                    }

                    break;

                case JsonValueKind.True:
                    result = true;
                    break;

                case JsonValueKind.False:
                    result = false;
                    break;

                case JsonValueKind.Undefined:
                case JsonValueKind.Null:
                    result = null;
                    break;

                // All eight JsonValueKind members are handled above, so this throws only for
                // values outside the enum.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return result;
        }

#pragma warning disable S3218 // Inner class members should not shadow outer class "static" or type members
        private dynamic ReadList(JsonElement jsonElement)
#pragma warning restore S3218 // Inner class members should not shadow outer class "static" or type members
        {
            IList<object> list = new List<object>();
            foreach (var item in jsonElement.EnumerateArray())
                list.Add(ReadValue(item));

            // An empty array becomes null rather than an empty list.
            if (list.Count == 0)
                return null;

            return list;
        }

        //Not implemented, because we never create JSON from object,
        //we just map to properties that are already exist
        public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
        }
    }
}
