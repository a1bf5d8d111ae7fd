namespace ClipBridge.Windows.Logic;

/// The stored key of each way the notes editor can be shown, and the mode a key stands for.
public static class NotesViewModes
{
    public const NotesViewMode Default = NotesViewMode.Split;

    /// <summary>
    /// Any mode without its own key, Split included, is stored as "split".
    /// </summary>
    public static string Key(NotesViewMode mode) => mode switch
    {
        NotesViewMode.Source => "source",
        NotesViewMode.Preview => "preview",
        _ => "split"
    };

    /// An unknown key falls back to the split view.
    public static NotesViewMode Parse(string key) => key switch
    {
        "source" => NotesViewMode.Source,
        "preview" => NotesViewMode.Preview,
        "split" => NotesViewMode.Split,
        _ => NotesViewMode.Split
    };
}
