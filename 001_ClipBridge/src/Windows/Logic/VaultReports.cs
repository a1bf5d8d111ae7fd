/*
 * Turns JSON result objects into typed records for restore previews, merge statistics and health
 * issues. RestorePreview reads three arrays of items plus a count of unchanged entries from the
 * top level of the object, while MergeStats reads its six counts from a nested object. All counts
 * are read as long values and narrowed to int.
 */
namespace ClipBridge.Windows.Logic;

using System.Text.Json;

/// <summary>Restore preview: how a backup differs from the current data.</summary>
public sealed record RestorePreview(IReadOnlyList<DiffItem> OnlyInBackup, IReadOnlyList<DiffItem> OnlyInCurrent, IReadOnlyList<DiffItem> Changed, int Same)
{
    /// <summary>
    /// Each array element becomes a DiffItem built from its id, title and modified_at fields,
    /// keeping array order.
    /// </summary>
    private static IReadOnlyList<DiffItem> Items(JsonElement r, string name) =>
        JsonRead.Arr(r, name).Select(i => new DiffItem(JsonRead.Str(i, "id"), JsonRead.Str(i, "title"), JsonRead.Long(i, "modified_at"))).ToList();

    public static RestorePreview FromJson(JsonElement r) => new(
        Items(r, "only_in_backup"), Items(r, "only_in_current"), Items(r, "changed"), (int)JsonRead.Long(r, "same"));
}

/// <summary>What a three-way merge changed.</summary>
public sealed record MergeStats(int EntriesAdded, int EntriesUpdated, int EntriesRemoved, int EntriesMoved, int GroupsAdded, int GroupsRemoved)
{
    public static MergeStats FromJson(JsonElement r)
    {
        // The merge counts sit under a nested stats object, not at the top level of r.
        var s = JsonRead.Obj(r, "stats");
        return new MergeStats((int)JsonRead.Long(s, "entries_added"), (int)JsonRead.Long(s, "entries_updated"),
            (int)JsonRead.Long(s, "entries_removed"), (int)JsonRead.Long(s, "entries_moved"),
            (int)JsonRead.Long(s, "groups_added"), (int)JsonRead.Long(s, "groups_removed"));
    }
}

/// <summary>An entry flagged by a health check.</summary>
public sealed record HealthIssue(string Id, string Title, string Info);
