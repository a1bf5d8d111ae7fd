/*
 * Shows one incoming file offer and lets the user accept it into a chosen folder, reject it, or
 * put it off. The window subscribes to the shell's core events when it is built and unsubscribes
 * when it closes; a state change, failure or completion for the same transfer id closes it. The
 * _isClosed flag is set on Closed and checked by every close path and after each await, so a
 * window that was already closed is neither closed again nor updated. Accept and Reject disable
 * the buttons while the shell call runs and re-enable them only when the call returns a failure
 * message.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;
using Button = System.Windows.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;

namespace ClipBridge.Windows.Views;

/// <summary>核心推来文件时弹出的窗口。</summary>
public partial class FileOfferWindow : Window
{
    private readonly FileOfferedEvent _offer;
    private readonly ShellController _shell = ShellController.Current;
    /// <summary>
    /// Set only by the Closed handler; read by CloseSafe and after each awaited shell call.
    /// </summary>
    private bool _isClosed;

    internal FileOfferWindow(FileOfferedEvent offer)
    {
        _offer = offer;
        InitializeComponent();
        Title = "收到文件";

        // The sanitized name feeds the label, the tooltip and the executable check; the raw offer
        // name is never displayed.
        var displayName = FileDisplay.Sanitize(offer.Name);
        // Falls back to the sender's From value when FromName is empty.
        FromText.Text = Strings.FileOfferFrom(offer.FromName.Length > 0 ? offer.FromName : offer.From);
        NameText.Text = FileDisplay.Shorten(displayName, 70);
        NameText.ToolTip = displayName;
        SizeText.Text = Formatting.Bytes(offer.Size);
        if (FileDisplay.IsExecutable(displayName))
        {
            DangerText.Text = "这是可执行文件类型，请只接收来自可信设备的文件。";
            DangerText.Visibility = Visibility.Visible;
        }
        SaveLabel.Text = "保存到：";
        DirBox.Text = _shell.Settings.DownloadDir;

        ChangeButton.Content = "更改…";
        AcceptButton.Content = "接收";
        RejectButton.Content = "拒绝";
        LaterButton.Content = "稍后决定";

        _shell.EventReceived += OnCoreEvent;
        // Unsubscribing here stops the shell from calling into a closed window on later transfers.
        Closed += (_, _) =>
        {
            _isClosed = true;
            _shell.EventReceived -= OnCoreEvent;
        };
        PreviewKeyDown += (_, e) =>
        {
            if (e.Key == Key.Escape) CloseSafe();
        };
    }

    private void CloseSafe()
    {
        if (!_isClosed) Close();
    }

    /// <summary>发送方撤回、取消，或传输出错时自动关闭；其他设备上的结果不会影响这里。</summary>
    private void OnCoreEvent(CoreEvent ev)
    {
        // A FileStateEvent still in "offered" keeps the window open, and events for other transfer
        // ids are ignored.
        var gone = ev switch
        {
            FileStateEvent s => s.TransferId == _offer.TransferId && s.State != "offered",
            FileFailedEvent f => f.TransferId == _offer.TransferId,
            FileDoneEvent d => d.TransferId == _offer.TransferId,
            _ => false,
        };
        if (gone) CloseSafe();
    }

    private void Change_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new Microsoft.Win32.OpenFolderDialog
        {
            Title = "保存到：",
            InitialDirectory = DirBox.Text,
        };
        if (dialog.ShowDialog(this) == true) DirBox.Text = dialog.FolderName;
    }

    private async void Accept_Click(object sender, RoutedEventArgs e)
    {
        // The path is checked before SetBusy, so a bad path leaves every button enabled.
        if (!SettingsModel.IsAbsoluteWindowsPath(DirBox.Text))
        {
            StatusText.Text = "保存位置必须是绝对路径，例如 C:\\Users\\你\\Downloads\\ClipBridge。";
            return;
        }
        SetBusy(true);
        var failure = await _shell.AcceptTransferAsync(_offer.TransferId, DirBox.Text);
        // A core event may have closed the window while the call was pending, so the result is
        // dropped.
        if (_isClosed) return;
        if (failure == null) CloseSafe(); else { StatusText.Text = failure; SetBusy(false); }
    }

    private async void Reject_Click(object sender, RoutedEventArgs e)
    {
        SetBusy(true);
        var failure = await _shell.RejectTransferAsync(_offer.TransferId);
        if (_isClosed) return;
        if (failure == null) CloseSafe(); else { StatusText.Text = failure; SetBusy(false); }
    }

    private void Later_Click(object sender, RoutedEventArgs e) => CloseSafe();

    /// <summary>
    /// LaterButton stays enabled, so the user can still close the window while a call is pending.
    /// </summary>
    private void SetBusy(bool busy)
    {
        AcceptButton.IsEnabled = !busy;
        RejectButton.IsEnabled = !busy;
        ChangeButton.IsEnabled = !busy;
    }
}
