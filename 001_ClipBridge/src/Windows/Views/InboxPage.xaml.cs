/*
 * Lists the shell's Inbox collection and forwards each row's actions to the shell. Attach must run
 * before OnShown or any click, because every handler dereferences _shell with the null-forgiving
 * operator. Attach binds the list and keeps the empty-state text in step with the collection. The
 * row comes from the DataContext of the clicked element. Copy always shows a status, with a
 * success text by default, while Ignore and Clear report only failures through Tell.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>收件箱页。显示/隐藏按住状态；清空与复制走核心。</summary>
public partial class InboxPage : System.Windows.Controls.UserControl
{
    private ShellController? _shell;

    public InboxPage()
    {
        InitializeComponent();
    }

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        ItemList.ItemsSource = shell.Inbox;
        // Every add or remove in the inbox re-evaluates the empty-state text.
        shell.Inbox.CollectionChanged += (_, _) => UpdateEmpty();
        UpdateEmpty();
    }

    private void UpdateEmpty() => EmptyText.Visibility = _shell!.Inbox.Count == 0
        ? Visibility.Visible : Visibility.Collapsed;

    public async void OnShown() => await _shell!.ReloadInboxAsync();

    private static InboxRow? RowOf(object sender) =>
        (sender as FrameworkElement)?.DataContext as InboxRow;

    /// <summary>失败时弹一条提示，成功时静默。</summary>
    private void Tell(string? message)
    {
        if (!string.IsNullOrEmpty(message)) _shell!.ShowStatus(message);
    }

    private void Reveal_Click(object sender, RoutedEventArgs e)
    {
        RowOf(sender)?.ToggleReveal();
    }

    private async void Copy_Click(object sender, RoutedEventArgs e)
    {
        // Clicks from elements whose DataContext is not an InboxRow do nothing.
        if (RowOf(sender) is not { } row) return;
        var message = await _shell!.CopyInboxItemAsync(row);
        _shell.ShowStatus(message ?? "已写入剪贴板");
    }

    private async void Ignore_Click(object sender, RoutedEventArgs e)
    {
        if (RowOf(sender) is not { } row) return;
        Tell(await _shell!.DismissInboxItemAsync(row));
    }

    private async void Clear_Click(object sender, RoutedEventArgs e)
    {
        // No is the default result, so pressing Enter does not clear the inbox.
        if (System.Windows.MessageBox.Show(
                Window.GetWindow(this),
                "确定要清空收件箱吗？",
                "请确认",
                System.Windows.MessageBoxButton.YesNo,
                System.Windows.MessageBoxImage.Question,
                System.Windows.MessageBoxResult.No) != System.Windows.MessageBoxResult.Yes)
        {
            return;
        }
        Tell(await _shell!.ClearInboxAsync());
    }
}
