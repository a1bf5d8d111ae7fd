/*
 * Shows one vault entry in a WPF pane and rebuilds it on every change, fetching the entry, its
 * history and its TOTP code through the shell controller's vault calls. ShowAsync loads an entry
 * and calls Render, which discards all child controls and recreates them from the current fields,
 * so each state change (reveal, expiry, reload) ends in a Render call. A one-second dispatcher
 * timer re-hides revealed fields and repaints or polls the TOTP code; it stops when the pane is
 * hidden or cleared. A generation counter, bumped on each load and on Clear, lets async
 * continuations see that the pane has moved on and drop their results. Attach must run before any
 * load or button action, because _shell starts out null.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;
using Microsoft.Win32;
using Input = System.Windows.Input;
using Media = System.Windows.Media;

namespace ClipBridge.Windows.Views;

/// <summary>
/// The detail pane: per-kind fields, a live TOTP countdown, attachments and version history.
/// </summary>
internal sealed class EntryDetailPane : UserControl
{
    /// <summary>
    /// Set by Attach; every vault call, copy, URL open and status message goes through it.
    /// </summary>
    private ShellController _shell = null!;
    /// <summary>
    /// The one container that Render empties and refills.
    /// </summary>
    private readonly StackPanel _root = new() { Margin = new Thickness(14, 10, 14, 16) };
    /// <summary>
    /// Ticks on the UI thread once a second; started after an entry loads, and stopped on hide and
    /// on Clear.
    /// </summary>
    private readonly System.Windows.Threading.DispatcherTimer _timer =
        new() { Interval = TimeSpan.FromSeconds(1) };

    /// <summary>
    /// Plaintext of revealed fields keyed by row key; an entry is removed when _reveal reports it
    /// expired or hidden, and ClearSecrets empties the whole map.
    /// </summary>
    private readonly Dictionary<string, string> _revealed = new();
    /// <summary>
    /// Tracks which keys count as revealed and until when, while _revealed holds the values;
    /// BuildRow shows plaintext only when both agree.
    /// </summary>
    private readonly RevealState _reveal = new();
    private readonly TotpCountdown _totp = new();
    private EntryDetail? _detail;
    private IReadOnlyList<DetailRow> _rows = Array.Empty<DetailRow>();
    private IReadOnlyList<VersionInfo> _history = Array.Empty<VersionInfo>();
    /// <summary>
    /// Compared with AutolockSeconds to decide whether the TOTP code may still be polled.
    /// </summary>
    private DateTimeOffset _lastActivity = DateTimeOffset.UtcNow;
    private int _autolockSeconds = 300;
    /// <summary>
    /// Incremented by ShowAsync and Clear; async work captures it before awaiting and ignores its
    /// result if it changed, e.g. a load for entry A started at 4 is ignored once selecting B makes
    /// it 5.
    /// </summary>
    private int _generation;
    /// <summary>
    /// Prevents overlapping TOTP fetches and keeps the paused note hidden while a fetch is in
    /// flight.
    /// </summary>
    private bool _totpBusy;

    /// <summary>
    /// These point into the current render's TOTP block; Render resets them to null and only
    /// BuildTotp sets them, so null means no TOTP section is on screen.
    /// </summary>
    private TextBlock? _totpText;
    private TotpRing? _ring;
    private TextBlock? _totpPaused;

    /// <summary>The vault changed (edited/deleted/restored) — reload the list.</summary>
    public event Action? DataChanged;

    public EntryDetailPane()
    {
        Content = new ScrollViewer
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            Content = _root
        };
        _timer.Tick += (_, _) => OnTick();
        // Becoming visible restarts the timer only when an entry is loaded; becoming hidden stops
        // it, drops revealed values and the TOTP code, and re-renders so no plaintext stays in the
        // visual tree.
        IsVisibleChanged += (_, e) =>
        {
            if ((bool)e.NewValue) { if (_detail is not null) _timer.Start(); return; }
            _timer.Stop();
            ClearSecrets();
            Render();
        };
        // With no entry loaded this draws the default prompt.
        Render();
    }

    internal void Attach(ShellController shell) => _shell = shell;

    public string? CurrentId => _detail?.Id;
    /// <summary>
    /// Negative values clamp to zero, e.g. -30 becomes 0.
    /// </summary>
    public int AutolockSeconds { get => _autolockSeconds; set => _autolockSeconds = Math.Max(0, value); }

    /// <summary>An interaction made while this entry is open keeps the idle clock alive.</summary>
    public void MarkActivity() => _lastActivity = DateTimeOffset.UtcNow;

    /// <summary>Vault locked: forget everything on screen.</summary>
    public void Clear()
    {
        // Bumped first so pending loads and fetches see a mismatch and drop their results.
        _generation++;
        ClearSecrets();
        _detail = null;
        _rows = Array.Empty<DetailRow>();
        _history = Array.Empty<VersionInfo>();
        _timer.Stop();
        Render();
    }

    private void ClearSecrets()
    {
        _revealed.Clear();
        _reveal.Clear();
        _totp.Clear();
    }

    public async Task ShowAsync(string? id)
    {
        // Captured before anything else; when id is null, Clear increments the counter again.
        var gen = ++_generation;
        if (id is null) { Clear(); return; }
        // Switching to another entry drops the old entry's revealed values and shows a loading
        // message; reloading the same id keeps the current view and secrets on screen while
        // fetching.
        if (_detail?.Id != id) { ClearSecrets(); _detail = null; Render("正在读取密码库…"); }
        _reveal.SelectEntry(id);

        var got = await _shell.VaultCallAsync(a => a.Get(id));
        // A newer ShowAsync or Clear ran during the await, so this call leaves the pane alone.
        if (gen != _generation) return;
        // On failure the error text is rendered in place of details, and Render uses the error
        // brush because a message is passed.
        if (!got.Ok) { _detail = null; _rows = Array.Empty<DetailRow>(); Render(got.Error); return; }

        _detail = got.Value!;
        _rows = DetailRows.Build(_detail);
        // Reset so an entry without history never shows the previous entry's list; a failed
        // history fetch leaves it empty instead of failing the load.
        _history = Array.Empty<VersionInfo>();
        if (_detail.History > 0)
        {
            var hist = await _shell.VaultCallAsync(a => a.History(id));
            if (gen != _generation) return;
            if (hist.Ok) _history = hist.Value!;
        }

        // Rendering before starting the timer and fetching the code ensures the TOTP text block
        // exists for FetchTotpAsync to fill.
        Render();
        _timer.Start();
        if (_detail.Summary.HasTotp) await FetchTotpAsync();
    }

    private void OnTick()
    {
        var now = DateTimeOffset.UtcNow;

        // Masked fields re-hide on their own.
        var expired = _reveal.Expired(now);
        // Rebuilds controls only when some field actually expired, so a quiet tick does not
        // redraw.
        if (expired.Count > 0)
        {
            foreach (var k in expired) _revealed.Remove(k);
            Render();
        }

        // TOTP: repaint every second, and only poll the core once per window — and only while
        // the user is still around. A drifting code is harmless; an unattended vault is not.
        if (_detail?.Summary is { HasTotp: true } && _totpText is not null)
        {
            if (_totp.NeedsRefresh(now))
            {
                // When the activity policy says the user has been idle too long, the code is
                // dropped instead of refreshed, so the display falls back to dots and the paused
                // note; the fetch is not awaited, and _totpBusy stops later ticks from starting
                // another.
                if (TotpActivityPolicy.ShouldPoll(_lastActivity, now, _autolockSeconds)) _ = FetchTotpAsync();
                else _totp.Clear();
            }
            // Runs every tick, whether or not a fetch started, to advance the ring and countdown.
            RefreshTotpUi();
        }
    }

    private async Task FetchTotpAsync()
    {
        // Also returns while a fetch is already in flight.
        if (_totpBusy || _detail is null) return;
        var id = _detail.Id;
        // Id and generation are captured so a result for an entry no longer shown is dropped.
        var gen = _generation;
        _totpBusy = true;
        try
        {
            var code = await _shell.VaultCallAsync(a => a.Totp(id));
            if (gen != _generation || !code.Ok) return;
            _totp.Update(code.Value!, DateTimeOffset.UtcNow);
            RefreshTotpUi();
        }
        finally { _totpBusy = false; }
    }

    private void RefreshTotpUi()
    {
        // Nothing to update when the current render has no TOTP block.
        if (_totpText is null || _ring is null || _totpPaused is null) return;
        var now = DateTimeOffset.UtcNow;
        // A code counts as live only when one is held and its window still has seconds left;
        // otherwise dots replace it and the ring is hidden.
        var live = _totp.HasCode && _totp.SecondsLeft(now) > 0;
        _totpText.Text = live ? TotpCountdown.Group(_totp.Code) : "······";
        _ring.Visibility = live ? Visibility.Visible : Visibility.Collapsed;
        // The paused note appears only when no code is live and no fetch is pending, so it does
        // not flash during a normal refresh.
        _totpPaused.Visibility = !live && !_totpBusy ? Visibility.Visible : Visibility.Collapsed;
        if (live) _ring.Set(_totp.Fraction(now), _totp.SecondsLeft(now));
    }

    // ---- rendering ---------------------------------------------------------------------------

    private static TextBlock Muted(string text, double size = 12) => new()
    {
        Text = text,
        Foreground = VaultUi.MutedBrush,
        FontSize = size,
        TextWrapping = TextWrapping.Wrap
    };

    /// <summary>
    /// With no entry, shows the given message in the error brush, or the default prompt in the
    /// muted brush when message is null.
    /// </summary>
    private void Render(string? message = null)
    {
        _root.Children.Clear();
        // Drops references to the old controls; BuildTotp sets them again if the entry has TOTP.
        _totpText = null; _ring = null; _totpPaused = null;

        if (_detail is null)
        {
            _root.Children.Add(new TextBlock
            {
                Text = message ?? "在左边选择一个条目查看详情",
                Foreground = message is null ? VaultUi.MutedBrush : VaultUi.ErrorBrush,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, 40, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Center
            });
            return;
        }

        var detail = _detail;
        var header = new DockPanel { Margin = new Thickness(0, 0, 0, 12) };
        header.Children.Add(new TextBlock
        {
            Text = KindTemplate.GlyphFor(detail.Summary.Kind),
            FontSize = 26,
            Margin = new Thickness(0, 0, 10, 0),
            VerticalAlignment = VerticalAlignment.Center
        });
        // An empty title is replaced by a placeholder text.
        header.Children.Add(new TextBlock
        {
            Text = detail.Summary.Title.Length > 0 ? detail.Summary.Title : "（无标题）",
            FontSize = 20,
            FontWeight = FontWeights.SemiBold,
            TextWrapping = TextWrapping.Wrap,
            VerticalAlignment = VerticalAlignment.Center
        });
        _root.Children.Add(header);

        // Section order: header, field rows, TOTP, strength, tags, dates, attachments, history.
        foreach (var row in _rows) _root.Children.Add(BuildRow(row));

        if (detail.Summary.HasTotp) _root.Children.Add(BuildTotp());
        if (detail.HasPassword)
        {
            var bar = new StrengthBar { HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(0, 2, 0, 0) };
            bar.Set(detail.Strength.Label, detail.Strength.Bits);
            _root.Children.Add(Block("密码强度", bar));
        }
        if (detail.Summary.Tags.Count > 0)
        {
            _root.Children.Add(Block("标签", new TextBlock
            {
                Text = string.Join("  ", detail.Summary.Tags.Select(t => "#" + t)),
                TextWrapping = TextWrapping.Wrap
            }));
        }

        var dates = new StackPanel { Margin = new Thickness(0, 4, 0, 12) };
        // An ExpiresAt of zero or less means no expiry line; expired or soon-to-expire dates get a
        // suffix and a different brush.
        if (detail.Summary.ExpiresAt > 0)
        {
            var expiryState = QuickFilters.Expiry(detail.Summary.ExpiresAt, DateTimeOffset.UtcNow);
            dates.Children.Add(new TextBlock
            {
                Text = "到期时间：" + StampText.DateOnly(detail.Summary.ExpiresAt)
                     + (expiryState == ExpiryState.Expired ? "（已过期）"
                        : expiryState == ExpiryState.Soon ? "（即将到期）" : ""),
                Foreground = expiryState is ExpiryState.Expired or ExpiryState.Soon ? VaultUi.Brush(0xFFB36B00) : VaultUi.MutedBrush,
                FontSize = 12
            });
        }
        dates.Children.Add(Muted("修改时间：" + StampText.Local(detail.Summary.ModifiedAt)));
        dates.Children.Add(Muted("创建时间：" + StampText.Local(detail.CreatedAt)));
        _root.Children.Add(dates);

        // Entries in the trash get no attachment section at all.
        if (!detail.Summary.InTrash) _root.Children.Add(BuildAttachments());
        if (_history.Count > 0) _root.Children.Add(BuildHistory());
        // Fills the new TOTP controls from current state instead of waiting for the next tick.
        RefreshTotpUi();
    }

    /// <summary>
    /// Every section uses this shape: a muted label above the content, with a bottom margin.
    /// </summary>
    private static UIElement Block(string label, UIElement content)
    {
        var panel = new StackPanel { Margin = new Thickness(0, 0, 0, 10) };
        panel.Children.Add(Muted(label));
        panel.Children.Add(content);
        return panel;
    }

    private UIElement BuildRow(DetailRow row)
    {
        var now = DateTimeOffset.UtcNow;
        // A concealed row shows plaintext only when the reveal state still marks its key revealed
        // at this instant and a value is cached; otherwise shown is null and Display produces the
        // masked form. Non-concealed rows always pass null.
        var shown = row.Concealed && _reveal.IsRevealed(row.Key, now) && _revealed.TryGetValue(row.Key, out var v) ? v : null;
        var display = DetailRows.Display(row, shown);

        var g = new DockPanel();
        var buttons = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Top };
        DockPanel.SetDock(buttons, Dock.Right);

        if (row.Concealed)
        {
            // Caption follows the current state: show when masked, hide when revealed.
            var eye = new Button { Content = shown is null ? "显示" : "隐藏", MinWidth = 52 };
            eye.Click += async (_, _) => await ToggleRevealAsync(row);
            buttons.Children.Add(eye);
        }
        if (row.Kind == DetailKind.Link)
        {
            var open = new Button { Content = "打开" };
            // Any non-null message returned by OpenWebUrl is reported as an error.
            open.Click += (_, _) => { var msg = _shell.OpenWebUrl(row.KnownValue); if (msg is not null) Fail(msg); };
            buttons.Children.Add(open);
        }
        if (row.CanCopy)
        {
            var copy = new Button { Content = "复制" };
            // Copy passes the row's reveal field to the shell, so the copied value does not depend
            // on what the row displays.
            copy.Click += async (_, _) => await CopyAsync(row.RevealField, row.Label);
            buttons.Children.Add(copy);
        }
        g.Children.Add(buttons);

        g.Children.Add(new TextBlock
        {
            Text = display,
            TextWrapping = TextWrapping.Wrap,
            VerticalAlignment = VerticalAlignment.Center,
            FontFamily = row.Kind == DetailKind.Secret || (row.Concealed && shown is not null)
                ? new Media.FontFamily("Consolas") : SystemFonts.MessageFontFamily,
            Foreground = row.Kind == DetailKind.Link ? VaultUi.Brush(0xFF1A5FB4) : Media.Brushes.Black
        });

        return Block(row.Label, g);
    }

    private UIElement BuildTotp()
    {
        var g = new DockPanel();
        var copyBtn = new Button { Content = "复制", VerticalAlignment = VerticalAlignment.Center };
        // The fixed field name "totp" tells the shell to copy the current one-time code.
        copyBtn.Click += async (_, _) => await CopyAsync("totp", "一次性验证码");
        DockPanel.SetDock(copyBtn, Dock.Right);
        g.Children.Add(copyBtn);

        _ring = new TotpRing { Margin = new Thickness(0, 0, 12, 0), VerticalAlignment = VerticalAlignment.Center };
        DockPanel.SetDock(_ring, Dock.Left);
        g.Children.Add(_ring);

        _totpText = new TextBlock
        {
            FontFamily = new Media.FontFamily("Consolas"),
            FontSize = 26,
            FontWeight = FontWeights.SemiBold,
            VerticalAlignment = VerticalAlignment.Center
        };
        g.Children.Add(_totpText);

        // Stays collapsed until RefreshTotpUi finds no live code and no fetch running.
        _totpPaused = Muted("已暂停刷新（一段时间没有操作）。动一下鼠标继续。");
        _totpPaused.Visibility = Visibility.Collapsed;

        var wrap = new StackPanel();
        wrap.Children.Add(g);
        wrap.Children.Add(_totpPaused);
        return Block("一次性验证码", wrap);
    }

    private UIElement BuildAttachments()
    {
        var panel = new StackPanel();
        var detail = _detail!;
        // A placeholder replaces an empty list; the add button is appended in both cases.
        if (detail.Attachments.Count == 0) panel.Children.Add(Muted("没有附件"));
        foreach (var att in detail.Attachments)
        {
            var row = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
            var btns = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            DockPanel.SetDock(btns, Dock.Right);
            var save = new Button { Content = "另存为…" };
            save.Click += async (_, _) => await SaveAttachmentAsync(att);
            var rm = new Button { Content = "移除" };
            rm.Click += async (_, _) => await RemoveAttachmentAsync(att);
            btns.Children.Add(save);
            btns.Children.Add(rm);
            row.Children.Add(btns);
            row.Children.Add(new TextBlock
            {
                Text = "📎 " + att.Name + "  (" + Formatting.Bytes(att.Size) + ")",
                VerticalAlignment = VerticalAlignment.Center,
                TextTrimming = TextTrimming.CharacterEllipsis
            });
            panel.Children.Add(row);
        }

        var add = new Button { Content = "添加附件…", HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(0, 6, 0, 0) };
        add.Click += async (_, _) => await AddAttachmentAsync();
        panel.Children.Add(add);
        return Block("附件", panel);
    }

    private UIElement BuildHistory()
    {
        var rows = new StackPanel { Margin = new Thickness(0, 4, 0, 0) };
        // Newest version (highest Index) is listed first.
        foreach (var v in _history.OrderByDescending(x => x.Index))
        {
            var row = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
            var restore = new Button { Content = "恢复到此版本" };
            restore.Click += async (_, _) => await RestoreVersionAsync(v);
            DockPanel.SetDock(restore, Dock.Right);
            row.Children.Add(restore);
            row.Children.Add(new TextBlock
            {
                Text = StampText.Local(v.ModifiedAt) + "  ·  " + (v.Title.Length > 0 ? v.Title : "（无标题）")
                    + (v.Username.Length > 0 ? "  ·  " + v.Username : ""),
                VerticalAlignment = VerticalAlignment.Center,
                TextTrimming = TextTrimming.CharacterEllipsis
            });
            rows.Children.Add(row);
        }
        // The versions sit in an expander whose header carries the count.
        return new Expander
        {
            Header = "历史版本 (" + _history.Count + ")",
            Content = rows,
            Margin = new Thickness(0, 0, 0, 8)
        };
    }

    // ---- actions -----------------------------------------------------------------------------

    private void Fail(string message) => VaultUi.Error(Window.GetWindow(this), message);

    private async Task ToggleRevealAsync(DetailRow row)
    {
        if (_detail is null) return;
        var now = DateTimeOffset.UtcNow;
        // A second click on a revealed row hides it at once and drops its value.
        if (_reveal.IsRevealed(row.Key, now)) { _reveal.Hide(row.Key); _revealed.Remove(row.Key); Render(); return; }

        string value;
        // Some rows need the core to supply plaintext; the others already carry their value in
        // KnownValue.
        if (DetailRows.NeedsFetch(row))
        {
            var id = _detail.Id; var gen = _generation;
            var r = await _shell.VaultCallAsync(a => a.Reveal(id, row.RevealField));
            // Dropped if the pane moved to another entry or was cleared during the call.
            if (gen != _generation) return;
            if (!r.Ok) { Fail(r.Error!); return; }
            value = r.Value!;
        }
        else value = row.KnownValue;

        // The value is stored before the key is marked revealed; the timer later removes both once
        // _reveal reports expiry.
        _revealed[row.Key] = value;
        _reveal.Reveal(row.Key, DateTimeOffset.UtcNow);
        Render();
    }

    private async Task CopyAsync(string field, string label)
    {
        if (_detail is null) return;
        var err = await _shell.CopyVaultSecretAsync(_detail.Id, field, label);
        if (err is not null) Fail(err);
    }

    private async Task AddAttachmentAsync()
    {
        if (_detail is null) return;
        // A cancelled dialog returns null and nothing happens.
        var path = VaultUi.PickOpenFile(Window.GetWindow(this), "添加附件…", "所有文件 (*.*)|*.*");
        if (path is null) return;

        long size;
        // Size is read locally before the upload; a file that cannot be read is reported as an
        // error.
        try { size = new FileInfo(path).Length; }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        { Fail("无法读取这个文件。"); return; }
        // The limit is 5 × 1024 × 1024 bytes, checked before the vault call.
        if (size > 5242880L) { Fail("附件太大（单个文件上限 5 MiB）。"); return; }

        var id = _detail.Id; var gen = _generation;
        var name = Path.GetFileName(path);
        var r = await _shell.VaultCallAsync(a => a.AttachAdd(id, name, path));
        if (!r.Ok) { Fail(r.Error!); return; }
        // Reloading through ShowAsync with the same id refreshes the attachment list while keeping
        // revealed fields, then tells listeners the vault changed. An entry selected meanwhile
        // keeps the pane.
        if (gen == _generation) await ShowAsync(id);
        // Raised even when another entry is now selected, since the vault itself did change.
        DataChanged?.Invoke();
    }

    private async Task SaveAttachmentAsync(AttachmentInfo att)
    {
        if (_detail is null) return;
        var chosen = VaultUi.PickSaveFile(Window.GetWindow(this), "另存为…", "所有文件 (*.*)|*.*", att.Name);
        if (chosen is null) return;

        var id = _detail.Id;
        // No reload follows, since saving a copy does not alter the entry; the status line shows
        // the chosen path.
        var r = await _shell.VaultCallAsync(a => a.AttachSave(id, att.Name, chosen));
        if (!r.Ok) { Fail(r.Error!); return; }
        _shell.ShowStatus("附件已保存：" + chosen);
    }

    private async Task RemoveAttachmentAsync(AttachmentInfo att)
    {
        if (_detail is null) return;
        // Nothing is removed unless the user confirms.
        if (!VaultUi.Confirm(Window.GetWindow(this), "从这个条目移除附件？\n" + att.Name)) return;
        var id = _detail.Id; var gen = _generation;
        var r = await _shell.VaultCallAsync(a => a.AttachRemove(id, att.Name));
        if (!r.Ok) { Fail(r.Error!); return; }
        // Reloads only if the same entry is still current, as in AddAttachmentAsync.
        if (gen == _generation) await ShowAsync(id);
        DataChanged?.Invoke();
    }

    private async Task RestoreVersionAsync(VersionInfo v)
    {
        if (_detail is null) return;
        if (!VaultUi.Confirm(Window.GetWindow(this), "把这个旧版本恢复为当前内容？当前内容会保存进历史。")) return;
        var id = _detail.Id; var gen = _generation;
        var r = await _shell.VaultCallAsync(a => a.HistoryRestore(id, v.Index));
        if (!r.Ok) { Fail(r.Error!); return; }
        // Unlike attachment changes, restoring drops revealed values before reloading, since the
        // restored version's fields can differ from those shown.
        if (gen == _generation) { ClearSecrets(); await ShowAsync(id); }
        DataChanged?.Invoke();
        _shell.ShowStatus("已恢复到旧版本");
    }
}
