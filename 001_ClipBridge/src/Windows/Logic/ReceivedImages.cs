namespace ClipBridge.Windows.Logic;

/// <summary>
/// Received pictures the user did not pick a folder for are held in a folder of their own under
/// the hold root until the preview window saves or discards them.
/// </summary>
public static class ReceivedImages
{
    /// <summary>A previewable image going to the default download folder (no folder of the user's own).</summary>
    public static bool ShouldHold(string name, long size, string? saveDir, string downloadDir) =>
        FileDisplay.IsPreviewableImage(name, size)
        && (string.IsNullOrWhiteSpace(saveDir) || SamePath(saveDir, downloadDir));

    public static bool IsHeld(string? path, string holdRoot)
    {
        if (string.IsNullOrEmpty(path)) return false;
        var root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(holdRoot)) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>One folder per transfer, so two pictures with one name never meet.</summary>
    public static string HoldDirFor(string holdRoot, string transferId) =>
        Path.Combine(holdRoot, new string(transferId.Select(c => char.IsAsciiLetterOrDigit(c) || c is '-' or '_' ? c : '_').ToArray()));

    /// <summary>The name itself when free, else "name (1).ext", "name (2).ext", ...</summary>
    public static string UniqueName(string fileName, Func<string, bool> exists) => FreeName.Next(fileName, exists);

    private static bool SamePath(string a, string b) =>
        string.Equals(Path.TrimEndingDirectorySeparator(a.Trim()), Path.TrimEndingDirectorySeparator(b.Trim()),
            StringComparison.OrdinalIgnoreCase);
}
