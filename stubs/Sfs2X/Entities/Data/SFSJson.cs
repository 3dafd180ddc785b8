// Part of the SmartFox 2X client stand-in (not the real client): converts SFSObject data from and to the JSON of the wire format.
using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Sfs2X.Entities.Data
{
    internal static class SFSJson
    {
        // Plain text output: quotes and non-ASCII letters are written as they are, not as \uXXXX.
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        // A JSON value as SFSObject data: object -> SFSObject, array -> SFSArray, string, bool, null,
        // a number -> int when integral and in range, else long when integral, else double.
        internal static object ToValue(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return ToSFSObject(element);
                case JsonValueKind.Array:
                    SFSArray array = new SFSArray();
                    foreach (JsonElement item in element.EnumerateArray())
                        array.Add(ToValue(item));
                    return array;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                case JsonValueKind.Number:
                    long l;
                    if (element.TryGetInt64(out l))
                    {
                        if (l >= int.MinValue && l <= int.MaxValue)
                            return (int)l;
                        return l;
                    }
                    double d = element.GetDouble();
                    if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
                        return (int)d;
                    return d;
                default:
                    return null;
            }
        }

        internal static SFSObject ToSFSObject(JsonElement element)
        {
            SFSObject obj = new SFSObject();
            if (element.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty property in element.EnumerateObject())
                    obj.Put(property.Name, ToValue(property.Value));
            }
            return obj;
        }

        // SFSObject data as a JSON node; any other kind of value goes as its text.
        internal static JsonNode ToNode(object val)
        {
            if (val == null)
                return null;
            if (val is SFSDataWrapper)
                return ToNode(((SFSDataWrapper)val).Data);
            if (val is string)
                return JsonValue.Create((string)val);
            if (val is bool)
                return JsonValue.Create((bool)val);
            if (val is int)
                return JsonValue.Create((int)val);
            if (val is long)
                return JsonValue.Create((long)val);
            if (val is short)
                return JsonValue.Create((short)val);
            if (val is double)
                return JsonValue.Create((double)val);
            if (val is float)
                return JsonValue.Create((float)val);
            if (val is SFSObject)
            {
                JsonObject obj = new JsonObject();
                foreach (var entry in ((SFSObject)val).Entries)
                    obj[entry.Key] = ToNode(entry.Value.Data);
                return obj;
            }
            if (val is SFSArray)
            {
                JsonArray array = new JsonArray();
                foreach (SFSDataWrapper item in ((SFSArray)val).Items)
                    array.Add(ToNode(item.Data));
                return array;
            }
            return JsonValue.Create(val.ToString());
        }

        internal static string Write(object val)
        {
            JsonNode node = ToNode(val);
            return node == null ? "null" : node.ToJsonString(Options);
        }
    }
}
