/*
 * Wraps a core call as either a value or a coded failure, and builds the rows of the history and
 * conflict lists. Each row formats its time through NotesTime.Stamp and puts a placeholder in
 * place of an empty title.
 */
namespace ClipBridge.Windows.Logic;

/// Either a value or a coded failure, so a caller never parses a sentence.
public sealed record NotesResult<T>(T? Value, string? ErrorCode, string? Error)
{
    public bool Ok => Error is null;
    public static NotesResult<T> Success(T value) => new(value, null, null);
    /// <summary>
    /// The code is passed through the message function to make the sentence, ErrorMessages.ForNotes
    /// when none is given, so Error is set and Ok is false.
    /// </summary>
    public static NotesResult<T> Fail(string code, Func<string, string>? message = null) =>
        new(default, code, (message ?? ErrorMessages.ForNotes)(code));
}

/// One row of the history list.
public sealed class NoteRevisionRow
{
    public NoteRevisionRow(NoteRevision revision, string ownDeviceId, Func<string, string> deviceName)
    {
        Revision = revision;
        TimeText = NotesTime.Stamp(revision.CreatedAt);
        OriginText = Origin(revision, ownDeviceId, deviceName);
        // A deletion takes precedence, so a deleted revision shows the deleted label even when it
        // kept a title.
        Title = revision.Deleted ? "（已删除）" : revision.Title.Length > 0 ? revision.Title : "（无标题）";
    }

    public NoteRevision Revision { get; }
    public string TimeText { get; }
    public string OriginText { get; }
    public string Title { get; }

    /// <summary>
    /// The checks run in order: merge, then own device, then a name lookup. An empty OriginDevice
    /// never counts as this device, and it falls to the other-device label just as a lookup that
    /// returns an empty name does.
    /// </summary>
    public static string Origin(NoteRevision revision, string ownDeviceId, Func<string, string> deviceName)
    {
        if (revision.IsMerge) return "合并";
        if (revision.OriginDevice.Length > 0 && revision.OriginDevice == ownDeviceId) return "本机";
        var name = revision.OriginDevice.Length > 0 ? deviceName(revision.OriginDevice) : "";
        return name.Length > 0 ? name : "其他设备";
    }
}

/// One row of the conflict list, with the title already defaulted.
public sealed class NoteConflictRow
{
    public NoteConflictRow(NoteConflict conflict)
    {
        Conflict = conflict;
        Title = conflict.Title.Length > 0 ? conflict.Title : "（无标题）";
        TimeText = NotesTime.Stamp(conflict.CreatedAt);
    }

    public NoteConflict Conflict { get; }
    public string Title { get; }
    public string TimeText { get; }
}
