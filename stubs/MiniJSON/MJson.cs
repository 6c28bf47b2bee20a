// Stand-in for the MiniJSON plug-in's MJson: hands on to System.Text.Json, giving MiniJSON's values (objects as
// Dictionary<string, object>, arrays as List<object>, whole numbers as long, other numbers as double).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public static class MJson
{
    /// <summary>Null when the text is null or no JSON.</summary>
    public static object Deserialize(string json)
    {
        if (json == null)
            return null;
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return ToValue(doc.RootElement);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    static object ToValue(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                return element.EnumerateObject().ToDictionary(p => p.Name, p => ToValue(p.Value));
            case JsonValueKind.Array:
                return element.EnumerateArray().Select(ToValue).ToList();
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
                long number;
                return element.TryGetInt64(out number) ? (object)number : element.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
