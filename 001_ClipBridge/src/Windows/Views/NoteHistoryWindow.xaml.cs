/*
 * Runs a modal window that pages through a note's revision history through the shell's notes
 * calls. Pages are appended to the list as they arrive. Selecting a row fetches that revision, and
 * renders it too when the rendered view is on. A generation counter, shared by the selection and
 * render paths, drops answers that arrive after a newer request. Restoring hands back the shown
 * revision through Picked, and the window then closes with a true result.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// 历史版本浏览。两栏：左边版本列表，右边选中版本的正文或渲染。
/// 确认复原时，把选中版本的完整内容交回编辑器。
/// </summary>
public partial class NoteHistoryWindow : Window
{
    private const int PageSize = 50;

    private readonly ShellController _shell;
    private readonly string _noteId;
    private readonly bool _canRestore;
    private readonly ObservableCollection<NoteRevisionRow> _rows = [];

    /// <summary>
    /// Empty for the first request. After each page it holds NextCursor, and an empty value there
    /// hides the more button.
    /// </summary>
    private string _cursor = "";
    /// <summary>
    /// The revision whose detail is on screen. It is null while a fetch is in flight or after one
    /// failed, so restore and rendering never act on a previous row.
    /// </summary>
    private NoteDetail? _shown;

    /// <summary>递增后在途的读请求的结果一律丢弃：快速切换版本时，晚到的旧答复不能覆盖新选择。</summary>
    private int _generation;

    /// <summary>为 true 时显示渲染视图，否则显示源文本。</summary>
    private bool _rendered;

    private NoteHistoryWindow(ShellController shell, string noteId, bool canRestore)
    {
        _shell = shell;
        _noteId = noteId;
        _canRestore = canRestore;
        InitializeComponent();
        Title = "历史版本";
        RevList.ItemsSource = _rows;
        InfoText.Text = "正在加载…";

        // Attachment lookups run on the thread pool. Any exception becomes a failure view with
        // code INTERNAL rather than escaping into the renderer.
        Rendered.ResolveAttachment = (blobId, wantPicture) => Task.Run(() =>
        {
            try { return _shell.Attachments.Resolve(blobId, wantPicture); }
            catch (Exception) { return AttachmentView.Failure(blobId, "INTERNAL"); }
        });
        Rendered.LinkClicked += href =>
        {
            var message = _shell.OpenNoteLink(href);
            if (message is not null) InfoText.Text = message;
        };

        Loaded += async (_, _) => await LoadPageAsync();
        PreviewKeyDown += (_, e) => { if (e.Key == System.Windows.Input.Key.Escape) Close(); };
    }

    /// <summary>用户确认复原的那一版。</summary>
    public NoteDetail? Picked { get; private set; }

    internal static NoteDetail? Pick(Window? owner, ShellController shell, string noteId, bool canRestore)
    {
        var w = new NoteHistoryWindow(shell, noteId, canRestore);
        if (owner is { IsVisible: true }) w.Owner = owner; else w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        return w.ShowDialog() == true ? w.Picked : null;
    }

    private string DeviceName(string deviceId)
        => _shell.Peers.FirstOrDefault(p => p.DeviceId == deviceId)?.DisplayName ?? "";

    private async Task LoadPageAsync()
    {
        var cursor = _cursor;
        // A second click before this page arrives would ask for the same cursor again.
        MoreButton.IsEnabled = false;
        var page = await _shell.NotesCallAsync(api => api.History(_noteId, pageSize: PageSize, cursor: cursor));
        MoreButton.IsEnabled = true;
        if (!page.Ok) { InfoText.Text = page.Error; return; }
        // Rows are appended, not replaced, so each later page extends the list already shown.
        foreach (var rev in page.Value.Items) _rows.Add(new NoteRevisionRow(rev, _shell.DeviceId, DeviceName));
        _cursor = page.Value.NextCursor;
        MoreButton.Visibility = _cursor.Length > 0 ? Visibility.Visible : Visibility.Collapsed;

        if (_rows.Count == 0) InfoText.Text = "没有可显示的历史版本。";
        // 尚未选中任何一行时，默认选中第一行。
        else if (RevList.SelectedIndex < 0) RevList.SelectedIndex = 0;
    }

    private async void More_Click(object sender, RoutedEventArgs e) => await LoadPageAsync();

    private async void RevList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (RevList.SelectedItem is not NoteRevisionRow row) return;
        // Claim a new generation and clear the shown revision before awaiting, so restore stays
        // disabled until this fetch answers.
        var generation = ++_generation;
        _shown = null;
        UseButton.IsEnabled = false;

        var got = await _shell.NotesCallAsync(api => api.Get(_noteId, row.Revision.RevId));
        // A newer selection or render started while this one waited, so its answer is dropped.
        if (generation != _generation) return;
        if (!got.Ok) { BodyBox.Text = ""; InfoText.Text = got.Error; return; }

        var d = got.Value;
        _shown = d;
        BodyBox.Text = d.Body;
        BodyBox.ScrollToHome();
        InfoText.Text = d.Deleted ? "这个版本是删除记录，没有正文。"
            : Strings.NoteRevisionInfo(d.Title.Length > 0 ? d.Title : "（无标题）", d.IsHead);
        // Restore is offered only when the caller allows it, and never for a deletion record or
        // the current head revision.
        UseButton.IsEnabled = _canRestore && !d.Deleted && !d.IsHead;

        if (_rendered) await RenderShownAsync(generation);
    }

    private void ShowSource_Click(object sender, RoutedEventArgs e) => SetRendered(false);
    private void ShowRendered_Click(object sender, RoutedEventArgs e) => SetRendered(true);

    private async void SetRendered(bool rendered)
    {
        _rendered = rendered;
        ShowSource.IsChecked = !rendered;
        ShowRendered.IsChecked = rendered;
        BodyBox.Visibility = rendered ? Visibility.Collapsed : Visibility.Visible;
        RenderedFrame.Visibility = rendered ? Visibility.Visible : Visibility.Collapsed;
        // Switching back to source does not clear the rendered view. This render uses the current
        // generation, so a later selection change discards its result.
        if (rendered) await RenderShownAsync(_generation);
    }

    private async Task RenderShownAsync(int generation)
    {
        var d = _shown;
        // When no revision is loaded, or the revision is a deletion record, the rendered view is
        // cleared and no render is requested.
        if (d is null || d.Deleted) { Rendered.Clear(); return; }
        var built = await _shell.NotesCallAsync(api => api.Render(_noteId, d.RevId));
        if (generation != _generation) return;
        if (built.Ok) Rendered.Show(built.Value);
        else InfoText.Text = built.Error;
    }

    private void Use_Click(object sender, RoutedEventArgs e)
    {
        if (_shown is null) return;
        Picked = _shown;
        DialogResult = true;
    }

    private void Close_Click(object sender, RoutedEventArgs e) => DialogResult = false;
}
