using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// What only this shell remembers, kept in <c>shell-prefs.json</c> in the data folder. A missing or
/// unreadable file gives the defaults.
/// </summary>
public sealed class ShellPrefs
{
    private const string FileName = "shell-prefs.json";

    /// <summary>A download folder the core would not take; used when the core has none.</summary>
    public string? DownloadDir { get; set; }
    public bool FirstRunDone { get; set; }
    public bool Notifications { get; set; } = true;
    public bool PreventCapture { get; set; } = true;
    public string NotesViewKey { get; set; } = NotesViewModes.Key(NotesViewModes.Default);

    [System.Text.Json.Serialization.JsonIgnore]
    public NotesViewMode NotesView
    {
        get => NotesViewModes.Parse(NotesViewKey);
        set => NotesViewKey = NotesViewModes.Key(value);
    }

    public static ShellPrefs Load(string dataDir)
    {
        try
        {
            var path = Path.Combine(dataDir, FileName);
            if (File.Exists(path))
                return JsonSerializer.Deserialize<ShellPrefs>(File.ReadAllText(path)) ?? new ShellPrefs();
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException) { }
        return new ShellPrefs();
    }

    /// <summary>Creates the data folder on the first save.</summary>
    public void Save(string dataDir)
    {
        Directory.CreateDirectory(dataDir);
        File.WriteAllText(Path.Combine(dataDir, FileName), JsonSerializer.Serialize(this));
    }

    /// <summary>The first folder that is set: the core's, then the one kept here, then the default.</summary>
    public static string ResolveDownloadDir(string? core, string? prefs, string fallback) =>
        !string.IsNullOrWhiteSpace(core) ? core
        : !string.IsNullOrWhiteSpace(prefs) ? prefs
        : fallback;
}
