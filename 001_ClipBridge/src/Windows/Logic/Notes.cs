using System;
using System.Threading.Tasks;

namespace ClipBridge.Windows.Logic;

/// <summary>Actions that resolve a note conflict.</summary>
public static class ConflictActions
{
    /// <summary>
    /// These strings are the action names that resolve a conflict, so they must match exactly.
    /// </summary>
    public const string KeepMain = "keep_main";
    public const string KeepConflict = "keep_conflict";
    public const string Merge = "merge";
}

/// <summary>Sync state strings reported for notes.</summary>
public static class NotesSyncStates
{
    /// <summary>
    /// Exact string values for the reported sync state; PeerOld is separate from Error.
    /// </summary>
    public const string Idle = "idle";
    public const string Syncing = "syncing";
    public const string Error = "error";
    public const string PeerOld = "peer_old";
}

/// <summary>Save state of the note editor.</summary>
public enum EditorSaveState
{
    /// <summary>
    /// TooLarge and Trashed describe an editor that is not at Saved and is neither Dirty nor
    /// Saving.
    /// </summary>
    Saved,
    Dirty,
    Saving,
    Failed,
    TooLarge,
    Trashed
}

/// <summary>How the notes editor lays out source and preview.</summary>
public enum NotesViewMode
{
    Source,
    Split,
    Preview
}

/// <summary>What reloading a note did to the editor.</summary>
public enum ReloadResult
{
    /// <summary>
    /// Kept is separate from Replaced, so a reload may leave the editor's text in place.
    /// </summary>
    Ignored,
    Unchanged,
    Replaced,
    Kept
}

/// <summary>What a remote note change asks the editor to do.</summary>
public enum RemoteAction
{
    None,
    Reload
}

/// <summary>Runs Notes API calls on behalf of the UI.</summary>
public interface INotesGateway
{
    /// <summary>
    /// The async and sync forms take the same call delegate over NotesApi.
    /// </summary>
    Task<T> RunAsync<T>(Func<NotesApi, T> call);

    T Run<T>(Func<NotesApi, T> call);
}
