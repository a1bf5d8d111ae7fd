namespace ClipBridge.Windows.Logic;

/// One run of the excerpt and whether the search matched it.
public sealed record TextSegment(string Text, bool Highlighted);

/// The indices the core reports are code points, and a .NET string is UTF-16, so a character
/// outside the Basic Multilingual Plane is one code point but two `char`s. Carry the number
/// straight over and the highlight lands on the wrong characters. (A lone surrogate counts as one
/// code point, so it needs no special case.)
public static class CodePointText
{
    public static int Count(string text)
    {
        int count = 0, index = 0;
        while (index < text.Length)
        {
            // A high surrogate counts as a pair only when a low surrogate follows; at the end of
            // the text or before anything else it is one code point on its own.
            index += char.IsHighSurrogate(text[index])
                     && index + 1 < text.Length && char.IsLowSurrogate(text[index + 1]) ? 2 : 1;
            count++;
        }
        return count;
    }

    /// starts[c] is the UTF-16 index where code point c begins, with a trailing entry for the end.
    private static int[] Starts(string text)
    {
        // For "a😀b" the starts are [0, 1, 3, 4]: the emoji takes two chars, and 4 is the trailing
        // end entry.
        var starts = new List<int>(text.Length + 1);
        for (int i = 0; i < text.Length; i++)
        {
            starts.Add(i);
            if (char.IsHighSurrogate(text[i]) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1])) i++;
        }
        starts.Add(text.Length);
        return starts.ToArray();
    }

    /// The ranges as UTF-16 (start, end) pairs, clamped, sorted, and with overlaps merged.
    public static IReadOnlyList<(int Start, int End)> ToUtf16(
        string text, IEnumerable<CodePointRange> ranges)
    {
        var starts = Starts(text);
        // The last code point index is the end entry, so a range reaching past the text is cut to
        // its end instead of throwing.
        int last = starts.Length - 1;
        var raw = new List<(int, int)>();
        foreach (var r in ranges)
        {
            int s = Math.Clamp(r.Start, 0, last), e = Math.Clamp(r.End, 0, last);
            // Empty or reversed ranges are dropped after clamping.
            if (e > s) raw.Add((starts[s], starts[e]));
        }
        raw.Sort();
        var merged = new List<(int, int)>();
        foreach (var span in raw)
        {
            // Touching spans merge as well as overlapping ones, so (0,3) and (3,5) give one
            // highlight (0,5) instead of two adjacent runs.
            if (merged.Count > 0 && span.Item1 <= merged[^1].Item2)
                merged[^1] = (merged[^1].Item1, Math.Max(merged[^1].Item2, span.Item2));
            else
                merged.Add(span);
        }
        return merged;
    }

    /// The text as alternating plain and highlighted runs, with the indices applied.
    public static IReadOnlyList<TextSegment> Segments(string text, IEnumerable<CodePointRange> ranges)
    {
        var segments = new List<TextSegment>();
        int cursor = 0;
        // The spans are sorted and disjoint, so the cursor only moves forward and each char lands
        // in exactly one segment.
        foreach (var (s, e) in ToUtf16(text, ranges))
        {
            if (s > cursor) segments.Add(new(text[cursor..s], false));
            segments.Add(new(text[s..e], true));
            cursor = e;
        }
        if (cursor < text.Length) segments.Add(new(text[cursor..], false));
        return segments;
    }

    /// <summary>
    /// Empty text gives no segments, not one empty run.
    /// </summary>
    public static IReadOnlyList<TextSegment> Plain(string text) =>
        text.Length == 0 ? [] : [new(text, false)];
}

/// The accumulated result set, kept so a second page can be appended. A note already held is
/// not added a second time.
public sealed class NoteSearchResults
{
    public const int PageSize = 30;

    private readonly List<NoteSearchHit> _items = new();
    public IReadOnlyList<NoteSearchHit> Items => _items;
    public string Query { get; private set; } = "";
    public string NextCursor { get; private set; } = "";
    public bool HasMore => NextCursor.Length > 0;
    public bool Active => Query.Length > 0;

    public static string Normalize(string text) => SearchInput.Normalize(text);

    public void Clear()
    {
        Query = "";
        NextCursor = "";
        _items.Clear();
    }

    public void Replace(string query, NoteSearchPage page)
    {
        Query = query;
        _items.Clear();
        AddNew(page);
        NextCursor = page.NextCursor;
    }

    /// False when the page belongs to a search that has since been replaced.
    public bool Append(string query, NoteSearchPage page)
    {
        // A late page from an earlier query is dropped, so results from two searches never mix.
        if (query != Query) return false;
        AddNew(page);
        NextCursor = page.NextCursor;
        return true;
    }

    private void AddNew(NoteSearchPage page)
    {
        // Duplicates within the same page are also dropped, since the set grows as each hit is
        // added.
        var known = _items.Select(i => i.NoteId).ToHashSet();
        _items.AddRange(page.Items.Where(i => known.Add(i.NoteId)));
    }
}
