/*
 * Checks the shell's pure logic against canned core replies and hand-written JSON. Pairing,
 * sending, event parsing, peers, inbox, transfers, settings, updates, diagnostics, clipboard
 * clearing, idle pings, countdowns, held images and saved preferences are each covered. Tests that
 * talk to the core wrap a RecordingCore in CoreApi: they queue replies, then read back the
 * recorded parameters with Last. Every time-dependent helper is given the fixed Now, so expected
 * strings such as countdowns and status text do not drift.
 */
using System.Text.Json;
using ClipBridge.Windows.Interop;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Tests;

public class ShellLogicTests
{
    /// <summary>
    /// A fixed instant, so countdown and "last seen" text comes out the same on every run.
    /// </summary>
    private static readonly DateTimeOffset Now = new(2026, 12, 13, 10, 0, 0, TimeSpan.Zero);

    private static JsonElement Json(string json) => JsonDocument.Parse(json).RootElement.Clone();

    [Fact]
    public void Pair_begin_reads_the_session_and_renders_its_qr()
    {
        // The reply's expires_at is five minutes after Now, which is why the countdown below reads
        // "5:00".
        var core = new RecordingCore().Reply("pair.begin",
            """{"session_id":"s1","link":"cb://pair/x","host":"100.64.0.1","port":47821,"expires_at":"2026-12-13T10:05:00Z","qr":{"size":2,"rows":["10","01"]}}""");

        var begin = new CoreApi(core).PairBegin();
        var bitmap = QrRenderer.Render(begin.QrRows, begin.QrSize, 100)!;

        Assert.Equal(("s1", "cb://pair/x", 47821), (begin.SessionId, begin.Link, begin.Port));
        Assert.Equal("5:00", Countdown.Remaining(begin.Expires!.Value, Now));
        Assert.Equal(100 * 100 * 4, bitmap.Bgra32.Length);
        // 100 px over 2 modules + 8 quiet modules: 10 px a module, the grid starts at 40.
        Assert.Equal(0, bitmap.Bgra32[(45 * 100 + 45) * 4]);
        Assert.Equal(0xFF, bitmap.Bgra32[(45 * 100 + 55) * 4]);
        // Rows of uneven length ("10" vs "0") against a declared size of 2 are expected to give
        // null rather than a bitmap.
        Assert.Null(QrRenderer.Render(["10", "0"], 2, 100));
    }

    [Fact]
    public void Send_reads_where_the_text_went_and_sends_only_to_online_peers()
    {
        // Only d1 appears in the reply; the test checks that the result keeps its name and event
        // id.
        var core = new RecordingCore().Reply("clip.send",
            """{"sent":[{"device_id":"d1","name":"Phone","event_id":"e1"}],"suppressed":""}""");
        // d2 is offline and d3 is connected but has send_enabled false, so SendTargets.Online is
        // expected to keep only d1.
        var peers = PeerItem.ListFromJson(Json(
            """{"peers":[{"device_id":"d1","state":"connected"},{"device_id":"d2","state":"offline"},{"device_id":"d3","state":"connected","send_enabled":false}]}"""), Now);

        var targets = SendTargets.Online(peers);
        var result = new CoreApi(core).ClipSendTo("hi", targets);

        Assert.Equal(["d1"], targets);
        Assert.Equal(new SentTo("d1", "Phone", "e1"), Assert.Single(result.Sent));
        // The recorded clip.send parameters show that the target list reaches the core as
        // device_ids.
        Assert.Equal(["d1"], core.Last("clip.send").GetProperty("device_ids").EnumerateArray().Select(e => e.GetString()));
    }

    [Fact]
    public void Received_clip_event_is_parsed_and_decided()
    {
        var ev = CoreEventParser.Parse(Json(
            """{"type":"clip.received","id":"7","event_id":"e1","from":"d1","from_name":"Phone","text":"hi","decision":"auto","received_at":5}"""));

        // SeqAtArrival is set to 42 here, as the clipboard sequence number seen when the event
        // arrived.
        var clip = Assert.IsType<ClipReceivedEvent>(ev) with { SeqAtArrival = 42 };

        Assert.Equal(("e1", "Phone", "hi"), (clip.EventId, clip.FromName, clip.Text));
        Assert.Equal("clip.received 7", clip.LogLine);
        // With an auto decision, the current sequence still at 42 means the clipboard is untouched
        // since arrival, so the clip is written at once. At 43 the clipboard changed in between,
        // so the test expects a downgrade to a notification.
        Assert.Equal(ClipAction.WriteNow, ClipboardDecider.Decide(clip.Decision, clip.Sensitive, clip.SeqAtArrival, 42));
        Assert.Equal(ClipAction.NotifyDowngraded, ClipboardDecider.Decide(clip.Decision, clip.Sensitive, clip.SeqAtArrival, 43));
    }

    [Fact]
    public void Unknown_event_type_is_kept_for_the_log()
    {
        // An unrecognised type still parses, giving an UnknownCoreEvent whose log line is the type
        // followed by the id.
        var ev = CoreEventParser.Parse(Json("""{"type":"future.thing","id":"x"}"""));

        Assert.IsType<UnknownCoreEvent>(ev);
        Assert.Equal("future.thing x", ev.LogLine);
        // The log line leaves out the reason field, and with no id the line is just the type.
        Assert.Equal("vault.locked", CoreEventParser.Parse(Json("""{"type":"vault.locked","reason":"idle"}""")).LogLine);
        var update = Assert.IsType<UpdateEvent>(CoreEventParser.Parse(Json("""{"type":"update.failed","latest_name":"1.1"}""")));
        Assert.Equal(("update.failed", "1.1"), (update.Type, update.VersionName));
    }

    [Fact]
    public void Devices_list_reads_peers_and_names_are_checked()
    {
        // The middle peer has no device_id and is expected to be dropped, leaving two peers.
        var peers = PeerItem.ListFromJson(Json(
            """{"peers":[{"device_id":"d1","name":"Phone","state":"unpaired","apply_mode":"manual"},{"name":"no id"},{"device_id":"d2","state":"offline","last_seen":0}]}"""), Now);

        Assert.Equal(2, peers.Count);
        Assert.True(peers[0].IsUnpaired);
        Assert.False(peers[0].CanSendFile);
        Assert.Equal("manual", peers[0].ApplyMode);
        // d2 has no name, so the display name falls back to the device id. A last_seen of 0 yields
        // the "never online" status text.
        Assert.Equal("d2", peers[1].DisplayName);
        Assert.Equal("离线 · 从未在线", peers[1].StatusText);
        // Names are trimmed; an all-blank name and a 65-character name are both expected to give
        // null.
        Assert.Equal("Laptop", PeerItem.NormalizeName("  Laptop "));
        Assert.Null(PeerItem.NormalizeName("   "));
        Assert.Null(PeerItem.NormalizeName(new string('a', 65)));
    }

    [Fact]
    public void Inbox_list_drops_rows_without_an_event_id()
    {
        // The second item has no event_id and is expected to be dropped.
        var rows = InboxRow.ListFromJson(Json(
            """{"items":[{"event_id":"e1","from":"d1","text":"secret","sensitive":true},{"text":"orphan"}]}"""), Now);

        var row = Assert.Single(rows);
        // A sensitive row shows a placeholder instead of its text until ToggleReveal is called.
        Assert.Equal("敏感内容（已隐藏）", row.Preview);
        Assert.Equal("未处理", row.StateText);
        row.ToggleReveal();
        Assert.Equal("secret", row.Preview);
    }

    [Fact]
    public void Transfer_tracker_follows_file_events()
    {
        var tracker = new TransferTracker();
        // A local helper, so each event below is parsed the same way the app parses core events.
        CoreEvent Parse(string json) => CoreEventParser.Parse(Json(json));

        Assert.True(tracker.Apply(Parse("""{"type":"file.offered","transfer_id":"t1","peer_id":"d1","peer_name":"Phone","name":"a.zip","size":100}""")));
        // Progress is offset over size: 50 / 100 = 0.5.
        Assert.True(tracker.Apply(Parse("""{"type":"file.progress","transfer_id":"t1","offset":50,"size":100,"rate_bps":10}""")));
        var row = Assert.Single(tracker.Rows);
        Assert.Equal(("transferring", 0.5, "Phone"), (row.State, row.Progress, row.PeerName));

        Assert.True(tracker.Apply(Parse("""{"type":"file.done","transfer_id":"t1","direction":"in","name":"a.zip","size":100,"path":"C:\\in\\a.zip"}""")));
        // The same row object is updated in place, so the earlier reference sees the done state
        // and the saved path.
        Assert.Equal(("done", "C:\\in\\a.zip"), (row.State, row.Path));
        // Apply returns false for a transfer id the tracker never saw, and true when it changed a
        // row.
        Assert.False(tracker.Apply(Parse("""{"type":"file.failed","transfer_id":"unknown","error":"IO"}""")));
        Assert.True(tracker.Apply(Parse("""{"type":"file.failed","transfer_id":"t1","error":"IO"}""")));
        Assert.Equal(("failed", "IO"), (row.State, row.ErrorCode));
    }

    [Fact]
    public void Settings_are_read_and_only_changes_are_saved()
    {
        // download_dir is empty in the JSON, so the given fallback C:\Downloads is used.
        var old = SettingsValues.FromJson(Json("""{"capture":true,"history_limit":50,"download_dir":""}"""), @"C:\Downloads");

        // Only the changed fields go into Diff's result: key/value string pairs in a fixed order,
        // with booleans written as "on"/"off".
        var pairs = SettingsModel.Diff(old, old with { Capture = false, HistoryLimit = 100, PausedUntil = 1700000000 });

        Assert.Equal(@"C:\Downloads", old.DownloadDir);
        Assert.Equal(new[] { ("capture", "off"), ("history_limit", "100"), ("paused_until", "1700000000") }, pairs);
        // Diffing a value with itself gives no pairs, so nothing is saved.
        Assert.Empty(SettingsModel.Diff(old, old));
        // A drive letter plus backslash and a UNC share both count as absolute; a relative folder
        // and a bare "D:" do not.
        Assert.True(SettingsModel.IsAbsoluteWindowsPath(@"D:\Files"));
        Assert.True(SettingsModel.IsAbsoluteWindowsPath(@"\\nas\share"));
        Assert.False(SettingsModel.IsAbsoluteWindowsPath(@"Files\in"));
        Assert.False(SettingsModel.IsAbsoluteWindowsPath("D:"));
    }

    [Fact]
    public void Update_state_gives_text_and_button()
    {
        // A download in progress has no button action, but its text mentions the new version.
        var downloading = UpdateInfo.FromJson(Json(
            """{"enabled":true,"current_code":3,"current_name":"1.0","state":"downloading","latest_name":"1.1","downloaded_bytes":25,"total_bytes":100}"""));
        // A ready update has a ready_path, and its button action is Install.
        var ready = UpdateInfo.FromJson(Json("""{"enabled":true,"auto_check":true,"current_code":3,"state":"ready","latest_name":"1.1","ready_path":"C:\\u.zip"}"""));

        Assert.Equal(UpdateInfo.Action.None, downloading.ButtonAction);
        Assert.Contains("1.1", UpdateView.Text(downloading));
        Assert.Equal((UpdateInfo.Action.Install, true), (ready.ButtonAction, ready.AutoCheck));
        Assert.Equal("重启并更新", UpdateView.ButtonText(ready));
        // A default JsonElement (no update data) is expected to give the text for a development
        // build with updates off and no button.
        Assert.Equal("开发版本：自动更新已关闭", UpdateView.Text(UpdateInfo.FromJson(default)));
        Assert.Equal(UpdateInfo.Action.None, UpdateInfo.FromJson(default).ButtonAction);
    }

    [Fact]
    public void Diagnostics_report_gives_the_reason_listening_failed()
    {
        // The listen_error string is expected to appear in the report after the listen-failure
        // label.
        var core = new RecordingCore().Reply("diagnostics.get", """{"listen_error":"端口 47821 被占用","peers":2}""");

        var text = DiagnosticsText.Build(new CoreApi(core).Diagnostics(), "1.0", Now, ["LISTEN_FAILED"]);

        Assert.Contains("监听失败：端口 47821 被占用", text);
        // Without listen_error and with an empty error-code list, no listen-failure line appears.
        Assert.DoesNotContain("监听失败", DiagnosticsText.Build(Json("""{"peers":2}"""), "1.0", Now, []));
    }

    [Fact]
    public void Clipboard_is_cleared_only_while_it_still_holds_the_secret()
    {
        // Before Arm nothing is known about the clipboard, so any timer tick is skipped as
        // unknown.
        var guard = new ClipboardClearGuard();
        Assert.Equal(ClearDecision.SkipUnknown, guard.OnTimer(5));

        // Arm takes the clipboard sequence number at copy time (5) and the clear delay in seconds
        // (30).
        guard.Arm(5, 30);
        Assert.Equal(ClearDecision.Clear, guard.OnTimer(5));
        // Sequence 6 means something else was copied since, so the secret is no longer there and
        // is left alone. A lock event given sequence 0 is expected to report SkipUnknown.
        Assert.Equal(ClearDecision.SkipChanged, guard.OnTimer(6));
        Assert.Equal(ClearDecision.SkipUnknown, guard.OnLock(0));

        // A delay of 0 turns off the timed clear, but locking still clears while the sequence
        // matches. After Disarm both paths report SkipUnknown.
        guard.Arm(5, 0);
        Assert.Equal(ClearDecision.SkipDisabled, guard.OnTimer(5));
        Assert.Equal(ClearDecision.Clear, guard.OnLock(5));
        guard.Disarm();
        Assert.Equal(ClearDecision.SkipUnknown, guard.OnLock(5));
    }

    [Fact]
    public void Auto_lock_rules()
    {
        // Suspend locks the vault; unlocking the session does not.
        Assert.True(LockPolicy.ShouldLock(LockTrigger.Suspend));
        Assert.False(LockPolicy.ShouldLock(LockTrigger.SessionUnlock));

        // Activity 10 s before Now. A ping is expected when the second time is 2 minutes back, not
        // when it is 30 s back or later than the activity. Activity 6 minutes back exceeds the 300
        // s limit and gives no ping, and a limit of 0 also gives none.
        var active = Now.AddSeconds(-10);
        Assert.True(IdleKeepAlive.ShouldPing(active, Now.AddMinutes(-2), Now, 300));
        Assert.False(IdleKeepAlive.ShouldPing(active, Now.AddSeconds(-30), Now, 300));
        Assert.False(IdleKeepAlive.ShouldPing(active, active.AddSeconds(1), Now, 300));
        Assert.False(IdleKeepAlive.ShouldPing(Now.AddMinutes(-6), Now.AddMinutes(-7), Now, 300));
        Assert.False(IdleKeepAlive.ShouldPing(active, Now.AddMinutes(-2), Now, 0));
    }

    [Fact]
    public void Pairing_countdown_expires()
    {
        // The expiry is 65 s after Now, hence "1:05".
        var expires = Countdown.ParseRfc3339("2026-12-13T10:01:05+00:00")!.Value;

        Assert.Equal("1:05", Countdown.Remaining(expires, Now));
        // 200 ms left is expected to show "0:01", so partial seconds count up; at the expiry
        // itself Remaining gives null.
        Assert.Equal("0:01", Countdown.Remaining(expires, expires.AddMilliseconds(-200)));
        Assert.Null(Countdown.Remaining(expires, expires));
        Assert.Null(Countdown.ParseRfc3339("soon"));
    }

    [Fact]
    public void Received_images_are_held_apart_and_named_uniquely()
    {
        var root = Path.Combine(Path.GetTempPath(), "hold");
        // The id "t/1.." becomes the folder name "t_1__", with the separator and dots replaced.
        var dir = ReceivedImages.HoldDirFor(root, "t/1..");

        Assert.Equal(Path.Combine(root, "t_1__"), dir);
        Assert.True(ReceivedImages.IsHeld(Path.Combine(dir, "a.png"), root));
        // A sibling folder whose name only starts with the root's path is not treated as inside
        // it.
        Assert.False(ReceivedImages.IsHeld(root + "-other" + Path.DirectorySeparatorChar + "a.png", root));
        // An image is held when the download folder is empty or matches the default one (a
        // trailing slash is ignored). It is not held for a custom folder or when the file is not
        // an image.
        Assert.True(ReceivedImages.ShouldHold("a.png", 1000, "", "/dl"));
        Assert.True(ReceivedImages.ShouldHold("a.png", 1000, "/dl/", "/dl"));
        Assert.False(ReceivedImages.ShouldHold("a.png", 1000, "/mine", "/dl"));
        Assert.False(ReceivedImages.ShouldHold("a.zip", 1000, "", "/dl"));
        // "a.png" and "a (1).png" are taken, so the first free numbered name is "a (2).png".
        Assert.Equal("a (2).png", ReceivedImages.UniqueName("a.png", n => n is "a.png" or "a (1).png"));
    }

    [Fact]
    public void Shell_prefs_round_trip_into_a_new_folder()
    {
        // A fresh folder that does not exist yet; Load must cope with it and Save must create it.
        var dir = Path.Combine(Path.GetTempPath(), "cb-prefs-" + Guid.NewGuid().ToString("N"), "data");
        try
        {
            // With nothing saved, notifications default to on.
            Assert.True(ShellPrefs.Load(dir).Notifications);
            var prefs = new ShellPrefs { FirstRunDone = true, Notifications = false, DownloadDir = @"D:\In", NotesView = NotesViewMode.Preview };
            prefs.Save(dir);

            var loaded = ShellPrefs.Load(dir);
            Assert.Equal((true, false, @"D:\In", NotesViewMode.Preview),
                (loaded.FirstRunDone, loaded.Notifications, loaded.DownloadDir, loaded.NotesView));
            // A blank first argument falls through to the saved folder; with both null, the third
            // value is used.
            Assert.Equal(@"D:\In", ShellPrefs.ResolveDownloadDir(" ", loaded.DownloadDir, @"C:\Dl"));
            Assert.Equal(@"C:\Dl", ShellPrefs.ResolveDownloadDir(null, null, @"C:\Dl"));
        }
        finally { Directory.Delete(Path.GetDirectoryName(dir)!, true); }
    }

    [Fact]
    public void Core_host_refuses_calls_before_start()
    {
        // A host that was never started answers calls with a CoreException coded NOT_INITIALIZED.
        using var host = new CoreHost();

        var ex = Assert.Throws<CoreException>(() => host.Call("status"));
        Assert.Equal("NOT_INITIALIZED", ex.Code);
    }
}
