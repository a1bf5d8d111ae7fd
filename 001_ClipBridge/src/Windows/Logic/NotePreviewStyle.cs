using System.Globalization;

namespace ClipBridge.Windows.Logic;

/// Sizes and markers of the rendered preview, kept with the logic so they test without a window.
public static class NotePreviewStyle
{
    /// Body text is the size it was typed at, the way it sits in the source view.
    public const double BodySize = 13;

    /// <summary>
    /// Levels 5 and 6, and any out-of-range level, are drawn at body size.
    /// </summary>
    public static double HeadingSize(int level) => level switch
    {
        1 => 24,
        2 => 20,
        3 => 17,
        4 => 15,
        _ => BodySize
    };

    /// A run that ends a visual line without ending the paragraph.
    public static bool IsLineBreak(InlineKind kind) =>
        kind is InlineKind.HardBreak or InlineKind.SoftBreak;

    /// The glyph a disc of a given nesting depth is drawn with.
    public static string BulletGlyph(int depth) => (depth % 3) switch
    {
        0 => "•",
        1 => "◦",
        _ => "▪"
    };

    /// The checkbox or ordinal a list item is marked with, or the disc of its depth.
    public static string? Marker(RenderBlock list, int index, int depth)
    {
        // A task item shows its checkbox even inside an ordered list.
        if (list.Items[index].Checked is { } checkedState)
            return checkedState ? "☑" : "☐";
        return list.Ordered
            ? (list.Start + index).ToString(CultureInfo.InvariantCulture) + "."
            : BulletGlyph(depth);
    }

    /// A table is laid out over its widest row and no shorter for it, which is what makes the
    /// columns line up and the borders close.
    public static int ColumnCount(RenderBlock table) => Math.Max(table.Header.Count,
        table.Rows.Count == 0 ? 0 : table.Rows.Max(r => r.Count));

    /// The alignment of one column, defaulting to none where the source declared none for it.
    public static ColumnAlign AlignOf(RenderBlock table, int column) =>
        column < 0 || column >= table.Align.Count ? ColumnAlign.None : table.Align[column];
}
