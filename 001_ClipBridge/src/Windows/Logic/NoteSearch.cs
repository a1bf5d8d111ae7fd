/*
 * Turns the daemon's search replies into immutable records. A page reads its "items" array,
 * converts each element to a hit, and keeps "next_cursor". Every field is read with a fallback of
 * an empty string or zero, so emptiness marks an absent value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>One search result as returned by the daemon's <c>search</c> IPC.</summary>
public sealed record NoteSearchHit(
    string NoteId,
    string Title,
    long UpdatedAt,
    string Snippet,
    IReadOnlyList<CodePointRange> Highlights,
    IReadOnlyList<CodePointRange> TitleHighlights,
    string ConflictOf)
{
    /// <summary>
    /// A hit counts as a conflict copy only when conflict_of is non-empty.
    /// </summary>
    public bool IsConflictCopy => ConflictOf.Length > 0;

    public static NoteSearchHit FromJson(JsonElement e)
    {
        return new NoteSearchHit(
            JsonRead.Str(e, "note_id", ""),
            JsonRead.Str(e, "title", ""),
            JsonRead.Long(e, "updated_at", 0L),
            JsonRead.Str(e, "snippet", ""),
            CodePointRange.ListFromJson(e, "highlights"),
            CodePointRange.ListFromJson(e, "title_highlights"),
            JsonRead.Str(e, "conflict_of", ""));
    }
}

/// <summary>One page of a search as returned by the daemon.</summary>
public sealed record NoteSearchPage(IReadOnlyList<NoteSearchHit> Items, string NextCursor)
{
    /// <summary>
    /// An empty cursor means there is no further page.
    /// </summary>
    public bool HasMore => NextCursor.Length > 0;

    public static NoteSearchPage FromJson(JsonElement r)
    {
        // Hits with an empty note_id are dropped, so a page may hold fewer items than the daemon
        // sent.
        var items = JsonRead.Arr(r, "items")
            .Select(NoteSearchHit.FromJson)
            .Where(i => i.NoteId.Length > 0)
            .ToList();
        return new NoteSearchPage(items, JsonRead.Str(r, "next_cursor", ""));
    }
}
