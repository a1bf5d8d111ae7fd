using System.IO;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Services;

/// <summary>
/// Writes are dropped until Init has run; Init is idempotent, so calling it twice keeps the first
/// file.
/// </summary>
internal static class AppLog
{
    private static LogFile? _file;

    public static string LogDirectory => Path.Combine(App.DataDir, "logs");

    public static void Init()
    {
        // The second argument caps the log at 512 * 1024 = 524288 bytes.
        _file ??= new LogFile(Path.Combine(LogDirectory, "clipbridge.log"), 512 * 1024);
    }

    public static void Write(string line)
    {
        _file?.Write(line);
    }

    // Diagnostics only: the message is the caller's string.
    public static void Error(string where, Exception ex)
    {
        Write($"error in {where}: {ex.GetType().Name}: {ex.Message}");
    }

    // High-rate data events ("file_progress") never reach the persisted log.
    public static void Event(CoreEvent ev)
    {
        if (ev is FileProgressEvent) return;
        Write("event " + ev.LogLine);
    }
}
