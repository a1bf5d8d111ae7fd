/*
 * Turns export, import and attachment-cleanup results into user-facing sentences, mostly through
 * Strings. Byte counts are formatted by Formatting.Bytes, and skipped import files are listed one
 * per line.
 */
namespace ClipBridge.Windows.Logic;

/// The sentences that report an export, an import or an attachment cleanup.
public static class NotesTransferText
{
    public static string ExportDone(NoteExportResult r) =>
        Strings.NotesExportDone(r.Count, Formatting.Bytes(r.Bytes));

    public static string ImportSummary(NoteImportResult r)
    {
        if (r.Skipped.Count > 0)
            return Strings.NotesImportDoneSkipped(r.Imported, r.Skipped.Count);
        return Strings.NotesImportDone(r.Imported);
    }

    /// <summary>
    /// Known reasons from the core map to local wording, an empty reason becomes the unknown label,
    /// and any other reason is shown unchanged.
    /// </summary>
    public static string SkipReason(string reason) => reason switch
    {
        "not a regular file" => "不是普通文件",
        "larger than the 1 MiB limit of a note" => "超过 1 MiB，一篇笔记放不下",
        "cannot be read" => "读不出来",
        "not a text file" => "不是文本文件",
        "" => "未知",
        _ => reason
    };

    public static string ImportDetails(NoteImportResult r) =>
        string.Join("\n", r.Skipped.Select(s =>
            FileDisplay.Sanitize(s.Name) + "  —  " + SkipReason(s.Reason)));

    /// <summary>
    /// Zero removed explains the cleanup rule instead of reporting an empty count.
    /// </summary>
    public static string CleanupDone(AttachmentCleanupResult r) => r.Removed == 0
        ? "没有可以清理的附件（只有超过 7 天、任何笔记和历史都不再用到的附件才会被清理）"
        : Strings.AttachmentCleanupDone(r.Removed, Formatting.Bytes(r.FreedBytes));
}
