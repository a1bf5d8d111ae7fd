/*
 * Runs the listening side of pairing. Once loaded, it asks the core for a pairing code (session
 * id, link, expiry and QR rows), draws the QR bitmap, shows the link and refreshes a countdown
 * every second until the code expires. The outcome arrives as a PairResultEvent with role
 * "listener": acceptance closes the window after 1.5 seconds, and any other state is shown as an
 * error. If the window closes without acceptance, the code is cancelled in the background, either
 * by OnClosed or by BeginAsync when the code arrives after closing. A static field keeps at most
 * one window open.
 */
using System.Windows;
using System.Windows.Input;
using ClipBridge.Windows.Interop;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>被加入端配对窗口：显示配对码（二维码 + 链接 + 倒计时），配对结果由核心事件通知。</summary>
public partial class PairListenWindow : Window
{
    private static PairListenWindow? _instance;

    /// <summary>打开配对窗口；已打开则激活已存在的窗口。</summary>
    internal static void ShowOrActivate()
    {
        if (_instance is { } w)
        {
            w.Activate();
            return;
        }
        _instance = new PairListenWindow();
        _instance.Show();
    }

    private readonly ShellController _shell = ShellController.Current;
    /// <summary>
    /// Started only after the code arrives, and stopped on expiry, on acceptance and on close.
    /// </summary>
    private readonly System.Windows.Threading.DispatcherTimer _timer = new()
    {
        Interval = TimeSpan.FromSeconds(1),
    };
    /// <summary>
    /// Stays null until PairBegin succeeds; OnClosed can only cancel a code whose id has been
    /// stored here.
    /// </summary>
    private string? _sessionId;
    private string _link = "";
    private DateTimeOffset? _expires;
    /// <summary>
    /// Set on acceptance so OnClosed does not cancel a session that already completed.
    /// </summary>
    private bool _finished;
    private bool _isClosed;

    private PairListenWindow()
    {
        InitializeComponent();
        Title = "配对新设备";
        IntroText.Text = "在另一台设备上打开 ClipBridge，扫描二维码或粘贴下面的链接。";
        CopyButton.Content = "复制链接";
        CloseButton.Content = "关闭";
        StatusText.Text = "正在生成配对码…";
        QrMissing.Text = "无法生成二维码，请使用下面的链接。";

        if (MainWindow.Instance is { IsVisible: true } main)
        {
            Owner = main;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        _timer.Tick += (_, _) => UpdateCountdown();
        _shell.EventReceived += OnCoreEvent;
        // Until this call returns, the status line shows the generating text set above.
        Loaded += async (_, _) => await BeginAsync();
        Closed += OnClosed;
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

    private async Task BeginAsync()
    {
        (PairBeginResult? result, string? error) = await _shell.CallAsync(api => api.PairBegin());
        // Closed before the code came back: OnClosed had no session id to cancel, so the code is
        // cancelled here, and the closed window gets no countdown.
        if (_isClosed)
        {
            // The cancel runs on the thread pool without being awaited, and a CoreException is
            // dropped because no window remains to show it.
            if (result is not null) _ = Task.Run(() => { try { _shell.Api.PairCancel(result.SessionId); } catch (CoreException) { } });
            return;
        }
        if (error is not null || result is null)
        {
            StatusText.Text = error ?? "配对失败";
            // On failure the fallback text is shown but emptied, so the QR area stays blank and
            // the error appears only in StatusText.
            QrMissing.Visibility = Visibility.Visible;
            QrMissing.Text = "";
            CountdownText.Text = "";
            return;
        }

        _sessionId = result.SessionId;
        _link = result.Link;
        _expires = result.Expires;
        LinkBox.Text = result.Link;
        StatusText.Text = "等待对方加入…";

        Logic.QrRenderer.Bitmap? bitmap = Logic.QrRenderer.Render(result.QrRows, result.QrSize, 300);
        // A null bitmap means the QR could not be drawn, and the fallback text points the user to
        // the link.
        if (bitmap is null)
        {
            QrMissing.Visibility = Visibility.Visible;
        }
        else
        {
            // At 96 DPI pixel size equals layout units. The stride is width × 4 because Bgra32
            // uses four bytes per pixel, so a 300-wide bitmap has 1200-byte rows. Freeze makes the
            // image read-only.
            var image = new System.Windows.Media.Imaging.WriteableBitmap(
                bitmap.Width, bitmap.Height, 96, 96,
                System.Windows.Media.PixelFormats.Bgra32, null);
            image.WritePixels(
                new Int32Rect(0, 0, bitmap.Width, bitmap.Height), bitmap.Bgra32, bitmap.Width * 4, 0);
            image.Freeze();
            QrImage.Source = image;
            QrMissing.Visibility = Visibility.Collapsed;
        }

        // First update runs at once so the countdown appears without waiting a full second for the
        // first tick.
        UpdateCountdown();
        _timer.Start();
    }

    private void UpdateCountdown()
    {
        if (_expires is not { } expires)
        {
            CountdownText.Text = "";
            return;
        }
        string? remaining = Countdown.Remaining(expires, DateTimeOffset.UtcNow);
        // A null result means the code has expired: ticking stops, the QR image dims to 0.2
        // opacity, and the window stays open for the user to close.
        if (remaining is null)
        {
            _timer.Stop();
            CountdownText.Text = "配对码已过期，请关闭后重新生成";
            QrImage.Opacity = 0.2;
            StatusText.Text = "配对码已过期，请重新生成";
            return;
        }
        CountdownText.Text = Strings.PairExpiresIn(remaining);
    }

    private void OnCoreEvent(CoreEvent ev)
    {
        // Only results for the listener role matter here; everything else, including join-role
        // results, is ignored.
        if (ev is not PairResultEvent { Role: "listener" } result)
        {
            return;
        }
        if (result.State == "accepted")
        {
            _finished = true;
            _timer.Stop();
            StatusText.Text = Strings.PairSuccessWith(
                result.Name.Length > 0 ? result.Name : "未知");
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
        }
        else
        {
            // A non-accepted state leaves _finished false, so closing the window still cancels the
            // code.
            StatusText.Text = ErrorMessages.ForPairResult(result.State, result.Code);
        }
    }

    private async void Copy_Click(object sender, RoutedEventArgs e)
    {
        // The link stays empty until the code arrives, and copying before then does nothing.
        if (_link.Length == 0) return;
        bool ok = await _shell.CopyTextAsync(_link);
        StatusText.Text = ok ? "链接已复制" : "无法写入剪贴板（可能被其他程序占用），请稍后重试。";
    }

    private void Close_Click(object sender, RoutedEventArgs e) => CloseSafe();

    private void OnClosed(object? sender, EventArgs e)
    {
        _isClosed = true;
        _timer.Stop();
        _shell.EventReceived -= OnCoreEvent;
        _instance = null;
        // 未完成而关闭窗口：作废配对码（后台执行，不占用界面）
        if (_sessionId is { } id && !_finished)
        {
            // Runs on the thread pool without being awaited, so closing does not wait on the core.
            _ = Task.Run(() =>
            {
                try
                {
                    _shell.Api.PairCancel(id);
                }
                catch (CoreException)
                {
                    // 窗口已关闭，不再展示
                }
            });
        }
    }
}
