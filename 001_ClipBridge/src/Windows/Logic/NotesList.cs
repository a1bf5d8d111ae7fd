namespace ClipBridge.Windows.Logic;

/// <summary>
/// The notes or the trash, as far as they have been paged in. Loads run on the thread pool while
/// the page reads Items on the UI thread, so a load swaps in a new list rather than changing the
/// one being read, and loads take turns.
/// </summary>
public sealed class NotesList
{
    public const int PageSize = 50;

    private readonly object _gate = new();
    private string _cursor = "";

    public IReadOnlyList<NoteSummary> Items { get; private set; } = [];
    public bool Trash { get; private set; }
    public bool HasMore => _cursor.Length > 0;

    public void Show(NotesApi api, bool trash)
    {
        lock (_gate)
        {
            Trash = trash;
            Items = [];
            _cursor = "";
            Load(api, "", PageSize, []);
        }
    }

    /// Reloads as many notes as are shown, so a refresh does not fold up the pages loaded.
    public void Refresh(NotesApi api)
    {
        lock (_gate) Load(api, "", Math.Max(PageSize, Items.Count), []);
    }

    public bool LoadMore(NotesApi api)
    {
        lock (_gate)
        {
            if (!HasMore) return false;
            Load(api, _cursor, PageSize, Items);
            return true;
        }
    }

    private void Load(NotesApi api, string cursor, int limit, IReadOnlyList<NoteSummary> before)
    {
        var page = api.List(Trash, cursor, limit);
        _cursor = page.NextCursor;
        Items = [.. before, .. page.Items];
    }
}

/// One row of the list, from a note or from a search hit, with its highlights as runs.
public sealed record NoteRow(string NoteId, string Title, string TimeText,
    IReadOnlyList<TextSegment> TitleSegments, IReadOnlyList<TextSegment> SnippetSegments)
{
    public static IReadOnlyList<NoteRow> From(IEnumerable<NoteSummary> notes, DateTimeOffset now) =>
        notes.Select(n => new NoteRow(n.NoteId, TitleOf(n.Title), NotesTime.Relative(n.UpdatedAt, now),
            CodePointText.Plain(TitleOf(n.Title)), [])).ToList();

    public static IReadOnlyList<NoteRow> From(IEnumerable<NoteSearchHit> hits, DateTimeOffset now) =>
        hits.Select(h => new NoteRow(h.NoteId, TitleOf(h.Title), NotesTime.Relative(h.UpdatedAt, now),
            h.Title.Length > 0 ? CodePointText.Segments(h.Title, h.TitleHighlights) : CodePointText.Plain(TitleOf("")),
            CodePointText.Segments(h.Snippet, h.Highlights))).ToList();

    private static string TitleOf(string title) => title.Length > 0 ? title : "（无标题）";
}
