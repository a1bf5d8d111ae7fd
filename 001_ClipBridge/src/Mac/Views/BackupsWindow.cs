/*
 * Builds and shows a modal dialog that lists the vault's backups and lets the user take a
 * snapshot, verify one, or preview and restore one. Every vault operation goes through
 * shell.VaultCallAsync. Each handler reports through one shared status line, and on failure shows
 * the call's error text. The list is loaded when the window opens and reloaded after a new backup
 * or a completed restore. The local restored flag is set only by the preview path and is returned
 * once the modal closes.
 */
using Avalonia.Controls;
using Avalonia.Layout;
using ClipBridge.Windows;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Mac.Views;

/// <summary>备份与恢复。
/// 恢复本身可以撤销（一恢复就再生一个“恢复前”备份）。</summary>
internal static class BackupsWindow
{
    /// <summary>返回值 = 是否发生过恢复。</summary>
    public static async Task<bool> ShowAsync(Window owner, MacController shell)
    {
        // Captured by the preview handler and read only after ShowModalAsync finishes, so it
        // reflects the whole dialog session.
        var restored = false;
        var list = new ListBox { MinHeight = 200 };
        list.ItemTemplate = new Avalonia.Controls.Templates.FuncDataTemplate<BackupRow>((row, _) =>
        {
            // Uses the same "150,*,90" column spec as the header grid below, so row cells line up
            // under the headings.
            var g = new Grid { ColumnDefinitions = new ColumnDefinitions("150,*,90") };
            g.Children.Add(new TextBlock { Text = row.TimeText });
            g.Children.Add(Ui.With(new TextBlock { Text = row.ReasonText, TextTrimming = Avalonia.Media.TextTrimming.CharacterEllipsis },
                t => Grid.SetColumn(t, 1)));
            g.Children.Add(Ui.With(new TextBlock { Text = row.SizeText, HorizontalAlignment = HorizontalAlignment.Right },
                t => Grid.SetColumn(t, 2)));
            return g;
        }, false);
        var header = new Grid { ColumnDefinitions = new ColumnDefinitions("150,*,90"), Margin = new Avalonia.Thickness(12, 0, 12, 4) };
        header.Children.Add(DialogKit.Text("时间", VaultUi.MutedBrush));
        header.Children.Add(Ui.With(DialogKit.Text("原因", VaultUi.MutedBrush), t => Grid.SetColumn(t, 1)));
        header.Children.Add(Ui.With(DialogKit.Text("大小", VaultUi.MutedBrush), t =>
        {
            Grid.SetColumn(t, 2);
            t.HorizontalAlignment = HorizontalAlignment.Right;
        }));
        var status = DialogKit.Text("", null, vm: 8);
        // Shares a Panel with the list, so it sits in the same space and is shown only when Reload
        // gets zero rows.
        var empty = DialogKit.Text("还没有备份。", VaultUi.MutedBrush, vm: 4);
        empty.IsVisible = false;
        var now = DialogKit.Btn("立即备份");
        var verify = DialogKit.Btn("验证");
        var preview = DialogKit.Btn("预览差异");
        var close = DialogKit.Btn("关闭", 90);

        // On failure the previous rows are kept and only the error is shown. Each row is built
        // against the current UTC time at load, so any time text derived from it is fixed until
        // the next reload.
        async Task Reload()
        {
            var result = await shell.VaultCallAsync<IReadOnlyList<BackupInfo>>(api => api.BackupList());
            if (!result.Ok) { Status(result.Error ?? "密码库操作失败。", false); return; }
            var rows = result.Value.Select(b => BackupRow.From(b, DateTimeOffset.UtcNow)).ToList();
            list.ItemsSource = rows;
            empty.IsVisible = rows.Count == 0;
        }
        // Yields null when nothing is selected, which the verify and preview handlers treat as a
        // no-op.
        BackupRow? Selected() => list.SelectedItem as BackupRow;
        // ok picks OkBrush, otherwise ErrorBrush. Passing "" clears the message.
        void Status(string text, bool ok)
        {
            status.Text = text;
            status.Foreground = ok ? VaultUi.OkBrush : VaultUi.ErrorBrush;
        }

        var body = Ui.Column(0,
            DialogKit.Text("每次保存、删除、导入、恢复或改主密码之前，程序都会自动拍一张加密快照（保留最近 20 张，加上每天、每周各一张）。快照用拍摄当时的主密码加密。", VaultUi.MutedBrush, vm: 4),
            DialogKit.Text("恢复之前程序会先给当前库拍一张快照，所以恢复本身也可以撤销（在列表里选“恢复前”的那一张再恢复一次）。", VaultUi.NoteBrush, vm: 8),
            Ui.With(Ui.Row(now, verify, preview), r => r.Margin = new Avalonia.Thickness(0, 0, 0, 8)),
            header);
        var foot = Ui.Column(0, status, DialogKit.ButtonRow(close));
        // The list panel is added last, after the docked body and foot, so it fills the remaining
        // middle space.
        var dock = new DockPanel();
        DockPanel.SetDock(body, Dock.Top);
        DockPanel.SetDock(foot, Dock.Bottom);
        dock.Children.Add(body);
        dock.Children.Add(foot);
        dock.Children.Add(new Panel { Children = { list, empty } });

        var w = DialogKit.Create(shell, "备份与恢复", 600, dock, 560, resizable: false);
        close.Click += (_, _) => w.Close();
        // Loading waits for the window to open instead of running during construction.
        w.Opened += async (_, _) => await Reload();
        now.Click += async (_, _) =>
        {
            // Disabled for the duration of the call so repeated clicks cannot start overlapping
            // BackupNow requests.
            now.IsEnabled = false;
            var result = await shell.VaultCallAsync<BackupInfo>(api => api.BackupNow());
            now.IsEnabled = true;
            if (!result.Ok) { Status(result.Error ?? "密码库操作失败。", false); return; }
            Status("", true);
            await Reload();
        };
        verify.Click += async (_, _) =>
        {
            // With no row selected, the handler only clears the status line and makes no vault
            // call.
            if (Selected() is not { } row) { Status("", false); return; }
            var creds = await AskCredsDialog.AskAsync(w, shell, "验证备份",
                "验证需要这份备份拍摄时用的主密码。没改过主密码的话就是现在的主密码；改过的话请填旧的。",
                "主密码", allowEmpty: false);
            // A null result means the password prompt was dismissed, so nothing is verified.
            if (creds is null) return;
            Status("", true);
            var result = await shell.VaultCallAsync<BackupCheck>(api => api.BackupVerify(row.Name, creds));
            if (!result.Ok) { Status(result.Error ?? "密码库操作失败。", false); return; }
            var check = result.Value;
            Status(Strings.BackupVerified(check.Entries, check.Groups, check.InTrash, StampText.Local(check.ModifiedAt)), true);
        };
        preview.Click += async (_, _) =>
        {
            if (Selected() is not { } row) { Status("", false); return; }
            var credsResult = await AskCredsDialog.AskAsync(w, shell, "恢复预览",
                "预览会用当前的主密码打开这份备份。如果它是用别的主密码做的（比如改主密码之前），请在下面填那个密码；留空就是用当前的。",
                "这份备份的主密码（留空 = 当前主密码）", allowEmpty: true);
            if (credsResult is null) return;
            // An empty password becomes null creds, so the backup is opened with the current
            // master password. For example, leaving the field blank gives Password.Length 0 and
            // therefore creds null. The same creds value is passed on to RestorePreviewWindow.
            var creds = credsResult.Password.Length == 0 ? null : credsResult;
            Status("", true);
            var result = await shell.VaultCallAsync<RestorePreview>(api => api.PreviewRestore(row.Name, creds));
            if (!result.Ok) { Status(result.Error ?? "密码库操作失败。", false); return; }
            Status("", true);
            // The restore itself happens inside the preview window. Only a true result marks the
            // session as restored and refreshes the list.
            if (await RestorePreviewWindow.ShowAsync(w, shell, row.Name, creds, result.Value))
            {
                restored = true;
                await Reload();
            }
        };
        // Blocks until the dialog closes, so the returned flag tells the caller whether vault
        // contents changed.
        await VaultUi.ShowModalAsync(w, owner);
        return restored;
    }
}
