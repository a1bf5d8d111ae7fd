/*
 * Hosts the dashboard pages and keeps them in step with the shared ShellController. The
 * constructor attaches each page to the shell, subscribes to the shell's status and state events,
 * and selects the Devices page. Page switches go through the list selection: the old page is
 * collapsed and told it is hidden, and the new one is made visible and told it is shown if the
 * window is on screen. Hiding or reshowing the whole window replays those calls for the current
 * page. Closing only hides the window until the shell is exiting; the real close clears Instance
 * and unhooks the shell events.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// The dashboard: a page list, the shell's warnings and status line, and this device's identity.
/// Closing only hides it to the tray; it is closed for real when the app exits.
/// </summary>
public partial class MainWindow : Window
{
    /// <summary>
    /// Set when a dashboard is built and cleared in OnClosed, so code elsewhere either reaches the
    /// open window or sees null.
    /// </summary>
    public static MainWindow? Instance { get; private set; }

    /// <summary>
    /// Read during construction, so ShellController.Current must already be set before the window
    /// is created.
    /// </summary>
    private readonly ShellController _shell = ShellController.Current!;
    private readonly UIElement[] _pages;
    private MainPage? _shown;

    public MainWindow()
    {
        InitializeComponent();
        Instance = this;
        // The order must match MainPage's numeric values, because the list's SelectedIndex and
        // (int)page both index this array.
        _pages = [DevicesView, InboxView, TransfersView, VaultView, NotesView, SettingsView, DiagnosticsView];
        DevicesView.Attach(_shell);
        InboxView.Attach(_shell);
        TransfersView.Attach(_shell);
        VaultView.Attach(_shell);
        NotesView.Attach(_shell);
        SettingsView.Attach(_shell);
        DiagnosticsView.Attach(_shell);

        _shell.StatusMessage += ShowStatus;
        _shell.StateChanged += Refresh;
        IsVisibleChanged += (_, _) =>
        {
            // Until a page has been chosen, there is nothing to notify.
            if (_shown is not { } page) return;
            if (IsVisible) Shown(page); else Hidden(page);
        };
        Refresh();
        ShowPage(MainPage.Devices);
    }

    /// <summary>
    /// Only moves the list selection; the switch itself runs in PageList_SelectionChanged, which
    /// that change raises.
    /// </summary>
    public void ShowPage(MainPage page) => PageList.SelectedIndex = (int)page;

    private void PageList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // A cleared selection (index -1) leaves the current page in place.
        if (PageList.SelectedIndex < 0) return;
        if (_shown is { } old)
        {
            _pages[(int)old].Visibility = Visibility.Collapsed;
            Hidden(old);
        }
        var page = (MainPage)PageList.SelectedIndex;
        _pages[(int)page].Visibility = Visibility.Visible;
        _shown = page;
        // A page built before the window is shown gets OnShown from the visibility change instead.
        if (IsVisible) Shown(page);
    }

    private void Shown(MainPage page)
    {
        switch (page)
        {
            case MainPage.Inbox: InboxView.OnShown(); break;
            case MainPage.Transfers: TransfersView.OnShown(); break;
            case MainPage.Vault: VaultView.OnShown(); break;
            case MainPage.Notes: NotesView.OnShown(); break;
            case MainPage.Settings: SettingsView.OnShown(); break;
            case MainPage.Diagnostics: DiagnosticsView.OnShown(); break;
        }
    }

    private void Hidden(MainPage page)
    {
        // The vault page is the only page that reacts to being hidden.
        if (page == MainPage.Vault) VaultView.OnHidden();
    }

    private void ShowStatus(string text) => StatusText.Text = text;

    private void Refresh()
    {
        // Keeps only the non-empty banner and startup warnings and joins them with a newline. When
        // both are empty the result is "", and the banner collapses.
        var warning = string.Join("\n",
            new[] { _shell.Warnings.Banner, _shell.StartupWarning }.Where(s => !string.IsNullOrEmpty(s)));
        WarningText.Text = warning;
        WarningBanner.Visibility = warning.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        DeviceNameText.Text = _shell.DeviceName;
        DeviceIdText.Text = _shell.DeviceId;
        FingerprintText.Text = _shell.FingerprintPrefix.Length > 0 ? "指纹 " + _shell.FingerprintPrefix : "";
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        if (!_shell.IsExiting)
        {
            // Cancelling keeps the window and its page state alive so it can be reopened from the
            // tray. base.OnClosing still runs with the cancelled event.
            e.Cancel = true;
            Hide();
        }
        base.OnClosing(e);
    }

    protected override void OnClosed(EventArgs e)
    {
        Instance = null;
        // Unhooking stops the long-lived shell from holding on to this window and calling into it
        // after it has closed.
        _shell.StatusMessage -= ShowStatus;
        _shell.StateChanged -= Refresh;
        base.OnClosed(e);
    }
}
