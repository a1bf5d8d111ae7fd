using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// One revision of a note with its text; the head unless a revision was asked for.
public sealed record NoteDetail(string NoteId, string RevId, string Title, string Body,
    bool Deleted, bool IsHead, long UpdatedAt)
{
    public static NoteDetail FromJson(JsonElement r) => new(
        JsonRead.Str(r, "note_id"), JsonRead.Str(r, "rev_id"), JsonRead.Str(r, "title"),
        JsonRead.Str(r, "body"), JsonRead.Bool(r, "deleted"), JsonRead.Bool(r, "is_head"),
        JsonRead.Long(r, "updated_at"));
}

/// What a write left behind: the note's new revision, and the conflict copy it made, if any.
public sealed record NoteSaved(string NoteId, string RevId, string ConflictNoteId)
{
    public static NoteSaved FromJson(JsonElement r) => new(
        JsonRead.Str(r, "note_id"), JsonRead.Str(r, "rev_id"), JsonRead.Str(r, "conflict_note_id"));
}

/// One line of the list or the trash.
public sealed record NoteSummary(string NoteId, string Title, long UpdatedAt)
{
    public static NoteSummary FromJson(JsonElement e) => new(
        JsonRead.Str(e, "note_id"), JsonRead.Str(e, "title"), JsonRead.Long(e, "updated_at"));
}

/// One entry of a note's history.
public sealed record NoteRevision(string RevId, string Title, long CreatedAt, bool Deleted,
    bool IsMerge, string OriginDevice)
{
    public static NoteRevision FromJson(JsonElement e) => new(
        JsonRead.Str(e, "rev_id"), JsonRead.Str(e, "title"), JsonRead.Long(e, "created_at"),
        JsonRead.Bool(e, "deleted"), JsonRead.Bool(e, "is_merge"), JsonRead.Str(e, "origin_device"));
}

/// A note and the conflict copy that sync made of it.
public sealed record NoteConflict(string NoteId, string ConflictNoteId, string Title, long CreatedAt)
{
    public static NoteConflict FromJson(JsonElement e) => new(
        JsonRead.Str(e, "note_id"), JsonRead.Str(e, "conflict_note_id"), JsonRead.Str(e, "title"),
        JsonRead.Long(e, "created_at"));
}

/// One page of a listing; an empty next_cursor marks the last page.
public sealed record NotePage<T>(IReadOnlyList<T> Items, string NextCursor)
{
    public bool HasMore => NextCursor.Length > 0;

    public static NotePage<T> FromJson(JsonElement r, Func<JsonElement, T> item) =>
        new(JsonRead.Arr(r, "items").Select(item).ToList(), JsonRead.Str(r, "next_cursor"));
}

/// A search highlight in code points, End exclusive.
public sealed record CodePointRange(int Start, int End)
{
    public static IReadOnlyList<CodePointRange> ListFromJson(JsonElement e, string name) =>
        JsonRead.Arr(e, name).Select(r =>
            new CodePointRange((int)JsonRead.Long(r, "start"), (int)JsonRead.Long(r, "end"))).ToList();
}

public sealed record TocEntry(string BlockId, int Level, string Text);

/// Note times are unix seconds.
public static class NotesTime
{
    public static string Stamp(long unix) => StampText.Local(unix);

    /// How long ago, for the list and the sync line; a week or more shows the date instead.
    public static string Relative(long unix, DateTimeOffset now)
    {
        if (unix <= 0) return "";
        var age = now.ToUnixTimeSeconds() - unix;
        return age < 60 ? "刚刚"
            : age < 3600 ? $"{age / 60} 分钟前"
            : age < 86400 ? $"{age / 3600} 小时前"
            : age < 7 * 86400 ? $"{age / 86400} 天前"
            : Stamp(unix);
    }
}
