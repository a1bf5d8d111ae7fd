/*
 * Builds three modal dialogs that move vault contents in and out of files: one imports a KDBX or
 * CSV file into the vault, one exports the vault to a password-protected KDBX file or a plain CSV
 * file, and one, shown after a vault is created, can open the export dialog. Each dialog is built
 * in code as a StackPanel passed to DialogKit.Create and shown with ShowDialog. Local closures
 * share captured variables with the button handlers. Vault work goes through shell.VaultCallAsync,
 * whose result carries Ok, Error and Value. On failure the error is shown inline and the window
 * stays open. Password boxes are wiped after each vault call and again when the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views
{
    internal static class ImportWindow
    {
        /// <summary>Returns true when an import happened.</summary>
        public static bool Show(Window? owner, ShellController shell)
        {
            // Set only after a successful import and returned once ShowDialog comes back. It stays
            // true even if the window was closed while the import was still running.
            var done = false;
            // Set by the Closed handler. The import handler checks it before setting DialogResult
            // because the awaited call can finish after the window is gone.
            var closed = false;
            // Stays null until a file is picked, and the import button refuses to run while it is
            // null. Switching the format radio afterwards keeps the already chosen path.
            string? path = null;
            var kdbx = new RadioButton { Content = "KDBX 文件（KeePassXC / KeePass）", IsChecked = true };
            var csvButton = new RadioButton { Content = "CSV 文件（浏览器、Bitwarden、1Password、LastPass…）", Margin = new Thickness(0, 4, 0, 0) };
            var pathText = DialogKit.Text("还没有选择文件", VaultUi.MutedBrush, 0, false, 4, 0);
            var choose = DialogKit.Btn("选择文件…", null, 0);
            choose.Margin = new Thickness(0, 8, 0, 0);
            choose.HorizontalAlignment = HorizontalAlignment.Left;
            var creds = new CredsBox { Caption = "这个文件的主密码", Margin = new Thickness(0, 10, 0, 0) };
            var csvNote = DialogKit.Text("CSV 是明文文件。导入完成后建议把它安全删除。", VaultUi.Brush(0xFFB36B00), 12, false, 10, 0);
            // Starts collapsed by hand to match the KDBX default, because apply only runs on radio
            // clicks.
            csvNote.Visibility = Visibility.Collapsed;
            var error = DialogKit.Text("", VaultUi.ErrorBrush, 0, false, 8, 0);
            var go = DialogKit.Btn("导入", null, 90);
            go.IsDefault = true;
            var cancel = DialogKit.Btn("取消", null, 90);
            cancel.IsCancel = true;
            var panel = new StackPanel();
            panel.Children.Add(kdbx);
            panel.Children.Add(csvButton);
            panel.Children.Add(choose);
            panel.Children.Add(pathText);
            panel.Children.Add(creds);
            panel.Children.Add(csvNote);
            panel.Children.Add(error);
            panel.Children.Add(DialogKit.ButtonRow(go, cancel));
            var w = DialogKit.Create(shell, owner, "导入", 520, panel, 0, false);
            // Shows the password box for KDBX and the plaintext note for CSV. A CSV import needs
            // no password.
            void apply()
            {
                var isKdbx = kdbx.IsChecked == true;
                creds.Visibility = isKdbx ? Visibility.Visible : Visibility.Collapsed;
                csvNote.Visibility = isKdbx ? Visibility.Collapsed : Visibility.Visible;
            }
            kdbx.Click += (_, _) => apply();
            csvButton.Click += (_, _) => apply();
            choose.Click += (_, _) =>
            {
                // The file filter follows the radio checked at the moment of the click.
                var picked = VaultUi.PickOpenFile(w, "导入",
                    kdbx.IsChecked == true
                        ? "KDBX 文件 (*.kdbx)|*.kdbx|所有文件 (*.*)|*.*"
                        : "CSV 文件 (*.csv)|*.csv|所有文件 (*.*)|*.*");
                // Cancelling the picker keeps any earlier selection.
                if (picked == null) return;
                path = picked;
                pathText.Text = picked;
            };
            go.Click += async (_, _) =>
            {
                error.Text = "";
                // The file is checked first, then a non-empty password, and the password check
                // applies to KDBX only.
                if (path == null) { error.Text = "还没有选择文件"; return; }
                var isKdbx = kdbx.IsChecked == true;
                if (isKdbx && creds.Password.Length == 0)
                {
                    error.Text = "请输入密码。";
                    return;
                }
                // Disabled during the await so a second click cannot start a parallel import. Both
                // the success and failure paths re-enable it.
                go.IsEnabled = false;
                string resultText;
                if (isKdbx)
                {
                    // Read into a local before the call, so the lambda uses what was entered when
                    // the button was clicked.
                    var credsValue = creds.Creds;
                    var result = await shell.VaultCallAsync(vault => vault.ImportFile(path, credsValue));
                    // Wiped right after the call whatever the outcome, so a failed attempt means
                    // typing the password again.
                    creds.Clear();
                    go.IsEnabled = true;
                    if (!result.Ok) { error.Text = result.Error ?? "密码库操作失败。"; return; }
                    resultText = "导入完成\n" + StatsText.Describe(result.Value!);
                }
                else
                {
                    var result = await shell.VaultCallAsync(vault => vault.ImportCsv(path));
                    go.IsEnabled = true;
                    if (!result.Ok) { error.Text = result.Error ?? "密码库操作失败。"; return; }
                    // The CSV message is built from the Added and Skipped counts.
                    resultText = Strings.ImportedCsv(result.Value.Added, result.Value.Skipped);
                }
                done = true;
                // The status bar gets only the first line of the message. For KDBX that is the
                // "导入完成" line, not the statistics.
                shell.ShowStatus(resultText.Split('\n')[0]);
                VaultUi.Info(w, resultText, "ClipBridge");
                // Setting DialogResult closes the modal window, which also fires the Closed
                // handler below. Cancel may have closed it while the import ran, and a closed
                // window takes no DialogResult.
                if (!closed) w.DialogResult = true;
            };
            // The dialog may be closed with the title bar X instead of
            // cancel, so the password is always wiped here.
            w.Closed += (_, _) => { closed = true; creds.Clear(); };
            w.ShowDialog();
            return done;
        }
    }

    internal static class ExportWindow
    {
        public static void Show(Window? owner, ShellController shell, bool startWithKdbx = true)
        {
            // startWithKdbx only chooses which radio is checked first. The apply call below then
            // shows the matching pane.
            var kdbx = new RadioButton { Content = "加密的 KDBX 文件（推荐）", IsChecked = startWithKdbx };
            var csvButton = new RadioButton { Content = "CSV 文件（明文，不安全）", IsChecked = !startWithKdbx,
                Margin = new Thickness(0, 4, 0, 0) };

            // The current master password is required for both formats.
            var master = new CredsBox { Caption = "当前主密码（再次确认）", Margin = new Thickness(0, 12, 0, 0) };

            // KDBX pane.
            var kdbxPane = new StackPanel { Margin = new Thickness(0, 12, 0, 0) };
            var filePw = new CredsBox { Caption = "导出文件的新密码" };
            // The confirmation box hides the key-file option, so only the typed passwords are
            // compared.
            var filePwConfirm = new CredsBox
            {
                Caption = "再输入一次",
                ShowKeyFile = false,
                Margin = new Thickness(0, 8, 0, 0),
            };
            kdbxPane.Children.Add(DialogKit.Text("导出文件用这个密码加密，建议和主密码不同。需要时可再选一个密钥文件。",
                VaultUi.MutedBrush, 12, false, 0, 6));
            kdbxPane.Children.Add(filePw);
            kdbxPane.Children.Add(filePwConfirm);

            // CSV pane.
            var csvPane = new StackPanel { Margin = new Thickness(0, 12, 0, 0) };
            var warning = new Border
            {
                Background = VaultUi.Brush(0xFFFDECEA),
                BorderBrush = VaultUi.ErrorBrush,
                BorderThickness = new Thickness(2),
                CornerRadius = new CornerRadius(6),
                Padding = new Thickness(12, 8, 12, 8),
            };
            var warningStack = new StackPanel();
            warningStack.Children.Add(DialogKit.Text("警告：CSV 导出是明文",
                VaultUi.Brush(0xFFB71C1C), 15, true, 0, 0));
            warningStack.Children.Add(DialogKit.Text(
                "CSV 文件里的所有密码、API 密钥和笔记都是没有加密的明文。\n任何能拿到这个文件的人（包括云盘、备份软件、恶意程序）都能直接看到全部内容。\n只在必须迁移到别的软件时使用，导出后请立刻导入并安全删除这个文件。",
                VaultUi.Brush(0xFF7F1D1D), 0, false, 4, 0));
            warning.Child = warningStack;
            csvPane.Children.Add(warning);
            csvPane.Children.Add(DialogKit.Text(Strings.ExportCsvConfirmPrompt, VaultUi.ErrorBrush, 0, false, 10, 4));
            // Its text is tested by ExportForm.CsvConfirmed before a CSV export may continue.
            var confirmWord = new TextBox { Width = 160, HorizontalAlignment = HorizontalAlignment.Left };
            csvPane.Children.Add(confirmWord);

            var error = DialogKit.Text("", VaultUi.ErrorBrush, 0, false, 10, 0);
            var go = DialogKit.Btn("导出…", null, 90);
            var cancel = DialogKit.Btn("关闭", null, 90);
            cancel.IsCancel = true;
            var panel = new StackPanel();
            panel.Children.Add(kdbx);
            panel.Children.Add(csvButton);
            panel.Children.Add(master);
            panel.Children.Add(kdbxPane);
            panel.Children.Add(csvPane);
            panel.Children.Add(error);
            panel.Children.Add(DialogKit.ButtonRow(go, cancel));
            var w = DialogKit.Create(shell, owner, "导出", 540, panel, 640, true);

            void apply()
            {
                var isKdbx = kdbx.IsChecked == true;
                kdbxPane.Visibility = isKdbx ? Visibility.Visible : Visibility.Collapsed;
                csvPane.Visibility = isKdbx ? Visibility.Collapsed : Visibility.Visible;
                // Switching format also clears any error left from the other format.
                error.Text = "";
            }
            kdbx.Click += (_, _) => apply();
            csvButton.Click += (_, _) => apply();
            // Run once so the panes match the starting radio before the window is shown.
            apply();

            void clearPasswords()
            {
                master.Clear();
                filePw.Clear();
                // The confirmation box never offers a key file, so only its password is cleared.
                filePwConfirm.Clear(keyFileToo: false);
            }

            go.Click += async (_, _) =>
            {
                error.Text = "";
                var isKdbx = kdbx.IsChecked == true;
                string? problem;
                // KDBX checks the master password, the new password and its repeat together. CSV
                // checks the master password first and then the confirmation word. The first
                // problem found is shown and nothing else happens.
                if (isKdbx)
                    problem = ExportForm.CheckKdbx(master.Password, filePw.Password, filePwConfirm.Password);
                else
                    problem = ExportForm.CheckCsv(master.Password)
                              ?? (ExportForm.CsvConfirmed(confirmWord.Text) ? null : "请输入确认字样。");
                if (problem != null)
                {
                    error.Text = problem;
                    return;
                }
                // CSV gets a second Yes/No warning, and No is the default answer.
                if (!isKdbx && !VaultUi.Confirm(w,
                        "CSV 文件里的所有密码、API 密钥和笔记都是没有加密的明文。\n任何能拿到这个文件的人（包括云盘、备份软件、恶意程序）都能直接看到全部内容。\n只在必须迁移到别的软件时使用，导出后请立刻导入并安全删除这个文件。\n\n真的要导出没有加密的 CSV 文件吗？",
                        "警告：CSV 导出是明文",
                        warning: true)) return;

                // The suggested name comes from the extension and the current time. PickSaveFile
                // swaps an existing name for a free one instead of overwriting it.
                var path = VaultUi.PickSaveFile(w, "导出",
                    isKdbx
                        ? "KDBX 文件 (*.kdbx)|*.kdbx|所有文件 (*.*)|*.*"
                        : "CSV 文件 (*.csv)|*.csv|所有文件 (*.*)|*.*",
                    ExportForm.DefaultFileName(isKdbx ? "kdbx" : "csv", DateTimeOffset.Now));
                // Cancelling the save dialog returns early and keeps the typed passwords, so the
                // user can try again.
                if (path == null) return;

                go.IsEnabled = false;
                // Both credential sets are read before the await because clearPasswords runs right
                // after the call.
                var masterCreds = master.Creds;
                var fileCreds = filePw.Creds;
                var result = isKdbx
                    ? await shell.VaultCallAsync(vault => vault.ExportFile(path, masterCreds, fileCreds))
                    : await shell.VaultCallAsync(vault => vault.ExportCsv(path, masterCreds));
                // The password fields are wiped regardless of the outcome.
                clearPasswords();
                go.IsEnabled = true;
                // On failure the confirmation word is kept, and only the passwords must be typed
                // again.
                if (!result.Ok) { error.Text = result.Error ?? "密码库操作失败。"; return; }

                // Cleared only after success, so each further CSV export from this still-open
                // window needs the word again.
                confirmWord.Clear();
                shell.ShowStatus("导出完成");
                VaultUi.Info(w, Strings.ExportDoneAt(path), "导出完成");
            };
            // Closing by any route wipes all three password boxes.
            w.Closed += (_, _) => clearPasswords();
            w.ShowDialog();
        }
    }

    /// <summary>
    /// Offer a backup export right after a new vault is created.
    /// </summary>
    internal static class CreatedPrompt
    {
        public static void Show(Window? owner, ShellController shell)
        {
            var backupNote = DialogKit.Text(
                "现在导出一份加密备份吧：万一这台电脑出问题，凭备份文件和主密码仍能恢复全部内容。\n备份文件用你另外设定的密码加密。",
                null, 0, false, 0, 4);
            var consequenceNote = DialogKit.Text(
                "主密码不会保存在任何地方，也没有“找回密码”功能。\n如果忘记主密码（以及你选用的密钥文件），密码库里的所有内容将永远无法打开，开发者和本程序都帮不上忙。\n建议创建后立刻导出一份加密备份，并把主密码记在安全的地方。",
                VaultUi.Brush(0xFF7F1D1D), 12, false, 8, 0);
            var exportNow = DialogKit.Btn("现在导出备份…", null, 150);
            exportNow.IsDefault = true;
            var skip = DialogKit.Btn("暂时跳过", null, 110);
            // Cancel closes the window without setting doExport, so no export follows.
            skip.IsCancel = true;
            var panel = new StackPanel();
            panel.Children.Add(backupNote);
            panel.Children.Add(consequenceNote);
            panel.Children.Add(DialogKit.ButtonRow(exportNow, skip));
            var w = DialogKit.Create(shell, owner, "密码库已创建", 500, panel, 0, false);
            // Read after ShowDialog returns, so the export window opens only once this prompt has
            // closed.
            var doExport = false;
            // Setting DialogResult closes the modal prompt.
            exportNow.Click += (_, _) => { doExport = true; w.DialogResult = true; };
            w.ShowDialog();
            // Opens with the same owner and the default startWithKdbx, so the encrypted KDBX
            // format is preselected.
            if (doExport) ExportWindow.Show(owner, shell);
        }
    }
}
