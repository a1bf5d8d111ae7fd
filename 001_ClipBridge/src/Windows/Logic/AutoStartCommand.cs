/*
 * Builds the Run-key startup command and tells whether a stored command launches the given
 * executable.
 */
namespace ClipBridge.Windows.Logic;

public static class AutoStartCommand
{
    public const string RunKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
    public const string ValueName = "ClipBridge";
    public static string Build(string exePath) => "\"" + exePath + "\" --minimized";
    public static bool Matches(string? stored, string exePath)
    {
        if (string.IsNullOrWhiteSpace(stored)) return false;
        var s = stored.Trim();
        string path;
        if (s.StartsWith('"'))
        {
            int end = s.IndexOf('"', 1);
            // Quoted: path ends at the closing quote, or runs to the end if none; unquoted stops
            // at the first space.
            path = end < 0 ? s[1..] : s.Substring(1, end - 1);
        }
        else
        {
            path = s.Split(' ')[0];
        }
        return string.Equals(path, exePath, StringComparison.OrdinalIgnoreCase);
    }
}
