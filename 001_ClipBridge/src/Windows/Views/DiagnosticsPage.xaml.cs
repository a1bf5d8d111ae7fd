/*
 * Code-behind for a diagnostics page that shows a text report built from the controller's
 * diagnostics call, plus a banner while the NO_TAILNET warning is active. Attach must come before
 * OnShown, and each OnShown or Refresh rebuilds the report; the last text built is kept so Copy
 * puts exactly what is displayed on the clipboard.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;
using ClipBridge.Windows.Update;
using UserControl = System.Windows.Controls.UserControl;

namespace ClipBridge.Windows.Views;

public partial class DiagnosticsPage : UserControl
{
    private ShellController? _shell;
    private string _text = "";

    public DiagnosticsPage()
    {
        InitializeComponent();
    }

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        // The banner also refreshes on every controller state change, not only on reload.
        shell.StateChanged += UpdateBanner;
    }

    public async void OnShown()
    {
        await ReloadAsync();
    }

    private void UpdateBanner()
    {
        NoTailnetBanner.Visibility = _shell!.Warnings.Has("NO_TAILNET")
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    private async Task ReloadAsync()
    {
        UpdateBanner();

        // On error the report becomes a fixed heading plus the error text, so Copy still has
        // something to copy.
        var (result, error) = await _shell!.CallAsync(api => api.Diagnostics());
        if (error != null)
        {
            _text = "暂时无法读取诊断信息\n" + error;
        }
        else
        {
            _text = DiagnosticsText.Build(
                result,
                BuildInfo.VersionName,
                DateTimeOffset.Now,
                _shell.Warnings.Active.ToList());
        }
        DiagText.Text = _text;
    }

    private async void Refresh_Click(object sender, RoutedEventArgs e)
    {
        await ReloadAsync();
    }

    private async void Copy_Click(object sender, RoutedEventArgs e)
    {
        // The text is empty until the first reload, so Copy does nothing before then.
        if (_text.Length == 0)
        {
            return;
        }
        var ok = await _shell!.CopyTextAsync(_text);
        _shell.ShowStatus(ok ? "诊断信息已复制" : "无法写入剪贴板（可能被其他程序占用），请稍后重试。");
    }

    private void Logs_Click(object sender, RoutedEventArgs e)
    {
        // A non-null result is an error message for the status line; null shows nothing.
        var error = _shell!.OpenFolder(AppLog.LogDirectory);
        if (error != null)
        {
            _shell.ShowStatus(error);
        }
    }

    private void Data_Click(object sender, RoutedEventArgs e)
    {
        var error = _shell!.OpenFolder(App.DataDir);
        if (error != null)
        {
            _shell.ShowStatus(error);
        }
    }
}
