/*
 * Runs the joining side of pairing. The request comes from a pasted link, parsed with the current
 * UTC time, or from manual host, port, one-time key and optional fingerprint fields, and is sent
 * to the core through the shell controller. The call outcome and later core events go into a
 * PairJoinSession, whose Phase alone drives Render. A static field keeps at most one window open,
 * and the Closed handler clears it and unsubscribes from shell events. _isClosed stops work after
 * an await that finishes once the window has gone.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>加入端配对窗口：链接/手动两种方式、SAS 显示、成功/失败结果。</summary>
public partial class PairJoinWindow : Window
{
    /// <summary>
    /// Set by ShowOrActivate and cleared on Closed, so the next call after a close creates a fresh
    /// window instead of activating a dead one.
    /// </summary>
    private static PairJoinWindow? _instance;

    /// <summary>打开配对窗口；已打开则激活已存在的窗口。</summary>
    internal static void ShowOrActivate()
    {
        if (_instance is { } w)
        {
            w.Activate();
            return;
        }
        _instance = new PairJoinWindow();
        _instance.Show();
    }

    private readonly ShellController _shell = ShellController.Current;
    /// <summary>
    /// Holds phase, SAS, peer name and error message; Render reads all of its state from here, so
    /// every screen change goes through the session first.
    /// </summary>
    private readonly PairJoinSession _session = new();
    /// <summary>
    /// Escape, the Close button and the success timer can all reach CloseSafe, so this flag stops
    /// Close from being called on a window that has already closed.
    /// </summary>
    private bool _isClosed;

    private PairJoinWindow()
    {
        InitializeComponent();
        Title = "加入配对";
        IntroText.Text = "粘贴对方显示的配对链接，或手动填写地址信息。";
        LinkTab.Header = "粘贴链接";
        ManualTab.Header = "手动输入";
        LinkLabel.Text = "配对链接";
        PasteButton.Content = "从剪贴板粘贴";
        HostLabel.Text = "地址（Tailscale IP）";
        PortLabel.Text = "端口";
        PskLabel.Text = "一次性密钥";
        FpLabel.Text = "指纹（可选）";
        StartButton.Content = "开始配对";
        CloseButton.Content = "关闭";
        SasPrompt.Text = "请核对对方设备上显示的数字是否一致";
        SasHint.Text = "核对一致后，请在对方设备上点“允许”。";

        // 主窗口可见时以其为所有者，避免配对窗口掉到主窗口后面。
        if (MainWindow.Instance is { IsVisible: true } main)
        {
            Owner = main;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        // The subscription keeps this window referenced by the shell, so the matching removal in
        // Closed is what lets a closed window stop rendering events.
        _shell.EventReceived += OnCoreEvent;
        Closed += (_, _) =>
        {
            _isClosed = true;
            _shell.EventReceived -= OnCoreEvent;
            _instance = null;
        };
        PreviewKeyDown += (_, e) =>
        {
            if (e.Key == Key.Escape)
            {
                CloseSafe();
            }
        };
    }

    private void CloseSafe()
    {
        if (!_isClosed) Close();
    }

    private void Paste_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // When the clipboard holds no text, the link box is left as it was.
            if (Clipboard.ContainsText())
            {
                LinkBox.Text = Clipboard.GetText();
            }
        }
        catch (System.Runtime.InteropServices.COMException)
        {
            // Another process holding the clipboard makes the read throw COMException; it is shown
            // as a status message instead of failing the click.
            StatusText.Text = "无法读取剪贴板（可能被其他程序占用），请稍后重试。";
        }
    }

    private async void Start_Click(object sender, RoutedEventArgs e)
    {
        PairInputResult input = Equals(Tabs.SelectedItem, LinkTab)
            ? PairingInput.FromLink(LinkBox.Text, DateTimeOffset.UtcNow)
            : PairingInput.FromManual(HostBox.Text, PortBox.Text, PskBox.Text, FpBox.Text);
        // An invalid entry never starts the session, so the tabs and Start button stay enabled for
        // correction.
        if (!input.Ok)
        {
            ShowError(input.Error ?? "配对失败");
            return;
        }

        // Begin and the immediate Render put the session in a busy phase before the await, which
        // disables Start and blocks a second concurrent join.
        _session.Begin();
        Render();

        (string? pairId, string? callError) = await _shell.CallAsync(api => api.PairJoin(input.Request!));
        // The window may have closed while the core call ran; then nothing is recorded or
        // rendered.
        if (_isClosed) return;
        // A missing pair id with no error text still counts as a failure, using the generic
        // message.
        if (callError is not null || pairId is null)
        {
            _session.OnJoinFailed(callError ?? "配对失败");
        }
        else
        {
            _session.OnJoinStarted(pairId);
        }
        Render();
    }

    private void OnCoreEvent(CoreEvent ev)
    {
        // OnEvent returns whether the event changed the session, so unrelated events cause no
        // redraw.
        if (_session.OnEvent(ev)) Render();
    }

    private void ShowError(string message)
    {
        StatusText.Foreground = Brushes.Firebrick;
        StatusText.Text = message;
    }

    private void Render()
    {
        // Joining and AwaitingSas lock the inputs, and Accepted also keeps them locked; any other
        // phase, such as Failed, re-enables them for a retry.
        bool busy = _session.Phase is PairJoinPhase.Joining or PairJoinPhase.AwaitingSas;
        Tabs.IsEnabled = !busy && _session.Phase != PairJoinPhase.Accepted;
        StartButton.IsEnabled = !busy && _session.Phase != PairJoinPhase.Accepted;
        SasPanel.Visibility = _session.Phase == PairJoinPhase.AwaitingSas
            ? Visibility.Visible
            : Visibility.Collapsed;

        switch (_session.Phase)
        {
            case PairJoinPhase.Joining:
                StatusText.Foreground = SystemColors.ControlTextBrush;
                StatusText.Text = "正在连接对方…";
                break;
            case PairJoinPhase.AwaitingSas:
                SasText.Text = _session.Sas;
                // The status line is emptied while the SAS panel carries the message.
                StatusText.Text = "";
                break;
            case PairJoinPhase.Accepted:
                StatusText.Foreground = Brushes.SeaGreen;
                StatusText.Text = Strings.PairSuccessWith(
                    _session.PeerName.Length > 0 ? _session.PeerName : "未知");
                // One-shot timer: it stops itself on its first tick, so the success text stays
                // visible for 1.5 seconds before the window closes.
                var close = new System.Windows.Threading.DispatcherTimer
                {
                    Interval = TimeSpan.FromSeconds(1.5),
                };
                close.Tick += (_, _) =>
                {
                    close.Stop();
                    CloseSafe();
                };
                close.Start();
                break;
            case PairJoinPhase.Failed:
                ShowError(_session.ErrorMessage);
                break;
        }
    }

    private void Close_Click(object sender, RoutedEventArgs e) => CloseSafe();
}
