// Stand-in for Android Native's MiniJSON (ANMiniJSON.Json): hands on to System.Text.Json.
using System.Text.Json;

namespace ANMiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj);
        }
    }
}
