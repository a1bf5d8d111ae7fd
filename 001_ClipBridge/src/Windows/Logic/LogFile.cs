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
}
