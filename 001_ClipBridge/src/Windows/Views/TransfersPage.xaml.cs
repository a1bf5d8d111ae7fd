/*
 * Code-behind for a page that lists transfers. Attach must run first, because every handler
 * dereferences the shell it stores. Each row button finds its TransferRow through the button's
 * DataContext, calls the matching shell operation, and passes any non-empty message it returns to
 * the shell status bar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// 传输页：每条传输一行，行内带接收、拒绝、取消、打开和打开所在文件夹几个按钮。
/// </summary>
public partial class TransfersPage : UserControl
{
    private ShellController? _shell;

    public TransfersPage()
    {
        InitializeComponent();
    }

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        // 这里只做绑定 + 空态提示两件事。
        TransferList.ItemsSource = shell.Transfers.Rows;
        // The list is bound straight to Rows; this handler only keeps the empty-state text in step
        // as rows are added or removed.
        shell.Transfers.Rows.CollectionChanged += (_, _) => UpdateEmpty();
        UpdateEmpty();
    }

    private void UpdateEmpty() => EmptyText.Visibility = _shell!.Transfers.Rows.Count == 0 ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>
    /// Reloads the rows through the shell each time the page is shown; the bound collection carries
    /// the results into the list.
    /// </summary>
    public async void OnShown() => await _shell!.ReloadTransfersAsync();

    /// <summary>按钮所在的行：从按钮的 DataContext 读出来。</summary>
    private static TransferRow? RowOf(object sender) => (sender as FrameworkElement)?.DataContext as TransferRow;

    private void Tell(string message)
    {
        // An empty or null message means nothing to report, so the status bar keeps its current
        // text.
        if (!string.IsNullOrEmpty(message)) _shell!.ShowStatus(message);
    }

    private async void Refresh_Click(object sender, RoutedEventArgs e) => await _shell!.ReloadTransfersAsync();

    private async void Accept_Click(object sender, RoutedEventArgs e)
    {
        var row = RowOf(sender);
        if (row is null) return;
        Tell(await _shell!.AcceptTransferAsync(row.TransferId, ""));
    }

    private async void Reject_Click(object sender, RoutedEventArgs e)
    {
        var row = RowOf(sender);
        if (row is null) return;
        Tell(await _shell!.RejectTransferAsync(row.TransferId));
    }

    private async void Cancel_Click(object sender, RoutedEventArgs e)
    {
        var row = RowOf(sender);
        if (row is null) return;
        Tell(await _shell!.CancelTransferAsync(row.TransferId));
    }

    private void Open_Click(object sender, RoutedEventArgs e)
    {
        var row = RowOf(sender);
        if (row is null) return;
        // Passes the window hosting this page to OpenTransferFile along with the row.
        Tell(_shell!.OpenTransferFile(row, Window.GetWindow(this)));
    }

    private void Folder_Click(object sender, RoutedEventArgs e)
    {
        var row = RowOf(sender);
        if (row is null) return;
        Tell(_shell!.OpenContainingFolder(row.Path));
    }
}
