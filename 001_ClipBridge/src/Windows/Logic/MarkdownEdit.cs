using System.Text.RegularExpressions;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// The edit each formatting command makes to the selection (from, length in UTF-16 indices), with
/// the selection to leave behind. Lines are split on the newline the text box uses.
/// </summary>
public static class MarkdownEdit
{
    private static readonly Regex HeadingMark = new(@"^#{1,6}\s+");

    public static TextEdit Apply(MarkdownAction action, string text, int from, int length, string newline)
    {
        var selected = text.Substring(from, length);
        return action switch
        {
            MarkdownAction.Bold => Wrap(from, selected, "**"),
            MarkdownAction.Italic => Wrap(from, selected, "*"),
            MarkdownAction.Strikethrough => Wrap(from, selected, "~~"),
            MarkdownAction.InlineCode => Wrap(from, selected, "`"),
            // A heading replaces the line's old heading mark instead of stacking a second one.
            MarkdownAction.Heading1 => Lines(text, from, length, newline, (l, _) => "# " + HeadingMark.Replace(l, "")),
            MarkdownAction.Heading2 => Lines(text, from, length, newline, (l, _) => "## " + HeadingMark.Replace(l, "")),
            MarkdownAction.Heading3 => Lines(text, from, length, newline, (l, _) => "### " + HeadingMark.Replace(l, "")),
            MarkdownAction.BulletList => Lines(text, from, length, newline, (l, _) => "- " + l),
            MarkdownAction.NumberedList => Lines(text, from, length, newline, (l, i) => $"{i + 1}. " + l),
            MarkdownAction.TaskList => Lines(text, from, length, newline, (l, _) => "- [ ] " + l),
            MarkdownAction.Quote => Lines(text, from, length, newline, (l, _) => "> " + l),
            MarkdownAction.CodeBlock => Fence(text, from, length, selected, newline),
            // With words selected the caret waits between the parentheses for the address,
            // otherwise between the brackets for the words.
            MarkdownAction.Link => new TextEdit(from, length, "[" + selected + "]()",
                selected.Length > 0 ? from + selected.Length + 3 : from + 1, 0),
            MarkdownAction.HorizontalRule => InsertBlock(text, from, length, "---", newline),
            _ => throw new ArgumentOutOfRangeException(nameof(action)),
        };
    }

    /// <summary>
    /// Puts markdown on lines of its own in place of the selection, after a blank line, so that it
    /// starts a block ("---" right under a line of text would make that line a heading). The caret
    /// ends on the line after it.
    /// </summary>
    public static TextEdit InsertBlock(string text, int from, int length, string markdown, string newline)
    {
        var head = text[..from];
        var before = from == 0 || head.EndsWith(newline + newline) ? ""
            : head.EndsWith(newline) ? newline : newline + newline;
        var insert = before + markdown + newline;
        return new TextEdit(from, length, insert, from + insert.Length, 0);
    }

    private static TextEdit Wrap(int from, string selected, string mark) =>
        new(from, selected.Length, mark + selected + mark, from + mark.Length, selected.Length);

    private static TextEdit Fence(string text, int from, int length, string selected, string newline)
    {
        var edit = InsertBlock(text, from, length, "```" + newline + selected + newline + "```", newline);
        var inner = from + edit.Insert.IndexOf("```", StringComparison.Ordinal) + 3 + newline.Length;
        return edit with { SelectionStart = inner, SelectionLength = selected.Length };
    }

    /// <summary>
    /// Rewrites every line the selection touches. A bare caret moves with the text of its line;
    /// a selection becomes the rewritten lines.
    /// </summary>
    private static TextEdit Lines(string text, int from, int length, string newline, Func<string, int, string> line)
    {
        var start = from == 0 ? 0 : text.LastIndexOf('\n', from - 1) + 1;
        var end = text.IndexOf(newline, from + length, StringComparison.Ordinal);
        if (end < 0) end = text.Length;
        var old = text[start..end].Split(newline);
        var lines = old.Select(line).ToList();
        var insert = string.Join(newline, lines);
        return length == 0
            ? new TextEdit(start, end - start, insert, Math.Max(start, from + lines[0].Length - old[0].Length), 0)
            : new TextEdit(start, end - start, insert, start, insert.Length);
    }
}
