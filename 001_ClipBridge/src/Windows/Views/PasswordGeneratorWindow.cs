/*
 * Builds a modal password-generator dialog in code and returns the password the user accepts. A
 * local GenerateAsync reads the length box, asks the shell's vault API for a password, and fills
 * the value box, strength bar and error line. It runs once when the dialog loads and again on
 * every regenerate click. Use copies the shown value into result and closes with success;
 * cancelling leaves result null.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// Makes a password through the core (vault.generate) and hands it to the entry editor. Returns
/// null when the user cancels.
/// </summary>
internal static class PasswordGeneratorWindow
{
    public static string? Ask(Window owner, ShellController shell)
    {
        // Starts from GeneratorOptions' default length, so the box first shows what the core would
        // use.
        var length = new TextBox { Text = new GeneratorOptions().Length.ToString(), Width = 60, Padding = new Thickness(4, 2, 4, 2) };
        var value = new TextBox { IsReadOnly = true, FontFamily = new System.Windows.Media.FontFamily("Consolas"), Padding = new Thickness(4, 2, 4, 2) };
        var strength = new StrengthBar { Margin = new Thickness(0, 6, 0, 0) };
        var error = DialogKit.Text("", VaultUi.ErrorBrush, top: 4);
        var lengthRow = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 0, 0, 8) };
        lengthRow.Children.Add(DialogKit.Text("长度：", bottom: 0));
        lengthRow.Children.Add(length);

        // Captured by the Use handler; it stays null unless a password is accepted.
        string? result = null;
        var again = DialogKit.Btn("重新生成", minWidth: 90);
        var use = DialogKit.Btn("使用", minWidth: 90);
        use.IsDefault = true;
        use.Margin = new Thickness(8, 0, 0, 0);
        var cancel = DialogKit.Btn("取消", minWidth: 90);
        cancel.IsCancel = true;
        cancel.Margin = new Thickness(8, 0, 0, 0);

        var stack = new StackPanel();
        stack.Children.Add(lengthRow);
        stack.Children.Add(value);
        stack.Children.Add(strength);
        stack.Children.Add(error);
        stack.Children.Add(DialogKit.ButtonRow(again, use, cancel));
        var w = DialogKit.Create(shell, owner, "生成密码", 420, stack);

        async Task GenerateAsync()
        {
            // Text that is not a number stops before any core call and leaves the previous
            // password and strength on screen.
            if (!int.TryParse(length.Text, out var n))
            {
                error.Text = "长度必须是数字。";
                return;
            }
            var generated = await shell.VaultCallAsync(api => api.Generate(new GeneratorOptions(n)));
            error.Text = generated.Ok ? "" : generated.Error;
            // On failure the value box is emptied, so Use cannot accept an old password shown
            // beside an error.
            value.Text = generated.Ok ? generated.Value!.Value : "";
            if (generated.Ok) strength.Set(generated.Value!.Strength.Label, generated.Value.Strength.Bits);
            else strength.Clear();
        }

        again.Click += async (_, _) => await GenerateAsync();
        use.Click += (_, _) =>
        {
            // An empty value, before the first reply or after a failed call, is ignored and the
            // dialog stays open.
            if (value.Text.Length == 0) return;
            result = value.Text;
            w.DialogResult = true;
        };
        // Generating on Loaded fills in the first password once the dialog is up; ShowDialog
        // blocks until DialogResult is set or the dialog is cancelled.
        w.Loaded += async (_, _) => await GenerateAsync();
        w.ShowDialog();
        return result;
    }
}
