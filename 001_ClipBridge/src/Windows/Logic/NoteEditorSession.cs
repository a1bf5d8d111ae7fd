using ClipBridge.Windows.Interop;

namespace ClipBridge.Windows.Logic;

/// The open note as the editor shows it. Changed only by <see cref="NoteEditorSession"/>.
public sealed class NoteEditorModel
{
    public string NoteId { get; internal set; } = "";
    /// The revision the text was loaded from or last saved as: the base of the next save.
    public string RevId { get; internal set; } = "";
    public string Title { get; internal set; } = "";
    public string Body { get; internal set; } = "";
    public EditorSaveState State { get; internal set; }
    /// The text holds edits that no save has taken yet.
    public bool Dirty { get; internal set; }
    public bool InTrash { get; internal set; }
    /// Opened from the trash: shown, not edited.
    public bool ReadOnly { get; internal set; }
    public bool IsOpen => NoteId.Length > 0;

    /// A change of another note, or the echo of our own save, needs nothing.
    internal RemoteAction OnRemoteChange(string noteId, string revId) =>
        IsOpen && noteId == NoteId && revId != RevId ? RemoteAction.Reload : RemoteAction.None;

    /// Unsaved typing is never overwritten by a remote text; the next save carries the old base,
    /// which lets the core keep both.
    internal ReloadResult Reload(NoteDetail note)
    {
        if (note.NoteId != NoteId) return ReloadResult.Ignored;
        InTrash = note.Deleted;
        if (Dirty) return ReloadResult.Kept;
        RevId = note.RevId;
        if (note.Title == Title && note.Body == Body) return ReloadResult.Unchanged;
        (Title, Body) = (note.Title, note.Body);
        return ReloadResult.Replaced;
    }
}

/// <summary>
/// Autosave for the open note: an edit is saved once typing has paused for <see cref="SaveDelay"/>
/// (the page's timer calls <see cref="TickAsync"/>), or at once on a flush. Runs on the UI thread;
/// the core calls go through the gateway.
/// </summary>
public sealed class NoteEditorSession(INotesGateway gateway, Func<DateTimeOffset>? clock = null)
{
    public static readonly TimeSpan SaveDelay = TimeSpan.FromSeconds(1);

    private readonly Func<DateTimeOffset> _now = clock ?? (() => DateTimeOffset.UtcNow);
    private DateTimeOffset _editedAt;
    private Task<bool>? _saving;
    /// The core call of the last save and the text it took.
    private (NoteEditorModel Model, Task<NoteSaved> Call, string Title, string Body)? _sent;

    public NoteEditorModel Model { get; private set; } = new();

    public event Action? StateChanged;
    /// The text changed under the editor (a remote change or a revision put back).
    public event Action<string, string>? TextReplaced;
    public event Action<string>? Notice;
    public event Action<string>? Failed;
    /// A save made a conflict copy; the argument is the copy's note id.
    public event Action<string>? ConflictCopyMade;

    public void Open(NoteDetail note) => Model = new NoteEditorModel
    {
        NoteId = note.NoteId, RevId = note.RevId, Title = note.Title, Body = note.Body,
        InTrash = note.Deleted, ReadOnly = note.Deleted,
    };

    public void Close() => Model = new NoteEditorModel();

    public void OnEdited(string title, string body)
    {
        if (!Model.IsOpen || Model.ReadOnly) return;
        (Model.Title, Model.Body) = (ClipText.ToCore(title), ClipText.ToCore(body));
        Model.Dirty = true;
        // A note in the trash cannot be saved until restored, so its state says so while typing.
        Model.State = Model.InTrash ? EditorSaveState.Trashed : EditorSaveState.Dirty;
        _editedAt = _now();
        StateChanged?.Invoke();
    }

    /// A failed save waits for more typing or an explicit save before it is tried again.
    public Task TickAsync() =>
        Model.State == EditorSaveState.Dirty && _saving is not { IsCompleted: false } && _now() - _editedAt >= SaveDelay
            ? SaveAsync() : Task.CompletedTask;

    /// True when nothing is left unsaved.
    public async Task<bool> FlushAsync()
    {
        while (_saving is { IsCompleted: false } running) await running;
        return !Model.IsOpen || !Model.Dirty || await SaveAsync();
    }

    /// On exit there is no UI thread left to come back to, so a save in flight never records its
    /// revision: its reply is the base here, and the text it took is not sent again. The caller logs a failure.
    public void FlushBlocking()
    {
        var m = Model;
        var baseRevId = m.RevId;
        if (_saving is { IsCompleted: false } && _sent is (var model, var call, var title, var body) && model == m)
        {
            try
            {
                baseRevId = call.GetAwaiter().GetResult().RevId;
                if (m.Title == title && m.Body == body) return;
            }
            catch (CoreException) { }   // refused: it took nothing, so the text goes out on the old base
        }
        if (m.IsOpen && m.Dirty) gateway.Run(api => api.Update(m.NoteId, baseRevId, m.Title, m.Body));
    }

    public async Task<bool> RestoreNoteAsync()
    {
        var m = Model;
        try
        {
            var restored = await gateway.RunAsync(api => api.Restore(m.NoteId));
            if (m != Model) return false;
            m.RevId = restored.RevId;
            (m.InTrash, m.ReadOnly) = (false, false);
            m.State = m.Dirty ? EditorSaveState.Dirty : EditorSaveState.Saved;
            StateChanged?.Invoke();
            return true;
        }
        catch (CoreException ex)
        {
            Failed?.Invoke(ErrorMessages.ForNotes(ex.Code));
            return false;
        }
    }

    /// Puts an older revision's text in the editor and saves it as the newest.
    public async Task<bool> UseRevisionAsync(string title, string body)
    {
        if (!Model.IsOpen || Model.ReadOnly) return false;
        (Model.Title, Model.Body, Model.Dirty) = (title, body, true);
        TextReplaced?.Invoke(title, body);
        return await FlushAsync();
    }

    public async Task RemoteChangedAsync(string noteId, string revId)
    {
        // The echo of our own save can come before its reply, which sets the revision to compare with.
        while (_saving is { IsCompleted: false } running) await running;
        var m = Model;
        if (m.OnRemoteChange(noteId, revId) == RemoteAction.None) return;
        var note = await gateway.RunAsync(api => api.Get(noteId));
        if (m != Model) return;
        switch (m.Reload(note))
        {
            case ReloadResult.Replaced:
                TextReplaced?.Invoke(m.Title, m.Body);
                break;
            case ReloadResult.Kept:
                Notice?.Invoke("这篇笔记在另一台设备上也改过了，你还没保存的文字留在这里。");
                break;
        }
        StateChanged?.Invoke();
    }

    private Task<bool> SaveAsync() => _saving = SaveOnceAsync(Model);

    private async Task<bool> SaveOnceAsync(NoteEditorModel m)
    {
        var (title, body) = (m.Title, m.Body);
        m.State = EditorSaveState.Saving;
        StateChanged?.Invoke();
        try
        {
            var call = gateway.RunAsync(api => api.Update(m.NoteId, m.RevId, title, body));
            _sent = (m, call, title, body);
            var saved = await call;
            m.RevId = saved.RevId;
            // Typing during the save leaves the newer text for the next one.
            m.Dirty = m.Title != title || m.Body != body;
            m.State = m.Dirty ? EditorSaveState.Dirty : EditorSaveState.Saved;
            if (saved.ConflictNoteId.Length > 0) ConflictCopyMade?.Invoke(saved.ConflictNoteId);
            return true;
        }
        catch (CoreException ex)
        {
            // CONFLICT is the core refusing an edit of a note in the trash.
            m.State = ex.Code switch
            {
                "TOO_LARGE" => EditorSaveState.TooLarge,
                "CONFLICT" => EditorSaveState.Trashed,
                _ => EditorSaveState.Failed,
            };
            if (ex.Code == "CONFLICT") m.InTrash = true;
            Failed?.Invoke(ErrorMessages.ForNotes(ex.Code));
            return false;
        }
        finally
        {
            if (m == Model) StateChanged?.Invoke();
        }
    }
}
