/*
 * Checks ClipSearch.Filter's term matching, kind filters and kind words, ordering and limit, plus
 * the ClipSegment round trip. Every entry is built by one helper from fixed minute offsets after
 * the Unix epoch.
 */
using ClipBridge.Core;

namespace ClipBridge.Tests;

public class ClipSearchTests
{
    private static readonly DateTimeOffset T0 = DateTimeOffset.UnixEpoch;

    /// <summary>
    /// For File entries the text goes into the file-name slot and the text slot is null; other
    /// kinds do the reverse. created and used are minutes after T0.
    /// </summary>
    private static ClipEntry Entry(string id, ClipEntryKind kind, string text, int created = 0, int used = 0, bool pinned = false) =>
        new(id, kind, id, kind == ClipEntryKind.File ? null : text, null,
            kind == ClipEntryKind.File ? text : null, null, null, 0,
            T0.AddMinutes(created), T0.AddMinutes(used), pinned);

    private static string[] Ids(IEnumerable<ClipEntry> entries) => entries.Select(e => e.Id).ToArray();

    [Fact]
    public void Search_finds_entries_holding_every_term()
    {
        var entries = new[]
        {
            Entry("a", ClipEntryKind.Text, "Meeting notes for Monday"),
            Entry("b", ClipEntryKind.Text, "monday lunch"),
            Entry("c", ClipEntryKind.Text, "NOTES on Tuesday"),
        };

        // The double space still splits into two terms, and matching ignores case, so only "a"
        // holds both "monday" and "notes".
        Assert.Equal(new[] { "a" }, Ids(ClipSearch.Filter(entries, "monday  notes")));
        // A blank query matches every entry.
        Assert.Equal(3, ClipSearch.Filter(entries, "   ").Count);
    }

    [Fact]
    public void Kind_filters_and_kind_words()
    {
        var entries = new[]
        {
            Entry("t", ClipEntryKind.Text, "plain"),
            Entry("f", ClipEntryKind.File, "photo.png"),
            Entry("p", ClipEntryKind.Template, "signature"),
        };

        // Order() sorts the ids, so only membership is compared: History keeps text and file
        // entries and drops the template.
        Assert.Equal(new[] { "f", "t" }, Ids(ClipSearch.Filter(entries, null, ClipEntryFilter.History)).Order());
        Assert.Equal(new[] { "p" }, Ids(ClipSearch.Filter(entries, null, ClipEntryFilter.Template)));
        // The kind word "FILE" matches the file entry in any case, although its text "photo.png"
        // holds no such word.
        Assert.Equal(new[] { "f" }, Ids(ClipSearch.Filter(entries, "FILE")));
        // The Text filter is applied as well, so the file entry is excluded and nothing remains.
        Assert.Empty(ClipSearch.Filter(entries, "file", ClipEntryFilter.Text));
    }

    [Fact]
    public void Pinned_then_last_used_then_created_and_limit()
    {
        var entries = new[]
        {
            Entry("old", ClipEntryKind.Text, "x", created: 1, used: 1),
            Entry("new", ClipEntryKind.Text, "x", created: 2, used: 1),
            Entry("used", ClipEntryKind.Text, "x", created: 0, used: 5),
            Entry("pin", ClipEntryKind.Text, "x", created: 0, used: 0, pinned: true),
        };

        // Pinned entries come first, then later last-used, then later created. "used" (used 5)
        // beats "new" and "old" (both used 1), and those two are split by created 2 against 1.
        Assert.Equal(new[] { "pin", "used", "new", "old" }, Ids(ClipSearch.Filter(entries, "x")));
        Assert.Equal(new[] { "pin", "used" }, Ids(ClipSearch.Filter(entries, "x", limit: 2)));
        // A limit of zero is rejected rather than returning an empty list.
        Assert.Throws<ArgumentOutOfRangeException>(() => ClipSearch.Filter(entries, "x", limit: 0));
    }

    [Fact]
    public void Segment_round_trip_keeps_nested_composition()
    {
        var inner = ClipSegment.FromEntry(Entry("inner", ClipEntryKind.Text, "hi"));
        var outer = Entry("outer", ClipEntryKind.Template, "Dear {x}") with { Composition = [inner] };

        var restored = ClipSegment.FromEntry(outer).Restore();

        Assert.Equal("Dear {x}", restored.Text);
        Assert.Equal(ClipEntryKind.Template, restored.Kind);
        Assert.Equal("hi", Assert.Single(restored.Composition).Text);
        // A file entry cannot become a segment.
        Assert.Throws<InvalidOperationException>(() => ClipSegment.FromEntry(Entry("f", ClipEntryKind.File, "a.txt")));
    }
}
