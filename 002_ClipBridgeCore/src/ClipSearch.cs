/*
 * Filters clipboard entries by kind and by search terms. It orders the matches pinned first, then
 * by most recent use, then by newest creation, and returns at most `limit` of them as an array.
 * Each entry must pass MatchesFilter and then MatchesTerms, and every term must appear, ignoring
 * case, somewhere in the entry's text fields or its kind keywords.
 */
using System.Linq;

namespace ClipBridge.Core;

public static class ClipSearch
{
    public static IReadOnlyList<ClipEntry> Filter(
        IEnumerable<ClipEntry> entries,
        string? query,
        ClipEntryFilter filter = ClipEntryFilter.All,
        int limit = 500)
    {
        ArgumentNullException.ThrowIfNull(entries);
        // A limit of zero or less throws; otherwise Take caps the result, so a limit of 500 over
        // 800 matches returns the top 500 after sorting.
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(limit);

        // A null separator array splits on whitespace, so "  foo  bar " yields ["foo", "bar"]; a
        // null or blank query yields no terms, and then every entry passes MatchesTerms.
        var terms = (query ?? string.Empty)
            .Split(
                (char[]?)null,
                StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);

        return entries
            .Where(entry => MatchesFilter(entry, filter))
            .Where(entry => MatchesTerms(entry, terms))
            .OrderByDescending(entry => entry.IsPinned)
            .ThenByDescending(entry => entry.LastUsedAt)
            .ThenByDescending(entry => entry.CreatedAt)
            .Take(limit)
            .ToArray();
    }

    private static bool MatchesFilter(ClipEntry entry, ClipEntryFilter filter)
    {
        return filter switch
        {
            ClipEntryFilter.All => true,
            ClipEntryFilter.History => entry.Kind != ClipEntryKind.Template,
            ClipEntryFilter.Text => entry.Kind == ClipEntryKind.Text,
            ClipEntryFilter.File => entry.Kind == ClipEntryKind.File,
            ClipEntryFilter.Template => entry.Kind == ClipEntryKind.Template,
            _ => throw new ArgumentOutOfRangeException(nameof(filter))
        };
    }

    private static bool MatchesTerms(ClipEntry entry, string[] terms)
    {
        if (terms.Length == 0) return true;

        // These English and Japanese kind keywords let a query such as "file" match every file
        // entry even when its title and name don't contain the word.
        var kindWords = entry.Kind == ClipEntryKind.Text
            ? "text テキスト history 履歴"
            : entry.Kind == ClipEntryKind.File
                ? "file ファイル image 画像 audio 音声"
                : entry.Kind == ClipEntryKind.Template
                    ? "template 定型文 snippet スニペット"
                : string.Empty;

        // The fields are joined with newlines; terms are split on whitespace, so they hold no
        // newline and a term cannot match across two fields.
        var searchable = string.Join('\n',
            entry.Title,
            entry.Text ?? string.Empty,
            entry.OriginalFileName ?? string.Empty,
            entry.MediaType ?? string.Empty,
            kindWords);

        return terms.All(term => searchable.Contains(
            term,
            StringComparison.OrdinalIgnoreCase));
    }
}
