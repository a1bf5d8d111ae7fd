/*
 * Shows one inbound pairing request (peer, platform, SAS and an expiry countdown) and sends at
 * most one decision for its pair_id. The _decided flag gates every path: Allow or Deny, local
 * expiry, a core result for the same pair, and closing without a choice, which sends a background
 * deny from Closing. Once a decision has been made or become impossible, the remaining button only
 * closes the window.
 */
using System.ComponentModel;
using System.Windows;
using ClipBridge.Windows.Interop;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// 入站配对请求窗口：展示请求方、核对数字、有效期倒计时以及允许/拒绝。
/// 决定只按 pair_id 作用于本请求。
/// </summary>
public partial class PairRequestWindow : Window
{
    /// <summary>入站配对请求。</summary>
    private readonly PairRequestEvent _request;
    private readonly ShellController _shell = ShellController.Current;
    /// <summary>
    /// Null when ExpiresAt does not parse; then UpdateCountdown does nothing and the request never
    /// expires locally.
    /// </summary>
    private readonly DateTimeOffset? _expires;
    private readonly System.Windows.Threading.DispatcherTimer _timer = new()
    {
        Interval = TimeSpan.FromSeconds(1),
    };
    /// <summary>
    /// Once true, no further PairConfirm is sent: DecideAsync only closes and OnClosing skips the
    /// implicit deny.
    /// </summary>
    private bool _decided;
    private bool _isClosed;

    internal PairRequestWindow(PairRequestEvent request)
    {
        _request = request;
        _expires = Countdown.ParseRfc3339(request.ExpiresAt);
        InitializeComponent();
        Title = "配对请求";
        // Falls back to the device id when the peer sent no name.
        string peer = request.Name.Length > 0 ? request.Name : request.DeviceId;
        // Known platform ids get display names, an empty id shows as unknown, and any other value
        // is shown unchanged.
        string platformName = request.Platform switch
        {
            "windows" => "Windows",
            "android" => "Android",
            "macos" => "macOS",
            "" => "未知",
            _ => request.Platform,
        };
        RequestText.Text = Strings.PairRequestText(peer, platformName);
        // SAS 由核心算好传来，直接展示。
        SasPrompt.Text = "请核对对方设备上显示的数字是否一致：";
        SasText.Text = request.Sas;
        AllowButton.Content = "允许";
        DenyButton.Content = "拒绝";

        _timer.Tick += (_, _) => UpdateCountdown();
        _shell.EventReceived += OnCoreEvent;
        Loaded += (_, _) =>
        {
            UpdateCountdown();
            _timer.Start();
        };
        // Closing fires before Closed on every close path, so an undecided request is always
        // denied before teardown.
        Closing += OnClosing;
        PreviewKeyDown += (_, e) =>
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                CloseSafe();
            }
        };
        Closed += (_, _) =>
        {
            _isClosed = true;
            _timer.Stop();
            _shell.EventReceived -= OnCoreEvent;
        };
    }

    private void CloseSafe()
    {
        if (!_isClosed) Close();
    }

    private void UpdateCountdown()
    {
        if (_expires is not { } expires) return;
        string? remaining = Countdown.Remaining(expires, DateTimeOffset.UtcNow);
        if (remaining is null)
        {
            _timer.Stop();
            // Expiry counts as decided, so closing afterwards sends no deny; the Deny button,
            // relabelled, then reaches the close-only branch of DecideAsync.
            _decided = true;
            CountdownText.Text = "配对码已过期，请关闭后重新生成";
            AllowButton.IsEnabled = false;
            DenyButton.Content = "关闭";
            return;
        }
        CountdownText.Text = Strings.PairExpiresIn(remaining);
    }

    private void OnCoreEvent(CoreEvent ev)
    {
        // Results for other pairs are ignored. A match means the core has already ended this
        // pairing, so the window closes without sending a decision.
        if (ev is PairResultEvent result && result.PairId == _request.PairId)
        {
            // 本入站配对已结束
            _decided = true;
            CloseSafe();
        }
    }

    private async void Allow_Click(object sender, RoutedEventArgs e)
    {
        await DecideAsync(accept: true);
    }

    private async void Deny_Click(object sender, RoutedEventArgs e)
    {
        await DecideAsync(accept: false);
    }

    private async Task DecideAsync(bool accept)
    {
        if (_decided)
        {
            CloseSafe();
            return;
        }
        // Set before the await so a second click, or closing during the call, cannot send another
        // confirm.
        _decided = true;
        AllowButton.IsEnabled = false;
        DenyButton.IsEnabled = false;
        // 只作用于本请求的 pair_id。
        string? error = await _shell.CallAsync(api => api.PairConfirm(_request.PairId, accept));
        // 等待期间窗口可能已关闭。
        if (_isClosed) return;
        // On error only the Deny button returns, as a close button; _decided stays true, so the
        // decision is not retried.
        if (error is not null)
        {
            StatusText.Text = error;
            DenyButton.IsEnabled = true;
            DenyButton.Content = "关闭";
            return;
        }
        CloseSafe();
    }

    private void OnClosing(object? sender, CancelEventArgs e)
    {
        if (_decided) return;
        // 未作出决定就关闭：只拒绝这一个请求
        _decided = true;
        // The deny runs on the thread pool without being awaited, so the window closes without
        // waiting for the core.
        _ = Task.Run(() =>
        {
            try
            {
                _shell.Api.PairConfirm(_request.PairId, false);
            }
            catch (CoreException)
            {
                // 窗口已关闭，不再展示
            }
        });
    }
}
