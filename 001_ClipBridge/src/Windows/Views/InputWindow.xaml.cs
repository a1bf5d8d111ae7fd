/*
 * Shows a modal single-line text prompt and returns the accepted value, or null when cancelled.
 * Ask attaches the dialog to a visible owner or centres it on screen, and returns Result only when
 * ShowDialog reports true. OK runs the caller's validator, and its return value, not the raw text,
 * becomes Result.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace ClipBridge.Windows.Views;

/// <summary>
/// Minimal single-line input dialog. Returns the validated value or null when cancelled.
/// </summary>
public partial class InputWindow : Window
{
    /// <summary>
    /// Returns the value to accept, or null to reject the text and keep the dialog open.
    /// </summary>
    private readonly Func<string, string?> _validate;

    private InputWindow(string title, string prompt, string initial, Func<string, string?> validate)
    {
        _validate = validate;
        InitializeComponent();
        Title = title;
        PromptText.Text = prompt;
        InputBox.Text = initial;
        OkButton.Content = "确定";
        CancelButton.Content = "取消";
        // Focus and select-all wait for Loaded, so typing at once replaces the initial text.
        Loaded += (_, _) => { InputBox.Focus(); InputBox.SelectAll(); };
        PreviewKeyDown += (_, e) =>
        {
            // Escape gives the same null result as Cancel.
            if (e.Key == Key.Escape)
                DialogResult = false;
        };
    }

    public string? Result { get; private set; }

    public static string? Ask(Window? owner, string title, string prompt, string initial,
        Func<string, string?> validate)
    {
        var dialog = new InputWindow(title, prompt, initial, validate);
        if (owner != null && owner.IsVisible)
            dialog.Owner = owner;
        else
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        return dialog.ShowDialog() == true ? dialog.Result : null;
    }

    private void Ok_Click(object sender, RoutedEventArgs e)
    {
        var result = _validate(InputBox.Text);
        if (result == null)
        {
            // The message is fixed here and does not come from the validator, whatever its reason
            // for rejecting.
            ErrorText.Text = "名称不能为空，且不能超过 64 个字符。";
            return;
        }
        Result = result;
        DialogResult = true;
    }

    private void Cancel_Click(object sender, RoutedEventArgs e) => DialogResult = false;
}
