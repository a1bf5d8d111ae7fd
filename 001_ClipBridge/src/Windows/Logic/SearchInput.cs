namespace ClipBridge.Windows.Logic;

/// <summary>What a search box holds, as the core is asked for it: trimmed, runs of white space as one space.</summary>
public static class SearchInput
{
    public static string Normalize(string? text) =>
        string.Join(' ', (text ?? "").Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries));
}
