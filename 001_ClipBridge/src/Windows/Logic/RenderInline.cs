using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>Inline kind tag (docs §8.3), mirroring `RenderInline.t` (native/clipbridge-ffi/src/render.rs).</summary>
public enum InlineKind
{
    Text,
    Em,
    Strong,
    Del,
    Code,
    Link,
    Image,
    HardBreak,
    SoftBreak,
}

/// <summary>
/// One inline run of the shared render tree. Mirrors the `RenderInline` serde shape in
/// native/clipbridge-ffi/src/render.rs: tagged on `"t"` with lower-cased kinds, plus the unified
/// nullable fields `text` / `href` / `title` / `children`. Unlike Android's polymorphic
/// `RenderInline` hierarchy (docs §8.3), Windows deserializes the tree with `System.Text.Json`;
/// this class lifts the generic element into typed, immutable runs.
/// </summary>
public sealed record RenderInline(
    InlineKind Kind,
    string Text,
    string Href,
    string Title,
    IReadOnlyList<RenderInline> Children)
{
    /// <summary>
    /// Shared empty list so leaf runs need no allocation and Children is never null.
    /// </summary>
    private static readonly IReadOnlyList<RenderInline> NoChildren = System.Array.Empty<RenderInline>();

    public static RenderInline Plain(string text)
        => new(InlineKind.Text, text, "", "", NoChildren);

    /// <summary>
    /// Lossless textual projection used by the find-in-transcript: the run and all descendants
    /// concatenated in document order; breaks count as "\n" matching the `plainText()` walker
    /// (docs §8.3). Leaf kinds (text/code/image) without children carry their text directly.
    /// </summary>
    public string PlainText()
        => Kind switch
        {
            InlineKind.HardBreak or InlineKind.SoftBreak => "\n",
            InlineKind.Text or InlineKind.Code or InlineKind.Image when Children.Count == 0 => Text,
            _ => string.Concat(Children.Select(c => c.PlainText())),
        };

    /// <summary>
    /// Concatenates without separators; line breaks come only from break runs, e.g. [text "a", br,
    /// text "b"] gives "a\nb".
    /// </summary>
    public static string PlainText(IEnumerable<RenderInline> runs)
        => string.Concat(runs.Select(r => r.PlainText()));

    /// <summary>
    /// Unknown tags keep their text as a plain run when present, otherwise become an untagged text
    /// container holding the nested runs, so content under a newer tag still reaches PlainText.
    /// </summary>
    internal static RenderInline FromJson(JsonElement e)
    {
        // Containers (em/strong/del/link) nest their runs under `children`.
        var nested = ListFromJson(e, "children");
        // All fields are read up front with empty defaults; each case keeps only the ones its kind
        // uses, so a container never carries stray text.
        var text = JsonRead.Str(e, "text", "");
        var href = JsonRead.Str(e, "href", "");
        var title = JsonRead.Str(e, "title", "");
        return JsonRead.Str(e, "t", "") switch
        {
            "text" => new RenderInline(InlineKind.Text, text, "", "", NoChildren),
            "em" => new RenderInline(InlineKind.Em, "", "", "", nested),
            "strong" => new RenderInline(InlineKind.Strong, "", "", "", nested),
            "del" => new RenderInline(InlineKind.Del, "", "", "", nested),
            "code" => new RenderInline(InlineKind.Code, text, "", "", NoChildren),
            "link" => new RenderInline(InlineKind.Link, "", href, title, nested),
            "image" => new RenderInline(InlineKind.Image, JsonRead.Str(e, "alt", ""), href, title, NoChildren),
            "br" => new RenderInline(InlineKind.HardBreak, "", "", "", NoChildren),
            "softbr" => new RenderInline(InlineKind.SoftBreak, "", "", "", NoChildren),
            _ => text.Length > 0 ? Plain(text) : new RenderInline(InlineKind.Text, "", "", "", nested),
        };
    }

    /// <summary>
    /// Non-object entries are skipped; a missing or non-array field yields an empty list.
    /// </summary>
    internal static IReadOnlyList<RenderInline> ListFromJson(JsonElement e, string name)
        => JsonRead.Arr(e, name).Where(c => c.ValueKind == JsonValueKind.Object).Select(FromJson).ToList();
}

/// <summary>
/// A task-list item's checkbox plus its block content. Mirrors `RenderListItem`
/// (native/clipbridge-ffi/src/render.rs).
/// </summary>
public sealed record RenderListItem(bool? Checked, IReadOnlyList<RenderBlock> Blocks);
