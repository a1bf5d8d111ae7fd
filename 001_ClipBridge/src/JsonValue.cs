using System.Text.Json;

namespace ClipBridge;

/// <summary>One property of a JSON object, or the fallback when it is missing or of another kind.</summary>
internal static class JsonValue
{
    public static string Text(JsonElement e, string name, string fallback = "") =>
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString()!
            : fallback;

    public static bool Flag(JsonElement e, string name) =>
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.True;
}
