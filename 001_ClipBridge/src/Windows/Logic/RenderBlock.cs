using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// One block of the shared render tree, tagged on "t" like <see cref="RenderInline"/>; each kind
/// fills only the fields it uses, the rest stay empty.
/// </summary>
public sealed record RenderBlock
{
    public BlockKind Kind { get; init; }
    public int Level { get; init; }
    public IReadOnlyList<RenderInline> Inline { get; init; } = [];
    public string Text { get; init; } = "";
    public string Lang { get; init; } = "";
    public IReadOnlyList<RenderBlock> Children { get; init; } = [];
    public IReadOnlyList<RenderListItem> Items { get; init; } = [];
    public bool Ordered { get; init; }
    public int Start { get; init; } = 1;
    public bool Tight { get; init; }
    public IReadOnlyList<IReadOnlyList<RenderInline>> Header { get; init; } = [];
    public IReadOnlyList<IReadOnlyList<IReadOnlyList<RenderInline>>> Rows { get; init; } = [];
    public IReadOnlyList<ColumnAlign> Align { get; init; } = [];

    /// A block shown as source (html, or a kind this build does not know) still shows its words
    /// when the core sent them as runs rather than text.
    public string LiteralText => Text.Length > 0 ? Text : RenderInline.PlainText(Inline);

    public static IReadOnlyList<RenderBlock> ListFromJson(JsonElement e, string name) =>
        JsonRead.Arr(e, name).Where(b => b.ValueKind == JsonValueKind.Object).Select(FromJson).ToList();

    public static RenderBlock FromJson(JsonElement e) => new()
    {
        Kind = JsonRead.Str(e, "t") switch
        {
            "heading" => BlockKind.Heading,
            "paragraph" => BlockKind.Paragraph,
            "code" => BlockKind.Code,
            "quote" => BlockKind.Quote,
            "list" => BlockKind.List,
            "table" => BlockKind.Table,
            "hr" => BlockKind.Hr,
            "html" => BlockKind.Html,
            _ => BlockKind.Unknown
        },
        Level = (int)JsonRead.Long(e, "level"),
        Inline = RenderInline.ListFromJson(e, "inlines"),
        Text = JsonRead.Str(e, "text"),
        Lang = JsonRead.Str(e, "lang"),
        Children = ListFromJson(e, "children"),
        Items = JsonRead.Arr(e, "items").Select(i => new RenderListItem(
            i.ValueKind == JsonValueKind.Object && i.TryGetProperty("checked", out var c)
                && c.ValueKind is JsonValueKind.True or JsonValueKind.False ? c.GetBoolean() : (bool?)null,
            ListFromJson(i, "blocks"))).ToList(),
        Ordered = JsonRead.Bool(e, "ordered"),
        Start = (int)JsonRead.Long(e, "start", 1),
        Tight = JsonRead.Bool(e, "tight"),
        Header = JsonRead.Arr(e, "header").Select(Cell).ToList(),
        Rows = JsonRead.Arr(e, "rows").Select(r => (IReadOnlyList<IReadOnlyList<RenderInline>>)Each(r).Select(Cell).ToList()).ToList(),
        // A column without alignment comes as null, which must still hold its place.
        Align = JsonRead.Arr(e, "align").Select(a => (a.ValueKind == JsonValueKind.String ? a.GetString() : "") switch
        {
            "left" => ColumnAlign.Left,
            "center" => ColumnAlign.Center,
            "right" => ColumnAlign.Right,
            _ => ColumnAlign.None
        }).ToList(),
    };

    /// A table cell is an array of runs, a row an array of cells.
    private static IReadOnlyList<RenderInline> Cell(JsonElement cell) =>
        Each(cell).Where(c => c.ValueKind == JsonValueKind.Object).Select(RenderInline.FromJson).ToList();

    private static IEnumerable<JsonElement> Each(JsonElement array) =>
        array.ValueKind == JsonValueKind.Array ? array.EnumerateArray() : [];
}
