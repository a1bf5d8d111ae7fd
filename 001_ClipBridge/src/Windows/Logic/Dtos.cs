using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>One credential/data group — <c>op group list/create/rename/move/delete</c> shape,
/// including the trash group (<c>is_trash</c>).</summary>
public sealed record GroupInfo(string Id, string ParentId, string Name, string Path, int Entries, bool IsTrash)
{
    /// <summary>
    /// ToList reads every row right away, so the list does not depend on the JsonElement staying
    /// usable after this returns. The entries count is narrowed to int by cast.
    /// </summary>
    public static IReadOnlyList<GroupInfo> ListFromJson(JsonElement r) =>
        JsonRead.Arr(r, "groups").Select(g => new GroupInfo(
            JsonRead.Str(g, "id"),
            JsonRead.Str(g, "parent_id"),
            JsonRead.Str(g, "name"),
            JsonRead.Str(g, "path"),
            (int)JsonRead.Long(g, "entries"),
            JsonRead.Bool(g, "is_trash"))).ToList();
}

/// <summary>One historical version of an entry — <c>op version list/revert</c>'s row shape.</summary>
public sealed record VersionInfo(int Index, long ModifiedAt, string Title, string Username, string Url)
{
    /// <summary>
    /// Rows keep the order of the reply's versions array. Index is a narrowed long, and ModifiedAt
    /// keeps the full long.
    /// </summary>
    public static IReadOnlyList<VersionInfo> ListFromJson(JsonElement r) =>
        JsonRead.Arr(r, "versions").Select(v => new VersionInfo(
            (int)JsonRead.Long(v, "index"),
            JsonRead.Long(v, "modified_at"),
            JsonRead.Str(v, "title"), JsonRead.Str(v, "username"),
            JsonRead.Str(v, "url"))).ToList();
}

/// <summary>A computed TOTP code + seconds left in its window — <c>op totp</c>'s shape.</summary>
public sealed record TotpCode(string Code, int SecondsLeft);

/// <summary>A vault backup's name/creationtime/size/reason — <c>op backup list</c>'s row shape.</summary>
public sealed record BackupInfo(string Name, long Time, long Size, string Reason)
{
    /// <summary>
    /// Time and Size stay long and are not narrowed, unlike the counts in BackupCheck.
    /// </summary>
    public static BackupInfo FromJson(JsonElement b) => new(
        JsonRead.Str(b, "name"), JsonRead.Long(b, "time"), JsonRead.Long(b, "size"),
        JsonRead.Str(b, "reason"));
    /// <summary>
    /// Each backups element goes through FromJson, so one row and a list share the same mapping.
    /// </summary>
    public static IReadOnlyList<BackupInfo> ListFromJson(JsonElement r) =>
        JsonRead.Arr(r, "backups").Select(FromJson).ToList();
}

/// <summary>One backup's diff against the live vault — <c>op backup check</c>'s shape.</summary>
public sealed record BackupCheck(int Entries, int Groups, int InTrash, long ModifiedAt)
{
    /// <summary>
    /// The counts are read as long and narrowed with a plain cast, so outside a checked context a
    /// value above int.MaxValue wraps around instead of throwing.
    /// </summary>
    public static BackupCheck FromJson(JsonElement r) => new(
        (int)JsonRead.Long(r, "entries"), (int)JsonRead.Long(r, "groups"),
        (int)JsonRead.Long(r, "in_trash"), JsonRead.Long(r, "modified_at"));
}

/// <summary>One entry's id/title/modified_at — shared by <c>op duplicates</c>'s
/// <c>groups[].items[]</c> and <c>op versions diff --last</c>'s
/// <c>added[]</c>/<c>removed[]</c> rows.</summary>
public sealed record DiffItem(string Id, string Title, long ModifiedAt);
