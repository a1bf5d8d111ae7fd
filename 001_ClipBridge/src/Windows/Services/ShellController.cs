using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using ClipBridge.Windows.Interop;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Update;
using ClipBridge.Windows.Views;

namespace ClipBridge.Windows.Services;

/// <summary>
/// Owns the core, the clipboard worker and the tray, and turns core events
/// into UI. There is exactly one instance per process and it lives for the
/// whole app, independent of which window is open.
/// </summary>
internal sealed class ShellController : IDisposable
{
    private readonly CoreHost _core = new();
    private readonly Dispatcher _ui;
    private readonly SerialQueue _clipQueue;
    private readonly ClipboardMonitor _monitor;
    private readonly TrayService _tray;
    private readonly ClipboardAccess _clip = new();
    private readonly Coalescer _peersReload;
    private readonly Coalescer _transfersReload;
    private readonly Coalescer _updateProgressReload;
    private string _lastUpdateNotice = "";

    // Set only by the automatic write, cleared when the user copies
    // something else afterwards. Lets that one action be undone.
    private string? _undoText;
    /// <summary>
    /// Sequence number right after the automatic write that _undoText belongs to. Undo restores
    /// only while the clipboard still carries it.
    /// </summary>
    private uint _undoSeq;
    private static readonly TimeSpan UndoWindow = TimeSpan.FromMinutes(2);
    private DispatcherTimer? _undoTimer;
    private DispatcherTimer? _pauseTimer;

    /// <summary>
    /// The sequence number right after our own SetClipboardData. A copy of
    /// the *same text* by the user is a different sequence number and is not
    /// our write.
    /// </summary>
    private volatile uint _ownWriteSeq;
    /// <summary>
    /// Mirrors Settings.Capture for the worker thread, which reads it without touching Settings.
    /// </summary>
    private volatile bool _captureOn;
    private bool _disposed;
    private bool _exiting;

    // A flood of offers must not stack dozens of dialogs on the desktop, but
    // every offer must stay visible somewhere. Beyond the cap they are still
    // in the list with Accept/Reject, which is how they get answered.
    private int _openOfferDialogs;
    private const int MaxOfferDialogs = 3;

    public CoreApi Api { get; }
    public ShellPrefs Prefs { get; private set; }
    public ObservableCollection<PeerItem> Peers { get; } = [];
    public ObservableCollection<InboxRow> Inbox { get; } = [];
    public TransferTracker Transfers { get; } = new();

    public SettingsValues Settings { get; private set; }
    public bool CoreRunning { get; private set; }
    public string? StartupWarning { get; private set; }
    public WarningTracker Warnings { get; } = new();

    /// <summary>Identity shown in the sidebar footer, not in a pairing code.</summary>
    public string DeviceId { get; private set; } = "";
    public string DeviceName { get; private set; } = Environment.MachineName;
    public string FingerprintPrefix { get; private set; } = "";

    public event Action<CoreEvent>? EventReceived;
    public event Action? StateChanged;
    public event Action<string>? StatusMessage;

    private readonly Dictionary<string, PairRequestWindow> _pairRequestWindows = [];

    // ---- vault clipboard (auto-clear) ----
    private readonly ClipboardClearGuard _vaultClip = new();
    private readonly object _vaultClipGate = new();
    private DispatcherTimer? _vaultClipTimer;

    // Auto-lock inputs.
    private bool _systemEventsHooked;
    private bool _vaultPageVisible;
    /// <summary>
    /// Set from the system-event handlers and read on the UI thread in OnVaultLockedEvent.
    /// </summary>
    private volatile string? _lockReasonOverride;
    private DateTimeOffset _lastVaultActivity = DateTimeOffset.MinValue;
    private DateTimeOffset _lastKeepAlive = DateTimeOffset.MinValue;
    private DispatcherTimer? _keepAliveTimer;
    public int VaultAutolockSeconds { get; set; } = 300;

    public static ShellController? Current { get; private set; }

    public ShellController(Dispatcher ui)
    {
        // Each construction overwrites this. The class relies on one instance per process.
        Current = this;
        _ui = ui;
        Api = new CoreApi(_core);
        Prefs = ShellPrefs.Load(App.DataDir);

        // Used until the core answers settings.get; ReloadSettingsAsync replaces the whole record.
        // 4L * 1024 * 1024 * 1024 is 4 GiB, and the L keeps the product in long, where an int
        // would overflow.
        Settings = new SettingsValues(
            true,
            "auto",
            900,
            200,
            true,
            ShellPrefs.ResolveDownloadDir(null, Prefs.DownloadDir, KnownFolders.DefaultReceiveDir()),
            4L * 1024 * 1024 * 1024,
            0,
            true);

        _peersReload = new Coalescer(LoadPeersAsync);
        _transfersReload = new Coalescer(LoadTransfersAsync);
        _updateProgressReload = new Coalescer(RefreshUpdateAsync);

        // Single worker for every clipboard read and write, so they run one at a time in the order
        // they were posted.
        _clipQueue = new SerialQueue(
            "clipbridge-clipboard",
            ex => AppLog.Error("clipboard worker", ex));

        _monitor = new ClipboardMonitor(ui);
        // The handler only posts; the read itself happens on the clipboard worker.
        _monitor.Changed += () =>
        {
            // Never chained onto a previous Dispatcher.BeginInvoke: that
            // queue is unbounded.
            _clipQueue.Post(ReadAndSendLocalClipboard);
        };

        _tray = new TrayService();
        _tray.OpenRequested += () => ShowMainWindow(null);
        _tray.PairRequested += ShowPairListen;
        _tray.SyncToggled += on => SetCaptureAsync(on);
        _tray.SendNowRequested += () => _clipQueue.Post(SendCurrentClipboard);
        _tray.PauseRequested += minutes => SetPausedAsync(minutes);
        _tray.UndoRequested += () => UndoLastAutoApplyAsync();
        _tray.AutoStartToggled += on => SetAutoStartAsync(on);
        _tray.CheckUpdateRequested += () => CheckUpdateFromTrayAsync();
        _tray.ExitRequested += ExitApp;
        // The checkbox comes from the registry, not from Settings.
        _tray.SetAutoStartChecked(AutoStartRegistry.IsEnabled());
        InitVault();
        UpdateTray();
    }

    // ------------------------------------------------------------------
    //  Lifecycle
    // ------------------------------------------------------------------

    public async Task StartAsync()
    {
        AppLog.Init();
        try
        {
            // Images staged in an earlier run and never previewed are discarded here.
            if (Directory.Exists(ImageHoldRoot)) Directory.Delete(ImageHoldRoot, recursive: true);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            // Cosmetic staging cleanup; a leftover directory is harmless.
            AppLog.Error("image hold cleanup", ex);
        }
        // Created after the cleanup because the key store below writes into it.
        Directory.CreateDirectory(App.DataDir);

        // The key must exist before Start because it travels in the config.
        var key = new DpapiKeyStore(new DpapiProtector(), null).LoadOrCreate(App.DataDir);
        AppLog.Write("key store: " + key.Source);
        StartupWarning = key.Warning;

        // Subscribed before Start so no event raised during startup is missed.
        _core.EventReceived += OnPumpEvent;
        var config = new
        {
            App.DataDir,
            key.KeyBase64,
            DeviceName = Environment.MachineName,
            Os = "windows",
            SensitiveCaptureAllowed = true,
            ListenPort = 47821,
            UpdateVersionCode = BuildInfo.VersionCode,
            UpdateVersionName = BuildInfo.VersionName,
            UpdateUrl = BuildInfo.UpdateUrl,
        };
        // Start runs off the UI thread. If it throws, CoreRunning stays false and the exception
        // reaches the caller.
        await Task.Run(() => _core.Start(config));
        CoreRunning = true;

        // The monitor starts only after the core runs, so the first captured change has somewhere
        // to go. Without it there is no automatic capture, only a log line.
        if (!_monitor.Start()) AppLog.Write("clipboard listener unavailable");
        await ReloadAllAsync();
        UpdateTray();
    }

    /// <summary>
    /// One informational line on first use, then never again. Later
    /// discovery happens in the tray tooltip and the dashboard's own copy,
    /// neither of which is a notification.
    /// </summary>
    public Task RunFirstRunIfNeededAsync(bool minimized)
    {
        // With capture off, the notice is marked done without a balloon; with notifications off,
        // it is marked done without being shown.
        if (Prefs.FirstRunDone) return Task.CompletedTask;
        if (Settings.Capture && !minimized)
            Balloon("ClipBridge 自动同步已开启", "在这台电脑上复制的文字会自动发到所有已配对的设备。右键托盘图标可以暂停或关闭。");
        // Started minimized with capture on: the notice waits for a start
        // the user can see.
        else if (Settings.Capture) return Task.CompletedTask;
        Prefs.FirstRunDone = true;
        Prefs.Save(App.DataDir);
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;
        // The tray goes first so no click starts new work during the rest of teardown.
        _tray.Dispose();
        // Notes subscribers flush while the core is still running.
        FlushNotesOnExit();
        // DisposeVault performs the final clipboard clear, which uses the monitor's handle, so it
        // must come before the monitor is disposed.
        DisposeVault();
        _monitor.Dispose();
        // _disposed is already true, so items still queued return early instead of calling the
        // core. The core is disposed only after the worker stops.
        _clipQueue.Dispose(); // waits for the in-flight clipboard work
        _core.Dispose();
    }

    // ------------------------------------------------------------------
    //  Window and status
    // ------------------------------------------------------------------

    public MainWindow? Main => MainWindow.Instance;

    public void ShowMainWindow(MainPage? page = null)
    {
        if (_disposed) return;   // late tray click while Dispose awaits the queue
        var w = Main ?? new MainWindow();
        if (!w.IsVisible) w.Show();
        if (w.WindowState == WindowState.Minimized) w.WindowState = WindowState.Normal;
        if (page is { } p) w.ShowPage(p);
        w.Activate();
        w.Topmost = true;   // the standard trick to actually reach front
        w.Topmost = false;
        w.Focus();
    }

    public bool IsExiting => _exiting;

    /// <summary>Set by the in-app "restart to update" action before Exit.</summary>
    public void MarkExiting() => _exiting = true;

    public void ExitApp()
    {
        if (_exiting) return;
        _exiting = true;
        Application.Current.Shutdown();
    }

    public void ShowStatus(string text)
    {
        if (!_disposed) StatusMessage?.Invoke(text);
    }

    public void Balloon(string title, string text, Action? onClick = null)
    {
        if (_disposed) return;
        if (Prefs.Notifications) _tray.ShowBalloon(title, text, onClick);
    }

    /// <summary>Post a callback onto the UI thread. Shutdown-safe.</summary>
    private void UiPost(Action action)
    {
        if (_disposed || _ui.HasShutdownStarted) return;
        _ui.BeginInvoke(DispatcherPriority.Normal, () =>
        {
            try { action(); }
            catch (Exception ex) { AppLog.Error("ui callback", ex); }
        });
    }

    // ------------------------------------------------------------------
    //  Core events
    // ------------------------------------------------------------------

    private void OnPumpEvent(JsonElement raw)
    {
        CoreEvent ev;
        try { ev = CoreEventParser.Parse(raw); }
        catch (Exception ex) { AppLog.Error("event parse", ex); return; }

        // The sequence number is taken here on the pump thread, before the hop to the UI thread.
        // ClipboardDecider later compares it with the current number, so a copy the user makes
        // while the event waits in the dispatcher queue is seen as newer than this arrival.
        if (ev is ClipReceivedEvent c)
            ev = c with { SeqAtArrival = ClipboardAccess.SequenceNumber() };

        UiPost(() => Dispatch(ev));
    }

    private void Dispatch(CoreEvent ev)
    {
        AppLog.Event(ev);
        try
        {
            // Warnings see every event before the type switch.
            if (Warnings.Apply(ev))
            {
                UpdateTray();
                StateChanged?.Invoke();
            }

            switch (ev)
            {
                case CoreListeningEvent:
                    RefreshStatusAsync();
                    break;

                case PeerStateEvent:
                    _peersReload.RunAsync();
                    break;

                case PeerIntroducedEvent introduced:
                    Balloon("已自动信任新设备",
                        Strings.PeerIntroducedText(
                            introduced.Name.Length > 0 ? introduced.Name : introduced.DeviceId,
                            introduced.ViaName.Length > 0 ? introduced.ViaName : "未知"),
                        () => ShowMainWindow(MainPage.Devices));
                    _peersReload.RunAsync();
                    break;

                case PeerRevokedEvent revoked:
                    Balloon("设备已解除配对",
                        Strings.PeerRevokedText(revoked.Name.Length > 0 ? revoked.Name : revoked.DeviceId));
                    _peersReload.RunAsync();
                    break;

                case ClipReceivedEvent incoming:
                    HandleClipReceived(incoming);
                    break;

                case PairRequestEvent req:
                    HandlePairRequest(req);
                    break;

                case PairResultEvent result:
                    HandlePairResult(result);
                    break;

                case FileOfferedEvent or FileStateEvent or FileProgressEvent or FileDoneEvent or FileFailedEvent:
                    HandleFileEvent(ev);
                    break;

                case UpdateEvent u:
                    HandleUpdateEvent(u);
                    break;

                case VaultLockedEvent vl:
                    OnVaultLockedEvent(vl);
                    break;

                case VaultChangedEvent:
                    VaultChanged?.Invoke();
                    break;

                case NotesChangedEvent or NotesSyncUpdatedEvent or NotesSyncConflictEvent or NotesAttachmentEvent:
                    HandleNotesEvent(ev);
                    break;
            }
        }
        catch (Exception ex)
        {
            // A handler that throws must not take down the dispatcher.
            AppLog.Error($"dispatch {ev.Type}", ex);
        }

        // Subscribers hear every event after internal handling, even when that handling threw.
        try { EventReceived?.Invoke(ev); }
        catch (Exception ex) { AppLog.Error($"event subscriber {ev.Type}", ex); }
    }

    private void UpdateTray()
    {
        var states = Peers.Select(p => p.State).ToList();
        var state = TrayModel.Compute(CoreRunning, Warnings.Any, states);
        _tray.SetState(state, TrayModel.Tooltip(state, states));
    }

    public void ShowPairListen() => PairListenWindow.ShowOrActivate();
    public void ShowPairJoin() => PairJoinWindow.ShowOrActivate();

    private void HandlePairRequest(PairRequestEvent p)
    {
        // An empty pair id cannot key the window table, so the request is dropped.
        if (p.PairId.Length == 0) return;
        // A repeated request for an open pair id does not open a second window.
        if (_pairRequestWindows.ContainsKey(p.PairId)) return;

        var w = new PairRequestWindow(p);
        _pairRequestWindows[p.PairId] = w;
        // Removing the entry on close lets a later request with the same id open a new window.
        w.Closed += (_, _) => _pairRequestWindows.Remove(p.PairId);

        Balloon("配对请求", Strings.PairRequestBalloon(p.Name), () =>
        {
            // The balloon click activates the window only while it is still open.
            if (_pairRequestWindows.TryGetValue(p.PairId, out var existing)) existing.Activate();
        });

        w.Show();
        if (Main is { IsVisible: true } main) TaskbarFlash.Flash(main);
    }

    private void HandlePairResult(PairResultEvent r)
    {
        _peersReload.RunAsync();
        // Only the listener side gets a balloon here.
        if (r.State == "accepted" && r.Role == "listener")
            Balloon("配对成功", Strings.PairSuccessWith(r.Name.Length > 0 ? r.Name : "未知"));
    }

    private void HandleFileEvent(CoreEvent ev)
    {
        // When the tracker cannot apply the event to its rows, the whole list is refetched
        // instead.
        if (!Transfers.Apply(ev)) _transfersReload.RunAsync();

        switch (ev)
        {
            case FileOfferedEvent offered:
            {
                var who = offered.FromName.Length > 0 ? offered.FromName : offered.From;
                Balloon("收到文件请求",
                    Strings.FileOfferBalloon(who,
                        FileDisplay.Shorten(offered.Name, 40), Formatting.Bytes(offered.Size)),
                    () => ShowMainWindow(MainPage.Transfers));
                // The counter is only touched on the UI thread. Closing a dialog frees its slot
                // for the next offer.
                if (_openOfferDialogs < MaxOfferDialogs)
                {
                    _openOfferDialogs++;
                    var dialog = new FileOfferWindow(offered);
                    dialog.Closed += (_, _) => _openOfferDialogs--;
                    dialog.Show();
                }
                if (Main is { IsVisible: true } mainWin) TaskbarFlash.Flash(mainWin);
                break;
            }
            case FileDoneEvent { Direction: "in" } done:
            {
                // An unknown transfer or an empty peer name shows "未知".
                var from = Transfers.Find(done.TransferId)?.PeerName;
                var who = from is { Length: > 0 } ? from : "未知";
                // Decided before the preview attempt because the preview window is also told
                // whether the file is staged.
                var held = ReceivedImages.IsHeld(done.Path, ImageHoldRoot);
                // The preview is the delivery: a window that stays open until
                // closed needs no balloon announcing the same file.
                if (FileDisplay.IsPreviewableImage(done.Name, done.Size) &&
                    ImagePreviewWindow.TryOpen(done.Path, done.Name, who, held))
                    break;

                if (held)
                {
                    // An image that could not be previewed leaves the staging
                    // directory for the configured download folder.
                    var moved = MoveHeldToDownloads(done.Path);
                    // The record copy carries the new path, so the balloon click opens the folder
                    // the image ended up in. A failed move keeps the staged path.
                    if (moved != null) done = done with { Path = moved };
                }
                Balloon("文件已接收", Strings.FileDoneText(FileDisplay.Shorten(done.Name, 60)),
                    () => OpenContainingFolder(done.Path));
                break;
            }
            case FileFailedEvent failed:
                Balloon("文件传输失败", ErrorMessages.ForFile(failed.Code),
                    () => ShowMainWindow(MainPage.Transfers));
                break;
        }
    }

    private void HandleUpdateEvent(UpdateEvent u)
    {
        if (u.Type == "update.progress")
        {
            // Percentages move while downloading; one progress event per
            // chunk would refetch the whole status snapshot twice a second.
            _updateProgressReload.RunAsync();
            return;
        }

        // Every non-progress update event refreshes the status snapshot, even when no balloon
        // follows.
        RefreshUpdateAsync();

        // Notified at most once per version and kind. The rest of the state
        // is on the Settings page, not in front of the user every time the
        // check runs again.
        if (u.Type is "update.available" or "update.ready")
        {
            // One key per kind and version. "update.available:X" followed by "update.ready:X"
            // notifies twice; a repeat of the same key does not.
            var key = u.Type + ":" + u.VersionName;
            // Only the last key is remembered, so alternating between two versions notifies each
            // time.
            if (key == _lastUpdateNotice) return;
            _lastUpdateNotice = key;
            var text = u.Type == "update.ready"
                ? Strings.UpdateBannerReady(u.VersionName)
                : Strings.UpdateBannerAvailable(u.VersionName);
            if (u.Mandatory) text += "（必须更新）";
            Balloon("有新版本", text, () => ShowMainWindow(MainPage.Settings));
            if (Main is { IsVisible: true } mainWin) TaskbarFlash.Flash(mainWin);
        }
    }

    /// <summary>Tray "检查更新": show the dashboard, then ask now.</summary>
    private async Task CheckUpdateFromTrayAsync()
    {
        ShowMainWindow(MainPage.Settings);
        var error = await UpdateActionAsync(UpdateInfo.Action.Check);
        if (error != null) ShowStatus(error);
    }

    // ------------------------------------------------------------------
    //  State reload
    // ------------------------------------------------------------------

    public async Task ReloadAllAsync()
    {
        // The reloads run concurrently. Each logs its own core failure, so one failing does not
        // stop the others.
        await Task.WhenAll(
            RefreshStatusAsync(),
            ReloadSettingsAsync(),
            _peersReload.RunAsync(),
            ReloadInboxAsync(),
            _transfersReload.RunAsync(),
            RefreshUpdateAsync());
        UpdateTray();
        StateChanged?.Invoke();
    }

    public Task ReloadPeersAsync() => _peersReload.RunAsync();

    public Task ReloadTransfersAsync() => _transfersReload.RunAsync();

    private async Task RefreshStatusAsync()
    {
        try
        {
            var status = await Task.Run(() => Api.Status());
            DeviceId = JsonRead.Str(status, "device_id", "");
            // A missing device_name keeps the previous name.
            DeviceName = JsonRead.Str(status, "device_name", DeviceName);
            var fingerprint = JsonRead.Str(await Task.Run(() => Api.Identity()), "fingerprint", "");
            // A fingerprint shorter than 8 characters is shown whole.
            FingerprintPrefix = fingerprint.Length >= 8 ? fingerprint.Substring(0, 8) : fingerprint;
            StateChanged?.Invoke();
        }
        catch (CoreException ex) { AppLog.Write("status failed: " + ex.Code); }
    }

    private async Task LoadPeersAsync()
    {
        try
        {
            var list = PeerItem.ListFromJson(await Task.Run(() => Api.PeersList()), DateTimeOffset.Now);
            Peers.Clear();
            foreach (var peer in list) Peers.Add(peer);
            UpdateTray();
            StateChanged?.Invoke();
        }
        catch (CoreException ex) { AppLog.Write("peers.list failed: " + ex.Code); }
    }

    public async Task ReloadSettingsAsync()
    {
        try
        {
            Settings = SettingsValues.FromJson(await Task.Run(() => Api.SettingsGet()),
                ShellPrefs.ResolveDownloadDir(null, Prefs.DownloadDir, KnownFolders.DefaultReceiveDir()));
            // Refreshed together with the tray toggle so the worker and the tray follow the core's
            // value.
            _captureOn = Settings.Capture;
            _tray.SetSyncChecked(Settings.Capture);
            // The pause timer is re-armed from the fresh value.
            ApplyPauseUi();
            StateChanged?.Invoke();
        }
        catch (CoreException ex) { AppLog.Write("settings.get failed: " + ex.Code); }
    }

    public async Task ReloadInboxAsync()
    {
        try
        {
            // Example: a limit of 0 requests 10 rows, and 2000 requests 500.
            var limit = Math.Clamp(Settings.HistoryLimit, 10, 500);
            var rows = InboxRow.ListFromJson(await Task.Run(() => Api.InboxList(limit)), DateTimeOffset.Now);
            Inbox.Clear();
            foreach (var row in rows) Inbox.Add(row);
        }
        catch (CoreException ex) { AppLog.Write("inbox.list failed: " + ex.Code); }
    }

    private async Task LoadTransfersAsync()
    {
        try
        {
            var list = await Task.Run(() => Api.TransfersList(100));
            Transfers.ReplaceAll(list);
        }
        catch (CoreException ex) { AppLog.Write("transfers.list failed: " + ex.Code); }
    }

    public async Task RefreshUpdateAsync()
    {
        try
        {
            Update = UpdateInfo.FromJson(await Task.Run(() => Api.UpdateStatus()));
            StateChanged?.Invoke();
        }
        catch (CoreException ex) { AppLog.Write("update.status failed: " + ex.Code); }
    }

    // ------------------------------------------------------------------
    //  Automatic clipboard sync
    // ------------------------------------------------------------------

    private void HandleClipReceived(ClipReceivedEvent c)
    {
        // Deduplicated by event id. An event without one is not listed but still goes through the
        // decision below.
        if (c.EventId.Length > 0 && !Inbox.Any(r => r.EventId == c.EventId))
        {
            // Trimmed to Math.Max(10, HistoryLimit) rows, the newest first.
            Inbox.Insert(0, InboxRow.FromEvent(c, DateTimeOffset.Now));
            while (Inbox.Count > Math.Max(10, Settings.HistoryLimit)) Inbox.RemoveAt(Inbox.Count - 1);
        }

        // The decision compares the arrival sequence number with the current one. ApplyOnWorker
        // checks again just before writing.
        var action = ClipboardDecider.Decide(c.Decision, c.Sensitive, c.SeqAtArrival, ClipboardAccess.SequenceNumber());
        var title = Strings.ReceivedTitle(c.FromName.Length > 0 ? c.FromName : c.From);
        // Sensitive text never reaches a balloon body. Only the fixed placeholder is shown.
        var body = c.Sensitive ? "敏感内容（已隐藏）" : ClipText.Preview(c.Text, ClipText.PreviewChars);

        switch (action)
        {
            case ClipAction.WriteNow:
                QueueApply(c, user: false);
                break;
            case ClipAction.NotifyManual:
                // Sensitive text never appears in a notification. The click
                // still does the manual thing, because the user asked.
                Balloon(title, body + "\n点击此通知可写入剪贴板", () => QueueApply(c, user: true));
                break;
            case ClipAction.NotifyDowngraded:
                Balloon(title, body + "\n你刚刚又复制了别的内容，未覆盖剪贴板。可在收件箱中复制。", () => ShowMainWindow(MainPage.Inbox));
                break;
            default:
                Balloon(title, body + "\n已收到，可在收件箱中复制。", () => ShowMainWindow(MainPage.Inbox));
                break;
        }
    }

    private void QueueApply(ClipReceivedEvent c, bool user) =>
        QueueApply(c.Text, c.EventId, c.Sensitive, c.SeqAtArrival, user, c.FromName.Length > 0 ? c.FromName : c.From, null);

    /// <summary>
    /// Queue a clipboard write. <paramref name="done"/> fires on the UI thread
    /// with where it ended up; it is the only way the caller hears that a slow
    /// write later failed.
    /// </summary>
    private void QueueApply(string coreText, string eventId, bool sensitive, uint seqAtArrival,
                            bool user, string fromName, Action<ApplyOutcome>? done)
    {
        // The write runs on the clipboard worker and the result comes back through UiPost. While
        // shutting down, UiPost drops that callback and done is not invoked.
        _clipQueue.Post(() =>
        {
            var outcome = ApplyOnWorker(coreText, eventId, sensitive, seqAtArrival, user);
            UiPost(() =>
            {
                // A user copy reports in the status line. An automatic write of sensitive text
                // shows no balloon at all.
                if (outcome == ApplyOutcome.Written)
                {
                    Inbox.FirstOrDefault(r => r.EventId == eventId)?.SetState("applied");
                    if (user)
                        ShowStatus("已写入剪贴板");
                    else if (!sensitive)
                        Balloon(Strings.ReceivedTitle(fromName),
                            ClipText.Preview(coreText, ClipText.PreviewChars) + "\n已写入剪贴板");
                }
                else if (outcome == ApplyOutcome.Downgraded)
                    Balloon(Strings.ReceivedTitle(fromName),
                        "你刚刚又复制了别的内容，未覆盖剪贴板。可在收件箱中复制。",
                        () => ShowMainWindow(MainPage.Inbox));
                else
                    Balloon(Strings.ReceivedTitle(fromName), "无法写入剪贴板（可能被其他程序占用），请稍后重试。");
                // done runs after the balloon, on the UI thread.
                done?.Invoke(outcome);
            });
        });
    }

    private ApplyOutcome ApplyOnWorker(string coreText, string eventId, bool sensitive, uint seqAtArrival, bool user)
    {
        // Checked again on the worker because items queued before Dispose still run after it.
        if (_disposed || _ui.HasShutdownStarted) return ApplyOutcome.Failed;

        // The conversion happens on the worker, so only the clipboard calls run inside the
        // UI-thread hop.
        var clipboard = ClipText.ToClipboard(coreText);
        // Failed until proven otherwise: a clipboard that stays busy must
        // not look like a write.
        var outcome = ApplyOutcome.Failed;

        // Before the write, not after: a core that cannot record the attempt
        // gets no write at all.
        if (eventId.Length > 0)
        {
            try { Api.BeginApply(eventId); }
            catch (CoreException ex) { AppLog.Write("clip.begin_apply failed: " + ex.Code); return ApplyOutcome.Failed; }
        }

        try
        {
            // The worker waits at most 3 seconds for the UI thread. A cancel or timeout leaves the
            // outcome Failed even after BeginApply was recorded.
            _ui.Invoke(() =>
            {
                // Re-check at the last moment, inside the write. The decision
                // was made before this runs and the clipboard may have been
                // written since then.
                if (!user && !ClipboardDecider.StillSafeToWrite(sensitive, seqAtArrival, ClipboardAccess.SequenceNumber()))
                {
                    outcome = ApplyOutcome.Downgraded;
                    return;
                }

                string? previous = null;
                // The previous text is kept only for an automatic write of an
                // event, so it can be undone. Anything that is not text
                // leaves nothing to restore.
                if (!user && eventId.Length > 0)
                {
                    // Only an automatic write for a real event keeps the previous text. A user
                    // copy leaves no undo.
                    var r = _clip.ReadText();
                    if (r.Status == ClipReadStatus.Ok) previous = r.Text;
                }

                if (_clip.WriteText(_monitor.Handle, clipboard, false))
                {
                    // Recorded in the same UI-thread hop as the write, before anything else can
                    // touch the clipboard. ReadAndSendLocalClipboard compares the next change
                    // against it, so this write is not sent back out to peers. RememberUndo copies
                    // this value, so it must be assigned first.
                    _ownWriteSeq = ClipboardAccess.SequenceNumber();
                    outcome = ApplyOutcome.Written;
                    // RememberUndo runs inside the UI-thread hop, so its timer and tray update are
                    // on the UI thread.
                    if (previous != null) RememberUndo(previous);
                }
            }, DispatcherPriority.Send, CancellationToken.None, TimeSpan.FromSeconds(3));
        }
        catch (Exception ex) when (ex is OperationCanceledException or TimeoutException)
        {
            return ApplyOutcome.Failed;
        }

        // Only a write that went through is marked applied.
        if (outcome == ApplyOutcome.Written && eventId.Length > 0)
        {
            // A failed mark is only logged. The clipboard has already changed and the outcome
            // stays Written.
            try { Api.MarkApplied(eventId); }
            catch (CoreException ex) { AppLog.Write("clip.mark_applied failed: " + ex.Code); }
        }
        return outcome;
    }

    /// <summary>
    /// Copy what is currently shown in the inbox. Waiting for the worker is
    /// deliberate: the button press means "put this on the clipboard now", and
    /// letting it arrive after one that is already ahead of it guards nothing.
    /// </summary>
    public Task<string?> CopyInboxItemAsync(InboxRow row)
    {
        var tcs = new TaskCompletionSource<string?>();
        // The arrival sequence number is 0 because user writes skip the StillSafeToWrite check. No
        // undo is recorded for them either.
        QueueApply(row.Text, row.EventId, row.Sensitive, 0, user: true,
            row.FromName, outcome => tcs.TrySetResult(
                outcome == ApplyOutcome.Written ? null : "无法写入剪贴板（可能被其他程序占用），请稍后重试。"));
        return tcs.Task;
    }

    public Task<bool> CopyTextAsync(string text)
    {
        var tcs = new TaskCompletionSource<bool>();
        // An empty event id skips BeginApply and MarkApplied, so only the clipboard is touched.
        QueueApply(text, "", false, 0, user: true, "",
            outcome => tcs.TrySetResult(outcome == ApplyOutcome.Written));
        return tcs.Task;
    }

    private void ReadAndSendLocalClipboard()
    {
        if (_disposed) return;

        // Our own writes raise a change as well; their sequence number
        // identifies them.
        var seqNow = ClipboardAccess.SequenceNumber();
        // A zero sequence number never matches, so it never hides a real change. _ownWriteSeq
        // starts at zero for the same reason.
        if (seqNow != 0 && seqNow == _ownWriteSeq) return;
        // The user copied something else: the automatic write is no longer theirs to undo.
        if (_undoText != null) UiPost(ForgetUndo);

        var read = _clip.ReadText();
        // A busy clipboard is not retried. That change is dropped, and the next change is read as
        // usual.
        if (read.Status == ClipReadStatus.Busy)
        {
            AppLog.Write("clipboard busy, change skipped");
            return;
        }
        // Any other non-Ok status, such as content that is not text, is skipped without a message.
        if (read.Status != ClipReadStatus.Ok) return;
        var text = ClipText.ToCore(read.Text);

        // Only the two skip outcomes stop here; every other decision falls through to the send.
        switch (LocalCapture.Decide(text, _captureOn))
        {
            case LocalCaptureDecision.SkipSilently:
                return;
            case LocalCaptureDecision.SkipTooLarge:
                UiPost(() => Balloon("未发送", "剪贴板文本太大（超过 64 KiB），请作为文件发送。",
                    () => ShowMainWindow()));
                return;
        }

        // Not dispatcher-backed: contends with nothing on the user's desktop,
        // and must not be allowed to delay the next read.
        try
        {
            var result = Api.ClipLocalChanged(text);
            var message = ErrorMessages.ForSuppressed(result.Suppressed);
            if (message != null) UiPost(() => Balloon("未发送", message));
        }
        catch (CoreException ex) { AppLog.Write("clip.local_changed failed: " + ex.Code); }
    }

    private void SendCurrentClipboard()
    {
        if (_disposed) return;
        var read = _clip.ReadText();
        if (read.Status != ClipReadStatus.Ok)
        {
            // An explicit user action always answers, even with nothing.
            UiPost(() => Balloon("ClipBridge", "剪贴板里没有可发送的文本"));
            return;
        }
        try
        {
            var result = Api.ClipSend(ClipText.ToCore(read.Text));
            UiPost(() => Balloon("ClipBridge",
                result.Sent.Count > 0 ? "已发送当前剪贴板内容" : "没有已配对的设备"));
        }
        catch (CoreException ex)
        {
            // An explicit action either says it did something or says why
            // not. Silence would read as "paired devices have nothing".
            UiPost(() => Balloon("未发送", ErrorMessages.ForCode(ex.Code)));
        }
    }

    /// <returns>An error for display, or null when the text went out.</returns>
    public async Task<string?> SendTextAsync(string text, IReadOnlyCollection<string>? to)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        // Without an explicit list only online peers are targeted.
        var targets = to ?? SendTargets.Online(Peers);
        // Nothing goes out, and it says so. Without a target list the core
        // falls back to "everyone", which offline peers turn into "queued
        // for them", so a send to nobody read back as a success.
        if (targets.Count == 0) return "没有在线的设备，未发送。可以在设备上单独发送（离线设备会在上线后收到）。";

        // The right side of ?? is evaluated only when error is null, so result is not read after a
        // failed call.
        var (result, error) = await CallAsync(api =>
            api.ClipSendTo(ClipText.ToCore(text), targets));
        // Peers reload even after a failure, so the list shows the core's view.
        await ReloadPeersAsync();
        return error ?? Strings.SentTo(result.Sent.Count);
    }

    public void SendClipboardTo(PeerItem peer)
    {
        _clipQueue.Post(() =>
        {
            if (_disposed) return;
            // The read runs on the worker like every clipboard access
            // elsewhere; reading it inline froze the window while any other
            // process held the clipboard.
            var read = _clip.ReadText();
            if (read.Status != ClipReadStatus.Ok)
            {
                UiPost(() => ShowStatus("剪贴板里没有可发送的文本"));
                return;
            }
            try
            {
                Api.ClipSendTo(ClipText.ToCore(read.Text), [peer.DeviceId]);
                UiPost(() => ShowStatus(Strings.SentTo(1)));
            }
            catch (CoreException ex)
            {
                UiPost(() => ShowStatus(ErrorMessages.ForCode(ex.Code)));
            }
        });
    }

    public void SetNotifications(bool on)
    {
        Prefs.Notifications = on;
        Prefs.Save(App.DataDir);
    }

    // ------------------------------------------------------------------
    //  Commands
    // ------------------------------------------------------------------

    public async Task<string?> CallAsync(Action<CoreApi> call)
    {
        try
        {
            await Task.Run(() => call(Api));
            return null;
        }
        catch (CoreException ex)
        {
            AppLog.Write("core call failed: " + ex.Code);
            return ErrorMessages.ForCode(ex.Code);
        }
        catch (Exception ex) when (IsMalformedReply(ex))
        {
            // A wrong-shaped reply is the core saying something this build
            // does not understand. It must not escape an async void handler.
            AppLog.Error("core reply", ex);
            return ErrorMessages.ForCode("INTERNAL");
        }
    }

    /// <summary>
    /// JsonElement accessors throw InvalidOperationException on a wrong value kind, and GetProperty
    /// throws KeyNotFoundException for a missing key.
    /// </summary>
    private static bool IsMalformedReply(Exception ex) =>
        ex is JsonException or KeyNotFoundException or InvalidOperationException;

    public async Task<(T? Value, string? Error)> CallAsync<T>(Func<CoreApi, T> call)
    {
        try { return (await Task.Run(() => call(Api)), null); }
        catch (CoreException ex)
        {
            AppLog.Write("core call failed: " + ex.Code);
            return (default, ErrorMessages.ForCode(ex.Code));
        }
        catch (Exception ex) when (IsMalformedReply(ex))
        {
            AppLog.Error("core reply", ex);
            return (default, ErrorMessages.ForCode("INTERNAL"));
        }
    }

    public async Task<string?> RenamePeerAsync(PeerItem peer, string newName)
    {
        var name = PeerItem.NormalizeName(newName);
        if (name == null) return "名称不能为空，且不能超过 64 个字符。";
        var error = await CallAsync(api => api.PeerRename(peer.DeviceId, name));
        await ReloadPeersAsync();
        return error;
    }

    public async Task<string?> SetPeerSendAsync(PeerItem peer, bool enabled)
    {
        var error = await CallAsync(api => api.PeerSetSend(peer.DeviceId, enabled));
        await ReloadPeersAsync();
        return error;
    }

    // ------------------------------------------------------------------
    //  Tray quick controls
    // ------------------------------------------------------------------

    private void RememberUndo(string previous)
    {
        _undoText = previous;
        _undoSeq = _ownWriteSeq;
        _tray.SetUndoAvailable(true);
        // A newer automatic write replaces the older undo and restarts the two-minute window.
        _undoTimer?.Stop();
        // This DispatcherTimer constructor starts the timer at once. The tick calls ForgetUndo,
        // which stops it, so it fires at most once. Example: two minutes after the last automatic
        // write the undo disappears.
        _undoTimer = new DispatcherTimer(UndoWindow, DispatcherPriority.Background, (_, _) => ForgetUndo(), _ui);
    }

    private void ForgetUndo()
    {
        _undoTimer?.Stop();
        _undoTimer = null;
        _undoText = null;
        // Skipped after dispose because the tray is disposed first.
        if (!_disposed) _tray.SetUndoAvailable(false);
    }

    /// <summary>
    /// Write back what was on the clipboard just before the last automatic
    /// apply, if there has been one and nothing was copied since.
    /// </summary>
    public Task UndoLastAutoApplyAsync()
    {
        // Snapshot and forget before queueing: a second undo click while this one is queued finds
        // _undoText null and does nothing.
        var previous = _undoText;
        var seq = _undoSeq;
        if (previous == null) return Task.CompletedTask;
        ForgetUndo();

        var tcs = new TaskCompletionSource();
        _clipQueue.Post(() =>
        {
            bool ok = false, newer = false;
            try
            {
                _ui.Invoke(() =>
                {
                    // A copy made since the automatic write, even one still queued behind this
                    // undo, is newer than the text undo would restore.
                    if (ClipboardAccess.SequenceNumber() != seq) { newer = true; return; }
                    if (_clip.WriteText(_monitor.Handle, previous, false))
                    {
                        // The restore counts as our own write, so the change it raises is not
                        // captured and sent to peers.
                        _ownWriteSeq = ClipboardAccess.SequenceNumber();
                        ok = true;
                    }
                }, DispatcherPriority.Send, CancellationToken.None, TimeSpan.FromSeconds(3));
            }
            catch (Exception ex) when (ex is OperationCanceledException or TimeoutException)
            {
                // Not restored; the user is told so below.
            }
            UiPost(() => Balloon("ClipBridge", newer ? "剪贴板已有更新的内容，未恢复。" :
                ok ? "已恢复到自动写入之前的内容" : "无法写入剪贴板（可能被其他程序占用），请稍后重试。"));
            tcs.TrySetResult();
        });
        return tcs.Task;
    }

    /// <summary>0 to resume. Pauses automatic capture and never queues sends.</summary>
    public async Task<string?> SetPausedAsync(int minutes)
    {
        // Example: 30 minutes stores now + 1800 as Unix seconds. Zero or less stores 0, which
        // resumes.
        long until = minutes <= 0 ? 0
            : DateTimeOffset.UtcNow.AddMinutes(minutes).ToUnixTimeSeconds();

        var error = await CallAsync(api => api.SettingsSet("paused_until", until.ToString(CultureInfo.InvariantCulture)));
        // The local copy changes only on success. ApplyPauseUi runs either way, so on failure the
        // tray shows the unchanged value again.
        if (error == null) Settings = Settings with { PausedUntil = until };
        else Balloon("ClipBridge", error);
        ApplyPauseUi();
        StateChanged?.Invoke();
        return error;
    }

    /// <summary>
    /// Show the paused state in the tray and schedule the moment it lapses.
    /// The core applies the same rule itself; the local timer exists so the
    /// tray and the dashboard change without waiting for something else to
    /// happen first.
    /// </summary>
    private void ApplyPauseUi()
    {
        _pauseTimer?.Stop();
        _pauseTimer = null;

        // Clamp before constructing the offset: a corrupt stored value (for
        // example Int64.MaxValue) would otherwise throw instead of meaning
        // "not paused"; ahead-of-range clamps to DateTimeOffset.MaxValue.
        var until = DateTimeOffset.FromUnixTimeSeconds(
            Math.Clamp(Settings.PausedUntil, 0, 253402300799));
        var delay = until - DateTimeOffset.UtcNow;
        // The raw value is tested, so zero or a negative stored value means not paused even though
        // the clamp maps it to the epoch.
        if (Settings.PausedUntil <= 0 || delay <= TimeSpan.Zero)
        {
            _tray.SetPaused(null);
            return;
        }
        // The tray shows local time; the stored value is Unix seconds in UTC.
        _tray.SetPaused(until.LocalDateTime);
        // One extra second makes the tick land after the deadline, where delay is no longer
        // positive and the paused state is cleared. Example: paused until now + 600 s arms a 601 s
        // timer.
        _pauseTimer = new DispatcherTimer(delay + TimeSpan.FromSeconds(1), DispatcherPriority.Background,
            (_, _) => { ApplyPauseUi(); StateChanged?.Invoke(); }, _ui);
    }

    public async Task<string?> SetPeerModeAsync(PeerItem peer, string mode)
    {
        var error = await CallAsync(api => api.PeerSetMode(peer.DeviceId, mode));
        await ReloadPeersAsync();
        return error;
    }

    public async Task<string?> RemovePeerAsync(PeerItem peer, bool forget)
    {
        var error = await CallAsync(api => api.PeerRemove(peer.DeviceId, forget));
        await ReloadPeersAsync();
        return error;
    }

    /// <summary>
    /// Reconnect a peer. A core without this command redials on its own, so
    /// that answer turns into a refresh and a note that it reconnects itself.
    /// </summary>
    public async Task<string?> ReconnectPeerAsync(PeerItem peer)
    {
        try { await Task.Run(() => Api.PeerReconnect(peer.DeviceId)); }
        catch (CoreException ex) when (ex.Code == "METHOD_NOT_FOUND")
        {
            await ReloadPeersAsync();
            return "已刷新状态；核心会自动重连。";
        }
        catch (CoreException ex) { return ErrorMessages.ForCode(ex.Code); }
        await ReloadPeersAsync();
        return null;
    }

    public async Task<string?> DismissInboxItemAsync(InboxRow row)
    {
        var error = await CallAsync(api => api.Dismiss(row.EventId));
        // The row changes state only after the core accepted the dismiss.
        if (error == null) row.SetState("ignored");
        return error;
    }

    public async Task<string?> ClearInboxAsync()
    {
        var error = await CallAsync(api => api.InboxClear());
        // The local list is kept when the core refuses the clear.
        if (error == null) Inbox.Clear();
        return error;
    }

    public async Task<string?> SetCaptureAsync(bool on)
    {
        var error = await CallAsync(api => api.SettingsSet("capture", on ? "on" : "off"));
        if (error == null)
        {
            _captureOn = on;
            Settings = Settings with { Capture = on };
            // A toggle is itself the explanation of what the switch does, so
            // it satisfies the first-run notice.
            if (!Prefs.FirstRunDone) { Prefs.FirstRunDone = true; Prefs.Save(App.DataDir); }
        }
        else Balloon("ClipBridge", error);
        // Re-synced from Settings on both paths, so after a failure the tray toggle shows the
        // value that is still in effect.
        _tray.SetSyncChecked(Settings.Capture);
        StateChanged?.Invoke();
        return error;
    }

    public async Task<string?> SaveSettingsAsync(SettingsValues updated)
    {
        // Only what actually changed is sent, so no save re-validates or
        // resets values the user never touched.
        var pairs = SettingsModel.Diff(Settings, updated);
        string? firstError = null;
        // Keys are sent one at a time. A failure does not stop the rest, and only the first error
        // is returned.
        foreach (var (key, value) in pairs)
        {
            try { await Task.Run(() => Api.SettingsSet(key, value)); }
            catch (CoreException ex) when (key == "download_dir" && ex.Code == "INVALID")
            {
                // A folder the core will not accept is not allowed to keep
                // the rest of a save from going through; it is kept locally.
                Prefs.DownloadDir = value;
                Prefs.Save(App.DataDir);
            }
            catch (CoreException ex) { firstError ??= ErrorMessages.ForCode(ex.Code); }
        }

        await ReloadSettingsAsync();
        return firstError;
    }

    // ------------------------------------------------------------------
    //  Autostart
    // ------------------------------------------------------------------

    /// <summary>The switch the user sees. Read from the OS, not from Settings.</summary>
    public bool AutoStartEnabled => AutoStartRegistry.IsEnabled();

    public async Task<string?> SetAutoStartAsync(bool on)
    {
        var ok = await Task.Run(() => AutoStartRegistry.Set(on));
        // The checkbox is read back from the registry rather than taken from ok.
        _tray.SetAutoStartChecked(AutoStartRegistry.IsEnabled());
        StateChanged?.Invoke();
        return ok ? null : "核心内部错误";
    }

    // ------------------------------------------------------------------
    //  Updates
    // ------------------------------------------------------------------

    public UpdateInfo Update { get; private set; } = UpdateInfo.FromJson(default);

    public async Task<string?> UpdateActionAsync(UpdateInfo.Action action)
    {
        string? error = null;
        try
        {
            switch (action)
            {
                case UpdateInfo.Action.Check:
                    ShowStatus("正在检查更新…");
                    await Task.Run(() => Api.UpdateCheck());
                    break;
                case UpdateInfo.Action.Download:
                    await Task.Run(() => Api.UpdateDownload());
                    break;
                case UpdateInfo.Action.Install:
                    // Install returns directly without a status refresh; on success the app exits.
                    return await InstallUpdateAsync();
            }
        }
        catch (CoreException ex)
        {
            error = ErrorMessages.ForCode(ex.Code);
        }
        await RefreshUpdateAsync();
        return error;
    }

    public async Task<string?> SetAutoUpdateAsync(bool on)
    {
        var error = await CallAsync(api => api.UpdateConfigAuto(on));
        await RefreshUpdateAsync();
        return error;
    }

    private async Task<string?> InstallUpdateAsync()
    {
        try
        {
            var staged = Update.ReadyPath!;
            // Example: a base directory of C:\App\ becomes C:\App.
            var target = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            var pid = Environment.ProcessId;
            await Task.Run(() =>
            {
                var stagedDir = UpdateApplier.Stage(staged, App.StagingDir);
                UpdateApplier.LaunchApplier(stagedDir, target, pid);
            });
        }
        catch (Exception ex) when (ex is IOException or InvalidDataException or InvalidOperationException
                                   or UnauthorizedAccessException or System.ComponentModel.Win32Exception)
        {
            // The replacement tool, or the package behind it, is unusable.
            AppLog.Error("update install", ex);
            return Strings.UpdatePrepareFailed(ex.Message);
        }

        // Reached only after the applier launched; any failure above returns the message and keeps
        // the app running.
        ExitApp();
        return null;
    }

    // ------------------------------------------------------------------
    //  File transfer
    // ------------------------------------------------------------------

    public async Task<string?> SendFilesAsync(PeerItem peer, IEnumerable<string> paths)
    {
        var files = new List<string>();
        var skippedFolders = false;
        foreach (var p in paths)
        {
            // A path that is gone at offer time surfaces as an
            // unrelated-looking file.failed, so check before starting.
            if (File.Exists(p)) files.Add(p);
            else if (Directory.Exists(p)) skippedFolders = true;
        }

        if (files.Count == 0)
            return skippedFolders ? "只能发送文件，不能发送文件夹。" : "文件已不在原位置。";

        // Off the UI thread: several files are several offers in a row.
        var errors = new List<string>();
        var started = 0;
        await Task.Run(() =>
        {
            foreach (var path in files)
            {
                // Each file is offered on its own; one failure does not stop the rest.
                try { Api.FileOffer(peer.DeviceId, path); started++; }
                catch (CoreException ex)
                {
                    errors.Add(Strings.FileSendFailed(
                        FileDisplay.Shorten(FileDisplay.FileNameOf(path), 40),
                        ErrorMessages.ForFile(ex.Code)));
                }
            }
        });
        await ReloadTransfersAsync();
        if (started > 0) ShowStatus(files.Count == 1 ? "已开始发送" : Strings.FileSendStartedN(started));
        // The folder note is appended after the per-file errors and returned even when some files
        // started.
        if (skippedFolders) errors.Add("只能发送文件，不能发送文件夹。");
        return errors.Count == 0 ? null : string.Join("\n", errors);
    }

    /// <summary>
    /// Where an image the user did not ask for is staged until it is shown.
    /// Every start wipes this tree, so it is a named directory under the data
    /// directory rather than the data directory itself.
    /// </summary>
    public static string ImageHoldRoot => Path.Combine(App.DataDir, "received-images");

    public async Task<string?> AcceptTransferAsync(string transferId, string saveDir)
    {
        var dir = string.IsNullOrWhiteSpace(saveDir) ? Settings.DownloadDir : saveDir;

        // Picture bytes that the user never asked for are staged away from
        // the download folder until they are previewed.
        var row = Transfers.Find(transferId);
        // A null row, an unknown transfer, is never held.
        if (row != null && ReceivedImages.ShouldHold(row.Name, row.Size, saveDir, Settings.DownloadDir))
            dir = ReceivedImages.HoldDirFor(ImageHoldRoot, transferId);

        try { Directory.CreateDirectory(dir); }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException
                                   or ArgumentException or NotSupportedException)
        {
            return "保存位置必须是绝对路径，例如 C:\\Users\\你\\Downloads\\ClipBridge。";
        }

        var error = await CallAsync(api => api.FileAccept(transferId, dir));
        await ReloadTransfersAsync();
        return error;
    }

    public async Task<string?> RejectTransferAsync(string transferId)
    {
        var error = await CallAsync(api => api.FileReject(transferId));
        await ReloadTransfersAsync();
        return error;
    }

    public async Task<string?> CancelTransferAsync(string transferId)
    {
        var error = await CallAsync(api => api.FileCancel(transferId));
        await ReloadTransfersAsync();
        return error;
    }

    public string? OpenTransferFile(TransferRow row, Window? owner)
    {
        if (!File.Exists(row.Path)) return "文件已不在原位置。";

        // A shortcut or executable is the "double-click and trust it"
        // category, so the dashboard asks before opening one. Folders and
        // documents go straight through.
        if (FileDisplay.IsExecutable(row.Path) || FileDisplay.IsExecutable(row.Name))
        {
            var ask = owner == null
                ? MessageBox.Show(Strings.FileDangerText(FileDisplay.Shorten(row.Name, 60)), "打开可执行文件",
                    MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No)
                : MessageBox.Show(owner, Strings.FileDangerText(FileDisplay.Shorten(row.Name, 60)), "打开可执行文件",
                    MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
            // No, or closing the box, returns null: nothing opened and nothing to report.
            if (ask != MessageBoxResult.Yes) return null;
        }

        return Launch(new ProcessStartInfo(row.Path) { UseShellExecute = true });
    }

    /// <summary>
    /// Move a staged image into the configured download directory. Returns
    /// the final path, or null when the move could not be done, in which case
    /// the file stays where it is.
    /// </summary>
    private string? MoveHeldToDownloads(string path)
    {
        try
        {
            var dir = Settings.DownloadDir;
            Directory.CreateDirectory(dir);
            var dest = Path.Combine(dir, ReceivedImages.UniqueName(Path.GetFileName(path),
                n => File.Exists(Path.Combine(dir, n))));
            // File.Move does not overwrite. A file that appears at dest after the name check
            // throws IOException and returns null.
            File.Move(path, dest);
            return dest;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            AppLog.Error("move held image", ex);
            return null;
        }
    }

    public string? OpenContainingFolder(string path)
    {
        // An item that still exists is shown selected in its folder.
        if (File.Exists(path))
            return Launch(new ProcessStartInfo("explorer.exe", "/select,\"" + path + "\"") { UseShellExecute = true });
        var dir = FileDisplay.DirectoryOf(path);
        if (!Directory.Exists(dir)) return "文件已不在原位置。";
        return OpenFolder(dir);
    }

    public string? OpenFolder(string dir)
    {
        // Creating the folder first lets a configured download folder open before anything has
        // been saved into it.
        try { Directory.CreateDirectory(dir); }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            // The configured folder is on a drive that is no longer there.
            return "文件已不在原位置。";
        }
        return Launch(new ProcessStartInfo("explorer.exe", "\"" + dir + "\"") { UseShellExecute = true });
    }

    /// <summary>The click either acts or says why it could not.</summary>
    private static string? Launch(ProcessStartInfo info)
    {
        // Process.Start can return null when the shell hands the item to an existing process; a
        // using on null is allowed.
        try { using var _ = Process.Start(info); return null; }
        catch (Exception ex) when (ex is System.ComponentModel.Win32Exception
            or InvalidOperationException or FileNotFoundException)
        {
            AppLog.Error("launch", ex);
            return ex.Message;
        }
    }

    // ==================================================================
    //  Notes
    // ==================================================================

    private NotesApi? _notes;
    private INotesGateway? _notesGateway;

    /// <summary>Socket I/O is synchronous; run it off the UI thread.</summary>
    public NotesApi Notes => _notes ??= new NotesApi(_core);

    /// <summary>What the notes pages depend on.</summary>
    public INotesGateway NotesGateway => _notesGateway ??= new ThreadPoolNotesGateway(Notes);

    /// <summary>A local write or remote apply: reload the list and the open note.</summary>
    public event Action<NotesChangedEvent>? NotesChanged;
    public event Action<NotesSyncUpdatedEvent>? NotesSyncUpdated;
    public event Action<NotesSyncConflictEvent>? NotesConflict;
    public event Action<NotesAttachmentEvent>? NotesAttachmentArrived;
    /// <summary>
    /// Raised on exit so an open edit can be flushed before the core goes
    /// away.
    /// </summary>
    public event Action? NotesShutdown;

    /// <summary>
    /// Run a notes command and turn failure into a displayable error instead
    /// of an unhandled exception on a UI task. Cache fallback is the page's
    /// job; this only reports what failed and why.
    /// </summary>
    public async Task<NotesResult<T>> NotesCallAsync<T>(Func<NotesApi, T> call,
        Func<string, string>? message = null)
    {
        try { return NotesResult<T>.Success(await Task.Run(() => call(Notes))); }
        catch (CoreException ex)
        {
            AppLog.Write("notes call failed: " + ex.Code);
            return NotesResult<T>.Fail(ex.Code, message);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            AppLog.Error("notes file", ex);
            return NotesResult<T>.Fail("IO", message);
        }
        catch (Exception ex) when (IsMalformedReply(ex))
        {
            // A reply that is not the shape asked for is the core saying
            // something this build does not understand. It must reach the
            // page as an ordinary failure.
            AppLog.Error("notes reply", ex);
            return NotesResult<T>.Fail("INTERNAL", message);
        }
    }

    /// <summary>
    /// Attachment bytes cached under the data directory, plus a copy kept in
    /// the temp directory for launching.
    /// </summary>
    public AttachmentResolver Attachments => _attachments ??=
        new AttachmentResolver(Notes,
            Path.Combine(App.DataDir, "notes-cache"),
            Path.Combine(Path.GetTempPath(), "ClipBridge-notes"));

    public async Task<NotesResult<T>> AttachmentCallAsync<T>(
        Func<AttachmentResolver, T> call)
    {
        try { return NotesResult<T>.Success(await Task.Run(() => call(Attachments))); }
        catch (CoreException ex)
        {
            AppLog.Write("attachment call failed: " + ex.Code);
            return NotesResult<T>.Fail(ex.Code, ErrorMessages.ForNotesAttachment);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            AppLog.Error("attachment file", ex);
            return NotesResult<T>.Fail("IO", ErrorMessages.ForNotesAttachment);
        }
        catch (Exception ex) when (IsMalformedReply(ex))
        {
            AppLog.Error("attachment reply", ex);
            return NotesResult<T>.Fail("INTERNAL", ErrorMessages.ForNotesAttachment);
        }
    }

    private AttachmentResolver? _attachments;

    private void HandleNotesEvent(CoreEvent ev)
    {
        switch (ev)
        {
            case NotesChangedEvent changed:
                NotesChanged?.Invoke(changed);
                break;
            case NotesSyncUpdatedEvent updated:
                NotesSyncUpdated?.Invoke(updated);
                break;
            case NotesAttachmentEvent attached:
                NotesAttachmentArrived?.Invoke(attached);
                break;
            case NotesSyncConflictEvent conflict:
                // The balloon appears only while the main window is hidden. The subscriber is told
                // either way.
                if (Main is not { IsVisible: true })
                {
                    var deleted = conflict.Reason == "deleted_elsewhere";
                    Balloon("笔记出现冲突副本",
                        deleted
                            ? "一篇笔记在另一台设备上被删除，但这里有更新的修改，已保留。"
                            : "两台设备同时改了同一篇笔记，请打开“笔记”页处理。",
                        () => ShowMainWindow(MainPage.Notes));
                }
                NotesConflict?.Invoke(conflict);
                break;
        }
    }

    private void FlushNotesOnExit()
    {
        try { NotesShutdown?.Invoke(); }
        catch (Exception ex) { AppLog.Error("notes flush on exit", ex); }
    }

    public NotesViewMode NotesView => Prefs.NotesView;

    public void SetNotesView(NotesViewMode mode)
    {
        // An unchanged mode skips the save.
        if (Prefs.NotesView == mode) return;
        Prefs.NotesView = mode;
        Prefs.Save(App.DataDir);
    }

    public string? OpenAttachmentFile(string path) =>
        Launch(new ProcessStartInfo(path) { UseShellExecute = true });

    /// <summary>
    /// Ask what a link means before any call that can throw: <c>Uri.TryCreate</c>
    /// with <c>UriKind.Absolute</c> happily accepts "mailto:x" and "magnet:?…",
    /// and having that grammar in two places invites them to drift apart.
    /// </summary>
    public string? OpenNoteLink(string href)
    {
        var uri = NoteLinks.TryGetOpenableUri(href);
        if (uri == null) return "不能打开这个链接：只支持 http、https 和 mailto 地址。";
        return Launch(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
    }

    // ==================================================================
    //  Password vault
    // ==================================================================

    private VaultApi? _vault;

    /// <summary>Socket I/O is synchronous; run it off the UI thread.</summary>
    public VaultApi Vault => _vault ??= new VaultApi(_core);

    /// <summary>
    /// The core locked the vault on its own (idle timeout or suspend). The
    /// vault window listens so it drops back to the locked state.
    /// </summary>
    public event Action<VaultLockedEvent>? VaultLocked;

    /// <summary>The encrypted file changed outside this client.</summary>
    public event Action? VaultChanged;

    /// <summary>
    /// Run a vault command and turn failure into a displayable error instead
    /// of an unhandled exception on a UI task. Retry hint travels with the
    /// code so a throttled unlock can say how long to wait.
    /// </summary>
    public async Task<VaultResult<T>> VaultCallAsync<T>(Func<VaultApi, T> call)
    {
        try { return VaultResult<T>.Success(await Task.Run(() => call(Vault))); }
        catch (CoreException ex)
        {
            AppLog.Write("vault call failed: " + ex.Code);
            // The retry hint from the core travels with the code; a malformed reply carries 0.
            return VaultResult<T>.Fail(ex.Code, ex.RetryAfterSeconds);
        }
        catch (Exception ex) when (IsMalformedReply(ex))
        {
            AppLog.Error("vault reply", ex);
            return VaultResult<T>.Fail("INTERNAL", 0);
        }
    }

    /// <summary>
    /// A command that answers with ok and nothing else. The value is the same
    /// in every case; only whether the command worked is interesting.
    /// </summary>
    public async Task<VaultResult<bool>> VaultCallAsync(Action<VaultApi> call) =>
        await VaultCallAsync(api => { call(api); return true; });

    // ------------------------------------------------------------------
    //  Auto-lock
    //
    //  The idle timeout lives in core. These handlers exist because the OS
    //  session switch and power signals are Windows signals the core does
    //  not own; the UI tells the core *why* it is locking so the reason is
    //  kept.
    // ------------------------------------------------------------------

    /// <summary>Called by the vault page while both it and the vault are unlocked.</summary>
    public void NoteVaultActivity() => _lastVaultActivity = DateTimeOffset.UtcNow;

    /// <summary>
    /// Keep an unlock alive while the user is active, so the idle countdown
    /// restarts under use. Runs every 5 seconds and pings only when
    /// IdleKeepAlive.ShouldPing says so.
    /// </summary>
    private void KeepAliveTick()
    {
        var now = DateTimeOffset.UtcNow;
        if (!IdleKeepAlive.ShouldPing(_lastVaultActivity, _lastKeepAlive, now, VaultAutolockSeconds)) return;
        _lastKeepAlive = now;
        // Fire-and-forget on the thread pool; _lastKeepAlive is set first, so a slow ping does not
        // get a second one on the next tick.
        Task.Run(() =>
        {
            try { Vault.Groups(); }   // any vault method restarts the idle countdown
            catch (CoreException) { /* nothing loaded now means nothing to keep */ }
        });
    }

    /// <summary>Hook the tray's lock item, the keep-alive timer and the OS session signals.</summary>
    private void InitVault()
    {
        _tray.LockVaultRequested += () => LockVaultAsync();

        // Started at construction and ticks for the life of the app until DisposeVault stops it.
        _keepAliveTimer = new DispatcherTimer(TimeSpan.FromSeconds(5), DispatcherPriority.Background,
            (_, _) => KeepAliveTick(), _ui);

        try
        {
            Microsoft.Win32.SystemEvents.SessionSwitch += OnSessionSwitch;
            Microsoft.Win32.SystemEvents.PowerModeChanged += OnPowerModeChanged;
            _systemEventsHooked = true;
        }
        catch (Exception ex) when (ex is InvalidOperationException or System.ComponentModel.Win32Exception)
        {
            // No notification window to receive the broadcasts. The core's
            // own idle timeout still runs.
            AppLog.Error("system events", ex);
        }
    }

    private void DisposeVault()
    {
        _keepAliveTimer?.Stop();
        if (_systemEventsHooked)
        {
            Microsoft.Win32.SystemEvents.SessionSwitch -= OnSessionSwitch;
            Microsoft.Win32.SystemEvents.PowerModeChanged -= OnPowerModeChanged;
            _systemEventsHooked = false;
        }
        _vaultClipTimer?.Stop();
        // An armed clipboard clear is done now rather than left to a timer
        // that no longer fires after exit.
        try { ClearVaultClipboardNow(onLock: true); }
        catch (Exception ex) { AppLog.Error("clear clipboard on exit", ex); }
    }

    public async Task LockVaultAsync()
    {
        await VaultCallAsync(a => a.Lock());
        // The clipboard clear runs whether or not the lock call succeeded, since the result is not
        // checked.
        ClearVaultClipboardForLock();
    }

    private void OnVaultLockedEvent(VaultLockedEvent ev)
    {
        var reason = ev.Reason;
        // Only a plain "user" or empty reason is replaced. A specific reason sent by the core is
        // kept, and the override is consumed by a single event.
        if (_lockReasonOverride is { } ov && reason is "user" or "")
            reason = ov;
        _lockReasonOverride = null;
        ClearVaultClipboardForLock();
        try { VaultLocked?.Invoke(ev with { Reason = reason }); }
        catch (Exception ex) { AppLog.Error("vault locked subscriber", ex); }
    }

    private void OnSessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e)
    {
        var trigger = e.Reason switch
        {
            Microsoft.Win32.SessionSwitchReason.SessionLock => LockTrigger.SessionLock,
            Microsoft.Win32.SessionSwitchReason.SessionLogoff => LockTrigger.SessionLogoff,
            Microsoft.Win32.SessionSwitchReason.RemoteDisconnect => LockTrigger.RemoteDisconnect,
            Microsoft.Win32.SessionSwitchReason.ConsoleDisconnect => LockTrigger.UserSwitch,
            Microsoft.Win32.SessionSwitchReason.SessionUnlock => LockTrigger.SessionUnlock,
            _ => LockTrigger.Other,
        };
        LockFromSystemEvent(trigger);
    }

    private void OnPowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
    {
        var trigger = e.Mode switch
        {
            Microsoft.Win32.PowerModes.Suspend => LockTrigger.Suspend,
            Microsoft.Win32.PowerModes.Resume => LockTrigger.Resume,
            _ => LockTrigger.Other,
        };
        LockFromSystemEvent(trigger);
    }

    /// <summary>
    /// Lock when the session changes or the machine sleeps. The core call is
    /// a synchronous pipe round trip.
    /// </summary>
    private void LockFromSystemEvent(LockTrigger trigger)
    {
        if (_disposed || !LockPolicy.ShouldLock(trigger)) return;
        // Tag the resulting vault.locked event so it carries the real reason
        // instead of a plain user lock.
        _lockReasonOverride = "session";
        // A false answer produced no lock, so the tag is dropped; otherwise it would relabel the
        // next ordinary lock.
        try { if (!Vault.Lock()) _lockReasonOverride = null; }
        catch (CoreException ex)
        {
            _lockReasonOverride = null;
            AppLog.Write("lock on session event failed: " + ex.Code);
        }
        // The clear is queued even when the lock failed or was skipped by the core.
        UiPost(ClearVaultClipboardForLock);
    }

    /// <summary>
    /// Read a field from the core and put it on the clipboard. The value
    /// holds a secret and is never logged.
    /// </summary>
    public async Task<string?> CopyVaultSecretAsync(string entryId, string field, string label)
    {
        var fetched = await VaultCallAsync(a => a.Copy(entryId, field));
        if (!fetched.Ok) return fetched.Error;
        var copy = fetched.Value!;

        // No error is kept from the worker on purpose: the only thing the user
        // can usefully be told is the same thing in every case.
        var tcs = new TaskCompletionSource<bool>();
        _clipQueue.Post(() =>
            tcs.TrySetResult(WriteVaultSecretOnWorker(copy.Value, copy.ClearAfterSeconds, convertNewlines: field == "notes")));
        // The worker returns false when disposing, when the write fails and on a UI-thread
        // timeout, so all three show the same message.
        if (!await tcs.Task) return "无法写入剪贴板（可能被其他程序占用），请稍后重试。";
        ShowStatus(Strings.Copied(label, copy.ClearAfterSeconds));
        return null;
    }

    /// <summary>
    /// Write a secret and arm it for auto-clear. The sequence number is
    /// captured in the same dispatcher hop as the write, so a later monitor
    /// event that checks it sees this write and never stomps it.
    /// </summary>
    private bool WriteVaultSecretOnWorker(string value, int clearAfterSeconds, bool convertNewlines)
    {
        if (_disposed || _ui.HasShutdownStarted) return false;

        // Notes are stored with LF; the clipboard wants CRLF, so the same
        // conversion the rest of the client applies is applied here too.
        var text = convertNewlines ? ClipText.ToClipboard(value) : value;
        bool written = false;
        try
        {
            _ui.Invoke(() =>
            {
                if (!_clip.WriteText(_monitor.Handle, text, true))
                    return;
                // Arm receives the number of this write itself, taken in the same hop, so a later
                // clear check can tell it apart from anything copied afterwards.
                var seq = ClipboardAccess.SequenceNumber();
                _ownWriteSeq = seq;
                lock (_vaultClipGate)
                    _vaultClip.Arm(seq, clearAfterSeconds);
                written = true;
            }, DispatcherPriority.Send, CancellationToken.None, TimeSpan.FromSeconds(3));
        }
        catch (Exception ex) when (ex is OperationCanceledException or TimeoutException)
        {
            return false;
        }

        if (written)
            UiPost(() => ScheduleVaultClipClear(clearAfterSeconds));
        return written;
    }

    private void ScheduleVaultClipClear(int seconds)
    {
        _vaultClipTimer?.Stop();
        _vaultClipTimer = null;
        // Zero or a negative delay means no timer, and the armed guard is then checked only by a
        // lock or by exit.
        if (seconds <= 0 || _disposed) return;
        _vaultClipTimer = new DispatcherTimer(TimeSpan.FromSeconds(seconds), DispatcherPriority.Background, (_, _) =>
        {
            _vaultClipTimer?.Stop();
            _vaultClipTimer = null;
            // The tick does not clear on the UI thread directly. It queues behind clipboard work
            // already on the worker, so it runs after a write queued before it.
            _clipQueue.Post(() => ClearVaultClipboardOnWorker(onLock: false));
        }, _ui);
    }

    /// <summary>
    /// The immediate part of a lock: kill the timer on the UI thread and
    /// queue the conditional clear. The queued clear is what actually guards
    /// against clobbering something else.
    /// </summary>
    private void ClearVaultClipboardForLock()
    {
        // Can be called from any thread; the timer belongs to the UI thread.
        UiPostOrRun(() =>
        {
            _vaultClipTimer?.Stop();
            _vaultClipTimer = null;
        });
        if (!_disposed) _clipQueue.Post(() => ClearVaultClipboardOnWorker(onLock: true));
    }

    /// <summary>Run now when already on the UI thread, post otherwise.</summary>
    private void UiPostOrRun(Action action)
    {
        if (_ui.CheckAccess()) action();
        else UiPost(action);
    }

    private void ClearVaultClipboardOnWorker(bool onLock)
    {
        if (_disposed || _ui.HasShutdownStarted) return;
        try
        {
            _ui.Invoke(() => ClearVaultClipboardNow(onLock),
                       DispatcherPriority.Send, CancellationToken.None, TimeSpan.FromSeconds(3));
        }
        catch (Exception ex) when (ex is OperationCanceledException or TimeoutException) { }
    }

    /// <summary>
    /// Clear only while the OS clipboard still carries the sequence number
    /// this client wrote, as decided by <see cref="ClipboardClearGuard"/>.
    /// </summary>
    private void ClearVaultClipboardNow(bool onLock)
    {
        ClearDecision decision;
        lock (_vaultClipGate)
        {
            // The sequence number is read and judged inside the gate, so it cannot interleave with
            // Arm in WriteVaultSecretOnWorker.
            var seq = ClipboardAccess.SequenceNumber();
            decision = onLock ? _vaultClip.OnLock(seq) : _vaultClip.OnTimer(seq);
            // Disarmed whatever the decision: each arm gets exactly one clear check, from the
            // timer, a lock or exit, whichever comes first.
            _vaultClip.Disarm();
        }
        if (decision != ClearDecision.Clear) return;

        // Several short attempts: another process can hold the clipboard for a
        // moment.
        bool ok = false;
        // At most 5 attempts with a 100 ms sleep after each failure, so this can block the UI
        // thread for about 500 ms when the clipboard stays busy.
        for (int i = 0; i < 5 && !ok; i++)
        {
            ok = _clip.Clear(_monitor.Handle);
            if (!ok) System.Threading.Thread.Sleep(100);
        }
        if (ok)
        {
            // The clear is also our own write, so the change it raises is not sent to peers.
            _ownWriteSeq = ClipboardAccess.SequenceNumber();
            // A lock clears quietly; the vault is already off the screen and
            // a toast on the lock screen reads as advertising what was there.
            if (!onLock) ShowStatus("剪贴板上的机密已清除");
        }
        else
        {
            AppLog.Write("vault clipboard clear failed");
        }
    }

    /// <summary>
    /// Open an http(s) URL in the default browser. UseShellExecute with an
    /// arbitrary string is how file:// and app-protocol handlers would be
    /// reached, so the scheme is checked before anything is launched.
    /// </summary>
    public string? OpenWebUrl(string url)
    {
        var uri = UrlSafety.TryGetWebUri(url);
        if (uri == null) return "只能打开 http 或 https 开头的网址。";
        return Launch(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
    }

    // ------------------------------------------------------------------
    //  Screenshot protection
    // ------------------------------------------------------------------

    public bool PreventCapture => Prefs.PreventCapture;

    /// <summary>
    /// Persist the setting and apply it immediately. It takes effect
    /// whenever the vault page is on screen.
    /// </summary>
    public void SetPreventCapture(bool on)
    {
        Prefs.PreventCapture = on;
        Prefs.Save(App.DataDir);
        ApplyCaptureExclusion();
    }

    /// <summary>Flips only when the vault page's own visibility does.</summary>
    public void SetVaultPageVisible(bool visible)
    {
        // Repeated calls with the same value do nothing.
        if (_vaultPageVisible == visible) return;
        _vaultPageVisible = visible;
        ApplyCaptureExclusion();
    }

    /// <summary>
    /// Exclude the main window from capture while the vault page is visible
    /// and the setting is on; otherwise capture is restored.
    /// </summary>
    private void ApplyCaptureExclusion()
    {
        // Without a main window nothing is changed.
        if (Main is { } win)
            DisplayAffinity.Set(win, _vaultPageVisible && Prefs.PreventCapture);
    }

    /// <summary>
    /// Exclude a dialog from capture when the setting is on, once its window
    /// handle exists.
    /// </summary>
    public void ProtectDialog(Window dialog) =>
        dialog.SourceInitialized += (_, _) => DisplayAffinity.Set(dialog, Prefs.PreventCapture);
}
