/*
 * Builds the Chinese texts for the notes screens: sync status lines, conflict notices, export and
 * import results, search, revisions and attachments. Each method inserts its arguments into a
 * fixed sentence and keeps no state. Several come in variants, and the caller picks one, such as
 * NotesSyncSyncing or NotesSyncSyncingBehind, and NotesImportDone or NotesImportDoneSkipped.
 */
namespace ClipBridge.Windows;

/// Notes: sync line, transfer, history, attachments and the editor's questions.
public static partial class Strings
{
    public static string NotesSyncPeerOld(string name) => $"{name}：ClipBridge 版本太旧，无法同步笔记，请在那台设备上更新";
    public static string NotesSyncError(string name) => $"{name}：笔记同步出错";
    /// <summary>
    /// The count is printed as given, zero included.
    /// </summary>
    public static string NotesSyncSyncingBehind(string name, int behind) => $"{name}：正在同步，还差 {behind} 处修改";
    public static string NotesSyncSyncing(string name) => $"{name}：正在同步";
    public static string NotesSyncNever(string name) => $"{name}：在线，还没有同步过";
    public static string NotesSyncOfflineNever(string name) => $"{name}：离线，还没有同步过";
    /// <summary>
    /// The time text goes in right before 同步过 with no space, so it must already read as a time
    /// phrase.
    /// </summary>
    public static string NotesSyncDone(string name, string when) => $"{name}：{when}同步过";
    public static string NotesSyncOffline(string name, string when) => $"{name}：离线，{when}同步过";
    /// <summary>
    /// Starts with a full-width comma so it can be appended to another sync line.
    /// </summary>
    public static string NotesSyncBehindSuffix(int behind) => $"，还差 {behind} 处修改";
    public static string NotesSyncPending(int count) => $"{count} 处本机修改等待发送";
    public static string NoteDeletedElsewhere(string title) =>
        $"“{title}”在另一台设备上被删除了，但这里有更新的修改，已保留。";
    public static string NoteSyncConflictCopy(string title) =>
        $"“{title}”在两台设备上同时被修改，已另存一份冲突副本，请点“查看”处理。";
    /// <summary>
    /// more changes the unit text: 50 with more reads "50 个以上", without it "50 个".
    /// </summary>
    public static string NoteConflictBanner(int count, bool more) => $"有 {count}{(more ? " 个以上" : " 个")}冲突副本等待处理";

    /// <summary>
    /// The date text goes into a file name as is.
    /// </summary>
    public static string NotesExportFileName(string date) => $"ClipBridge 笔记 {date}.zip";
    public static string NotesExportDone(int count, string size) => $"已导出 {count} 篇笔记（{size}）";
    public static string NotesImportDone(int imported) => $"已导入 {imported} 篇笔记";
    public static string NotesImportDoneSkipped(int imported, int skipped) => $"已导入 {imported} 篇笔记，跳过了 {skipped} 个文件";
    public static string NoteImportSkippedHeader(int skipped) => $"跳过的文件（{skipped}）";
    public static string AttachmentCleanupDone(int removed, string size) => $"已清理 {removed} 个附件，释放了 {size}";

    public static string NotesSearchEmpty(string query) => $"没有找到包含“{query}”的笔记。";
    /// <summary>
    /// The reason comes first, followed by a blank line (two newlines) and then the question.
    /// </summary>
    public static string NoteLeaveUnsaved(string reason) => $"{reason}\n\n仍然离开这篇笔记吗？没有保存的修改会丢失。";
    /// <summary>
    /// Only the head revision gets the current-version mark; other revisions show the bare title.
    /// </summary>
    public static string NoteRevisionInfo(string title, bool isHead) => isHead ? $"{title}（当前版本）" : title;
    public static string NoteRevisionRestored(string stamp) => $"已复原到 {stamp} 的版本";

    /// <summary>
    /// An empty alt text gives the bare image marker.
    /// </summary>
    public static string NoteImageText(string alt) => alt.Length > 0 ? $"[图片：{alt}]" : "[图片]";
    public static string AttachmentChip(string label) => $"📎 {label}";
    /// <summary>
    /// Asked before opening an attachment that may run as a program or script.
    /// </summary>
    public static string AttachmentRiskyText(string name) => $"“{name}”可能是程序或脚本，打开后会直接运行。确定要打开吗？";
    public static string AttachFolder(string name) => $"“{name}”是文件夹，不能作为附件。";
    public static string AttachFailed(string name, string error) => $"没能添加“{name}”：{error}";
    public static string AttachAdded(string name) => $"已添加附件“{name}”";
}
