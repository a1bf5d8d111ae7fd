/*
 * Builds two modal WPF dialogs in code: a backup list and a restore preview that is opened from
 * it. The list dialog loads its rows through shell.VaultCallAsync when it first loads, after each
 * successful manual backup and after a restore. Verify and diff first ask for a master password,
 * then report through one shared status line. Diff passes the preview data to
 * RestorePreviewWindow; when that returns true, BackupsWindow.Show also returns true. The preview
 * dialog keeps the user's choices in a RestoreSelection and sends the restore with the chosen
 * mode, the selected ids and the backup credentials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// "备份与恢复"窗口：列出备份，可以立即备份、验证备份，或预览差异后恢复。
/// </summary>
internal static class BackupsWindow
{
    /// <summary>恢复成功时返回 true。</summary>
    public static bool Show(Window? owner, ShellController shell)
    {
        // Stays null until DialogKit.Create near the end. The click handlers capture the variable
        // and can only fire once the window exists, so they always read the assigned window.
        Window? w = null;
        // Set only by the diff handler when the preview dialog reports a completed restore; read
        // after ShowDialog returns.
        var restored = false;
        var list = new ListView { MinHeight = 200 };
        var gv = new GridView();
        gv.Columns.Add(new GridViewColumn { Header = "时间", Width = 150, DisplayMemberBinding = new System.Windows.Data.Binding("TimeText") });
        gv.Columns.Add(new GridViewColumn { Header = "原因", Width = 170, DisplayMemberBinding = new System.Windows.Data.Binding("ReasonText") });
        gv.Columns.Add(new GridViewColumn { Header = "大小", Width = 90, DisplayMemberBinding = new System.Windows.Data.Binding("SizeText") });
        list.View = gv;
        var status = DialogKit.Text("", null, 0, false, 8);
        // Shares a Grid cell with the list, so it sits over it; Reload shows it only when zero
        // rows come back.
        var empty = DialogKit.Text("还没有备份。", VaultUi.MutedBrush, 0, false, 4);
        empty.Visibility = Visibility.Collapsed;
        Button now = DialogKit.Btn("立即备份");
        var verify = DialogKit.Btn("验证");
        var diff = DialogKit.Btn("预览差异");
        var close = DialogKit.Btn("关闭", minWidth: 90);
        close.IsCancel = true;

        async System.Threading.Tasks.Task Reload()
        {
            // On failure the previous rows stay in place and only the status line changes.
            var r = await shell.VaultCallAsync(a => a.BackupList());
            if (!r.Ok) { DoStatus(r.Error ?? "密码库操作失败。", false); return; }
            // Each backup becomes a BackupRow measured against the current UTC time; ItemsSource
            // is replaced as a whole rather than edited in place.
            var rows = r.Value!.Select(b => BackupRow.From(b, DateTimeOffset.UtcNow, null)).ToList();
            list.ItemsSource = rows;
            empty.Visibility = rows.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }
        // Green for success, red for failure; passing an empty string just clears the line.
        void DoStatus(string text, bool ok) { status.Text = text; status.Foreground = ok ? VaultUi.OkBrush : VaultUi.ErrorBrush; }
        BackupRow? Selected() => list.SelectedItem as BackupRow;

        now.Click += async (_, _) =>
        {
            // Disabled during the call so a second click cannot start a parallel backup. It is
            // re-enabled before the result is checked, so a failure also restores the button.
            now.IsEnabled = false;
            var r = await shell.VaultCallAsync(a => a.BackupNow());
            now.IsEnabled = true;
            if (!r.Ok) { DoStatus(r.Error ?? "密码库操作失败。", false); return; }
            DoStatus("", true);
            await Reload();
        };

        // 验证/预览差异都要那份备份拍摄时用的主密码，所以先弹框问一次。
        verify.Click += async (_, _) =>
        {
            var row = Selected();
            // With no row selected the status line is cleared and nothing else happens.
            if (row is null) { DoStatus("", false); return; }
            var creds = AskCredsDialog.Ask(w, shell, "验证备份",
                "验证需要这份备份拍摄时用的主密码。没改过主密码的话就是现在的主密码；改过的话请填旧的。",
                "主密码", false);
            // Null means the credentials dialog was cancelled; the status line is left as it was.
            if (creds is null) return;
            DoStatus("", true);
            var r = await shell.VaultCallAsync(a => a.BackupVerify(row.Name, creds));
            if (!r.Ok) { DoStatus(r.Error ?? "密码库操作失败。", false); return; }
            var c = r.Value!;
            DoStatus(Strings.BackupVerified(c.Entries, c.Groups, c.InTrash, StampText.Local(c.ModifiedAt)), true);
        };
        diff.Click += async (_, _) =>
        {
            var row = Selected();
            if (row is null) { DoStatus("", false); return; }
            var creds = AskCredsDialog.Ask(w, shell, "恢复预览",
                "预览会用当前的主密码打开这份备份。如果它是用别的主密码做的（比如改主密码之前），请在下面填那个密码；留空就是用当前的。",
                "这份备份的主密码（留空 = 当前主密码）", true);
            if (creds is null) return;
            // An empty password is sent as null, which means the current master password. The same
            // value is reused for the restore itself in RestorePreviewWindow.
            VaultCreds? backupCreds = creds.Password.Length == 0 ? null : creds;
            DoStatus("", true);
            var r = await shell.VaultCallAsync(a => a.PreviewRestore(row.Name, backupCreds));
            if (!r.Ok) { DoStatus(r.Error ?? "密码库操作失败。", false); return; }
            DoStatus("", true);
            // Reloads only when the preview dialog reports a restore; cancelling it leaves the
            // list untouched.
            if (RestorePreviewWindow.Show(w, shell, row.Name, backupCreds, r.Value!))
            {
                restored = true;
                await Reload();
            }
        };
        close.Click += (_, _) => w!.Close();

        // ---------- 布局 ----------
        var actions = new StackPanel();
        actions.Children.Add(DialogKit.Text("每次保存、删除、导入、恢复或改主密码之前，程序都会自动拍一张加密快照（保留最近 20 张，加上每天、每周各一张）。快照用拍摄当时的主密码加密。", VaultUi.MutedBrush, 12, false, 0, 4));
        actions.Children.Add(DialogKit.Text("恢复之前程序会先给当前库拍一张快照，所以恢复本身也可以撤销（在列表里选“恢复前”的那一张再恢复一次）。", VaultUi.Brush(0xff1a5fb4), 12, false, 0, 8));
        var topRow = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 0, 0, 8) };
        now.Margin = new Thickness(0);
        topRow.Children.Add(now);
        topRow.Children.Add(verify);
        topRow.Children.Add(diff);
        actions.Children.Add(topRow);
        var footer = new StackPanel();
        footer.Children.Add(status);
        footer.Children.Add(DialogKit.ButtonRow(close));

        var inner = new DockPanel();
        DockPanel.SetDock(actions, Dock.Top);
        DockPanel.SetDock(footer, Dock.Bottom);
        inner.Children.Add(actions);
        inner.Children.Add(footer);
        // Both children share the Grid's single cell, so the empty-state text overlays the list
        // instead of taking extra space.
        var stack = new Grid();
        stack.Children.Add(list);
        stack.Children.Add(empty);
        // Added last so the DockPanel gives it all the space between the top actions and the
        // footer.
        inner.Children.Add(stack);

        w = DialogKit.Create(shell, owner, "备份与恢复", 600, inner, 560, false);
        // The first load waits for Loaded. ShowDialog blocks until the window closes, so restored
        // is final when it is returned.
        w.Loaded += async (_, _) => await Reload();
        w.ShowDialog();
        return restored;
    }
}

/// <summary>
/// 恢复预览：把"备份 vs 当前库"的差异按类别列出来、逐条勾选，然后选恢复方式。
/// </summary>
internal static class RestorePreviewWindow
{
    /// <summary>恢复成功时返回 true。</summary>
    public static bool Show(Window? owner, ShellController shell, string backupName, VaultCreds? creds, RestorePreview preview)
    {
        // RestoreSelection owns which items are checked and whether a mode may restore; the
        // checkboxes only push user changes into it.
        var selection = new RestoreSelection(preview);
        Window? w = null;
        var body = new StackPanel();
        body.Children.Add(DialogKit.Text(selection.Summary, null, 0, false, 0, 4));
        if (selection.IsEmpty)
            body.Children.Add(DialogKit.Text("这份备份和当前库没有差别。", VaultUi.OkBrush, 0, false, 0, 6));

        var checks = new List<CheckBox>();
        foreach (var g in selection.Groups())
        {
            body.Children.Add(DialogKit.Text($"{g.Title} ({g.Items.Count})", null, 14, true, 10));
            body.Children.Add(DialogKit.Text(g.Hint, VaultUi.MutedBrush, 12, false, 0, 2));
            foreach (var item in g.Items)
            {
                // An item titled "Mail" with a nonzero ModifiedAt reads "Mail  ·  " plus its local
                // time; an empty title falls back to the placeholder, and a zero stamp drops the
                // time part.
                var label = (item.Title.Length > 0 ? item.Title : "（无标题）")
                    + (item.ModifiedAt > 0 ? "  ·  " + StampText.Local(item.ModifiedAt) : "");
                if (g.Selectable)
                {
                    var cb = new CheckBox { Content = label, IsChecked = selection.IsSelected(item.Id), Margin = new Thickness(8, 1, 0, 1) };
                    // Handles Click rather than Checked, so only user toggles write back; the
                    // initial IsChecked taken from IsSelected does not.
                    cb.Click += (_, _) => selection.Set(item.Id, cb.IsChecked == true);
                    checks.Add(cb);
                    body.Children.Add(cb);
                }
                else
                {
                    body.Children.Add(DialogKit.Text("• " + label, VaultUi.MutedBrush, 0, false, 1));
                }
            }
        }

        body.Children.Add(DialogKit.Text("恢复方式", null, 14, true, 14, 4));
        var radios = new Dictionary<RestoreMode, RadioButton>();
        var hint = DialogKit.Text("", VaultUi.MutedBrush, 12, false, 2);
        foreach (var mode in Enum.GetValues<RestoreMode>())
        {
            // Entries starts checked, so CurrentMode always finds a checked button on the first
            // Refresh.
            var rb = new RadioButton { Content = RestoreModes.Label(mode), IsChecked = mode == RestoreMode.Entries, Margin = new Thickness(0, 2, 0, 2) };
            radios[mode] = rb;
            body.Children.Add(rb);
        }
        body.Children.Add(hint);
        var confirmText = DialogKit.Text(Strings.RestoreReplaceConfirm, VaultUi.ErrorBrush, 0, false, 8);
        var confirmBox = new TextBox { Width = 160, HorizontalAlignment = HorizontalAlignment.Left };
        confirmText.Visibility = Visibility.Collapsed;
        confirmBox.Visibility = Visibility.Collapsed;
        body.Children.Add(confirmText);
        body.Children.Add(confirmBox);
        body.Children.Add(DialogKit.Text("恢复之前程序会先给当前库拍一张快照，所以恢复本身也可以撤销（在列表里选“恢复前”的那一张再恢复一次）。", VaultUi.Brush(0xff1a5fb4), 12, false, 12));
        var error = DialogKit.Text("", VaultUi.ErrorBrush, 0, false, 8);
        body.Children.Add(error);

        var restore = DialogKit.Btn("恢复", minWidth: 90);
        var close = DialogKit.Btn("取消", minWidth: 90);
        close.IsCancel = true;
        body.Children.Add(DialogKit.ButtonRow(restore, close));

        // First throws if no radio is checked. The buttons share one parent and one starts
        // checked, so exactly one is checked at a time.
        RestoreMode CurrentMode() => radios.First(kv => kv.Value.IsChecked == true).Key;
        // Shows the typed confirmation only for Replace. The checkboxes are editable only in
        // Entries mode, because other modes send no ids.
        void Refresh()
        {
            var m = CurrentMode();
            hint.Text = RestoreModes.Describe(m);
            var replace = m == RestoreMode.Replace;
            confirmText.Visibility = replace ? Visibility.Visible : Visibility.Collapsed;
            confirmBox.Visibility = replace ? Visibility.Visible : Visibility.Collapsed;
            foreach (var cb in checks) cb.IsEnabled = m == RestoreMode.Entries;
        }
        foreach (var rb in radios.Values) rb.Click += (_, _) => Refresh();
        // Runs once before the window shows so the hint and visibility match the default Entries
        // mode.
        Refresh();

        var done = false;
        // Set by the Closed event so the restore handler knows whether the window is still open
        // when its await finishes.
        var closed = false;
        restore.Click += async (_, _) =>
        {
            var m = CurrentMode();
            error.Text = "";
            // Checked before the Replace confirmation, so an empty selection is reported first.
            if (!selection.CanRestore(m)) { error.Text = "请至少勾选一个条目。"; return; }
            if (m == RestoreMode.Replace && !RestoreModes.ReplaceConfirmed(confirmBox.Text))
            { error.Text = "请输入确认字样。"; return; }
            restore.IsEnabled = false;
            // Other modes send null, and selections made earlier in Entries mode are ignored.
            var ids = m == RestoreMode.Entries ? selection.SelectedIds : null;
            var r = await shell.VaultCallAsync(a => a.Restore(backupName, RestoreModes.Wire(m), ids, creds));
            restore.IsEnabled = true;
            if (!r.Ok) { error.Text = r.Error ?? "密码库操作失败。"; return; }
            var stats = r.Value!;
            // Set before the message box so Show returns true even if the window was closed while
            // the restore ran.
            done = true;
            shell.ShowStatus("恢复完成：" + StatsText.Describe(stats));
            VaultUi.Info(w!, "恢复完成\n" + StatsText.Describe(stats), "ClipBridge");
            // Cancel may have closed the dialog while the restore ran; a closed window takes no
            // DialogResult.
            if (!closed) w!.DialogResult = true;
        };

        w = DialogKit.Create(shell, owner, "恢复预览", 560, body, 640, true);
        w.Closed += (_, _) => closed = true;
        w.ShowDialog();
        return done;
    }
}
