/*
 * Builds the diagnostics page's plain-text report. A fixed header comes first: the version, the
 * local time with its offset, the warnings, and the listen error when there is one. After a blank
 * line, Append walks the diagnostics.get object recursively, one property per line. Nested objects
 * are indented by two more spaces per level, and arrays are joined onto one line.
 */
using System.Text;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>The diagnostics page's report: a header, the active warnings, why listening failed, then what diagnostics.get returned, one value a line.</summary>
public static class DiagnosticsText
{
    public static string Build(JsonElement result, string version, DateTimeOffset now, IReadOnlyList<string> warnings)
    {
        var sb = new StringBuilder();
        sb.AppendLine($"ClipBridge {version}");
        sb.AppendLine($"时间：{now:yyyy-MM-dd HH:mm:ss zzz}");
        // Warnings are joined with the Chinese enumeration comma, so ["A","B"] gives "警告：A、B".
        sb.AppendLine(warnings.Count == 0 ? "警告：无" : "警告：" + string.Join("、", warnings));
        // The line the listen-failure banner points the user at.
        if (JsonRead.Str(result, "listen_error") is { Length: > 0 } listenError) sb.AppendLine("监听失败：" + listenError);
        sb.AppendLine();
        Append(sb, result, "");
        // TrimEnd removes the newline that the last AppendLine leaves behind.
        return sb.ToString().TrimEnd();
    }

    private static void Append(StringBuilder sb, JsonElement e, string indent)
    {
        // A non-object result, such as a default element, adds nothing, so the report is just the
        // header.
        if (e.ValueKind != JsonValueKind.Object) return;
        foreach (var p in e.EnumerateObject())
        {
            switch (p.Value.ValueKind)
            {
                case JsonValueKind.Object:
                    sb.AppendLine($"{indent}{p.Name}:");
                    // {"net":{"port":7000}} prints "net:" and then "  port: 7000".
                    Append(sb, p.Value, indent + "  ");
                    break;
                case JsonValueKind.Array:
                    // Array items go through Scalar, so an object inside an array shows as its raw
                    // JSON text.
                    sb.AppendLine($"{indent}{p.Name}: {string.Join(", ", p.Value.EnumerateArray().Select(Scalar))}");
                    break;
                default:
                    sb.AppendLine($"{indent}{p.Name}: {Scalar(p.Value)}");
                    break;
            }
        }
    }

    /// <summary>
    /// Strings print without quotes. Numbers, true, false and null print as their raw JSON text.
    /// </summary>
    private static string Scalar(JsonElement v) =>
        v.ValueKind == JsonValueKind.String ? v.GetString() ?? "" : v.GetRawText();
}
