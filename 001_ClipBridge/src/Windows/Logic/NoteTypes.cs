using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// `AppController.NoteAttachment` mirror (pinned <c>attachments</c> entry shape:
/// {blob_id, mime, name,size, present} + the `AttachmentRef` markdown). Decoded by
/// the <see cref="JsonRead"/> readers.
/// </summary>
public sealed record NoteAttachment(string BlobId, string Name, string Mime, long Size,
                                    bool Present, string Markdown)
{
    /// <summary>
    /// Every field has a default, so an entry lacking keys still yields a record, with Present
    /// false and Size 0.
    /// </summary>
    public static NoteAttachment FromJson(JsonElement r) => new(
        JsonRead.Str(r, "blob_id", ""),
        JsonRead.Str(r, "name", ""),
        JsonRead.Str(r, "mime", ""),
        JsonRead.Long(r, "size", 0),
        JsonRead.Bool(r, "present", false),
        JsonRead.Str(r, "markdown", ""));
}

/// <summary>`NoteStore.CleanupResult`: orphan attachment blobs removed /
/// note-body blobs kept / bytes freed (AttachmentCleanup.cleanupOrphanBlobs).</summary>
public sealed record AttachmentCleanupResult(int Removed, long FreedBytes, int Kept)
{
    /// <summary>
    /// Counts are read as long and clamped into 0..int.MaxValue before the cast, so a negative or
    /// oversized value becomes 0 or int.MaxValue instead of wrapping; e.g. 3000000000 becomes
    /// 2147483647. Freed bytes stay long and are only floored at 0.
    /// </summary>
    public static AttachmentCleanupResult FromJson(JsonElement r) => new(
        (int)System.Math.Clamp(JsonRead.Long(r, "removed", 0), 0, int.MaxValue),
        System.Math.Max(0, JsonRead.Long(r, "freed_bytes", 0)),
        (int)System.Math.Clamp(JsonRead.Long(r, "kept", 0), 0, int.MaxValue));
}

/// <summary>Export outcome (path/count/bytes of the .zip).</summary>
public sealed record NoteExportResult(string Path, int Count, long Bytes)
{
    /// <summary>
    /// Same bounds as the cleanup result: count is clamped into the int range before casting, bytes
    /// floored at 0, and a missing path reads as empty.
    /// </summary>
    public static NoteExportResult FromJson(JsonElement r) => new(
        JsonRead.Str(r, "path", ""),
        (int)System.Math.Clamp(JsonRead.Long(r, "count", 0), 0, int.MaxValue),
        System.Math.Max(0, JsonRead.Long(r, "bytes", 0)));
}

/// <summary>A file skipped by the scratchpad file-picker (too large /
/// attachment limit).</summary>
public sealed record NoteSkip(string Name, string Reason);
