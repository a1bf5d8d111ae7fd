namespace ClipBridge.Windows.Logic;

/// <summary>
/// One captured text edit: replacing <see cref="RemoveLength"/> chars at
/// <see cref="Start"/> with <see cref="Insert"/>, plus a caret/selection.
/// </summary>
public readonly record struct TextEdit(
    int Start, int RemoveLength, string Insert, int SelectionStart, int SelectionLength)
{
    /// <summary>
    /// Start plus RemoveLength must stay within text, or the range slicing throws; for example,
    /// "abc" with (1, 1, "X") gives "aXc".
    /// </summary>
    public string ApplyTo(string text) =>
        text[..Start] + Insert + text[(Start + RemoveLength)..];
}
