/*
 * Code-behind for a WPF page that lists paired devices: it binds the list to the shell
 * controller's peer collection and turns button clicks, file drops and per-row setting changes
 * into calls on that controller. Attach must run before any handler, because every handler reaches
 * the controller through a field that stays null until then. Per-row handlers find their device
 * from the sender's DataContext, and most controller results come back as a message string shown
 * on the status line. File sends share one flow: choose a device, choose files, send, then switch
 * to the transfers page.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;
using ListBox = System.Windows.Controls.ListBox;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using ComboBox = System.Windows.Controls.ComboBox;
using CheckBox = System.Windows.Controls.CheckBox;
using DragEventArgs = System.Windows.DragEventArgs;
using DataFormats = System.Windows.DataFormats;
using DragDropEffects = System.Windows.DragDropEffects;

namespace ClipBridge.Windows.Views;

public partial class DevicesPage : UserControl
{
    private ShellController? _shell;

    public DevicesPage()
    {
        InitializeComponent();
    }

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        PeerList.ItemsSource = shell.Peers;
        // The subscription follows later additions and removals; the direct call below covers the
        // contents at attach time.
        shell.Peers.CollectionChanged += (_, _) => UpdateEmpty();
        UpdateEmpty();
    }

    private void UpdateEmpty()
    {
        // The empty-state text is visible exactly when the collection has no peers.
        EmptyText.Visibility = _shell!.Peers.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    private static PeerItem? PeerOf(object sender)
    {
        // Returns null when the sender is not a FrameworkElement or its DataContext is not a
        // PeerItem, and every per-row handler treats that as nothing to do.
        return (sender as FrameworkElement)?.DataContext as PeerItem;
    }

    private Window? OwnerWindow => Window.GetWindow(this);

    private void Tell(string message)
    {
        // A null or empty result shows nothing; any other text goes to the status line.
        if (!string.IsNullOrEmpty(message))
        {
            _shell!.ShowStatus(message);
        }
    }

    // ---- pairing ------------------------------------------------------

    private void Pair_Click(object sender, RoutedEventArgs e) => _shell!.ShowPairListen();

    private void Join_Click(object sender, RoutedEventArgs e) => _shell!.ShowPairJoin();

    // ---- sending -------------------------------------------------------

    private async void SendFiles_Click(object sender, RoutedEventArgs e) => await SendFlowAsync(null);

    /// <summary>
    /// Validator for InputWindow.Ask: blank or whitespace-only input maps to null, any other text
    /// is returned unchanged.
    /// </summary>
    private static string? NonEmpty(string s) => string.IsNullOrWhiteSpace(s) ? null : s;

    private async void SendTextAll_Click(object sender, RoutedEventArgs e)
    {
        var text = InputWindow.Ask(OwnerWindow!, "发送文字", "输入要发送的文字（发给所有在线设备）：", "", NonEmpty);
        if (text != null)
        {
            // A null target list is how this page sends to every device; the per-row handler
            // passes a one-element array instead.
            Tell(await _shell!.SendTextAsync(text, null));
        }
    }

    private async void SendTextOne_Click(object sender, RoutedEventArgs e)
    {
        var peer = PeerOf(sender);
        if (peer == null)
        {
            return;
        }
        var text = InputWindow.Ask(
            OwnerWindow!, Strings.SendTextOneTitle(peer.DisplayName), "输入要发送的文字：", "", NonEmpty);
        if (text != null)
        {
            Tell(await _shell!.SendTextAsync(text, new[] { peer.DeviceId }));
        }
    }

    private void SendClipOne_Click(object sender, RoutedEventArgs e)
    {
        if (PeerOf(sender) is { } peer)
        {
            _shell!.SendClipboardTo(peer);
        }
    }

    private async void SendOne_Click(object sender, RoutedEventArgs e)
    {
        if (PeerOf(sender) is { } peer)
        {
            await SendFlowAsync(peer);
        }
    }

    /// <summary>
    /// Sends to <paramref name="preselected"/>, or asks which device and which
    /// files first when it is null (the toolbar button).
    /// </summary>
    private async Task SendFlowAsync(PeerItem? preselected)
    {
        var peer = preselected;
        if (peer == null)
        {
            // Only peers whose CanSendFile is true are offered as targets.
            var candidates = _shell!.Peers.Where(p => p.CanSendFile).ToList();
            if (candidates.Count == 0)
            {
                MessageBox.Show(OwnerWindow, "没有可用的设备。请先配对，或等待对方上线。", "ClipBridge",
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // A single candidate is used without asking; with, say, three candidates the picker
            // opens, and a null pick ends the flow.
            peer = candidates.Count == 1 ? candidates[0] : PickPeerWindow.Pick(OwnerWindow!, candidates);
            if (peer == null)
            {
                return; // dismissed: send nothing
            }
        }

        var dialog = new Microsoft.Win32.OpenFileDialog
        {
            Title = "选择要发送的文件",
            Multiselect = true,
            CheckFileExists = true,
        };
        // ShowDialog returns a nullable bool, so both a cancel and a closed dialog stop here.
        if (dialog.ShowDialog(OwnerWindow) != true)
        {
            return;
        }

        // With Multiselect on, FileNames holds every chosen file.
        await SendPathsAsync(peer, dialog.FileNames);
    }

    private async Task SendPathsAsync(PeerItem peer, IEnumerable<string> paths)
    {
        // A null result means no error; on error a warning box appears, but the page still
        // switches to Transfers afterwards.
        var error = await _shell!.SendFilesAsync(peer, paths);
        if (error != null)
        {
            MessageBox.Show(OwnerWindow, error, "文件传输失败", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
        // If there is no main window instance, the page switch is skipped.
        MainWindow.Instance?.ShowPage(MainPage.Transfers);
    }

    /// <summary>
    /// Drag files onto a specific device row.
    /// </summary>
    private void Peer_DragOver(object sender, DragEventArgs e)
    {
        var peer = PeerOf(sender);
        // Accepts only when the row's peer can take files and the drag carries a file list; the
        // event is marked handled so this row's effect stands.
        var accept = peer is { CanSendFile: true } && e.Data.GetDataPresent(DataFormats.FileDrop);

        e.Effects = accept ? DragDropEffects.Copy : DragDropEffects.None;
        e.Handled = true;
    }

    private async void Peer_Drop(object sender, DragEventArgs e)
    {
        // Marked handled before any check, so even a rejected drop is consumed here.
        e.Handled = true;

        if (PeerOf(sender) is not { CanSendFile: true } peer)
        {
            return;
        }
        // FileDrop data is a string array of paths; missing, wrongly typed or empty data sends
        // nothing.
        if (e.Data.GetData(DataFormats.FileDrop) is not string[] paths || paths.Length == 0)
        {
            return;
        }
        await SendPathsAsync(peer, paths);
    }

    // ---- per-device settings ------------------------------------------

    private async void Mode_Changed(object sender, SelectionChangedEventArgs e)
    {
        if (sender is not ComboBox combo || !combo.IsLoaded)
        {
            return; // ignore the value this page set itself
        }
        // A non-string selection, a row without a PeerItem, or a mode equal to the peer's current
        // ApplyMode makes no call, so choosing the same mode again does nothing.
        if (combo.SelectedValue is not string mode
            || combo.DataContext is not PeerItem peer
            || mode == peer.ApplyMode)
        {
            return;
        }
        Tell(await _shell!.SetPeerModeAsync(peer, mode));
    }

    private async void Send_Click(object sender, RoutedEventArgs e)
    {
        if (sender is CheckBox check && check.DataContext is PeerItem peer)
        {
            // The box shows the peer's setting one way only, so the new state is read from the click; null or indeterminate
            // counts as off.
            Tell(await _shell!.SetPeerSendAsync(peer, check.IsChecked == true));
        }
    }

    private async void Rename_Click(object sender, RoutedEventArgs e)
    {
        if (PeerOf(sender) is not { } peer)
        {
            return;
        }
        // The prompt starts with the current name, and PeerItem.NormalizeName is passed as the
        // validator.
        var name = InputWindow.Ask(
            OwnerWindow!, "重命名设备", "新名称（1–64 个字符）：", peer.DisplayName,
            text => PeerItem.NormalizeName(text));
        if (name == null)
        {
            return;
        }
        Tell(await _shell!.RenamePeerAsync(peer, name));
    }

    private async void Reconnect_Click(object sender, RoutedEventArgs e)
    {
        if (PeerOf(sender) is not { } peer)
        {
            return;
        }

        if (peer.IsUnpaired)
        {
            // The peer does not have us in their trust store, so "reconnect"
            // is not enough: forget here and pair from scratch.
            var ask = MessageBox.Show(OwnerWindow,
                "对方已不认识本机。请先解除配对，再重新配对。\n\n解除并重新配对?",
                "请确认", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (ask != MessageBoxResult.Yes)
            {
                return;
            }
            // The pairing listener opens only when the removal returned no error; a null error
            // shows no status.
            var error = await _shell!.RemovePeerAsync(peer, forget: true);
            Tell(error);
            if (error == null)
            {
                _shell.ShowPairListen();
            }
            return;
        }

        Tell(await _shell!.ReconnectPeerAsync(peer));
    }

    // ---- removal -------------------------------------------------------

    private async void Unpair_Click(object sender, RoutedEventArgs e)
    {
        if (PeerOf(sender) is not { } peer)
        {
            return;
        }
        // MessageBoxResult.No is the default button, so pressing Enter does not unpair.
        var ask = MessageBox.Show(OwnerWindow, Strings.ConfirmUnpair(peer.DisplayName), "请确认",
            MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
        if (ask == MessageBoxResult.Yes)
        {
            // Unpair calls RemovePeerAsync with forget false, while Forget below passes true.
            Tell(await _shell!.RemovePeerAsync(peer, forget: false));
        }
    }

    private async void Forget_Click(object sender, RoutedEventArgs e)
    {
        if (PeerOf(sender) is not { } peer)
        {
            return;
        }
        var ask = MessageBox.Show(OwnerWindow, Strings.ConfirmForget(peer.DisplayName), "请确认",
            MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
        if (ask == MessageBoxResult.Yes)
        {
            Tell(await _shell!.RemovePeerAsync(peer, forget: true));
        }
    }
}
