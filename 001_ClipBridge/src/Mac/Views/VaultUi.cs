/*
 * Shared Avalonia helpers for the Mac vault windows: brush factories, a registry of open dialogs
 * that can all be force-closed, a modal-show routine that still works without a visible owner,
 * simple confirm/info/error prompts, and file pickers that return local paths. DialogKit builds
 * padded dialogs that are registered with both the controller and the registry, and wired so key
 * and pointer input reports vault activity. StrengthBar, TotpRing and SecretBox are small controls
 * whose state is pushed in through their Set, Clear and property calls.
 */
using System.Globalization;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Platform.Storage;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Mac.Views;

internal static class VaultUi {
  public static readonly FontFamily Mono = new("Menlo");
  /// <summary>
  /// Maps each tracked window to the action that closes it. An entry is removed when its window
  /// raises Closed, so only windows that are still open remain.
  /// </summary>
  private static readonly Dictionary<Window, Action> OpenDialogs = [];

  /// <summary>
  /// Builds a new brush on every call, so each of the named brush properties below also returns a
  /// fresh instance on each read.
  /// </summary>
  public static IBrush Brush(uint argb) => new SolidColorBrush(Color.FromUInt32(argb));
  public static IBrush ErrorBrush => Brush(0xFFC62828);
  public static IBrush OkBrush => Brush(0xFF1E8E3E);
  public static IBrush MutedBrush => Brush(0xFF8A8A8A);
  public static IBrush WarnBrush => Brush(0xFFB36B00);
  public static IBrush LinkBrush => Brush(0xFF1A73E8);
  public static IBrush NoteBrush => Brush(0xFF1A5FB4);

  /// <summary>
  /// With no forceClose, the window's own Close is used. Registering the same window again replaces
  /// its close action.
  /// </summary>
  public static void Track(Window dialog, Action? forceClose = null) {
    OpenDialogs[dialog] = forceClose ?? dialog.Close;
    dialog.Closed += (_, _) => OpenDialogs.Remove(dialog);
  }

  public static void CloseAll() {
    // Iterates over a snapshot because each close raises Closed, which removes the entry and would
    // otherwise change the dictionary mid-loop. An InvalidOperationException from one window is
    // swallowed so the remaining windows still get closed.
    foreach (var close in OpenDialogs.Values.ToList()) {
      try { close(); } catch (InvalidOperationException) { }
    }
  }

  /// <summary>
  /// Returns null when the visual's top level is not a Window or cannot be found.
  /// </summary>
  public static Window? OwnerOf(Visual v) => TopLevel.GetTopLevel(v) as Window;

  /// <summary>
  /// Shows the dialog as a true modal only when the owner exists and is visible. Otherwise it opens
  /// as a free window centred on the screen, and the task completes when Closed fires.
  /// </summary>
  public static async Task ShowModalAsync(Window dialog, Window? owner) {
    if (owner is { IsVisible: true }) {
      await dialog.ShowDialog(owner);
      return;
    }
    var done = new TaskCompletionSource();
    dialog.Closed += (_, _) => done.TrySetResult();
    dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
    dialog.Show();
    await done.Task;
  }

  /// <summary>
  /// Returns true only when the confirm button was clicked. Cancel, Escape (via IsCancel) and
  /// closing the window all leave confirmed false. With no yes label there is one button, and it is
  /// also the default, so Enter dismisses the dialog.
  /// </summary>
  private static async Task<bool> AskAsync(Window? owner, string title, string text, string? yes, string no, IBrush? foreground) {
    var confirmed = false;
    var window = new Window { Title = title, Width = 420, SizeToContent = SizeToContent.Height, CanResize = false, ShowInTaskbar = false, WindowStartupLocation = WindowStartupLocation.CenterOwner };
    var buttons = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, HorizontalAlignment = HorizontalAlignment.Right };
    var cancel = new Button { Content = no, MinWidth = 80, IsCancel = true, IsDefault = yes is null };
    cancel.Click += (_, _) => window.Close();
    buttons.Children.Add(cancel);
    if (yes is not null) {
      var confirm = new Button { Content = yes, MinWidth = 80 };
      confirm.Click += (_, _) => { confirmed = true; window.Close(); };
      buttons.Children.Add(confirm);
    }
    var body = Ui.Text(text, 13, FontWeight.Normal, 1);
    if (foreground is not null) body.Foreground = foreground;
    window.Content = Ui.With(Ui.Column(16, body, buttons), p => p.Margin = new Thickness(20));
    // Tracked so CloseAll can dismiss the prompt; in that case the await finishes and the result
    // is false.
    Track(window);
    await ShowModalAsync(window, owner);
    return confirmed;
  }

  /// <summary>
  /// The warning flag only colours the body text; the buttons stay the same.
  /// </summary>
  public static Task<bool> ConfirmAsync(Visual from, string text, string title = "ClipBridge", string? yes = null, bool warning = false)
    => AskAsync(OwnerOf(from), title, text, yes ?? "确定", "取消", warning ? WarnBrush : null);

  public static Task InfoAsync(Visual from, string text, string title = "ClipBridge")
    => AskAsync(OwnerOf(from), title, text, null, "确定", null);

  public static Task ErrorAsync(Visual from, string text, string title = "ClipBridge")
    => AskAsync(OwnerOf(from), title, text, null, "确定", ErrorBrush);

  /// <summary>
  /// Returns null when there is no storage provider, when the picker is cancelled, or when the
  /// chosen file has no local path. When a type is given, the catch-all filter is offered beside
  /// it.
  /// </summary>
  public static async Task<string?> PickOpenFileAsync(Visual from, string title, FilePickerFileType? type = null) {
    var storage = TopLevel.GetTopLevel(from)?.StorageProvider;
    if (storage is null) return null;
    var options = new FilePickerOpenOptions { Title = title, AllowMultiple = false };
    if (type is not null) options.FileTypeFilter = [type, AnyType];
    return (await storage.OpenFilePickerAsync(options)).Select(f => f.TryGetLocalPath()).OfType<string>().FirstOrDefault();
  }

  /// <summary>
  /// The overwrite prompt is turned off. The chosen path is instead passed, together with
  /// File.Exists, to FreeName.Next, and its result is returned.
  /// </summary>
  public static async Task<string?> PickSaveFileAsync(Visual from, string title, string fileName, FilePickerFileType? type = null) {
    var storage = TopLevel.GetTopLevel(from)?.StorageProvider;
    if (storage is null) return null;
    var options = new FilePickerSaveOptions { Title = title, SuggestedFileName = fileName, ShowOverwritePrompt = false };
    if (type is not null) options.FileTypeChoices = [type];
    var path = (await storage.SaveFilePickerAsync(options))?.TryGetLocalPath();
    return path is null ? null : FreeName.Next(path, File.Exists);
  }

  public static readonly FilePickerFileType KdbxType = new("KDBX 文件") { Patterns = ["*.kdbx"] };
  public static readonly FilePickerFileType CsvType = new("CSV 文件") { Patterns = ["*.csv"] };
  public static readonly FilePickerFileType AnyType = new("所有文件") { Patterns = ["*"] };
}

internal static class DialogKit {
  public static TextBlock Text(string text, IBrush? foreground = null, double size = 0, bool bold = false, double top = 0, double bottom = 0) {
    var b = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, top, 0, bottom) };
    if (foreground is not null) b.Foreground = foreground;
    if (size > 0) b.FontSize = size;
    if (bold) b.FontWeight = Avalonia.Media.FontWeight.SemiBold;
    return b;
  }

  public static Button Btn(string text, double minWidth = 0) => new() { Content = text, MinWidth = minWidth, VerticalAlignment = VerticalAlignment.Center };

  public static StackPanel ButtonRow(params Control[] buttons) {
    var panel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 16, 0, 0) };
    foreach (var button in buttons) panel.Children.Add(button);
    return panel;
  }

  /// <summary>
  /// A positive height gives a fixed-height window the user can resize. Zero sizes the height to
  /// the content and locks resizing. The scroll option wraps the padded body in a ScrollViewer.
  /// </summary>
  public static Window Create(MacController shell, string title, double width, Control body, double height = 0, bool scroll = false) {
    var window = new Window { Title = title, Width = width, CanResize = height > 0, ShowInTaskbar = false, WindowStartupLocation = WindowStartupLocation.CenterOwner };
    if (height > 0) window.Height = height; else window.SizeToContent = SizeToContent.Height;
    var pad = new Border { Padding = new Thickness(18), Child = body };
    window.Content = scroll ? new ScrollViewer { Content = pad } : pad;
    // Each window built here goes to the controller's ProtectDialog, to the open-dialog registry
    // and to activity wiring before it is returned.
    shell.ProtectDialog(window);
    VaultUi.Track(window);
    WireActivity(window, shell, closeOnEscape: true);
    return window;
  }

  /// <summary>
  /// The handlers run in the tunnel phase and also receive events that are already handled.
  /// Activity is therefore noted even when a child control consumes the key or pointer event.
  /// </summary>
  public static void WireActivity(Window w, MacController shell, bool closeOnEscape) {
    w.AddHandler(InputElement.KeyDownEvent, (_, e) => {
      shell.NoteVaultActivity();
      // Escape is marked handled before the window closes, so it goes no further.
      if (closeOnEscape && e.Key == Avalonia.Input.Key.Escape) {
        e.Handled = true;
        w.Close();
      }
    }, Avalonia.Interactivity.RoutingStrategies.Tunnel, true);
    w.AddHandler(InputElement.PointerPressedEvent, (_, _) => shell.NoteVaultActivity(), Avalonia.Interactivity.RoutingStrategies.Tunnel, true);
    w.AddHandler(InputElement.PointerMovedEvent, (_, _) => shell.NoteVaultActivity(), Avalonia.Interactivity.RoutingStrategies.Tunnel, true);
  }
}

/// Five-bar strength meter that also carries its short label.
internal sealed class StrengthBar : Border {
  /// <summary>
  /// ARGB colour for bars that are not filled. It is also used for every segment after Clear.
  /// </summary>
  private const uint Empty = 0x40808080;
  private readonly Border[] _segments = new Border[5];
  private readonly TextBlock _text;

  public StrengthBar() {
    _text = new TextBlock { Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center, FontSize = 12 };
    var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 3 };
    for (var i = 0; i < _segments.Length; i++) {
      _segments[i] = new Border { Width = 34, Height = 7, CornerRadius = new CornerRadius(2), Background = VaultUi.Brush(Empty), VerticalAlignment = VerticalAlignment.Center };
      row.Children.Add(_segments[i]);
    }
    row.Children.Add(_text);
    Child = row;
    HorizontalAlignment = HorizontalAlignment.Left;
    // Starts with every segment empty and no label text.
    Clear();
  }

  /// <summary>
  /// The label decides how many segments are filled and their colour. The bits suffix, joined with
  /// a middle dot, is added only when StrengthDisplay.Bits returns a non-empty string.
  /// </summary>
  public void Set(string label, double bits = 0) {
    var filled = StrengthDisplay.Segments(label);
    var brush = VaultUi.Brush(StrengthDisplay.Color(label));
    for (var i = 0; i < _segments.Length; i++) _segments[i].Background = i < filled ? brush : VaultUi.Brush(Empty);
    var suffix = StrengthDisplay.Bits(bits);
    _text.Text = StrengthDisplay.Text(label) + (suffix.Length > 0 ? "  ·  " + suffix : "");
    _text.Foreground = brush;
  }

  public void Clear() {
    foreach (var s in _segments) s.Background = VaultUi.Brush(Empty);
    _text.Text = "";
  }
}

/// Circular countdown to the next TOTP code.
internal sealed class TotpRing : Grid {
  private const double Size = 34;
  private readonly Arc _arc;
  private readonly TextBlock _label;

  public TotpRing() {
    _arc = new Arc { Width = Size, Height = Size, StrokeThickness = 4, StartAngle = -90 };
    _label = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, FontSize = 11 };
    Width = Size;
    Height = Size;
    Children.Add(new Ellipse { Width = Size, Height = Size, StrokeThickness = 4, Stroke = VaultUi.Brush(0x40808080) });
    Children.Add(_arc);
    Children.Add(_label);
  }

  /// <summary>
  /// The fraction is clamped to 0 through 1 before it sets the sweep. For example, 0.25 gives a
  /// 90-degree arc measured from the start angle of -90, and 1.7 is clamped to a full 360. The arc
  /// and the number share the colour chosen for secondsLeft.
  /// </summary>
  public void Set(double fraction, int secondsLeft) {
    var brush = VaultUi.Brush(TotpCountdown.ColorArgb(secondsLeft));
    _arc.Stroke = brush;
    _arc.SweepAngle = 360 * Math.Clamp(fraction, 0, 1);
    _label.Text = secondsLeft.ToString(CultureInfo.InvariantCulture);
    _label.Foreground = brush;
  }
}

/// Password field with a reveal toggle.
internal sealed class SecretBox : DockPanel {
  private readonly TextBox _box;
  private readonly Button _toggle;
  /// <summary>
  /// _masked says whether the field holds a secret at all. _shown is the user's reveal toggle and
  /// only matters while the field is masked.
  /// </summary>
  private bool _masked;
  private bool _shown;

  public event Action? TextChanged;

  public SecretBox() {
    // Undo is turned off, so earlier values cannot be brought back with undo.
    _box = new TextBox { PasswordChar = '•', IsUndoEnabled = false, VerticalContentAlignment = VerticalAlignment.Center };
    _toggle = new Button { Content = "显示", Margin = new Thickness(6, 0, 0, 0), MinWidth = 52, VerticalAlignment = VerticalAlignment.Center };
    _masked = true;
    DockPanel.SetDock(_toggle, Dock.Right);
    Children.Add(_toggle);
    Children.Add(_box);
    _toggle.Click += (_, _) => { _shown = !_shown; Apply(); };
    _box.TextChanged += (_, _) => TextChanged?.Invoke();
    Apply();
  }

  public string Text { get => _box.Text ?? ""; set => _box.Text = value; }
  public bool Masked {
    get => _masked;
    // Changing the mode always resets the reveal toggle, so a newly masked field starts hidden.
    set { _masked = value; _shown = false; Apply(); }
  }

  /// <summary>
  /// Also hides the text again, so the next entry starts masked.
  /// </summary>
  public void Clear() {
    _shown = false;
    Text = "";
    Apply();
  }

  private void Apply() {
    // An unmasked field shows plain text with no mask character and no toggle. A masked field
    // hides its text until the toggle sets _shown.
    var reveal = !_masked || _shown;
    _box.PasswordChar = _masked ? '•' : '\0';
    _box.RevealPassword = reveal;
    _toggle.IsVisible = _masked;
    _toggle.Content = _shown ? "隐藏" : "显示";
  }
}
