/*
 * Builds the tray icon and its context menu once, in the constructor. Each menu click raises an
 * event that carries nothing, a bool, or a number of minutes. The controller answers through the
 * Set methods, which change only check marks, visibility, enabled state, icon, tooltip and the
 * resume label. The click action of the balloon on screen is kept in a single field that is
 * cleared on click or close. Dispose hides the icon before releasing it.
 */
using System.Drawing;
using ClipBridge.Windows.Logic;
using Forms = System.Windows.Forms;

namespace ClipBridge.Windows.Services;

/// <summary>
/// The notification-area icon and its menu. It only raises events; ShellController decides what
/// each item does and pushes state back through the Set methods.
/// </summary>
internal sealed class TrayService : IDisposable
{
    /// <summary>
    /// Under 60, a choice is labelled in minutes; otherwise in whole hours. So 30 shows as minutes,
    /// 60 as 1 hour and 480 as 8 hours (480 / 60).
    /// </summary>
    private static readonly int[] PauseMinutes = [30, 60, 480];

    private readonly Forms.NotifyIcon _icon = new();
    private readonly Forms.ToolStripMenuItem _sync;
    private readonly Forms.ToolStripMenuItem _resume;
    private readonly Forms.ToolStripMenuItem _undo;
    private readonly Forms.ToolStripMenuItem _autoStart;
    /// <summary>
    /// The action of the balloon now showing. It is null when no balloon is up or after one is
    /// clicked or closed.
    /// </summary>
    private Action? _balloonClick;

    public event Action? OpenRequested;
    public event Action? PairRequested;
    public event Action? SendNowRequested;
    public event Action? UndoRequested;
    public event Action? CheckUpdateRequested;
    public event Action? ExitRequested;
    public event Action? LockVaultRequested;
    public event Action<bool>? SyncToggled;
    public event Action<bool>? AutoStartToggled;
    /// <summary>0 resumes.</summary>
    public event Action<int>? PauseRequested;

    public TrayService()
    {
        var menu = new Forms.ContextMenuStrip();
        menu.Items.Add("打开 ClipBridge", null, (_, _) => OpenRequested?.Invoke());
        menu.Items.Add("配对新设备", null, (_, _) => PairRequested?.Invoke());
        menu.Items.Add(new Forms.ToolStripSeparator());
        // CheckOnClick flips the check before Click fires, so the event carries the new state.
        _sync = new Forms.ToolStripMenuItem("自动同步剪贴板") { CheckOnClick = true };
        _sync.Click += (_, _) => SyncToggled?.Invoke(_sync.Checked);
        menu.Items.Add(_sync);
        menu.Items.Add("立即发送剪贴板", null, (_, _) => SendNowRequested?.Invoke());
        var pause = new Forms.ToolStripMenuItem("暂停同步");
        // foreach gives each pass a fresh variable, so each item's lambda raises its own minute
        // count.
        foreach (var minutes in PauseMinutes)
            pause.DropDownItems.Add(minutes < 60 ? Strings.DurationMinutes(minutes) : Strings.DurationHours(minutes / 60),
                null, (_, _) => PauseRequested?.Invoke(minutes));
        menu.Items.Add(pause);
        // Hidden until SetPaused gets a time. It raises PauseRequested with 0, which means resume.
        _resume = new Forms.ToolStripMenuItem("恢复同步", null, (_, _) => PauseRequested?.Invoke(0)) { Visible = false };
        menu.Items.Add(_resume);
        // Starts disabled; only SetUndoAvailable turns it on.
        _undo = new Forms.ToolStripMenuItem("撤销上次自动写入", null, (_, _) => UndoRequested?.Invoke()) { Enabled = false };
        menu.Items.Add(_undo);
        menu.Items.Add("锁定密码库", null, (_, _) => LockVaultRequested?.Invoke());
        menu.Items.Add(new Forms.ToolStripSeparator());
        _autoStart = new Forms.ToolStripMenuItem("开机时启动") { CheckOnClick = true };
        _autoStart.Click += (_, _) => AutoStartToggled?.Invoke(_autoStart.Checked);
        menu.Items.Add(_autoStart);
        menu.Items.Add("检查更新", null, (_, _) => CheckUpdateRequested?.Invoke());
        menu.Items.Add(new Forms.ToolStripSeparator());
        menu.Items.Add("退出", null, (_, _) => ExitRequested?.Invoke());

        _icon.ContextMenuStrip = menu;
        // Only the left button opens the window; the right button is left to the context menu.
        _icon.MouseClick += (_, e) => { if (e.Button == Forms.MouseButtons.Left) OpenRequested?.Invoke(); };
        // A balloon's action belongs to that balloon only; a later one replaces it.
        _icon.BalloonTipClicked += (_, _) => { var click = _balloonClick; _balloonClick = null; click?.Invoke(); };
        // Closing without a click drops the action, so it can never run later.
        _icon.BalloonTipClosed += (_, _) => _balloonClick = null;
        // The default look; SetState replaces it.
        _icon.Icon = SystemIcons.Application;
        _icon.Text = "ClipBridge";
        _icon.Visible = true;
    }

    public void SetSyncChecked(bool on) => _sync.Checked = on;

    public void SetAutoStartChecked(bool on) => _autoStart.Checked = on;

    public void SetUndoAvailable(bool available) => _undo.Enabled = available;

    /// <summary>
    /// Null means not paused and hides Resume. A time of 14:30 reads "已暂停到 14:30", formatted from
    /// the DateTime as given with no zone conversion.
    /// </summary>
    public void SetPaused(DateTime? until)
    {
        _resume.Visible = until != null;
        _resume.Text = until is { } u ? $"恢复同步（已暂停到 {u:HH:mm}）" : "恢复同步";
    }

    public void SetState(TrayState state, string tooltip)
    {
        _icon.Icon = state switch
        {
            TrayState.Warning => SystemIcons.Warning,
            TrayState.NoConnection => SystemIcons.Information,
            _ => SystemIcons.Application,
        };
        _icon.Text = tooltip;
    }

    public void ShowBalloon(string title, string text, Action? onClick)
    {
        // Set before the balloon is shown, so a click runs this balloon's action. A null action
        // makes the click do nothing.
        _balloonClick = onClick;
        // Windows may ignore the 5000 ms timeout and use its own display time.
        _icon.ShowBalloonTip(5000, title, text, Forms.ToolTipIcon.None);
    }

    public void Dispose()
    {
        // Hidden first, or the icon lingers in the notification area until the mouse passes it.
        _icon.Visible = false;
        // The menu created in the constructor is released along with the icon.
        _icon.ContextMenuStrip?.Dispose();
        _icon.Dispose();
    }
}
