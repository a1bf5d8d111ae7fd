using ClipBridge.Windows.Logic;

namespace ClipBridge;

internal static class PreviewNames
{
    /// <summary>The last segment of a portable path, made usable as a Windows file name.</summary>
    public static string SafeFileName(string portablePath)
    {
        var name = FileDisplay.FileNameOf(portablePath);
        foreach (var c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
        // Windows drops trailing dots and spaces, which would also turn ".." into nothing.
        return name.Trim().TrimEnd('.') is { Length: > 0 } safe ? safe : "file";
    }
}
