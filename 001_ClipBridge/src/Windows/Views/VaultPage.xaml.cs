/*
 * Code-behind for a page that shows exactly one of three panels, a loading message, the
 * lock/create panel or the main vault panel, chosen from the vault status fetched through the
 * shell. Attach must run first: it stores the shell, which the other methods dereference with !,
 * and subscribes to shell and panel events. _screen records which panel is showing, and
 * _mainLoaded records whether the main panel has had its first load, so later refreshes reload it
 * instead of initialising it again.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>密码库配置页。锁定 / 首次创建 / 主页三选一。</summary>
public partial class VaultPage : UserControl
{
    private ShellController? _shell;
    private VaultScreen _screen = VaultScreen.Loading;
    private bool _mainLoaded;

    public VaultPage()
    {
        InitializeComponent();
    }

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        LockPanel.Attach(shell);
        MainPanel.Attach(shell);
        shell.VaultLocked += OnVaultLocked;
        // Only a loaded, unlocked main panel is refreshed; otherwise the next unlock or refresh
        // loads it anyway.
        shell.VaultChanged += () =>
        {
            if (_screen == VaultScreen.Unlocked && _mainLoaded)
            {
                MainPanel.ReloadAsync();
            }
        };
        LockPanel.Succeeded += async created => await OnSucceededAsync(created);
        MainPanel.LockedDetected += () => ShowLocked();
    }

    public async void OnShown()
    {
        _shell!.SetVaultPageVisible(true);
        await RefreshAsync();
    }

    public void OnHidden()
    {
        _shell!.SetVaultPageVisible(false);
    }

    private async Task RefreshAsync()
    {
        var shell = _shell!;
        // Without a running core there is no status to ask for, so the loading text explains why.
        if (!shell.CoreRunning)
        {
            LoadingText.Text = "核心还没有启动。";
            SetScreen(VaultScreen.Loading);
            return;
        }
        var result = await shell.VaultCallAsync(a => a.Status());
        if (!result.Ok)
        {
            LoadingText.Text = result.Error ?? "密码库操作失败。";
            SetScreen(VaultScreen.Loading);
            return;
        }
        var status = result.Value;
        switch (VaultScreens.From(status))
        {
            case VaultScreen.Create:
                // Resetting happens only on entering this screen, so a refresh while already on
                // Create leaves the form as it is.
                if (_screen != VaultScreen.Create)
                {
                    MainPanel.Reset();
                    _mainLoaded = false;
                    LockPanel.ShowCreate();
                }
                SetScreen(VaultScreen.Create);
                break;
            case VaultScreen.Locked:
                if (_screen != VaultScreen.Locked)
                {
                    MainPanel.Reset();
                    _mainLoaded = false;
                    // The status's retry delay is passed on only when the locked panel is first
                    // shown.
                    LockPanel.ShowLocked(retryAfterSeconds: status.RetryAfterS);
                }
                SetScreen(VaultScreen.Locked);
                break;
            default:
                SetScreen(VaultScreen.Unlocked);
                // First entry into Unlocked does the full OnUnlockedAsync setup; after that a
                // refresh only reloads.
                if (_mainLoaded)
                {
                    await MainPanel.ReloadAsync();
                }
                else
                {
                    _mainLoaded = true;
                    await MainPanel.OnUnlockedAsync(status);
                }
                break;
        }
    }

    private void SetScreen(VaultScreen screen)
    {
        _screen = screen;
        // Each branch tests the same value, so exactly one panel is visible.
        LoadingText.Visibility = screen == VaultScreen.Loading ? Visibility.Visible : Visibility.Collapsed;
        LockPanel.Visibility = screen is VaultScreen.Locked or VaultScreen.Create ? Visibility.Visible : Visibility.Collapsed;
        MainPanel.Visibility = screen == VaultScreen.Unlocked ? Visibility.Visible : Visibility.Collapsed;
    }

    private async Task OnSucceededAsync(bool created)
    {
        var shell = _shell!;
        // Status is fetched again after unlock or create; if that fails, the screen stays as it
        // was and only a status message appears.
        var result = await shell.VaultCallAsync(a => a.Status());
        if (!result.Ok)
        {
            shell.ShowStatus(result.Error ?? "密码库操作失败。");
            return;
        }
        SetScreen(VaultScreen.Unlocked);
        _mainLoaded = true;
        await MainPanel.OnUnlockedAsync(result.Value);
        // The created prompt appears only after the main panel has loaded.
        if (created)
        {
            CreatedPrompt.Show(Window.GetWindow(this)!, shell);
        }
    }

    private void ShowLocked(string note = "", int retryAfterSeconds = 0)
    {
        // Clearing _mainLoaded makes the next unlock run OnUnlockedAsync again rather than a
        // reload.
        VaultUi.CloseAll();
        MainPanel.Reset();
        _mainLoaded = false;
        LockPanel.ShowLocked(note, retryAfterSeconds);
        SetScreen(VaultScreen.Locked);
    }

    private void OnVaultLocked(VaultLockedEvent ev)
    {
        ShowLocked(VaultScreens.LockedNote(ev.Reason));
        _shell!.ShowStatus("密码库已锁定");
    }
}
