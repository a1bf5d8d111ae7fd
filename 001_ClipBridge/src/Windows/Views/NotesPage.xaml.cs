using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Input;
using System.Windows.Threading;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>The Notes tab: a list of notes or of trashed notes, and an editor for one of
/// them. Refreshes of the list, the sync status and the conflicts are coalesced with
/// `Coalescer`.</summary>
public partial class NotesPage : UserControl
{
    private ShellController? _shell;
    private NoteEditorSession? _session;
    private Coalescer? _listReload;
    private Coalescer? _statusReload;
    private Coalescer? _conflictReload;

    private readonly NotesList _list = new();
    private readonly NoteSearchResults _hits = new();
    private readonly DebouncedWork<string> _searchWork = new(Debounce);
    private bool _loaded;

    private const int Debounce = 250;
    private int _openGeneration;      // stale note results must not open a later choice
    private bool _suppress;           // set while the list's selection is moved programmatically
    private DispatcherTimer _tick = new() { Interval = TimeSpan.FromMilliseconds(50) };
    private DispatcherTimer _clock = new() { Interval = TimeSpan.FromSeconds(30) };
    private readonly LivePreview _livePreview = new();
    private IReadOnlyList<NoteConflict> _conflicts = [];
    private bool _conflictsMore;
    private NotesSyncStatus? _syncStatus;
    private string _lastFailure = "";

    public NotesPage() => InitializeComponent();

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        _session = new NoteEditorSession(shell.NotesGateway);
        _listReload = new Coalescer(RefreshListAsync);
        _statusReload = new Coalescer(RefreshStatusAsync);
        _conflictReload = new Coalescer(RefreshConflictsAsync);
        Editor.SetViewMode(shell.NotesView);

        Editor.Edited += (title, body) => { _session.OnEdited(title, body); RequestPreview(); };
        Editor.FocusLeft += () => _ = Safe(_session.FlushAsync);
        Editor.SaveNowRequested += () => _ = Safe(_session.FlushAsync);
        Editor.HistoryRequested += async () => await Safe(ShowHistoryAsync);
        Editor.DeleteRequested += async () => await Safe(DeleteCurrentAsync);
        Editor.RestoreRequested += async () => await Safe(RestoreCurrentAsync);
        Editor.ViewModeChanged += OnViewModeChanged;
        Editor.LinkClicked += href =>
        {
            var message = _shell.OpenNoteLink(href);
            if (message is not null) _shell.ShowStatus(message);
        };
        Editor.AttachRequested += async (paths, temporary) =>
            await Safe(() => AttachFilesAsync(paths, temporary));
        Editor.Message += _shell.ShowStatus;
        var preview = Editor.PreviewControl;
        preview.ResolveAttachment = ResolveAttachmentAsync;
        preview.AttachmentActivated += async view => await Safe(() => OpenAttachmentAsync(view));

        _session.StateChanged += () => Editor.SetState(_session.Model);
        _session.TextReplaced += (title, body) => { Editor.SetText(title, body); RequestPreview(); };
        _session.Notice += ShowNotice;
        _session.Failed += message => { _lastFailure = message; _shell.ShowStatus(message); };
        _session.ConflictCopyMade += copy => _ = _conflictReload.RunAsync();

        shell.NotesChanged += OnNotesChanged;
        shell.NotesSyncUpdated += updated => { if (_loaded) _ = _statusReload.RunAsync(); };
        shell.NotesConflict += OnNotesConflict;
        shell.NotesAttachmentArrived += arrived => preview.AttachmentArrived(arrived.BlobId);
        // Shutdown uses the blocking flush because an awaited save could be abandoned as the
        // application exits.
        shell.NotesShutdown += () => _session.FlushBlocking();

        // One 50 ms timer drives the save, preview and search pumps; each is wrapped in Safe so a
        // failure in one does not stop the timer or the others.
        _tick.Tick += (_, _) =>
        {
            _ = Safe(_session.TickAsync);
            _ = Safe(PumpPreviewAsync);
            _ = Safe(PumpSearchAsync);
        };
        _tick.Start();

        PreviewKeyDown += OnPageKeyDown;

        _clock.Tick += (_, _) => ApplySyncText();
        _clock.Start();
        // Hiding the tab flushes the open note, so edits are saved when the user switches tabs.
        IsVisibleChanged += (_, e) => { if (!(bool)e.NewValue) _ = Safe(_session.FlushAsync); };

        Editor.ShowEmpty();
    }

    /// <summary>Called when the tab itself becomes visible.</summary>
    public async void OnShown()
    {
        // Without a running core no note call is made and the list shows a message instead.
        if (!_shell!.CoreRunning)
        {
            ShowListMessage("核心尚未启动，暂时无法读取笔记。");
            return;
        }
        if (!_loaded)
        {
            _loaded = true;
            // The first load awaits the full list; later shows only request a coalesced refresh.
            await Safe(() => ShowListAsync(false));
        }
        else
        {
            _ = _listReload!.RunAsync();
        }
        _ = _statusReload!.RunAsync();
        _ = _conflictReload!.RunAsync();
    }

    private static async Task Safe(Func<Task> work)
    {
        try
        {
            await work();
        }
        catch (Exception exception)
        {
            AppLog.Error("notes page", exception);
        }
    }

    // ----- the list -----

    private async Task ShowListAsync(bool trash)
    {
        var loaded = await _shell!.NotesCallAsync(api => { _list.Show(api, trash); return true; });
        if (!loaded.Ok)
        {
            ShowListMessage(loaded.Error!);
            return;
        }
        ApplyList();
    }

    private async Task RefreshListAsync()
    {
        var refreshed = await _shell!.NotesCallAsync(api =>
        {
            _list.Refresh(api);
            return true;
        });
        if (refreshed.Ok) ApplyList();
        else _shell.ShowStatus(refreshed.Error!);
    }

    private void ShowListMessage(string text)
    {
        NoteList.ItemsSource = null;
        EmptyText.Text = text;
        EmptyText.Visibility = Visibility.Visible;
        MoreButton.Visibility = Visibility.Collapsed;
    }

    private void ApplyList(int scrollToIndex = -1)
    {
        if (_hits.Active)
        {
            ApplyHits(scrollToIndex);
            return;
        }

        var rows = NoteRow.From(_list.Items, DateTimeOffset.Now);
        Show(rows, scrollToIndex,
            _list.Trash ? "回收站是空的。" : "还没有笔记。点击“新建笔记”开始。",
            _list.HasMore);
    }

    private void ApplyHits(int scrollToIndex = -1)
    {
        var rows = NoteRow.From(_hits.Items, DateTimeOffset.Now);
        Show(rows, scrollToIndex, Strings.NotesSearchEmpty(_hits.Query), _hits.HasMore);
    }

    private void Show(IReadOnlyList<NoteRow> rows, int scrollToIndex, string emptyText, bool hasMore)
    {
        var open = _session!.Model.NoteId;
        // _suppress must be raised around every programmatic selection change; without it
        // NoteList_SelectionChanged would treat the change as a click and open the note again.
        _suppress = true;
        NoteList.ItemsSource = rows;
        NoteList.SelectedItem = open.Length == 0 ? null : rows.FirstOrDefault(r => r.NoteId == open);
        _suppress = false;

        if (scrollToIndex >= 0 && scrollToIndex < rows.Count)
        {
            // Bring the next page's first row into view instead of leaving the user
            // stranded at the bottom after “加载更多笔记”.
            NoteList.ScrollIntoView(rows[scrollToIndex]);
        }

        EmptyText.Text = emptyText;
        EmptyText.Visibility = rows.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        MoreButton.Visibility = hasMore ? Visibility.Visible : Visibility.Collapsed;
    }

    private void SelectOpenNote()
    {
        _suppress = true;
        NoteList.SelectedItem = (NoteList.ItemsSource as IEnumerable<NoteRow>)?.FirstOrDefault(
            r => r.NoteId == _session!.Model.NoteId);
        _suppress = false;
    }

    private async void More_Click(object sender, RoutedEventArgs e)
    {
        if (_hits.Active)
        {
            await Safe(LoadMoreHitsAsync);
            return;
        }
        var before = _list.Items.Count;
        var loaded = await _shell!.NotesCallAsync(api => _list.LoadMore(api));
        if (loaded.Ok) ApplyList(before);
        else _shell.ShowStatus(loaded.Error!);
    }

    // ----- search -----

    private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The placeholder tracks the content directly.
        SearchHint.Visibility = SearchBox.Text.Length == 0 ? Visibility.Visible : Visibility.Collapsed;

        // A clear made in code is not a search.
        if (_suppress) return;

        var query = NoteSearchResults.Normalize(SearchBox.Text);
        if (query.Length == 0)
        {
            // Emptying the box takes the result set away and the normal list comes back.
            _searchWork.Cancel();
            if (_hits.Active)
            {
                _hits.Clear();
                ApplyList();
                _ = _listReload!.RunAsync();
            }
            return;
        }

        _searchWork.Post(query, DateTimeOffset.UtcNow);
    }

    private void SearchBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Esc clears the box, which ends the search. With nothing left to clear Esc
        // stays unhandled.
        if (e.Key != Key.Escape || SearchBox.Text.Length == 0) return;
        e.Handled = true;
        SearchBox.Clear();
    }

    private void OnPageKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.F || Keyboard.Modifiers != ModifierKeys.Control ||
            !SearchBox.IsEnabled) return;
        e.Handled = true;
        SearchBox.Focus();
        SearchBox.SelectAll();
    }

    private async Task PumpSearchAsync()
    {
        var job = _searchWork.TakeDue(DateTimeOffset.UtcNow);
        if (job is null) return;

        var found = await _shell!.NotesCallAsync(api => api.Search(job.Value));
        // Finish reports whether this job is still the latest one posted; a result for an older
        // query is thrown away even when it succeeded, so it cannot overwrite newer hits.
        if (!_searchWork.Finish(job)) return;     // a newer keystroke is waiting
        if (!found.Ok)
        {
            _shell.ShowStatus(found.Error!);
            return;
        }

        _hits.Replace(job.Value, found.Value);
        ApplyHits();
    }

    private async Task LoadMoreHitsAsync()
    {
        var query = _hits.Query;
        var cursor = _hits.NextCursor;
        if (cursor.Length == 0) return;

        var before = _hits.Items.Count;
        var more = await _shell!.NotesCallAsync(api => api.Search(query, cursor: cursor));
        if (!more.Ok)
        {
            _shell.ShowStatus(more.Error!);
            return;
        }
        if (_hits.Append(query, more.Value)) ApplyHits(before);
    }

    /// <summary>Ends the search. Callers reload the list themselves.</summary>
    private void EndSearch()
    {
        _searchWork.Cancel();
        _hits.Clear();
        _suppress = true;
        SearchBox.Clear();
        _suppress = false;
        SearchHint.Visibility = Visibility.Visible;
    }

    private async void NoteList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_suppress || NoteList.SelectedItem is not NoteRow row) return;
        await Safe(() => OpenNoteAsync(row.NoteId));
    }

    private async void Trash_Click(object sender, RoutedEventArgs e)
    {
        var wantTrash = TrashToggle.IsChecked == true;
        var switched = false;
        await Safe(async () => switched = await SwitchViewAsync(wantTrash));
        // The confirmation may be cancelled — put the control back where it was.
        if (!switched) TrashToggle.IsChecked = _list.Trash;
    }

    /// <summary>Returns false when the user cancels switching away from a note with an
    /// unsaved failure — the caller then leaves the view unchanged.</summary>
    private async Task<bool> SwitchViewAsync(bool trash)
    {
        if (!await LeaveCurrentAsync()) return false;

        _openGeneration++;
        // The generation is bumped before closing the session so that an open still waiting on the
        // core cannot reopen a note from the view being left.
        _session!.Close();
        _livePreview.Reset();
        Editor.ShowEmpty();
        NewButton.IsEnabled = !trash;
        TrashToggle.IsChecked = trash;
        // The trash view is not searchable, so an active search is ended before the box is
        // disabled; otherwise its hits would stay in place of the trash list.
        if (trash) EndSearch();
        SearchBox.IsEnabled = !trash;
        SearchBox.ToolTip = trash ? "回收站里的笔记不参与搜索" : null;
        await ShowListAsync(trash);
        return true;
    }

    /// <summary>Flushes the current note before opening another, and refuses the switch
    /// if the flush fails and the user asks to stay on the current note.</summary>
    private async Task<bool> OpenNoteAsync(string noteId)
    {
        if (_session!.Model.IsOpen && _session.Model.NoteId == noteId) return true;
        // The generation is taken before LeaveCurrentAsync so that anything started during the
        // flush or the unsaved-text question also invalidates this open.
        var generation = ++_openGeneration;
        if (!await LeaveCurrentAsync())
        {
            // The attempted switch is cancelled, so the list's highlight goes back to the
            // note that is still open — otherwise it would show a note that is not on screen.
            SelectOpenNote();
            return false;
        }

        var loaded = await _shell!.NotesCallAsync(api => api.Get(noteId));
        // The generation is checked after the await, so a later open, new-note or view switch that
        // ran meanwhile wins and this stale result is dropped rather than replacing the note now
        // on screen.
        if (generation != _openGeneration) return false;    // something else won the race
        if (!loaded.Ok)
        {
            _shell.ShowStatus(loaded.Error!);
            SelectOpenNote();
            return false;
        }

        ShowNote(loaded.Value);
        return true;
    }

    private void ShowNote(NoteDetail note)
    {
        _session!.Open(note);
        Editor.ShowNote(note);
        Editor.SetState(_session.Model);
        _livePreview.Reset();
        RequestPreview(immediately: true);
    }

    /// <summary>Whatever the editor holds is saved before the selection moves away. A note
    /// with an unsaved local failure asks first — that text exists nowhere else.</summary>
    private async Task<bool> LeaveCurrentAsync()
    {
        var model = _session!.Model;
        if (!model.IsOpen) return true;

        // The editor is frozen for the flush and the question, so the user cannot type
        // into a box whose contents may be thrown away.
        Editor.Freeze(true);
        // Freeze(false) sits in finally so the editor is unfrozen even when the flush or the
        // dialog throws.
        try
        {
            if (await _session.FlushAsync()) return true;

            // The model is read after the flush, so State reflects the outcome of that flush;
            // anything other than the two named states falls back to the last failure message the
            // session reported.
            var reason = model.State switch
            {
                EditorSaveState.TooLarge => "笔记太大（正文不能超过 1 MiB，标题不能超过 1 KiB），没有保存。",
                EditorSaveState.Trashed => "笔记在回收站里，修改没有保存。",
                _ => _lastFailure,
            };
            // No is the default button, so a stray Enter keeps the user on the note with the
            // unsaved text rather than discarding it.
            return MessageBox.Show(Window.GetWindow(this), Strings.NoteLeaveUnsaved(reason), "ClipBridge",
                MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes;
        }
        finally
        {
            Editor.Freeze(false);
        }
    }

    // ----- editing actions -----

    private async void New_Click(object sender, RoutedEventArgs e) => await Safe(NewNoteAsync);

    private async Task NewNoteAsync()
    {
        var fromTrash = _list.Trash;
        // Creating from the trash view first switches to the normal list; if the user cancels
        // leaving the current note, nothing is created.
        if (fromTrash && !await SwitchViewAsync(false)) return;
        if (_hits.Active)
        {
            // A new note should not happen inside somebody's search — leave the search
            // the way Esc does, and then create the note.
            EndSearch();
            ApplyList();
        }

        var current = _session!.Model;

        // An empty note that was never typed into just waits for a title.
        if (current.IsOpen && !current.InTrash && !current.Dirty && current.Title.Length == 0 &&
            current.Body.Length == 0)
        {
            Editor.FocusTitle();
            return;
        }

        var generation = ++_openGeneration;
        if (!await LeaveCurrentAsync()) return;

        var created = await _shell!.NotesCallAsync(api =>
        {
            var note = api.Create("", "");
            return api.Get(note.NoteId, note.RevId);
        });
        // Same race rule as opening a note: if another open or switch bumped the generation while
        // the note was being created, the new note is left unopened here and only shows up in the
        // list later.
        if (generation != _openGeneration) return;
        if (!created.Ok)
        {
            _shell.ShowStatus(created.Error!);
            return;
        }

        ShowNote(created.Value);
        await _listReload!.RunAsync();
        Editor.FocusTitle();
    }

    private async Task DeleteCurrentAsync()
    {
        var current = _session!.Model;
        if (!current.IsOpen || current.InTrash) return;
        var noteId = current.NoteId;
        if (!await LeaveCurrentAsync()) return;

        var deleted = await _shell!.NotesCallAsync(api => api.Delete(noteId));
        if (!deleted.Ok)
        {
            _shell.ShowStatus(deleted.Error!);
            return;
        }

        // The deleted note's id is kept from before the flush, because the session may change
        // during LeaveCurrentAsync; the generation is bumped so a pending open cannot bring back
        // the trashed note.
        _openGeneration++;
        _session.Close();
        Editor.ShowEmpty();
        _shell.ShowStatus("已移到回收站，可以在“回收站”里恢复");
        await _listReload!.RunAsync();
    }

    private async Task RestoreCurrentAsync()
    {
        if (!_session!.Model.IsOpen) return;
        var fromTrashView = _list.Trash;
        // Restore only tells the session; the list view is read before it so the decision below
        // reflects where the user was when restore was requested.
        if (!await _session.RestoreNoteAsync()) return;
        _shell!.ShowStatus("笔记已恢复");

        // Left in place, the restored note would still be painted as if it sat in the trash.
        if (fromTrashView)
        {
            _openGeneration++;      // a pending open would otherwise reopen it
            _session.Close();
            Editor.ShowEmpty();
        }
        await _listReload!.RunAsync();
    }

    private async Task ShowHistoryAsync()
    {
        var model = _session!.Model;
        if (!model.IsOpen) return;
        await _session.FlushAsync();

        var picked = NoteHistoryWindow.Pick(Window.GetWindow(this), _shell!, model.NoteId, canRestore: !model.ReadOnly);
        if (picked is null || !await _session.UseRevisionAsync(picked.Title, picked.Body)) return;
        // The notice is shown only when the session accepted the picked revision; a cancelled pick
        // or a refused replacement leaves no message.
        ShowNotice(Strings.NoteRevisionRestored(NotesTime.Stamp(picked.UpdatedAt)));
    }

    // ----- the rendered preview -----

    private void RequestPreview(bool immediately = false)
    {
        var model = _session!.Model;
        // In pure editor mode no render is requested at all; OnViewModeChanged asks for one when a
        // preview becomes visible.
        if (Editor.ViewMode == NotesViewMode.Source || !model.IsOpen) return;
        _livePreview.Request(model.Body, DateTimeOffset.UtcNow, immediately);
    }

    /// <summary>Renders the latest text once it has been quiet for a moment. Runs off the
    /// timer loop so the editor never waits on the preview; a superseded render discards
    /// its own result instead of painting it.</summary>
    private async Task PumpPreviewAsync()
    {
        var job = _livePreview.TakeDue(DateTimeOffset.UtcNow);
        if (job is null) return;

        var rendered = await _shell!.NotesCallAsync(api => api.RenderBody(job.Value));
        if (!rendered.Ok)
        {
            // A failed render is handed back to LivePreview rather than painted, so the last good
            // preview stays on screen.
            _livePreview.Fail(job);
            return;
        }
        // Accept rejects a job superseded by newer text or a Reset, so a slow render cannot paint
        // over a newer preview.
        if (_livePreview.Accept(job)) Editor.SetPreview(rendered.Value);
    }

    /// <summary>Switching the view re-renders the current text rather than reusing what
    /// was last painted — the debounce must not be able to show a stale screen.</summary>
    private void OnViewModeChanged(NotesViewMode mode)
    {
        _shell!.SetNotesView(mode);
        if (mode == NotesViewMode.Source) return;
        _livePreview.Reset();
        RequestPreview(immediately: true);
    }

    // ----- attachments -----

    /// <summary>Resolves a blob for the preview, which asks through a delegate. Taken off
    /// the dispatcher. A failure degrades to a quiet missing image instead of throwing.</summary>
    private Task<AttachmentView> ResolveAttachmentAsync(string blobId, bool wantPicture) =>
        Task.Run(() =>
        {
            try
            {
                // This runs on a thread-pool thread, so it touches no WPF element; only the
                // shell's attachment resolver is called here.
                return _shell!.Attachments.Resolve(blobId, wantPicture);
            }
            catch (Exception exception)
            {
                AppLog.Error("attachment lookup", exception);
                return AttachmentView.Failure(blobId);
            }
        });

    private async Task OpenAttachmentAsync(AttachmentView view)
    {
        if (AttachmentPolicy.IsRisky(view.Name) &&
            MessageBox.Show(Window.GetWindow(this), Strings.AttachmentRiskyText(view.Name),
                "打开附件", MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) != MessageBoxResult.Yes)
            return;

        var exported = await _shell!.AttachmentCallAsync(resolver => resolver.ExportForOpening(view.BlobId));
        if (!exported.Ok)
        {
            _shell.ShowStatus(exported.Error!);
            return;
        }
        var problem = _shell.OpenAttachmentFile(exported.Value.Path);
        if (problem is not null) _shell.ShowStatus(problem);
    }

    /// <summary>Adds files as attachments of the open note, one at a time, so a batch that
    /// fails halfway still keeps the files that were already added.</summary>
    private async Task AttachFilesAsync(IReadOnlyList<string> paths, bool temporary)
    {
        // The target note is captured once; each added file is inserted only while that same note
        // is still open, so an attachment never lands in a different note.
        var target = _session!.Model.NoteId;
        try
        {
            foreach (var path in paths)
            {
                var name = FileDisplay.FileNameOf(path);
                // Checked per file because the user can close the note or it can become read-only
                // while an earlier file is still being added.
                if (!_session.Model.IsOpen || _session.Model.ReadOnly) return;
                if (Directory.Exists(path))
                {
                    // A folder cannot be attached — say so instead of pretending it was.
                    _shell!.ShowStatus(Strings.AttachFolder(name));
                    continue;
                }

                _shell!.ShowStatus("正在添加附件…");
                var added = await _shell!.NotesCallAsync(api => api.AttachmentAdd(path),
                    ErrorMessages.ForNotesAttachment);
                if (!added.Ok)
                {
                    _shell.ShowStatus(Strings.AttachFailed(name, added.Error!));
                    continue;
                }
                // The file is already stored by the core at this point; only the insertion is
                // skipped, and the remaining files are not added.
                if (_session.Model.NoteId != target)
                {
                    ShowNotice("附件已经添加，但你换到了另一篇笔记，没有插入。");
                    return;
                }
                Editor.InsertBlock(added.Value.Markdown);
                _shell.ShowStatus(Strings.AttachAdded(added.Value.Name));
            }
        }
        finally
        {
            // Temporary files are deleted even on early return or exception, including files that
            // were never reached in the loop.
            if (temporary) foreach (var path in paths) NoteEditorPane.DeleteTemporary(path);
        }
    }

    // ----- events from the core -----

    private void OnNotesChanged(NotesChangedEvent e)
    {
        if (_hits.Active)
        {
            // A save lands on this event too, so the search is re-run.
            _searchWork.PostNow(_hits.Query, DateTimeOffset.UtcNow);
        }
        else if (_loaded)
        {
            _ = _listReload!.RunAsync();
        }
        // Passed on even for other notes; the session compares the note and revision ids itself.
        if (_session!.Model.IsOpen)
            _ = Safe(() => _session.RemoteChangedAsync(e.NoteId, e.RevId));
    }

    /// <summary>A sync conflict refreshes the conflict banner and tells the user which note
    /// was involved.</summary>
    private async void OnNotesConflict(NotesSyncConflictEvent e)
    {
        await Safe(async () =>
        {
            if (_loaded) await _conflictReload!.RunAsync();
            // The conflict banner is refreshed before the title lookup, so it updates even if
            // fetching the title is slow.
            var title = await TitleOfAsync(e.NoteId);
            ShowNotice(NotesSyncText.ConflictNotice(e, title));
        });
    }

    private async Task<string> TitleOfAsync(string noteId)
    {
        var shown = _list.Items.FirstOrDefault(i => i.NoteId == noteId);
        if (shown is not null) return shown.Title;
        // Not on screen (a conflict on another note): ask the core instead of leaving the
        // title blank — the notice is the user's only clue about which note was involved.
        var note = await _shell!.NotesCallAsync(api => api.Get(noteId));
        // When the core cannot supply the note, an empty title is passed on and the notice text is
        // built without it.
        return note.Ok ? note.Value.Title : "";
    }

    // ----- conflicts -----

    private async Task RefreshConflictsAsync()
    {
        var page = await _shell!.NotesCallAsync(api => api.Conflicts());
        if (!page.Ok) return;            // a stale banner is better than an error line
        _conflicts = page.Value.Items;
        _conflictsMore = page.Value.HasMore;
        ConflictBanner.Visibility = _conflicts.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        ConflictText.Text = Strings.NoteConflictBanner(_conflicts.Count, _conflictsMore);
    }

    private async void Conflicts_Click(object sender, RoutedEventArgs e)
    {
        await Safe(async () =>
        {
            // The flush comes first so the conflict window sees the editor's latest text, and both
            // refreshes run after it closes because resolving conflicts can change notes and the
            // conflict set.
            await _session!.FlushAsync();
            NoteConflictWindow.ShowFor(Window.GetWindow(this), _shell!, _conflicts);
            await _conflictReload!.RunAsync();
            await _listReload!.RunAsync();
        });
    }

    // ----- menu: export / import / cleanup -----

    private void Menu_Click(object sender, RoutedEventArgs e)
    {
        NotesMenu.PlacementTarget = MenuButton;
        NotesMenu.IsOpen = true;
    }

    private async void Export_Click(object sender, RoutedEventArgs e) => await Safe(ExportAsync);

    private async Task ExportAsync()
    {
        // Flushing before the dialog makes sure the export includes what is currently typed in the
        // editor.
        await _session!.FlushAsync();
        var choice = NoteExportWindow.Ask(Window.GetWindow(this));
        if (choice is null) return;

        _shell!.ShowStatus("导出笔记…");
        var exported = await _shell.NotesCallAsync(api => NotesTransfer.ExportTo(api, choice.Path, choice.IncludeTrash),
            ErrorMessages.ForNotesTransfer);
        if (exported.Ok)
        {
            ShowNotice(NotesTransferText.ExportDone(exported.Value));
        }
        else
        {
            MessageBox.Show(Window.GetWindow(this), exported.Error!, "导出笔记",
                MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    private async void Import_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new Microsoft.Win32.OpenFileDialog
        {
            Title = "选择要导入的笔记",
            Filter = "笔记文件 (*.zip;*.md;*.markdown;*.txt)|*.zip;*.md;*.markdown;*.txt|所有文件 (*.*)|*.*",
            CheckFileExists = true,
        };
        if (dialog.ShowDialog(Window.GetWindow(this)) != true) return;
        await Safe(() => ImportAsync(dialog.FileName));
    }

    private async void ImportFolder_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new Microsoft.Win32.OpenFolderDialog { Title = "选择要导入的文件夹" };
        if (dialog.ShowDialog(Window.GetWindow(this)) != true) return;
        await Safe(() => ImportAsync(dialog.FolderName));
    }

    private async Task ImportAsync(string path)
    {
        var imported = await _shell!.NotesCallAsync(api => NotesTransfer.Import(api, path),
            ErrorMessages.ForNotesTransfer);
        if (!imported.Ok)
        {
            MessageBox.Show(Window.GetWindow(this), imported.Error!, "导入结果",
                MessageBoxButton.OK, MessageBoxImage.Warning);
            return;
        }

        // New notes exist now — show them: in the trash view they would stay out of sight.
        if (_list.Trash) await SwitchViewAsync(false);
        await _listReload!.RunAsync();
        if (_hits.Active) _searchWork.PostNow(_hits.Query, DateTimeOffset.UtcNow);

        if (imported.Value.Skipped.Count == 0)
        {
            ShowNotice(NotesTransferText.ImportSummary(imported.Value));
        }
        else
        {
            NoteImportResultWindow.Show(Window.GetWindow(this), imported.Value);
        }
    }

    private async void Cleanup_Click(object sender, RoutedEventArgs e) => await Safe(CleanupAsync);

    private async Task CleanupAsync()
    {
        if (MessageBox.Show(Window.GetWindow(this),
                "清理“任何笔记（包括历史版本）都不再用到”并且已经存在超过 7 天的附件？\n这些附件会被永久删除。",
                "清理未使用的附件", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes)
            return;

        var cleaned = await _shell!.NotesCallAsync(api => api.AttachmentCleanup(),
            ErrorMessages.ForNotesAttachment);
        if (!cleaned.Ok)
        {
            _shell.ShowStatus(cleaned.Error!);
            return;
        }
        // The resolver's cache is cleared after cleanup so deleted blobs are not served from
        // memory.
        _shell.Attachments.Forget();
        ShowNotice(NotesTransferText.CleanupDone(cleaned.Value));
    }

    // ----- notices -----

    private void ShowNotice(string text)
    {
        NoticeText.Text = text;
        NoticeBanner.Visibility = Visibility.Visible;
    }

    private void CloseNotice_Click(object sender, RoutedEventArgs e)
    {
        NoticeBanner.Visibility = Visibility.Collapsed;
    }

    private async Task RefreshStatusAsync()
    {
        var status = await _shell!.NotesCallAsync(api => api.SyncStatus());
        // A failed query clears the cached status, so the 30 s clock stops repainting an outdated
        // line over the error text.
        _syncStatus = status.Ok ? status.Value : null;
        if (status.Ok) ApplySyncText();
        else
        {
            SyncText.Text = status.Error ?? "";
            SyncText.ToolTip = null;
        }
    }

    /// <summary>Repaints the status line without an extra core query. Driven by the 30 s
    /// clock and by every status refresh, so a peer whose record quietly expires is noticed
    /// without any menu having to ask.</summary>
    private void ApplySyncText()
    {
        // Until one status query has succeeded there is nothing to repaint, and the clock leaves
        // the line untouched.
        if (_syncStatus is not { } status) return;
        var now = DateTimeOffset.Now;
        SyncText.Text = NotesSyncText.Line(status, now);
        SyncText.ToolTip = status.Peers.Count == 0 ? null : NotesSyncText.Details(status, now);
        // A paused or erroring device needs a quiet hint, not a wall of debug stats.
        var attention = status.Peers.Any(p => p.State is "peer_old" or "error");
        // A resource reference is used rather than a fixed brush, so the colour follows theme
        // changes.
        SyncText.SetResourceReference(TextBlock.ForegroundProperty, attention ? "AppWarning" : "AppFaint");
    }
}
