/*
 * Exercises the Windows notes layer against a RecordingCore. It hands out queued replies or
 * failures per method in the order they were added, and records each call's method and parameters.
 * The tests cover list and search paging, the editor session's save timing, refusals, remote
 * changes and exit flushes, the preview render tree, Markdown toolbar edits, history and conflict
 * rows, attachments, import and export, and the sync status line. Editor tests go through
 * ThreadPoolNotesGateway with a clock the test can move.
 */
using ClipBridge.Windows;
using ClipBridge.Windows.Interop;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Tests;

public class NotesTests
{
    /// <summary>
    /// A fixed instant, so relative times and save delays come out the same on every run.
    /// </summary>
    private static readonly DateTimeOffset Now = DateTimeOffset.FromUnixTimeSeconds(1_700_000_000);

    /// <summary>
    /// Opens note "n" at revision r1 with title T and body B; the optional clock lets a test move
    /// time forward by hand.
    /// </summary>
    private static (RecordingCore Core, NoteEditorSession Session) Editor(Func<DateTimeOffset>? clock = null)
    {
        var core = new RecordingCore();
        var session = new NoteEditorSession(new ThreadPoolNotesGateway(new NotesApi(core)), clock);
        session.Open(new NoteDetail("n", "r1", "T", "B", false, true, 0));
        return (core, session);
    }

    [Fact]
    public void ListPagesInAndLoadsMore()
    {
        var core = new RecordingCore()
            .Reply("notes.list", """{"items":[{"note_id":"a","title":"A"}],"next_cursor":"c1"}""")
            .Reply("notes.list", """{"items":[{"note_id":"b","title":""}]}""");
        var api = new NotesApi(core);
        var list = new NotesList();
        list.Show(api, trash: true);
        // Show took the first page and its cursor c1. LoadMore sends that cursor and the trash
        // flag set by Show, then appends the second page.
        Assert.True(list.LoadMore(api));
        Assert.Equal("c1", core.Last("notes.list").GetProperty("cursor").GetString());
        Assert.True(core.Last("notes.list").GetProperty("trash").GetBoolean());
        // An empty title is shown as the "（无标题）" placeholder.
        Assert.Equal(["A", "（无标题）"], NoteRow.From(list.Items, Now).Select(r => r.Title));
        // The second reply had no next_cursor, so no more pages remain and a further LoadMore
        // returns false.
        Assert.False(list.HasMore);
        Assert.False(list.LoadMore(api));
    }

    [Fact]
    public void RefreshReloadsEveryNoteShownAndAFailedShowLeavesNoOldRows()
    {
        // Sixty notes arrive on one page; Refresh must ask again for at least that many.
        var many = string.Join(",", Enumerable.Range(0, 60).Select(i => $$"""{"note_id":"n{{i}}"}"""));
        var core = new RecordingCore().Reply("notes.list", $$"""{"items":[{{many}}]}""").Reply("notes.list", "{}")
            .Fail("notes.list", "INTERNAL");
        var api = new NotesApi(core);
        var list = new NotesList();
        list.Show(api, false);
        list.Refresh(api);
        // Refresh asked for a limit equal to the 60 rows shown, and its empty reply was taken.
        Assert.Equal(60, core.Last("notes.list").GetProperty("limit").GetInt32());
        // The third notes.list fails. The list still switches to trash mode and drops its old rows
        // before the exception reaches the caller.
        Assert.Throws<CoreException>(() => list.Show(api, true));
        Assert.Empty(list.Items);
        Assert.True(list.Trash);
    }

    [Fact]
    public async Task AnEditIsSavedOnceTypingPauses()
    {
        var now = Now;
        var (core, session) = Editor(() => now);
        core.Reply("notes.update", """{"note_id":"n","rev_id":"r2"}""");
        session.OnEdited("T", "B2\r\n");
        // Less than SaveDelay has passed since the edit, so a tick sends nothing.
        await session.TickAsync();
        Assert.Empty(core.Calls);
        now += NoteEditorSession.SaveDelay;
        await session.TickAsync();
        var sent = core.Last("notes.update");
        Assert.Equal("r1", sent.GetProperty("base_rev_id").GetString());
        // The update is based on the last known revision, and CRLF line ends are sent as LF.
        Assert.Equal("B2\n", sent.GetProperty("body").GetString());
        // After the reply the model holds revision r2, is marked saved and is no longer dirty.
        Assert.Equal(("r2", EditorSaveState.Saved, false), (session.Model.RevId, session.Model.State, session.Model.Dirty));
    }

    [Theory]
    [InlineData("TOO_LARGE", EditorSaveState.TooLarge, false)]
    [InlineData("CONFLICT", EditorSaveState.Trashed, true)]
    [InlineData("INTERNAL", EditorSaveState.Failed, false)]
    public async Task ARefusedSaveKeepsTheTextAndWaitsForMoreTyping(string code, EditorSaveState state, bool inTrash)
    {
        var now = Now;
        var (core, session) = Editor(() => now);
        var failures = new List<string>();
        session.Failed += failures.Add;
        core.Fail("notes.update", code);
        session.OnEdited("T", "long");
        Assert.False(await session.FlushAsync());
        Assert.Equal((state, inTrash, true), (session.Model.State, session.Model.InTrash, session.Model.Dirty));
        // Each refusal is reported once through Failed, with the notes message for its code.
        Assert.Equal([ErrorMessages.ForNotes(code)], failures);
        now += NoteEditorSession.SaveDelay;
        await session.TickAsync();
        // A later tick does not retry the refused text: only the one failed call was recorded, so
        // a save waits for new typing.
        Assert.Single(core.Calls);
    }

    [Fact]
    public async Task ARemoteChangeReplacesACleanTextButNeverUnsavedTyping()
    {
        var (core, session) = Editor();
        var replaced = new List<string>();
        var notices = new List<string>();
        session.TextReplaced += (_, body) => replaced.Add(body);
        session.Notice += notices.Add;
        // A notice about the revision already held, or about another note, fetches nothing.
        await session.RemoteChangedAsync("n", "r1");
        await session.RemoteChangedAsync("other", "r9");
        Assert.Empty(core.Calls);

        core.Reply("notes.get", """{"note_id":"n","rev_id":"r2","title":"T","body":"remote"}""");
        // With no unsaved typing, a newer revision is fetched and its body replaces the text
        // through TextReplaced.
        await session.RemoteChangedAsync("n", "r2");
        Assert.Equal(["remote"], replaced);
        Assert.Equal("r2", session.Model.RevId);

        session.OnEdited("T", "mine");
        core.Reply("notes.get", """{"note_id":"n","rev_id":"r3","title":"T","body":"theirs"}""");
        // With unsaved typing, the remote body is not applied, the revision stays r2, and one
        // notice is raised.
        await session.RemoteChangedAsync("n", "r3");
        Assert.Equal(("mine", "r2"), (session.Model.Body, session.Model.RevId));
        Assert.Single(notices);

        // The echo of our own save, arriving before its reply while typing goes on, is no remote change.
        using var reply = new ManualResetEventSlim();
        // The update reply is held until reply.Set(), so the echo of r4 arrives while the save is
        // still in flight.
        core.Reply("notes.update", """{"note_id":"n","rev_id":"r4"}""", reply.WaitHandle)
            .Reply("notes.get", """{"note_id":"n","rev_id":"r4","title":"T","body":"mine"}""");
        var saving = session.FlushAsync();
        session.OnEdited("T", "mine, more");
        var echo = session.RemoteChangedAsync("n", "r4");
        reply.Set();
        await Task.WhenAll(saving, echo);
        // Still only one notice: the echo of our own save was not treated as a remote change.
        Assert.Single(notices);
    }

    [Fact]
    public void OnExitEachTextGoesOutOnceOnTheNewestBase()
    {
        var (core, session) = Editor();
        core.Reply("notes.update", """{"note_id":"n","rev_id":"r2"}""").Reply("notes.update", """{"note_id":"n","rev_id":"r3"}""");
        var ui = SynchronizationContext.Current;
        // BlockedUiThread drops everything posted to it, so the blocking flushes must finish
        // without the UI thread, as they must during exit.
        SynchronizationContext.SetSynchronizationContext(new BlockedUiThread());
        try
        {
            session.OnEdited("T", "a");
            _ = session.FlushAsync();
            session.FlushBlocking();
            session.OnEdited("T", "ab");
            session.FlushBlocking();
        }
        finally { SynchronizationContext.SetSynchronizationContext(ui); }
        // Each text is sent exactly once: "a" on base r1 despite the pending async flush and the
        // blocking flush, then "ab" on r2, which the first reply returned.
        Assert.Equal([("r1", "a"), ("r2", "ab")], core.Calls.Where(c => c.Method == "notes.update")
            .Select(c => (c.Params.GetProperty("base_rev_id").GetString(), c.Params.GetProperty("body").GetString())));
    }

    /// A UI thread that exit keeps busy: nothing posted to it runs.
    private sealed class BlockedUiThread : SynchronizationContext
    {
        /// <summary>
        /// The callback is dropped without ever running.
        /// </summary>
        public override void Post(SendOrPostCallback d, object? state) { }
    }

    [Fact]
    public async Task ANoteFromTheTrashIsOnlyShownUntilRestored()
    {
        var core = new RecordingCore().Reply("notes.restore", """{"note_id":"n","rev_id":"r5"}""");
        var session = new NoteEditorSession(new ThreadPoolNotesGateway(new NotesApi(core)));
        session.Open(new NoteDetail("n", "r4", "T", "B", true, true, 0));
        session.OnEdited("T", "typed");
        // Typing into a trashed note does not mark it dirty, and a flush succeeds with nothing to
        // send.
        Assert.False(session.Model.Dirty);
        Assert.True(await session.FlushAsync());
        // Restoring takes the new revision from the reply and makes the note editable and out of
        // the trash.
        Assert.True(await session.RestoreNoteAsync());
        Assert.Equal(("r5", false, false), (session.Model.RevId, session.Model.InTrash, session.Model.ReadOnly));
    }

    [Fact]
    public async Task AnOldRevisionPutBackIsSavedAndAConflictCopyIsReported()
    {
        var (core, session) = Editor();
        var copies = new List<string>();
        session.ConflictCopyMade += copies.Add;
        core.Reply("notes.update", """{"note_id":"n","rev_id":"r2","conflict_note_id":"c"}""");
        // Putting back an old revision is sent as an ordinary update carrying the old body. The
        // reply's conflict_note_id is reported through ConflictCopyMade.
        Assert.True(await session.UseRevisionAsync("Old", "old body"));
        Assert.Equal("old body", core.Last("notes.update").GetProperty("body").GetString());
        Assert.Equal(["c"], copies);
    }

    [Fact]
    public void RenderTreeFromTheCoreFeedsThePreview()
    {
        var core = new RecordingCore().Reply("notes.render_body", """
            {"note_id":"","blocks":[
              {"t":"heading","id":"h","level":2,"inlines":[{"t":"text","text":"T"}]},
              {"t":"list","ordered":true,"start":3,"items":[{"checked":null,"blocks":[]},{"checked":true,"blocks":[]}]},
              {"t":"table","header":[[{"t":"text","text":"a"}]],"rows":[[[],[{"t":"br"}]]],"align":[null,"right"]},
              {"t":"mermaid","inlines":[{"t":"text","text":"x"}]}],
             "toc":[{"block_id":"h","text":"T"}]}
            """);
        var tree = new NotesApi(core).RenderBody("# T");
        Assert.Equal("# T", core.Last("notes.render_body").GetProperty("body").GetString());
        var (heading, list, table, other) = (tree.Blocks[0], tree.Blocks[1], tree.Blocks[2], tree.Blocks[3]);
        // A level-2 heading is drawn at size 20.
        Assert.Equal(20, NotePreviewStyle.HeadingSize(heading.Level));
        // An ordered list starting at 3 marks its first item "3.", and an item whose checked is
        // true shows a ticked box instead of a number.
        Assert.Equal(("3.", "☑"), (NotePreviewStyle.Marker(list, 0, 0), NotePreviewStyle.Marker(list, 1, 0)));
        // The table counts two columns, although its header row holds only one cell.
        Assert.Equal(2, NotePreviewStyle.ColumnCount(table));
        // A null alignment reads as None.
        Assert.Equal([ColumnAlign.None, ColumnAlign.Right], [NotePreviewStyle.AlignOf(table, 0), NotePreviewStyle.AlignOf(table, 1)]);
        Assert.True(NotePreviewStyle.IsLineBreak(table.Rows[0][1][0].Kind));
        // An unrecognised block type such as "mermaid" becomes Unknown and keeps its inline text
        // as literal text.
        Assert.Equal((BlockKind.Unknown, "x"), (other.Kind, other.LiteralText));
        // The contents entry for the level-2 heading comes out with level 1.
        Assert.Equal(new TocEntry("h", 1, "T"), tree.Toc[0]);
    }

    [Fact]
    public void SearchHitsShowTheirHighlightsOnTheRightCharacters()
    {
        var core = new RecordingCore().Reply("notes.search", """
            {"items":[{"note_id":"a","title":"Tx","snippet":"a😀b","highlights":[{"start":1,"end":2}]},{"title":"no id"}],
             "next_cursor":"k"}
            """);
        var hits = new NoteSearchResults();
        hits.Replace("q", new NotesApi(core).Search("q"));
        // The search asks for one page of PageSize hits.
        Assert.Equal(NoteSearchResults.PageSize, core.Last("notes.search").GetProperty("limit").GetInt32());
        // The hit without a note id is dropped, so one row remains.
        var row = Assert.Single(NoteRow.From(hits.Items, Now));
        // Highlight offsets 1 to 2 cover the whole emoji, so they count code points rather than
        // UTF-16 units.
        Assert.Equal([new("a", false), new("😀", true), new("b", false)], row.SnippetSegments);
        // A page for a different query is refused, and the earlier cursor stays, so HasMore
        // remains true.
        Assert.False(hits.Append("older", new NoteSearchPage([], "")));
        Assert.True(hits.HasMore);
    }

    [Theory]
    [InlineData(MarkdownAction.Bold, "abc", 1, 1, "a**b**c", 3, 1)]
    [InlineData(MarkdownAction.Heading1, "x\r\n### y", 5, 0, "x\r\n# y", 3, 0)]
    [InlineData(MarkdownAction.NumberedList, "a\r\nb", 0, 4, "1. a\r\n2. b", 0, 10)]
    [InlineData(MarkdownAction.Link, "go", 0, 2, "[go]()", 5, 0)]
    [InlineData(MarkdownAction.HorizontalRule, "text", 4, 0, "text\r\n\r\n---\r\n", 13, 0)]
    [InlineData(MarkdownAction.CodeBlock, "", 0, 0, "```\r\n\r\n```\r\n", 5, 0)]
    public void FormattingRewritesTheSelection(MarkdownAction action, string text, int from, int length,
        string result, int selStart, int selLength)
    {
        // Applies the action with CRLF as the line break. Bold on "abc" with "b" selected gives
        // "a**b**c", and the selection moves to start 3, still covering "b".
        var edit = MarkdownEdit.Apply(action, text, from, length, "\r\n");
        Assert.Equal((result, selStart, selLength), (edit.ApplyTo(text), edit.SelectionStart, edit.SelectionLength));
    }

    [Fact]
    public void HistoryAndConflictRowsNameTheirOrigin()
    {
        var core = new RecordingCore()
            .Reply("notes.history", """
                {"items":[{"rev_id":"1","title":"A","origin_device":"me"},{"rev_id":"2","is_merge":true},
                          {"rev_id":"3","title":"C","deleted":true,"origin_device":"p"}],"next_cursor":"k"}
                """)
            .Reply("notes.conflicts", """{"items":[{"note_id":"n","conflict_note_id":"c"}]}""");
        var api = new NotesApi(core);
        var page = api.History("n", pageSize: 50, cursor: "");
        Assert.Equal(50, core.Last("notes.history").GetProperty("limit").GetInt32());
        var rows = page.Items.Select(r => new NoteRevisionRow(r, "me", id => id == "p" ? "Phone" : "")).ToList();
        // Our own device shows as "本机", a merge revision as "合并", and other devices by the name
        // the lookup returns.
        Assert.Equal(["本机", "合并", "Phone"], rows.Select(r => r.OriginText));
        // A deleted revision shows the deleted label, and a revision without a title shows the
        // placeholder.
        Assert.Equal(["A", "（无标题）", "（已删除）"], rows.Select(r => r.Title));
        var conflict = new NoteConflictRow(Assert.Single(api.Conflicts().Items));
        Assert.Equal(("c", "（无标题）"), (conflict.Conflict.ConflictNoteId, conflict.Title));
    }

    [Fact]
    public void AttachmentsResolveIntoTheCacheAndOpenUnderTheirOwnName()
    {
        Assert.True(BlobRef.TryParse("attachment:0123abcd", out var id));
        // A reference one character shorter is refused, and so is any other scheme.
        Assert.False(BlobRef.TryParse("attachment:0123abc", out _));
        Assert.False(BlobRef.TryParse("https://x/0123abcd", out _));

        var dir = Directory.CreateTempSubdirectory().FullName;
        var core = new RecordingCore()
            .Reply("notes.attachment_info", """{"present":false}""")
            .Reply("notes.attachment_info", """{"present":true,"name":"p.png","mime":"image/png"}""")
            .Reply("notes.attachment_info", """{"present":true,"name":"..\\evil.exe"}""");
        var resolver = new AttachmentResolver(new NotesApi(core), Path.Combine(dir, "cache"), Path.Combine(dir, "tmp"));
        // The first info reply says the attachment is absent, giving Missing.
        Assert.Equal(AttachmentState.Missing, resolver.Resolve(id, true).State);
        var picture = resolver.Resolve(id, true);
        // A present attachment is exported into the cache folder under its id.
        Assert.Equal(Path.Combine(dir, "cache", id), picture.CachePath);
        Assert.Equal(picture.CachePath, core.Last("notes.attachment_export").GetProperty("path").GetString());
        resolver.Resolve(id, false);
        // The third Resolve was served from the cache without asking for info again.
        Assert.Equal(2, core.Calls.Count(c => c.Method == "notes.attachment_info"));
        Assert.True(AttachmentPolicy.IsRisky("evil.exe"));
        // The directory part of the stored name is dropped, so the file lands in tmp/<id> under
        // its bare name.
        Assert.Equal(Path.Combine(dir, "tmp", id, "evil.exe"), resolver.ExportForOpening(id).Path);
    }

    [Fact]
    public void ExportAndImportTakeOnlyAbsolutePathsAndAFailedExportLeavesNoFile()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var core = new RecordingCore().Fail("notes.export", "NO_SPACE")
            .Reply("notes.import", """{"imported":2,"skipped":[{"name":"a.bin","reason":"not a text file"}]}""");
        var api = new NotesApi(core);
        // A relative path is rejected with INVALID before any core call, since the queued import
        // reply is still there for the later import.
        Assert.Equal("INVALID", Assert.Throws<CoreException>(() => NotesTransfer.Import(api, "notes.zip")).Code);
        Assert.Throws<CoreException>(() => NotesTransfer.ExportTo(api, Path.Combine(dir, "n.zip"), true));
        Assert.True(core.Last("notes.export").GetProperty("include_trash").GetBoolean());
        // The failed export leaves no file behind in the folder.
        Assert.Empty(Directory.GetFiles(dir));
        var imported = NotesTransfer.Import(api, Path.Combine(dir, "in"));
        Assert.Equal(Strings.NotesImportDoneSkipped(2, 1), NotesTransferText.ImportSummary(imported));
        // Each skipped file is listed with its reason translated into Chinese.
        Assert.Equal("a.bin  —  不是文本文件", NotesTransferText.ImportDetails(imported));
    }

    [Fact]
    public void SyncLineSaysWhatEachPeerIsDoing()
    {
        var core = new RecordingCore().Reply("notes.sync_status", $$"""
            {"peers":[{"peer_id":"p1","name":"Laptop","connected":true,"last_sync_at":{{Now.ToUnixTimeSeconds() - 30}},"behind":2},
                      {"peer_id":"p2","state":"peer_old"},{"name":"no id"}],"pending_push":3}
            """);
        var line = NotesSyncText.Line(new NotesApi(core).SyncStatus(), Now);
        // Peers are described in reply order and joined with "  ·  ". The connected peer shows its
        // recent sync plus how far it is behind, the outdated peer is named by its id, and the
        // peer without an id is dropped. The pending push count comes last.
        Assert.Equal(string.Join("  ·  ", Strings.NotesSyncDone("Laptop", "刚刚") + Strings.NotesSyncBehindSuffix(2),
            Strings.NotesSyncPeerOld("p2"), Strings.NotesSyncPending(3)), line);
        Assert.Equal(("5 分钟前", "2 天前", ""), (NotesTime.Relative(Now.ToUnixTimeSeconds() - 300, Now),
            NotesTime.Relative(Now.ToUnixTimeSeconds() - 2 * 86400, Now), NotesTime.Relative(0, Now)));
        Assert.Equal(Strings.NoteDeletedElsewhere("（无标题）"),
            NotesSyncText.ConflictNotice(new NotesSyncConflictEvent { NoteId = "n", Reason = "deleted_elsewhere" }, ""));
    }
}
