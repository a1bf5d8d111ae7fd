/*
 * Shows a modal vault settings dialog for the auto-lock delay, the clipboard clear delay and
 * screen-capture prevention. On load it fetches vault status through the shell and fills both
 * seconds fields and the key derivation line. On save it validates both fields, writes them as two
 * separate settings calls, and applies the capture option through the shell. Load errors,
 * validation errors and the save outcome all go to a single result line at the bottom.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

internal static class VaultSettingsWindow
{
    public static void Show(Window owner, ShellController shell)
    {
        var autolock = new TextBox { Width = 100, HorizontalAlignment = HorizontalAlignment.Left };
        var clip = new TextBox { Width = 100, HorizontalAlignment = HorizontalAlignment.Left };
        // The checkbox starts from the shell's current value, not from the vault status fetch.
        var capture = new CheckBox
        {
            Content = "防止截屏和录屏（密码库页面显示期间）",
            IsChecked = shell.PreventCapture,
            Margin = new Thickness(0, 14, 0, 0),
        };
        // The result line's colour is set each time its text is written, so an error colour never
        // lingers on a later success.
        var result = DialogKit.Text("", top: 8);

        var stack = new StackPanel();
        stack.Children.Add(DialogKit.Text("无操作多少秒后自动锁定（0 = 永不）",
                                          bottom: 4));
        stack.Children.Add(autolock);
        stack.Children.Add(DialogKit.Text("复制的机密多少秒后清除剪贴板（0 = 不清除）",
                                          top: 12, bottom: 4));
        stack.Children.Add(clip);
        stack.Children.Add(capture);
        stack.Children.Add(DialogKit.Text(
            "使用 Windows 的“排除捕获”功能；在较旧的系统上可能显示为黑块或不生效。",
            VaultUi.MutedBrush, 12, top: 2));
        // Shows the key derivation the vault reports.
        var kdf = DialogKit.Text("", VaultUi.MutedBrush, 12,
                                 top: 10);
        stack.Children.Add(kdf);
        stack.Children.Add(result);

        var save = DialogKit.Btn("保存", minWidth: 90);
        save.IsDefault = true;
        var close = DialogKit.Btn("关闭", minWidth: 90);
        close.IsCancel = true;
        stack.Children.Add(DialogKit.ButtonRow(save, close));

        var w = DialogKit.Create(shell, owner, "密码库设置", 460, stack);

        w.Loaded += async (_, _) =>
        {
            var fetched = await shell.VaultCallAsync(api => api.Status());
            if (!fetched.Ok)
            {
                result.Text = fetched.Error ?? "";
                result.Foreground = VaultUi.ErrorBrush;
                return;
            }
            // Invariant culture keeps the numbers free of locale formatting, matching how they are
            // written back on save.
            autolock.Text = fetched.Value.AutolockS.ToString(CultureInfo.InvariantCulture);
            clip.Text = fetched.Value.ClipClearS.ToString(CultureInfo.InvariantCulture);
            // An empty Kdf string leaves the key derivation line blank.
            if (fetched.Value.Kdf.Length > 0)
            {
                kdf.Text = Strings.VaultKdfInfo(fetched.Value.Kdf);
            }
        };

        save.Click += async (_, _) =>
        {
            var (auto, autoError) = VaultSettingsForm.ParseAutolock(autolock.Text);
            var (clear, clearError) = VaultSettingsForm.ParseClipClear(clip.Text);
            // Both fields are parsed before the check. If both are invalid, only the auto-lock
            // error shows, because of the ?? chain.
            if (auto == null || clear == null)
            {
                result.Foreground = VaultUi.ErrorBrush;
                result.Text = autoError ?? clearError ?? "";
                return;
            }
            var inv = CultureInfo.InvariantCulture;
            string error = await shell.CallAsync(api =>
                api.SettingsSet("vault_autolock_s", auto.Value.ToString(inv)));
            // The clip-clear write runs only if the auto-lock write returned no error, so a
            // failure stops after the first setting.
            error ??= await shell.CallAsync(api =>
                api.SettingsSet("vault_clip_clear_s", clear.Value.ToString(inv)));
            // The capture option is applied whatever the outcome of the two settings writes.
            shell.SetPreventCapture(capture.IsChecked == true);
            result.Foreground = error == null ? VaultUi.OkBrush : VaultUi.ErrorBrush;
            result.Text = error ?? "已保存";
        };

        // Saving happens inside the dialog, so closing it does not undo settings that were already
        // saved.
        w.ShowDialog();
    }
}
