namespace ClipBridge.Windows.Logic;

/// Translates between an index into the text and a position in a text box, where a \r\n pair
/// counts as one.
public static class TextOffsets
{
    /// An index into the text as a box position: one less for each CRLF pair before it.
    public static int ToBox(string text, int index)
    {
        int extra = 0;
        // A CRLF pair counts only when it lies entirely before `index`.
        for (int i = 0; i < index && i < text.Length; i++)
        {
            // A CR whose LF is at or past index is not counted: for "a\r\nb", index 2 stays 2 and
            // index 3 becomes 2.
            if (text[i] != '\r' || i + 1 >= index || i + 1 >= text.Length || text[i + 1] != '\n') continue;
            extra++;
            i++;
        }
        return index - extra;
    }

    /// The inverse: a box position as an index into the text.
    public static int FromBox(string text, int position)
    {
        int index = 0;
        for (int box = 0; box < position && index < text.Length; box++)
            index += text[index] == '\r' && index + 1 < text.Length && text[index + 1] == '\n' ? 2 : 1;
        return index;
    }
}
