/*
 * Builds three dialog pieces. CredsBox is a master-password field with an optional key-file
 * picker; it raises Submit when Enter is pressed and exposes what was entered as VaultCreds.
 * AskCredsDialog puts a CredsBox in a modal window and returns those creds only when the user
 * confirms; cancelling or closing the window returns null. HealthWindow loads a health report once
 * its window has opened and returns the id of the entry whose view button was clicked. Each dialog
 * fills a local result inside its handlers before closing the window, then returns it after
 * ShowModalAsync finishes.
 */
using System;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;
using ClipBridge.Windows;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Mac.Views;

/// <summary>「主密码 + 可选密钥文件」的输入框。</summary>
sealed class CredsBox : StackPanel
{
    readonly TextBlock _caption; readonly TextBox _password;
    readonly TextBlock _keyName; readonly TextBlock _error;
    readonly Button _pick; readonly Button _drop; readonly StackPanel _keyRow;
    /// <summary>
    /// Key-file bytes from the last successful pick, or null when none is chosen. Only SetKeyFile
    /// writes this field, so the label and the drop button always match it.
    /// </summary>
    byte[]? _keyFile;

    public event Action? Submit;
    public event Action? PasswordChanged;

    public CredsBox()
    {
        _caption = new TextBlock { Margin = new Thickness(0, 0, 0, 4) };
        _password = new TextBox { PasswordChar = '•', IsUndoEnabled = false };
        _keyName = new TextBlock { Foreground = VaultUi.MutedBrush,
            VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis, MaxWidth = 260 };
        _error = new TextBlock { Foreground = VaultUi.ErrorBrush, IsVisible = false,
            TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 4, 0, 0) };
        _pick = new Button { Content = "选择密钥文件…" };
        _drop = new Button { Content = "不使用", IsVisible = false };

        _keyRow = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Margin = new Thickness(0, 6, 0, 0) };
        _keyRow.Children.Add(_pick); _keyRow.Children.Add(_drop); _keyRow.Children.Add(_keyName);

        Children.Add(_caption); Children.Add(_password); Children.Add(_keyRow); Children.Add(_error);
        Caption = "主密码"; _keyName.Text = "未选择密钥文件";

        // The handler runs in the tunnel phase, before the TextBox handles the key itself. Setting
        // Handled stops later handlers from acting on the Enter key.
        _password.AddHandler(InputElement.KeyDownEvent, (_, e) =>
        {
            if (e.Key == Key.Enter) { e.Handled = true; Submit?.Invoke(); }
        }, RoutingStrategies.Tunnel);
        _password.TextChanged += (_, _) => PasswordChanged?.Invoke();
        _pick.Click += async (_, _) => await PickKeyFileAsync();
        _drop.Click += (_, _) => SetKeyFile(null, null);
    }

    public string Caption { get => _caption.Text ?? ""; set => _caption.Text = value; }
    public bool ShowKeyFile { get => _keyRow.IsVisible; set => _keyRow.IsVisible = value; }
    public string Password => _password.Text ?? "";
    public byte[]? KeyFile => _keyFile;
    /// <summary>
    /// Each read builds a new VaultCreds from the current text and key bytes.
    /// </summary>
    public VaultCreds Creds => new(Password, _keyFile);

    public void FocusPassword() => _password.Focus();

    /// <summary>
    /// By default only the password is wiped, so a retry keeps the chosen key file.
    /// </summary>
    public void Clear(bool keyFileToo = false)
    {
        _password.Text = "";
        if (keyFileToo) SetKeyFile(null, null);
    }

    /// <summary>
    /// A null or empty message hides the error line; any other text shows it.
    /// </summary>
    public void ShowError(string? message)
    {
        _error.Text = message ?? "";
        _error.IsVisible = !string.IsNullOrEmpty(message);
    }

    /// <summary>
    /// If the picker is cancelled, nothing changes. If loading fails, the error is shown and the
    /// previous key file stays in place.
    /// </summary>
    async Task PickKeyFileAsync()
    {
        var path = await VaultUi.PickOpenFileAsync(this, "密钥文件（可选）");
        if (path == null) return;
        var (bytes, err) = KeyFileRules.Load(path);
        if (bytes == null) { ShowError(err); return; }
        ShowError(null);
        SetKeyFile(bytes, System.IO.Path.GetFileName(path));
    }

    void SetKeyFile(byte[]? bytes, string? name)
    {
        _keyFile = bytes;
        // For example, picking /a/b/vault.key shows the label built from "vault.key".
        _keyName.Text = bytes == null ? "未选择密钥文件" : Strings.KeyFileChosen(name ?? "");
        _drop.IsVisible = bytes != null;
    }
}

/// <summary>「输入当前主密码」对话框。</summary>
static class AskCredsDialog
{
    /// <param name="allowEmpty">为 true 时允许密码为空。</param>
    public static async Task<VaultCreds?> AskAsync(Window owner, MacController shell, string title,
        string prompt, string caption, bool allowEmpty)
    {
        var box = new CredsBox { Caption = caption };
        // This stays null unless Confirm succeeds, so cancelling or closing the window returns
        // null.
        VaultCreds? result = null;

        var ok = DialogKit.Btn("确定", 90);
        ok.IsDefault = true;
        var cancel = DialogKit.Btn("取消", 90);

        var body = Ui.Column(0,
            DialogKit.Text(prompt, spacing: 10),
            box, DialogKit.ButtonRow(cancel, ok));

        var win = DialogKit.Create(shell, title, 440, body);

        void Confirm()
        {
            // An empty password is refused unless allowEmpty is true, even when a key file is
            // chosen.
            if (box.Password.Length == 0 && !allowEmpty)
            {
                box.ShowError("请输入当前的主密码。"); return;
            }
            result = box.Creds;
            win.Close();
        }
        ok.Click += (_, _) => Confirm();
        cancel.Click += (_, _) => win.Close();
        // Pressing Enter in the password field goes through the same check as clicking OK.
        box.Submit += Confirm;

        win.Opened += (_, _) => box.FocusPassword();
        await VaultUi.ShowModalAsync(win, owner);
        // This runs after the modal closes and wipes the password and key file from the box.
        // result was already built by Confirm, so it is not reset to null.
        box.Clear(true);
        return result;
    }
}

/// <summary>密码健康报告。挑一条时返回它的 id，调用方据此定位到那条记录；返回 null＝只是看看。</summary>
static class HealthWindow
{
    public static async Task<string?> PickAsync(Window owner, MacController shell)
    {
        // Only a row's view button sets this; closing any other way returns null.
        string? picked = null;
        var summary = DialogKit.Text("正在读取密码库…", topSpace: 4, spacing: 8);
        var list = new StackPanel { Spacing = 2 };
        var close = DialogKit.Btn("关闭", 90);
        var footer = DialogKit.ButtonRow(close);
        var stack = Ui.Column(0,
            DialogKit.Text("所有检查都只在本机完成，不联网，也不会查询泄露库。回收站和笔记不计入。", VaultUi.MutedBrush, 12),
            summary);
        var body = new DockPanel();
        // Footer and header are docked first, so the ScrollViewer, added last, fills the remaining
        // height.
        DockPanel.SetDock(footer, Avalonia.Controls.Dock.Bottom);
        DockPanel.SetDock(stack, Avalonia.Controls.Dock.Top);
        body.Children.Add(footer);
        body.Children.Add(stack);
        body.Children.Add(new ScrollViewer { Content = list });
        var win = DialogKit.Create(shell, "密码健康报告", 560, body, maxHeight: 560);

        close.Click += (_, _) => win.Close();
        // The report is fetched only after the window opens, so the loading text shows while the
        // call runs.
        win.Opened += async (_, _) =>
        {
            var result = await shell.VaultCallAsync(m => m.Health());
            // On failure a fallback message is used when Error is null, and the list stays empty.
            if (!result.Ok) { summary.Text = result.Error ?? "密码库操作失败。"; summary.Foreground = VaultUi.ErrorBrush; return; }
            var report = result.Value!;
            // The missing-TOTP count is added on its own line only when it is above zero.
            summary.Text = HealthView.Summary(report)
                + (report.WithoutTotp > 0 ? "\n" + Strings.HealthWithoutTotp(report.WithoutTotp) : "");
            foreach (var group in HealthView.Groups(report))
            {
                list.Children.Add(DialogKit.Text($"{group.Title} ({group.Items.Count})",
                    size: 15, semibold: true, topSpace: 10));
                list.Children.Add(DialogKit.Text(group.Hint, VaultUi.MutedBrush, 12, spacing: 4));
                foreach (var item in group.Items)
                {
                    var row = new DockPanel();
                    var view = DialogKit.Btn("查看");
                    // Each lambda captures its own item, because a foreach variable is fresh on
                    // every iteration.
                    view.Click += (_, _) => { picked = item.Id; win.Close(); };
                    DockPanel.SetDock(view, Dock.Right);
                    row.Children.Add(view);
                    row.Children.Add(new TextBlock
                    {
                        Text = item.Info.Length == 0 ? item.Title : $"{item.Title}  ·  {item.Info}",
                        VerticalAlignment = VerticalAlignment.Center,
                        TextTrimming = TextTrimming.CharacterEllipsis,
                    });
                    list.Children.Add(row);
                }
            }
        };
        await VaultUi.ShowModalAsync(win, owner);
        return picked;
    }
}
