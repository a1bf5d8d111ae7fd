using System.Globalization;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// The user settings the core keeps (<c>settings.get</c>). PausedUntil is a unix second, 0 when
/// capture is not paused.
/// </summary>
public sealed record SettingsValues(
    bool Capture,
    string ApplyMode,
    int ClipTtlSeconds,
    int HistoryLimit,
    bool BlockSensitive,
    string DownloadDir,
    long MaxFileBytes,
    long PausedUntil,
    bool ReceiveFiles)
{
    /// <summary>Values the core leaves out keep the shell's defaults; an empty folder is the default one.</summary>
    public static SettingsValues FromJson(JsonElement e, string defaultDownloadDir)
    {
        var dir = JsonRead.Str(e, "download_dir");
        return new SettingsValues(
            JsonRead.Bool(e, "capture", true),
            JsonRead.Str(e, "apply_mode", "auto"),
            (int)JsonRead.Long(e, "clip_ttl_s", 900),
            (int)JsonRead.Long(e, "history_limit", 200),
            JsonRead.Bool(e, "block_sensitive", true),
            string.IsNullOrWhiteSpace(dir) ? defaultDownloadDir : dir,
            JsonRead.Long(e, "max_file_bytes", 4L * 1024 * 1024 * 1024),
            JsonRead.Long(e, "paused_until"),
            JsonRead.Bool(e, "receive_files", true));
    }
}

public static class SettingsModel
{
    /// <summary>
    /// The <c>settings.set</c> pairs that turn old into updated, in field order: only what changed.
    /// Switches go as "on"/"off", numbers in invariant digits.
    /// </summary>
    public static IReadOnlyList<(string Key, string Value)> Diff(SettingsValues old, SettingsValues updated)
    {
        var pairs = new List<(string, string)>();
        void Add<T>(string key, T oldValue, T newValue, Func<T, string> text)
        {
            if (!EqualityComparer<T>.Default.Equals(oldValue, newValue)) pairs.Add((key, text(newValue)));
        }
        static string OnOff(bool on) => on ? "on" : "off";
        static string Num(long n) => n.ToString(CultureInfo.InvariantCulture);

        Add("capture", old.Capture, updated.Capture, OnOff);
        Add("apply_mode", old.ApplyMode, updated.ApplyMode, s => s);
        Add("clip_ttl_s", old.ClipTtlSeconds, updated.ClipTtlSeconds, n => Num(n));
        Add("history_limit", old.HistoryLimit, updated.HistoryLimit, n => Num(n));
        Add("block_sensitive", old.BlockSensitive, updated.BlockSensitive, OnOff);
        Add("download_dir", old.DownloadDir, updated.DownloadDir, s => s);
        Add("max_file_bytes", old.MaxFileBytes, updated.MaxFileBytes, Num);
        Add("paused_until", old.PausedUntil, updated.PausedUntil, Num);
        Add("receive_files", old.ReceiveFiles, updated.ReceiveFiles, OnOff);
        return pairs;
    }

    /// <summary>A drive path (C:\...) or a UNC path (\\server\share); relative and blank paths are not.</summary>
    public static bool IsAbsoluteWindowsPath(string? path)
    {
        if (string.IsNullOrWhiteSpace(path)) return false;
        if (path.Length >= 3 && char.IsAsciiLetter(path[0]) && path[1] == ':' && path[2] is '\\' or '/') return true;
        return path.StartsWith(@"\\", StringComparison.Ordinal) && path.Length > 2 && path[2] != '\\';
    }
}
