using System.IO;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Append-only diagnostic log with a size budget.
/// </summary>
public sealed class LogFile
{
    private readonly string _path;
    private readonly long _maxBytes;
    private readonly object _gate = new();

    /// <summary>
    /// Default budget: 512 * 1024 = 524288 bytes.
    /// </summary>
    public LogFile(string path, long maxBytes = 512 * 1024)
    {
        _path = path;
        _maxBytes = maxBytes;
    }

    public string Path => _path;

    /// <summary>
    /// Appends one timestamped line. A line that would take the file past the budget first moves
    /// the file to "*.1" (replacing the older one), so the log never holds more than twice the
    /// budget. A log that cannot be written is skipped: logging never fails the caller.
    /// </summary>
    public void Write(string line)
    {
        var text = $"{DateTimeOffset.Now:yyyy-MM-dd HH:mm:ss.fff} {line}{Environment.NewLine}";
        lock (_gate)
        {
            try
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(_path)!);
                var info = new FileInfo(_path);
                if (info.Exists && info.Length + text.Length > _maxBytes)
                    File.Move(_path, _path + ".1", overwrite: true);
                File.AppendAllText(_path, text);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        }
    }
}
