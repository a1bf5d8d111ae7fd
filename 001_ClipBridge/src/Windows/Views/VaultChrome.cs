/*
 * Provides the building blocks the vault views share: a secret text field, a credentials entry
 * control, dialog construction helpers and a credentials prompt. SecretBox keeps a PasswordBox and
 * a TextBox holding the same text and shows one or the other. CredsBox gathers a password and
 * optional key file bytes into VaultCreds. DialogKit builds text blocks, buttons, right-aligned
 * button rows and modal windows that the shell protects and that close on Escape. AskCredsDialog
 * places a CredsBox inside a DialogKit window and returns credentials only when the user confirms.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

// Small reusable pieces shared by the vault's windows: a masked line edit
// with a reveal eye, an app dialog, and the modal credentials prompt.

/// <summary>
/// A single-line secret field: masked by default, with an eye toggle.
/// Masking can be turned off, and the field then behaves as a plain text box.
/// </summary>
internal sealed class SecretBox : UserControl
{
    private readonly PasswordBox _password;
    private readonly TextBox _plain;
    private readonly Button _toggle;
    /// <summary>
    /// _masked decides whether the eye toggle exists at all. _shown is the toggle's current state
    /// and only matters while masked.
    /// </summary>
    private bool _masked = true;
    private bool _shown;
    private bool _syncing; // guards the two control's change events from looping

    public event Action TextChanged;

    public SecretBox()
    {
        _password = new PasswordBox { VerticalContentAlignment = VerticalAlignment.Center };
        _plain = new TextBox { Visibility = Visibility.Collapsed,
                               VerticalContentAlignment = VerticalAlignment.Center };
        _toggle = new Button { Content = "显示", Margin = new Thickness(6, 0, 0, 0), MinWidth = 52 };

        var dock = new DockPanel();
        DockPanel.SetDock(_toggle, Dock.Right);
        dock.Children.Add(_toggle);
        dock.Children.Add(_password);
        dock.Children.Add(_plain);
        Content = dock;

        _toggle.Click += (_, _) =>
        {
            _shown = !_shown;
            Apply();
        };
        // Each edit is mirrored into the other control under _syncing, so the mirrored
        // assignment's own change event returns early instead of echoing back. TextChanged
        // therefore fires once per user edit.
        _password.PasswordChanged += (_, _) =>
        {
            if (_syncing)
            {
                return;
            }
            _syncing = true;
            _plain.Text = _password.Password;
            _syncing = false;
            TextChanged?.Invoke();
        };
        _plain.TextChanged += (_, _) =>
        {
            if (_syncing)
            {
                return;
            }
            _syncing = true;
            _password.Password = _plain.Text;
            _syncing = false;
            TextChanged?.Invoke();
        };
        Apply();
    }

    /// <summary>
    /// Reading from the PasswordBox is enough because both controls always hold the same text.
    /// </summary>
    public string Text
    {
        get => _password.Password;
        set
        {
            // The flag makes both controls' handlers return early during the double assignment, so
            // TextChanged is raised exactly once, directly below.
            _syncing = true;
            _password.Password = value;
            _plain.Text = value;
            _syncing = false;
            TextChanged?.Invoke();
        }
    }

    public bool Masked
    {
        get => _masked;
        set
        {
            _masked = value;
            // Changing the mode resets the reveal state, so turning masking back on starts hidden.
            _shown = false;
            Apply();
        }
    }

    public void Clear()
    {
        // Resetting _shown before clearing returns the field to its masked view.
        _shown = false;
        Text = "";
        Apply();
    }

    private void Apply()
    {
        // The plain box shows when masking is off or the user revealed it. With masked true and
        // shown false the PasswordBox is visible; with masked false the TextBox shows and the
        // toggle is hidden.
        bool show = !_masked || _shown;
        _password.Visibility = show ? Visibility.Collapsed : Visibility.Visible;
        _plain.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        _toggle.Visibility = _masked ? Visibility.Visible : Visibility.Collapsed;
        _toggle.Content = _shown ? "隐藏" : "显示";
    }
}

/// <summary>The modal "prompt for credentials" UserControl.</summary>
internal sealed class CredsBox : UserControl
{
    private readonly TextBlock _caption;
    private readonly PasswordBox _password;
    private readonly TextBlock _keyName;
    private readonly TextBlock _error;
    private readonly Button _pick;
    private readonly Button _drop;
    private readonly StackPanel _keyRow;
    /// <summary>
    /// Key file contents from KeyFileRules.Load, or null when none is chosen. Null also hides the
    /// drop button.
    /// </summary>
    private byte[] _keyFile;

    public event Action Submit;       // Enter was pressed in the password box
    public event Action PasswordChanged;

    public CredsBox()
    {
        _caption = new TextBlock { Margin = new Thickness(0, 0, 0, 4) };
        _password = new PasswordBox();
        _keyName = new TextBlock { Foreground = VaultUi.MutedBrush,
                                   VerticalAlignment = VerticalAlignment.Center,
                                   Margin = new Thickness(8, 0, 0, 0),
                                   TextTrimming = TextTrimming.CharacterEllipsis };
        _error = new TextBlock { Foreground = VaultUi.ErrorBrush, TextWrapping = TextWrapping.Wrap,
                                  Visibility = Visibility.Collapsed,
                                  Margin = new Thickness(0, 4, 0, 0) };
        _pick = new Button { Content = "选择密钥文件…", Margin = new Thickness(0) };
        _drop = new Button { Content = "不使用", Visibility = Visibility.Collapsed };
        _keyRow = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 6, 0, 0) };

        var stack = new StackPanel();
        stack.Children.Add(_caption);
        stack.Children.Add(_password);
        _keyRow.Children.Add(_pick);
        _keyRow.Children.Add(_drop);
        _keyRow.Children.Add(_keyName);
        stack.Children.Add(_keyRow);
        stack.Children.Add(_error);
        Content = stack;

        Caption = "主密码";
        _keyName.Text = "未选择密钥文件";
        // Enter is caught in the preview phase and marked handled, so it goes no further and
        // Submit is raised instead.
        _password.PreviewKeyDown += (_, e) =>
        {
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                Submit?.Invoke();
            }
        };
        _password.PasswordChanged += (_, _) => PasswordChanged?.Invoke();
        _pick.Click += (_, _) => PickKeyFile();
        _drop.Click += (_, _) => SetKeyFile(null, null);
    }

    public string Caption { get => _caption.Text; set => _caption.Text = value; }

    public bool ShowKeyFile
    {
        get => _keyRow.Visibility == Visibility.Visible;
        set => _keyRow.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
    }

    public string Password => _password.Password;
    public byte[] KeyFile => _keyFile;

    /// <summary>
    /// Builds a new VaultCreds from the current password and key file bytes on each read.
    /// </summary>
    public VaultCreds Creds => new VaultCreds(_password.Password, _keyFile);

    public void FocusPassword() => _password.Focus();

    /// <summary>
    /// By default only the password is cleared, so a retry keeps the chosen key file. keyFileToo
    /// also drops the key file.
    /// </summary>
    public void Clear(bool keyFileToo = false)
    {
        _password.Clear();
        if (keyFileToo)
        {
            SetKeyFile(null, null);
        }
    }

    public void ShowError(string message)
    {
        _error.Text = message ?? "";
        // A null or empty message hides the error line instead of leaving an empty gap.
        _error.Visibility = string.IsNullOrEmpty(message)
            ? Visibility.Collapsed : Visibility.Visible;
    }

    private void PickKeyFile()
    {
        // The owning window is the picker's parent. A null path means the picker was cancelled,
        // and the current key file is kept.
        var picked = VaultUi.PickOpenFile(Window.GetWindow(this), "密钥文件（可选）",
                                          "所有文件 (*.*)|*.*");
        if (picked == null)
        {
            return;
        }
        var (bytes, problem) = KeyFileRules.Load(picked);
        // A null byte array from Load means the file was rejected. Its message is shown and the
        // previously chosen key file stays selected.
        if (bytes == null)
        {
            ShowError(problem);
            return;
        }
        ShowError(null);
        SetKeyFile(bytes, System.IO.Path.GetFileName(picked));
    }

    private void SetKeyFile(byte[] bytes, string name)
    {
        _keyFile = bytes;
        // The label and the drop button both follow whether bytes are present, not whether a name
        // was given.
        _keyName.Text = bytes == null ? "未选择密钥文件" : Strings.KeyFileChosen(name ?? "");
        _drop.Visibility = bytes == null ? Visibility.Collapsed : Visibility.Visible;
    }
}

/// <summary>Small helpers that build the app dialogs the vault views share.</summary>
internal static class DialogKit
{
    /// <summary>A wrapped text block — strings (item titles, user names) can be long.</summary>
    public static TextBlock Text(string text, System.Windows.Media.Brush foreground = null,
                                 double size = 0, bool bold = false,
                                 double top = 0, double bottom = 0)
    {
        // A zero size and a null brush leave the inherited font size and foreground in place, so
        // callers set only what they need.
        var block = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap,
                                   Margin = new Thickness(0, top, 0, bottom) };
        if (foreground != null) block.Foreground = foreground;
        if (size > 0) block.FontSize = size;
        if (bold) block.FontWeight = System.Windows.FontWeights.SemiBold;
        return block;
    }

    public static Button Btn(string text, RoutedEventHandler click = null, double minWidth = 0)
    {
        var b = new Button { Content = text, MinWidth = minWidth };
        if (click != null) b.Click += click;
        return b;
    }

    public static StackPanel ButtonRow(params UIElement[] buttons)
    {
        // The 16-unit top margin separates the row from the content above it.
        var row = new StackPanel { Orientation = Orientation.Horizontal,
                                   HorizontalAlignment = HorizontalAlignment.Right,
                                   Margin = new Thickness(0, 16, 0, 0) };
        foreach (var b in buttons)
        {
            row.Children.Add(b);
        }
        return row;
    }

    /// <summary>
    /// A modal window for a dialog's content: protected by the shell, tracked,
    /// placed over its owner, and closing on Escape. The caller shows it and
    /// owns whatever else happens at OK/Cancel.
    /// </summary>
    public static Window Create(ShellController shell, Window owner, string title,
                                double width, UIElement body, double height = 0,
                                bool scroll = false)
    {
        // A fixed height makes the window resizable. Without one, the window sizes its height to
        // the content and cannot be resized.
        var w = new Window
        {
            Title = title,
            Width = width,
            ResizeMode = height > 0 ? ResizeMode.CanResize : ResizeMode.NoResize,
            ShowInTaskbar = false,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
        };
        if (height > 0)
        {
            w.Height = height;
        }
        else
        {
            w.SizeToContent = SizeToContent.Height;
        }
        var border = new Border { Padding = new Thickness(18), Child = body };
        // With scroll set, the padded body is wrapped in a ScrollViewer so tall content can scroll
        // inside the window.
        w.Content = scroll
            ? new ScrollViewer { VerticalScrollBarVisibility =
                                    ScrollBarVisibility.Auto, Content = border }
            : border;
        // The window is registered with the shell and VaultUi and placed over its owner before
        // being returned, so callers only attach handlers and call ShowDialog.
        shell.ProtectDialog(w);
        VaultUi.Track(w, null);
        VaultUi.Place(w, owner);
        // Escape closes the window without setting DialogResult, so ShowDialog returns a value
        // that is not true.
        w.PreviewKeyDown += (_, e) =>
        {
            if (e.Key == Key.Escape)
            {
                w.Close();
            }
        };
        return w;
    }
}

/// <summary>
/// Asks for the current master password, and optionally a key file, before
/// a vault operation. Returns null when the user cancels, otherwise the
/// entered credentials. <paramref name="allowEmpty"/> lets the caller decide
/// whether an empty password may go ahead.
/// </summary>
internal static class AskCredsDialog
{
    public static VaultCreds Ask(Window owner, ShellController shell, string title,
                                 string prompt, string caption, bool allowEmpty)
    {
        var box = new CredsBox { Caption = caption };
        var stack = new StackPanel();
        stack.Children.Add(DialogKit.Text(prompt, bottom: 10));
        stack.Children.Add(box);

        // Stays null unless OK or Enter passes the empty-password check. A null result is how
        // cancelling is reported to the caller.
        VaultCreds result = null;
        var ok = DialogKit.Btn("确定", minWidth: 90);
        ok.IsDefault = true;
        var cancel = DialogKit.Btn("取消", minWidth: 90);
        cancel.IsCancel = true;
        stack.Children.Add(DialogKit.ButtonRow(ok, cancel));

        var w = DialogKit.Create(shell, owner, title, 440, stack);
        // An empty password with allowEmpty false shows an error and keeps the dialog open;
        // otherwise the credentials are captured before closing.
        ok.Click += (_, _) =>
        {
            if (box.Password.Length == 0 && !allowEmpty)
            {
                box.ShowError("请输入当前的主密码。");
                return;
            }
            result = box.Creds;
            w.DialogResult = true;
        };
        // Enter in the password box goes through Submit and applies the same check as the OK
        // button.
        box.Submit += () =>
        {
            if (box.Password.Length == 0 && !allowEmpty)
            {
                box.ShowError("请输入当前的主密码。");
                return;
            }
            result = box.Creds;
            w.DialogResult = true;
        };
        // Focus is set on Loaded, once the window is shown and the password box can take it.
        w.Loaded += (_, _) => box.FocusPassword();
        w.ShowDialog();
        // The box's copy is cleared once the result has been read.
        box.Clear(keyFileToo: true);
        return result;
    }
}
