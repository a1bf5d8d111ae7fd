/*
 * Shows a modal preview of what restoring one backup would change, and returns true only after a
 * restore call succeeds. A RestoreSelection built from the preview supplies the summary, the
 * grouped item lists and the initial tick state, and checkbox changes write back into it. The mode
 * radio buttons drive Refresh, which updates the hint, shows the typed confirmation only for
 * Replace and enables item checkboxes only for Entries. The restore button checks the selection
 * and the confirmation text, then calls the vault through the shell, showing errors inline or
 * closing the window after an info message.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Layout;
using ClipBridge.Windows.Logic;
using static ClipBridge.Mac.Views.DialogKit;

namespace ClipBridge.Mac.Views;

/// <summary>
/// 恢复预览：列出备份与当前库的差别，可逐条勾选恢复，或选择其他恢复方式；替换需要输入确认字样。
/// </summary>
internal static class RestorePreviewWindow
{
    public static async Task<bool> ShowAsync(
        Window owner, MacController shell, string backupName, VaultCreds creds, RestorePreview preview)
    {
        var selection = new RestoreSelection(preview);
        // Only the restore handler sets this, after a successful call, so closing by cancel, title
        // bar or failure leaves the result false.
        var done = false;

        var sp = new StackPanel();
        sp.Children.Add(Text(selection.Summary, bottom: 4));
        if (selection.IsEmpty)
            sp.Children.Add(Text("这份备份和当前库没有差别。", VaultUi.OkBrush, bottom: 6));

        // 条目清单
        var checks = new List<CheckBox>();
        foreach (var g in selection.Groups())
        {
            sp.Children.Add(Text($"{g.Title} ({g.Items.Count})", size: 14, bold: true, top: 10, bottom: 0));
            sp.Children.Add(Text(g.Hint, VaultUi.MutedBrush, size: 12, bottom: 2));
            foreach (var item in g.Items)
            {
                // An empty title falls back to a placeholder, and the local timestamp is appended
                // only when ModifiedAt is positive, so an untitled item with ModifiedAt 0 shows
                // just the placeholder.
                var label = (item.Title.Length > 0 ? item.Title : "（无标题）")
                            + (item.ModifiedAt > 0 ? "  ·  " + StampText.Local(item.ModifiedAt) : "");
                // Items in non-selectable groups become muted bullet lines and never enter checks,
                // so Refresh and the selection ignore them.
                if (g.Selectable)
                {
                    var cb = new CheckBox
                    {
                        Content = label,
                        IsChecked = selection.IsSelected(item.Id),
                        Margin = new Thickness(8, 1, 0, 1),
                    };
                    // Each handler captures its own item and checkbox, keeping SelectedIds in step
                    // with the ticks shown.
                    cb.IsCheckedChanged += (_, _) => selection.Set(item.Id, cb.IsChecked == true);
                    checks.Add(cb);
                    sp.Children.Add(cb);
                }
                else
                {
                    sp.Children.Add(Text("• " + label, VaultUi.MutedBrush, top: 1, bottom: 0));
                }
            }
        }

        // 恢复方式
        sp.Children.Add(Text("恢复方式", size: 14, bold: true, top: 14, bottom: 4));
        var radios = new Dictionary<RestoreMode, RadioButton>();
        var hint = Text("", VaultUi.MutedBrush, size: 12, top: 2, bottom: 0);
        // All radios share one GroupName so they are mutually exclusive, with Entries checked
        // first.
        foreach (var m in Enum.GetValues<RestoreMode>())
        {
            var r = new RadioButton
            {
                Content = RestoreModes.Label(m),
                IsChecked = m == RestoreMode.Entries,
                GroupName = "restore-mode",
                Margin = new Thickness(0, 2, 0, 2),
            };
            radios[m] = r;
            sp.Children.Add(r);
        }
        sp.Children.Add(hint);

        // 二次确认
        var confirmText = Text(
            Windows.Strings.RestoreReplaceConfirm, VaultUi.ErrorBrush, top: 8, bottom: 0);
        TextBox confirmBox = new() { Width = 160, HorizontalAlignment = HorizontalAlignment.Left };
        confirmText.IsVisible = false;
        confirmBox.IsVisible = false;
        sp.Children.Add(confirmText);
        sp.Children.Add(confirmBox);

        sp.Children.Add(Text(
            "恢复之前程序会先给当前库拍一张快照，所以恢复本身也可以撤销（在列表里选"
            + "“恢复前”的那一张再恢复一次）。",
            VaultUi.NoteBrush, size: 12, top: 12, bottom: 0));
        var error = Text("", VaultUi.ErrorBrush, top: 8, bottom: 0);
        sp.Children.Add(error);
        var restore = Btn("恢复", minWidth: 90);
        var cancel = Btn("取消", minWidth: 90);
        sp.Children.Add(ButtonRow(cancel, restore));

        var w = Create(shell, "恢复预览", 560, sp, 640, true);
        cancel.Click += (_, _) => w.Close();

        // If no radio is checked, FirstOrDefault yields a default pair whose Key is the enum's
        // zero value.
        RestoreMode Mode() => radios.FirstOrDefault(kv => kv.Value.IsChecked == true).Key;
        void Refresh()
        {
            var mode = Mode();
            hint.Text = RestoreModes.Describe(mode);
            var replace = mode == RestoreMode.Replace;
            confirmText.IsVisible = replace;
            confirmBox.IsVisible = replace;
            // Disabling the checkboxes keeps their ticks in the selection, but those ticks are
            // only sent when the mode is Entries.
            foreach (var cb in checks) cb.IsEnabled = mode == RestoreMode.Entries;
        }
        foreach (var r in radios.Values) r.IsCheckedChanged += (_, _) => Refresh();
        // The initial call makes the hint and visibility match the default Entries mode before the
        // window opens.
        Refresh();

        restore.Click += async (_, _) =>
        {
            var mode = Mode();
            error.Text = "";
            if (!selection.CanRestore(mode))
            {
                error.Text = "请至少勾选一个条目。";
                return;
            }
            if (mode == RestoreMode.Replace && !RestoreModes.ReplaceConfirmed(confirmBox.Text ?? ""))
            {
                error.Text = "请输入确认字样。";
                return;
            }
            // Disabling the button during the await blocks a second overlapping restore; it is
            // re-enabled whatever the result.
            restore.IsEnabled = false;
            var ids = mode == RestoreMode.Entries ? selection.SelectedIds : null;
            var r = await shell.VaultCallAsync(api =>
                api.Restore(backupName, RestoreModes.Wire(mode), ids, creds));
            restore.IsEnabled = true;
            // On failure the window stays open so the user can change the mode or selection and
            // retry.
            if (!r.Ok) { error.Text = r.Error ?? "密码库操作失败。"; return; }
            done = true;
            shell.ShowStatus("恢复完成：" + StatsText.Describe(r.Value!));
            await VaultUi.InfoAsync(w, "恢复完成\n" + StatsText.Describe(r.Value!), "ClipBridge");
            w.Close();
        };

        await VaultUi.ShowModalAsync(w, owner);
        return done;
    }
}
