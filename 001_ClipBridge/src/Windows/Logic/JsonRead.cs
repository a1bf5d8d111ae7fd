/*
 * Each reader first checks that the element is an object, then that the member exists, then that
 * its kind matches, and only then converts; any failed check returns the caller's default. Obj
 * hands back a default element whose kind is Undefined, so reads chained through a missing object
 * fall through to defaults as well.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Defensive reads of ffi dispatch results: missing object, missing member, and
/// wrong type all yield the caller's default rather than an exception.
/// </summary>
public static class JsonRead
{
    public static string Str(JsonElement e, string name, string def = "") =>
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String
            ? v.GetString() ?? def
            : def;

    public static long Long(JsonElement e, string name, long def = 0)
    {
        if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty(name, out var v) || v.ValueKind != JsonValueKind.Number)
        {
            return def;
        }
        // Non-integral numbers fall back to a truncated double.
        if (v.TryGetInt64(out var i))
        {
            // Integral numbers come back exactly; a fraction such as 3.7 reaches the cast below
            // and becomes 3, while -2.9 becomes -2.
            return i;
        }
        return double.IsFinite(v.GetDouble()) ? (long)v.GetDouble() : def;
    }

    /// <summary>
    /// Only JSON true and false count: the string "true" or the number 1 yields the default.
    /// </summary>
    public static bool Bool(JsonElement e, string name, bool def = false) =>
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out var v)
            ? v.ValueKind switch { JsonValueKind.True => true, JsonValueKind.False => false, _ => def }
            : def;

    public static JsonElement Obj(JsonElement e, string name) =>
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Object
            ? v : default;

    /// <summary>
    /// True even when the member is null or of the wrong kind, unlike the typed readers.
    /// </summary>
    public static bool Has(JsonElement e, string name) =>
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty(name, out _);

    /// <summary>Array members in order; only string elements survive StrArr.</summary>
    public static IReadOnlyList<JsonElement> Arr(JsonElement e, string name)
    {
        if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty(name, out var v) || v.ValueKind != JsonValueKind.Array)
        {
            return Array.Empty<JsonElement>();
        }
        var list = new List<JsonElement>();
        foreach (var item in v.EnumerateArray())
        {
            list.Add(item);
        }
        return list;
    }

    public static IReadOnlyList<string> StrArr(JsonElement e, string name)
    {
        var list = new List<string>();
        foreach (var item in Arr(e, name))
        {
            // Non-string items are dropped, so ["a", 1, null, "b"] yields ["a", "b"].
            if (item.ValueKind == JsonValueKind.String && item.GetString() is { } s)
            {
                list.Add(s);
            }
        }
        return list;
    }
}
