/*
 * Backs the Settings page with two update paths over the ShellController's Settings. Switches and
 * buttons call the matching shell method at once and pass any returned message to Tell.
 * RefreshState runs on every shell StateChanged and re-reads only those switches plus the pause
 * and update status. The typed fields are loaded in OnShown and written back together by
 * Save_Click. It validates the folder and the numbers, saves a copy of the current settings made
 * with a `with` expression, then reloads the fields from what the shell now holds. Attach must run
 * before OnShown or any handler, because they all dereference _shell.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>The Settings page: each switch goes straight to ShellController; the typed fields save together.</summary>
public partial class SettingsPage : UserControl
{
    /// <summary>
    /// Converts between the stored byte count and the whole megabytes shown in MaxFileBox.
    /// </summary>
    private const long MiB = 1024 * 1024;
    private ShellController? _shell;

    public SettingsPage()
    {
        InitializeComponent();
    }

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        // From here on every shell state change refreshes the switches, even while the page is
        // hidden.
        shell.StateChanged += RefreshState;
    }

    /// <summary>
    /// The typed fields are filled only here and after a save, so a state change never overwrites
    /// what the user is typing.
    /// </summary>
    public void OnShown()
    {
        var s = _shell!.Settings;
        ApplyModeBox.SelectedValue = s.ApplyMode;
        BlockSensitiveBox.IsChecked = s.BlockSensitive;
        TtlBox.Text = s.ClipTtlSeconds.ToString(CultureInfo.InvariantCulture);
        HistoryBox.Text = s.HistoryLimit.ToString(CultureInfo.InvariantCulture);
        ReceiveFilesBox.IsChecked = s.ReceiveFiles;
        // Integer division rounds down: 1572864 bytes (1.5 MiB) is shown as 1.
        MaxFileBox.Text = (s.MaxFileBytes / MiB).ToString(CultureInfo.InvariantCulture);
        DirBox.Text = s.DownloadDir;
        NotificationsBox.IsChecked = _shell.Prefs.Notifications;
        RefreshState();
    }

    private void RefreshState()
    {
        var s = _shell!.Settings;
        CaptureBox.IsChecked = s.Capture;
        // The page counts as paused only while PausedUntil, in Unix seconds, is later than now. A
        // past or zero value shows no text and disables Resume.
        var paused = s.PausedUntil > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // Clamped like the shell's pause timer: a corrupt value must not throw here.
        PausedText.Text = paused
            ? $"已暂停到 {DateTimeOffset.FromUnixTimeSeconds(Math.Min(s.PausedUntil, 253402300799)).LocalDateTime:HH:mm}"
            : "";
        ResumeButton.IsEnabled = paused;
        AutoStartBox.IsChecked = _shell.AutoStartEnabled;
        var u = _shell.Update;
        UpdateText.Text = UpdateView.Text(u);
        UpdateButton.Content = UpdateView.ButtonText(u);
        // The update button is hidden when the current update state offers no action.
        UpdateButton.Visibility = u.ButtonAction == UpdateInfo.Action.None ? Visibility.Collapsed : Visibility.Visible;
        AutoUpdateBox.IsChecked = u.AutoCheck;
    }

    private void Tell(string? message)
    {
        // A null or empty result means there is nothing to report, so the status line is left
        // alone.
        if (!string.IsNullOrEmpty(message)) _shell!.ShowStatus(message);
    }

    private async void Capture_Click(object sender, RoutedEventArgs e) =>
        await _shell!.SetCaptureAsync(CaptureBox.IsChecked == true);

    private async void Pause_Click(object sender, RoutedEventArgs e) =>
        await _shell!.SetPausedAsync(int.Parse((string)((Button)sender).Tag, CultureInfo.InvariantCulture));

    private void ChooseDir_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new Microsoft.Win32.OpenFolderDialog { Title = "保存到：", InitialDirectory = DirBox.Text };
        // The folder only fills the box; it is stored with the other typed fields when Save is
        // pressed.
        if (dialog.ShowDialog(Window.GetWindow(this)) == true) DirBox.Text = dialog.FolderName;
    }

    private void OpenDir_Click(object sender, RoutedEventArgs e) => Tell(_shell!.OpenFolder(_shell.Settings.DownloadDir));

    private async void Save_Click(object sender, RoutedEventArgs e)
    {
        // Nothing is saved when either the folder check or the number check fails.
        if (!SettingsModel.IsAbsoluteWindowsPath(DirBox.Text))
        {
            Tell("保存位置必须是绝对路径，例如 C:\\Users\\你\\Downloads\\ClipBridge。");
            return;
        }
        // Parsing as uint turns away negatives, decimals and empty text, which gives the "integer
        // not below 0" rule in the message.
        if (!uint.TryParse(TtlBox.Text, out var ttl) || !uint.TryParse(HistoryBox.Text, out var history)
            || !uint.TryParse(MaxFileBox.Text, out var maxMb))
        {
            Tell("请填写不小于 0 的整数。");
            return;
        }
        var s = _shell!.Settings;
        var error = await _shell.SaveSettingsAsync(s with
        {
            ApplyMode = ApplyModeBox.SelectedValue as string ?? s.ApplyMode,
            BlockSensitive = BlockSensitiveBox.IsChecked == true,
            ClipTtlSeconds = (int)ttl,
            HistoryLimit = (int)history,
            ReceiveFiles = ReceiveFilesBox.IsChecked == true,
            // Shown in whole MB: an untouched field keeps the exact byte count.
            MaxFileBytes = maxMb == s.MaxFileBytes / MiB ? s.MaxFileBytes : maxMb * MiB,
            DownloadDir = DirBox.Text,
        });
        // Reloading the fields shows what the shell holds after the save, whether or not it
        // succeeded.
        OnShown();
        // A null error means the save went through.
        Tell(error ?? "设置已保存");
    }

    private async void AutoStart_Click(object sender, RoutedEventArgs e) =>
        Tell(await _shell!.SetAutoStartAsync(AutoStartBox.IsChecked == true));

    private void Notifications_Click(object sender, RoutedEventArgs e) =>
        _shell!.SetNotifications(NotificationsBox.IsChecked == true);

    private async void Update_Click(object sender, RoutedEventArgs e) =>
        Tell(await _shell!.UpdateActionAsync(_shell.Update.ButtonAction));

    private async void AutoUpdate_Click(object sender, RoutedEventArgs e) =>
        Tell(await _shell!.SetAutoUpdateAsync(AutoUpdateBox.IsChecked == true));
}
