using System;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// Change the master password: current + new + confirm, with a live strength meter and a
/// confirmation before the vault is re-encrypted. The first-run flow lives in
/// <see cref="VaultLockPanel"/>.
/// </summary>
internal static class ChangeMasterWindow
{
    public static void Show(Window owner, ShellController shell)
    {
        var root = new StackPanel();

        root.Children.Add(DialogKit.Text(
            "整个库会用新的主密码重新加密。注意：已有的旧备份仍然需要旧的主密码才能打开，请把旧密码保留到你确认不再需要旧备份为止。",
            VaultUi.MutedBrush, 12, false, 0, 10));

        var current = new CredsBox { Caption = "当前主密码" };
        root.Children.Add(current);
        root.Children.Add(new Border { Height = 12 });

        var next = new CredsBox { Caption = "新的主密码" };
        var strength = new StrengthBar { HorizontalAlignment = System.Windows.HorizontalAlignment.Left, Margin = new Thickness(0, 6, 0, 0) };
        var weak = DialogKit.Text(
            "这个密码比较弱，仍然可以使用，但建议换一个更长、更随机的密码。", VaultUi.Brush(0xFFB36B00u), 12,
            false, 4, 0);
        weak.Visibility = Visibility.Collapsed;

        root.Children.Add(next);
        root.Children.Add(strength);
        root.Children.Add(weak);
        root.Children.Add(new Border { Height = 12 });

        var confirm = new CredsBox { Caption = "再输入一次", ShowKeyFile = false };
        root.Children.Add(confirm);

        // Field-level error line.
        var error = DialogKit.Text("", VaultUi.ErrorBrush, 0, false, 10, 0);
        root.Children.Add(error);

        var ok = DialogKit.Btn("更改", null, 90);
        ok.IsDefault = true;
        var cancel = DialogKit.Btn("取消", null, 90);
        cancel.IsCancel = true;
        root.Children.Add(DialogKit.ButtonRow(ok, cancel));

        var dlg = DialogKit.Create(shell, owner, "更改主密码", 500, root);

        // Live meter — debounced, generation-guarded, off the UI thread. A losing race must
        // never repaint the meter, or a fast typist could see a stale verdict.
        int generation = 0;
        var timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(250) };
        timer.Tick += async (_, _) =>
        {
            timer.Stop();
            // Each tick takes a new generation number. A strength call that returns after a later
            // tick has started sees the mismatch below and is dropped, so the meter only ever
            // shows the newest password.
            int g = ++generation;
            string pw = next.Password;
            // An empty field clears the meter and the weak warning without calling the vault.
            if (pw.Length == 0) { strength.Clear(); weak.Visibility = Visibility.Collapsed; return; }
            var r = await shell.VaultCallAsync(api => api.Strength(pw));
            if (g != generation || r.Ok is false) return;
            strength.Set(r.Value!.Label, r.Value.Bits);
            weak.Visibility = StrengthDisplay.IsWeak(r.Value.Label) ? Visibility.Visible : Visibility.Collapsed;
        };
        // Restarting the timer on every keystroke means the check runs only after typing pauses
        // for 250 ms.
        next.PasswordChanged += () => { timer.Stop(); timer.Start(); };

        bool busy = false, closed = false;
        ok.Click += async (_, _) =>
        {
            // Blocks a second submit while a change is in flight. Enter counts too, because ok is
            // the default button.
            if (busy) return;
            var problem = ChangeMasterForm.Check(current.Password, next.Password, confirm.Password);
            if (problem != null) { error.Text = problem; return; }

            if (!VaultUi.Confirm(dlg,
                    "整个库会用新的主密码重新加密。注意：已有的旧备份仍然需要旧的主密码才能打开，请把旧密码保留到你确认不再需要旧备份为止。",
                    "更改主密码", true)) return;

            busy = true;
            ok.IsEnabled = false;
            error.Text = "";

            // The credentials are read before the await, so clearing the boxes afterwards cannot
            // alter what is sent.
            var cur = current.Creds;
            var nw = next.Creds;
            var result = await shell.VaultCallAsync(api => api.ChangeMaster(cur, nw, ""));

            // The fields are wiped whatever the outcome, so a failed attempt has to be retyped.
            current.Clear();
            next.Clear();
            confirm.Clear(keyFileToo: true);
            busy = false;
            ok.IsEnabled = true;

            if (!result.Ok) { error.Text = result.Error ?? "密码库操作失败。"; return; }
            shell.ShowStatus("主密码已更改");
            VaultUi.Info(dlg, "主密码已更改", "ClipBridge");
            // Cancel or Escape may have closed the dialog while the call ran; the password changed
            // all the same, and a closed window takes no DialogResult.
            if (!closed) dlg.DialogResult = true;
        };

        dlg.Loaded += (_, _) => current.FocusPassword();
        // However the dialog closes, this stops any pending meter check and wipes all three
        // fields.
        dlg.Closed += (_, _) => { closed = true; timer.Stop(); current.Clear(); next.Clear(); confirm.Clear(keyFileToo: true); };

        dlg.ShowDialog();
    }
}
