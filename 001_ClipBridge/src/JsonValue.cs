using System.Text.Json;
using ClipBridge.Windows.Logic;

namespace ClipBridge;

/// <summary>One property of a JSON object, or the fallback when it is missing or of another kind.</summary>
internal static class JsonValue
{
    public static string Text(JsonElement e, string name, string fallback = "") => JsonRead.Str(e, name, fallback);

    public static bool Flag(JsonElement e, string name) => JsonRead.Bool(e, name);
}
