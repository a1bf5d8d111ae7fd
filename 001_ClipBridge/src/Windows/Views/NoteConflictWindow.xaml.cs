/*
 * Lists conflicting note pairs and lets the user resolve each one through
 * ShellController.NotesCallAsync. Selecting a row fetches both notes concurrently and shows them
 * side by side; the keep and merge buttons are enabled only after both load. A generation counter
 * drops fetches overtaken by a newer selection. ResolveAsync sends the chosen action for the
 * loaded pair, removes its row on success and selects a neighbour, closing with DialogResult true
 * when no rows remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// 展示共享副本冲突列表及主副本与冲突副本正文，并允许用户逐条保留或合并。
/// 全部处理后自动关闭；任一处理成功即告知调用方刷新。
/// </summary>
public partial class NoteConflictWindow : Window
{
    private readonly ShellController _shell;
    private readonly ObservableCollection<NoteConflictRow> _rows;
    /// <summary>
    /// Set only once both notes of a pair have loaded; while it is null the resolve actions do
    /// nothing.
    /// </summary>
    private NoteConflict? _selected;
    /// <summary>
    /// True while a resolve call is in flight; it blocks a second resolve and keeps the buttons off
    /// if a load finishes meanwhile.
    /// </summary>
    private bool _busy;
    /// <summary>
    /// Bumped on each selection so that stale fetch results can be recognised and ignored.
    /// </summary>
    private int _generation;

    private NoteConflictWindow(ShellController shell, IReadOnlyList<NoteConflict> conflicts)
    {
        _shell = shell;
        _rows = new ObservableCollection<NoteConflictRow>(conflicts.Select(c => new NoteConflictRow(c)));
        InitializeComponent();
        Title = "处理冲突副本";
        ConflictList.ItemsSource = _rows;
        // The buttons stay off until a pair has loaded.
        EnableButtons(false);
        Loaded += (_, _) =>
        {
            if (_rows.Count > 0)
                ConflictList.SelectedIndex = 0;
        };
        PreviewKeyDown += (_, e) =>
        {
            if (e.Key == Key.Escape)
                Close();
        };
    }

    /// <summary>是否有任意一对被成功处理（调用方据此刷新列表）。</summary>
    public bool Changed { get; private set; }

    internal static bool ShowFor(Window? owner, ShellController shell, IReadOnlyList<NoteConflict> conflicts)
    {
        // With an empty list no window is shown and nothing counts as changed.
        if (conflicts.Count == 0) return false;
        var dialog = new NoteConflictWindow(shell, conflicts);
        if (owner != null && owner.IsVisible)
            dialog.Owner = owner;
        else
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        dialog.ShowDialog();
        return dialog.Changed;
    }

    private void EnableButtons(bool enabled)
    {
        KeepMainButton.IsEnabled = enabled;
        KeepCopyButton.IsEnabled = enabled;
        MergeButton.IsEnabled = enabled;
    }

    private async void ConflictList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        if (ConflictList.SelectedItem is not NoteConflictRow row) return;
        // Example: select row A (generation 1), then row B (generation 2) before A's fetches
        // return; A's continuation sees 1 ≠ 2 and leaves B's view alone.
        var generation = ++_generation;
        _selected = null;
        EnableButtons(false);
        ErrorText.Text = "";
        MainTitle.Text = CopyTitle.Text = "正在加载…";
        MainBox.Text = CopyBox.Text = "";
        var conflict = row.Conflict;
        // Both requests start before either is awaited, so they run concurrently.
        var mainTask = _shell.NotesCallAsync(api => api.Get(conflict.NoteId));
        var copyTask = _shell.NotesCallAsync(api => api.Get(conflict.ConflictNoteId));
        var mainResult = await mainTask;
        var copy = await copyTask;
        if (generation != _generation) return;
        MainTitle.Text = CopyTitle.Text = "";
        if (!mainResult.Ok || !copy.Ok)
        {
            // The main note's error takes precedence over the copy's.
            ErrorText.Text = mainResult.Error ?? copy.Error ?? "";
            return;
        }
        Show(MainTitle, MainBox, mainResult.Value!);
        Show(CopyTitle, CopyBox, copy.Value!);
        _selected = conflict;
        // If a resolve is still running, the buttons stay off until it ends.
        EnableButtons(!_busy);
    }

    private static void Show(System.Windows.Controls.TextBlock title, System.Windows.Controls.TextBox body,
        NoteDetail note)
    {
        title.Text = note.Title.Length > 0 ? note.Title : "（无标题）";
        body.Text = note.Body;
        body.ScrollToHome();
    }

    private async Task ResolveAsync(string action)
    {
        // The pair is captured locally, so a selection change during the await cannot alter which
        // pair is resolved.
        if (_selected is not { } conflict || _busy) return;
        _busy = true;
        EnableButtons(false);
        ErrorText.Text = "";
        var result = await _shell.NotesCallAsync(
            api => api.Resolve(conflict.NoteId, conflict.ConflictNoteId, action));
        // Changed is set before the visibility check, so a success that finishes after the window
        // closed still reaches ShowFor.
        _busy = false;
        if (result.Ok)
            Changed = true;
        if (!IsVisible) return;
        if (!result.Ok)
        {
            ErrorText.Text = result.Error ?? "";
            EnableButtons(true);
            return;
        }
        // The row is found by conflict note id, not by the current selection, which may have moved
        // during the await.
        var current = _rows.FirstOrDefault(x => x.Conflict.ConflictNoteId == conflict.ConflictNoteId);
        var index = current == null ? 0 : _rows.IndexOf(current);
        if (current != null) _rows.Remove(current);
        if (_rows.Count == 0)
        {
            // Setting DialogResult closes the modal window.
            DialogResult = true;
            return;
        }
        // Example: removing index 2 of three rows leaves two, so the index clamps to 1, the new
        // last row.
        ConflictList.SelectedIndex = Math.Min(index, _rows.Count - 1);
    }

    private async void KeepMain_Click(object sender, RoutedEventArgs e) => await ResolveAsync("keep_main");

    private async void KeepCopy_Click(object sender, RoutedEventArgs e) => await ResolveAsync("keep_conflict");

    private async void Merge_Click(object sender, RoutedEventArgs e) => await ResolveAsync("merge");

    /// <summary>
    /// Closes without resolving the remaining rows; Changed still reflects any earlier successes.
    /// </summary>
    private void Later_Click(object sender, RoutedEventArgs e) => Close();
}
