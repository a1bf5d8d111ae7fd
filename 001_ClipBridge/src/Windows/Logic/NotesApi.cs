/*
 * Each notes operation becomes one core call: NotesApi sends a method name and an anonymous object
 * whose property names are the wire keys, then parses the returned JSON element with the matching
 * record's FromJson. ThreadPoolNotesGateway wraps one NotesApi and runs a call either as a
 * thread-pool task or on the caller's own thread. Neither class keeps state beyond the core caller
 * or API it was given.
 */
using ClipBridge.Windows.Interop;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Every notes operation of the core (notes.*), one call each; the method names live here only.
/// </summary>
public sealed class NotesApi(ICoreCaller core)
{
    /// <summary>
    /// NotesList passes an empty cursor for the first page and the returned NextCursor for each
    /// page after it.
    /// </summary>
    public NotePage<NoteSummary> List(bool trash, string cursor, int limit) =>
        NotePage<NoteSummary>.FromJson(core.Call("notes.list", new { trash, cursor, limit }), NoteSummary.FromJson);

    /// <summary>
    /// The default empty rev_id names no revision, so the core replies with the head.
    /// </summary>
    public NoteDetail Get(string noteId, string revId = "") =>
        NoteDetail.FromJson(core.Call("notes.get", new { note_id = noteId, rev_id = revId }));

    public NoteSaved Create(string title, string body) =>
        NoteSaved.FromJson(core.Call("notes.create", new { title, body }));

    /// The base revision lets the core tell an edit of an older text from one of the head.
    public NoteSaved Update(string noteId, string baseRevId, string title, string body) =>
        NoteSaved.FromJson(core.Call("notes.update", new { note_id = noteId, base_rev_id = baseRevId, title, body }));

    public NoteSaved Delete(string noteId) => NoteSaved.FromJson(core.Call("notes.delete", new { note_id = noteId }));

    public NoteSaved Restore(string noteId) => NoteSaved.FromJson(core.Call("notes.restore", new { note_id = noteId }));

    /// <summary>
    /// The default limit is NoteSearchResults.PageSize, a constant, since a default parameter value
    /// must be known at compile time.
    /// </summary>
    public NoteSearchPage Search(string query, string cursor = "", int limit = NoteSearchResults.PageSize) =>
        NoteSearchPage.FromJson(core.Call("notes.search", new { query, cursor, limit }));

    /// <summary>
    /// The page size goes out under the key limit, the same key List uses.
    /// </summary>
    public NotePage<NoteRevision> History(string noteId, int pageSize, string cursor) =>
        NotePage<NoteRevision>.FromJson(
            core.Call("notes.history", new { note_id = noteId, limit = pageSize, cursor }), NoteRevision.FromJson);

    public RenderTree Render(string noteId, string revId) =>
        RenderTree.FromJson(core.Call("notes.render", new { note_id = noteId, rev_id = revId }));

    /// <summary>
    /// Renders a body passed in directly, with no note id or revision to look up.
    /// </summary>
    public RenderTree RenderBody(string body) => RenderTree.FromJson(core.Call("notes.render_body", new { body }));

    public NoteSaved Resolve(string noteId, string conflictNoteId, string action) =>
        NoteSaved.FromJson(core.Call("notes.resolve",
            new { note_id = noteId, conflict_note_id = conflictNoteId, action }));

    public NotePage<NoteConflict> Conflicts() =>
        NotePage<NoteConflict>.FromJson(core.Call("notes.conflicts"), NoteConflict.FromJson);

    public NotesSyncStatus SyncStatus() => NotesSyncStatus.FromJson(core.Call("notes.sync_status"));

    public NoteAttachment AttachmentAdd(string path) =>
        NoteAttachment.FromJson(core.Call("notes.attachment_add", new { path }));

    public NoteAttachment AttachmentInfo(string blobId) =>
        NoteAttachment.FromJson(core.Call("notes.attachment_info", new { blob_id = blobId }));

    /// The core writes the attachment's bytes to path.
    public void AttachmentExport(string blobId, string path) =>
        core.Call("notes.attachment_export", new { blob_id = blobId, path });

    public AttachmentCleanupResult AttachmentCleanup() =>
        AttachmentCleanupResult.FromJson(core.Call("notes.attachment_cleanup"));

    public NoteExportResult Export(string path, bool includeTrash) =>
        NoteExportResult.FromJson(core.Call("notes.export", new { path, include_trash = includeTrash }));

    public NoteImportResult Import(string path) => NoteImportResult.FromJson(core.Call("notes.import", new { path }));
}

/// Runs notes calls on the thread pool, so the UI thread never waits on the core.
public sealed class ThreadPoolNotesGateway(NotesApi api) : INotesGateway
{
    /// <summary>
    /// A CoreException thrown by the call surfaces when the task is awaited, which is where
    /// SaveOnceAsync and RestoreNoteAsync catch it.
    /// </summary>
    public Task<T> RunAsync<T>(Func<NotesApi, T> call) => Task.Run(() => call(api));

    /// <summary>
    /// Blocks the calling thread. FlushBlocking uses it on exit, when no UI thread is left to
    /// resume on.
    /// </summary>
    public T Run<T>(Func<NotesApi, T> call) => call(api);
}
