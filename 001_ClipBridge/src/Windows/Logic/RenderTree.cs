using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// The rendered form of one revision of a note, as the core sends it: its blocks and its
/// table of contents.
public sealed record RenderTree(
    string NoteId, string RevId,
    IReadOnlyList<RenderBlock> Blocks, IReadOnlyList<TocEntry> Toc)
{
    /// <summary>
    /// A TOC entry with no level is read as level 1, so it sits at the top of the outline.
    /// </summary>
    public static RenderTree FromJson(JsonElement r) => new(
        JsonRead.Str(r, "note_id"), JsonRead.Str(r, "rev_id"),
        RenderBlock.ListFromJson(r, "blocks"),
        JsonRead.Arr(r, "toc").Select(t =>
            new TocEntry(JsonRead.Str(t, "block_id"), (int)JsonRead.Long(t, "level", 1),
                JsonRead.Str(t, "text"))).ToList());
}
