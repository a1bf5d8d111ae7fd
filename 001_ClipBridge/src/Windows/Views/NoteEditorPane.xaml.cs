using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Views;

/// <summary>
/// Reusable note editor. Provides Markdown editor + preview,
/// view-mode toggle and trash / restore banner.
///
/// The host owns persistence: it reacts to <see cref="Edited"/> (text changed)
/// and feeds back state via <see cref="ShowNote"/>, <see cref="SetText"/>,
/// <see cref="Freeze"/> and <see cref="SetPreview"/>.
/// </summary>
public partial class NoteEditorPane : UserControl
{
    public event Action<string, string>? Edited;  // (title, body)
    public event Action? FocusLeft;
    public event Action? HistoryRequested;
    public event Action? DeleteRequested;
    public event Action? RestoreRequested;
    public event Action? SaveNowRequested;
    public event Action<NotesViewMode>? ViewModeChanged;
    public event Action<string>? LinkClicked;
    /// <summary>Files (or a temporary image) to attach to the note; the flag
    /// says whether the clipboard image should be named like a paste.</summary>
    public event Action<IReadOnlyList<string>, bool>? AttachRequested;
    public event Action<string>? Message;

    private bool _suppress;
    private bool _readOnly;
    private bool _frozen;
    private NotesViewMode _mode = NotesViewMode.Split;

    internal NotePreview PreviewControl => Preview;

    public NoteEditorPane()
    {
        InitializeComponent();
        Preview.LinkClicked += href => LinkClicked?.Invoke(href);
        // Paste files or an image from the clipboard to attach them.
        DataObject.AddPastingHandler(SourceBox, Source_Pasting);
        IsKeyboardFocusWithinChanged += (_, e) =>
        {
            // This fires once focus leaves the whole pane, not when focus moves between the title
            // and the body.
            if ((bool)e.NewValue == false) FocusLeft?.Invoke();
        };
        // notify is false so that building the control does not report a mode change to a host
        // that has not subscribed yet.
        SetViewMode(NotesViewMode.Split, notify: false);
    }

    /// <summary>Current view mode.</summary>
    public NotesViewMode ViewMode => _mode;

    // --- Loading -------------------------------------------------------

    public void ShowEmpty()
    {
        EmptyText.Visibility = Visibility.Visible;
        EditorGrid.Visibility = Visibility.Collapsed;
        Preview.Clear();
    }

    public void ShowNote(NoteDetail note)
    {
        // _suppress keeps loading a note from reporting an edit. It must be cleared before
        // anything else runs, or the user's next keystrokes would be swallowed.
        _suppress = true;
        TitleBox.Text = note.Title;
        SourceBox.Text = ClipText.ToClipboard(note.Body);
        _suppress = false;

        _readOnly = note.Deleted;
        ApplyReadOnly();
        UpdateTitleHint();

        EmptyText.Visibility = Visibility.Collapsed;
        EditorGrid.Visibility = Visibility.Visible;
        SourceBox.CaretIndex = 0;
        SourceBox.ScrollToHome();
        // The preview is cleared until the host supplies a render tree for the new note through
        // SetPreview, so the previous note's preview is not shown.
        Preview.Clear();
    }

    /// <summary>Whether <see cref="TextBox"/> counts a <c>\r\n</c> as one caret
    /// position, so its positions differ from string indices. Measured once rather
    /// than on every keystroke.</summary>
    private static readonly Lazy<bool> BreaksCountOne = new(() =>
    {
        var probe = new TextBox { Text = "a\r\nb" };
        probe.Select(3, 1);
        // Reading one character from string index 3 returns "b" only when the box counts both
        // characters of \r\n. Any other result means a break counts as one position, and string
        // indices must then be converted.
        return probe.SelectedText != "b";
    });

    /// <summary>Update title/body without reporting an edit. Preserves the caret.</summary>
    public void SetText(string title, string body)
    {
        var titleCaret = TitleBox.CaretIndex;
        var sourceCaret = SourceBox.CaretIndex;

        _suppress = true;
        // Text is compared in ToCore form, so echoing the host's own state back does not reset the
        // text or move the caret. A write happens only when the content really differs.
        if (ClipText.ToCore(TitleBox.Text) != title)
        {
            TitleBox.Text = title;
            // The old caret is clamped because the new text may be shorter than the caret
            // position. Setting a caret past the end would be out of range.
            TitleBox.CaretIndex = Math.Min(titleCaret, TitleBox.Text.Length);
        }
        if (ClipText.ToCore(SourceBox.Text) != body)
        {
            SourceBox.Text = ClipText.ToClipboard(body);
            SourceBox.CaretIndex = Math.Min(sourceCaret, SourceBox.Text.Length);
        }
        _suppress = false;
        UpdateTitleHint();
    }

    /// <summary>Freeze both editor fields (e.g. swallow input while a load/save is in-flight).</summary>
    public void Freeze(bool frozen)
    {
        _frozen = frozen;
        ApplyReadOnly();
    }

    public void SetPreview(RenderTree tree) => Preview.Show(tree);

    /// <summary>
    /// This is deferred to Input priority so focus is set after pending layout, for example just
    /// after EditorGrid becomes visible.
    /// </summary>
    public void FocusTitle() => Dispatcher.BeginInvoke(() => TitleBox.Focus(), System.Windows.Threading.DispatcherPriority.Input);
    public void FocusBody() => Dispatcher.BeginInvoke(() => SourceBox.Focus(), System.Windows.Threading.DispatcherPriority.Input);

    // --- Toolbar state -------------------------------------------------

    public void SetState(NoteEditorModel model)
    {
        _readOnly = model.ReadOnly;
        ApplyReadOnly();

        StatusText.Text = model.State switch
        {
            EditorSaveState.Dirty => "有未保存的修改…",
            EditorSaveState.Saving => "正在保存…",
            EditorSaveState.Failed => "保存失败，文字还在这里。继续输入，或点“立即保存”重试。",
            EditorSaveState.TooLarge => "笔记太大（正文不能超过 1 MiB，标题不能超过 1 KiB），没有保存。",
            EditorSaveState.Trashed => "笔记在回收站里，修改没有保存。",
            _ => model.IsOpen ? "已保存" : ""
        };
        // A resource reference keeps the colour following theme changes. Assigning a brush
        // directly would not.
        StatusText.SetResourceReference(
            TextBlock.ForegroundProperty,
            model.State is EditorSaveState.Failed or EditorSaveState.TooLarge or EditorSaveState.Trashed
                ? "AppDanger"
                : "AppFaint");
        RetryButton.Visibility = model.State == EditorSaveState.Failed ? Visibility.Visible : Visibility.Collapsed;

        TrashBanner.Visibility = model.InTrash ? Visibility.Visible : Visibility.Collapsed;
        TrashText.Text = model.ReadOnly
            ? "这篇笔记在回收站里，只能查看。恢复之后才能编辑。"
            : "这篇笔记已被移到回收站（可能在另一台设备上被删除），修改暂时无法保存。你输入的文字还在这里，恢复笔记后会继续保存。";
        DeleteButton.Visibility = model.InTrash ? Visibility.Collapsed : Visibility.Visible;
    }

    private void ApplyReadOnly()
    {
        var locked = _readOnly || _frozen;
        TitleBox.IsReadOnly = locked;
        SourceBox.IsReadOnly = locked;
        // The toolbar stays disabled in Preview mode because formatting targets the source box,
        // which is hidden there. SetViewMode therefore calls ApplyReadOnly again on every mode
        // change.
        Toolbar.IsEnabled = !_readOnly && !_frozen && _mode != NotesViewMode.Preview;
    }

    // --- View mode (Source / Split / Preview) ---

    public void SetViewMode(NotesViewMode mode, bool notify = true)
    {
        _mode = mode;
        ModeSource.IsChecked = mode == NotesViewMode.Source;
        ModeSplit.IsChecked = mode == NotesViewMode.Split;
        ModePreview.IsChecked = mode == NotesViewMode.Preview;

        var showSource = mode != NotesViewMode.Preview;
        var showPreview = mode != NotesViewMode.Source;
        SourceBox.Visibility = showSource ? Visibility.Visible : Visibility.Collapsed;
        PreviewFrame.Visibility = showPreview ? Visibility.Visible : Visibility.Collapsed;
        Splitter.Visibility = mode == NotesViewMode.Split ? Visibility.Visible : Visibility.Collapsed;

        SourceColumn.Width = showSource ? new GridLength(1, GridUnitType.Star) : new GridLength(0);
        SplitterColumn.Width = mode == NotesViewMode.Split ? new GridLength(8) : new GridLength(0);
        PreviewColumn.Width = showPreview ? new GridLength(1, GridUnitType.Star) : new GridLength(0);

        ApplyReadOnly();
        if (notify) ViewModeChanged?.Invoke(mode);
    }

    private void Mode_Click(object sender, RoutedEventArgs e)
    {
        if (sender is ToggleButton { Tag: string tag })
            SetViewMode(NotesViewModes.Parse(tag.ToLowerInvariant()));
    }

    // --- Text editing --------------------------------------------------

    private void UpdateTitleHint() =>
        TitleHint.Visibility = TitleBox.Text.Length == 0 ? Visibility.Visible : Visibility.Collapsed;

    private void Title_TextChanged(object sender, TextChangedEventArgs e)
    {
        UpdateTitleHint();
        if (!_suppress) Edited?.Invoke(TitleBox.Text, SourceBox.Text);
    }

    private void Source_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (!_suppress) Edited?.Invoke(TitleBox.Text, SourceBox.Text);
    }

    private void Title_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.S && Keyboard.Modifiers == ModifierKeys.Control)
        {
            e.Handled = true;
            SaveNowRequested?.Invoke();
        }
    }

    private void Source_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Only Ctrl with no other modifier is handled. Ctrl+Shift+B and similar combinations keep
        // their default behaviour.
        if (Keyboard.Modifiers != ModifierKeys.Control) return;

        MarkdownAction? action = e.Key switch
        {
            Key.B => MarkdownAction.Bold,
            Key.I => MarkdownAction.Italic,
            Key.K => MarkdownAction.Link,
            _ => null
        };

        if (e.Key == Key.S)
        {
            e.Handled = true;
            SaveNowRequested?.Invoke();
        }
        else if (action is { } value)
        {
            e.Handled = true;
            ApplyFormat(value);
        }
    }

    private void Format_Click(object sender, RoutedEventArgs e)
    {
        if (sender is Button { Tag: string tag } &&
            Enum.TryParse<MarkdownAction>(tag, out var action))
            ApplyFormat(action);
    }

    /// <summary>Converts a caret position from the source box's convention (a line
    /// break counts one) to the 1-char-per-UTF-16 convention of
    /// <see cref="MarkdownEdit"/>, which is what <c>String</c> uses everywhere.</summary>
    private int ToIndex(string text, int boxPosition) =>
        BreaksCountOne.Value ? ClipBridge.Windows.Logic.TextOffsets.FromBox(text, boxPosition) : boxPosition;

    /// <inheritdoc cref="ToIndex"/>
    private int ToPosition(string text, int index) =>
        BreaksCountOne.Value ? ClipBridge.Windows.Logic.TextOffsets.ToBox(text, index) : index;

    private void ApplyFormat(MarkdownAction action)
    {
        // Also checked here because Ctrl shortcuts and the toolbar both reach this method. A
        // hidden or locked box must not change.
        if (SourceBox.IsReadOnly || SourceBox.Visibility != Visibility.Visible)
            return;

        ApplyEdit((text, from, length) =>
            MarkdownEdit.Apply(action, text, from, length, Environment.NewLine));
        SourceBox.Focus();
    }

    /// <summary>Replace the selection with an edit computed from the current text.</summary>
    private void ApplyEdit(Func<string, int, int, TextEdit> plan)
    {
        var text = SourceBox.Text;
        // The box's selection positions are turned into string indices before MarkdownEdit sees
        // them. Otherwise every line break before the caret would shift the edit by one character.
        var from = ToIndex(text, SourceBox.SelectionStart);
        var to = ToIndex(text, SourceBox.SelectionStart + SourceBox.SelectionLength);
        var edit = plan(text, from, to - from);

        // The edit's positions refer to the text before the change, so they are converted against
        // the old text.
        var start = ToPosition(text, edit.Start);
        var end = ToPosition(text, edit.Start + edit.RemoveLength);
        SourceBox.Select(start, end - start);
        // Assigning SelectedText replaces the range in one step and raises TextChanged once, so
        // the host gets an Edited event for the formatted text.
        SourceBox.SelectedText = edit.Insert;

        // The new selection refers to the text after the insert, so it is converted against the
        // updated text. Converting against the old text would misplace it once the insert adds or
        // removes line breaks.
        var updated = SourceBox.Text;
        var selectionStart = ToPosition(updated, edit.SelectionStart);
        var selectionEnd = ToPosition(updated, edit.SelectionStart + edit.SelectionLength);
        SourceBox.Select(selectionStart, selectionEnd - selectionStart);
    }

    /// <summary>Inserts a Markdown block into the body at the caret. Does nothing
    /// while the body is read-only.</summary>
    public void InsertBlock(string markdown)
    {
        if (SourceBox.IsReadOnly) return;

        ApplyEdit((text, from, length) =>
            MarkdownEdit.InsertBlock(text, from, length, markdown, Environment.NewLine));
    }

    private void Attach_Click(object sender, RoutedEventArgs e)
    {
        if (SourceBox.IsReadOnly) return;
        var dialog = new Microsoft.Win32.OpenFileDialog
        {
            Title = "选择要插入的附件",
            Multiselect = true,
            CheckFileExists = true
        };
        if (dialog.ShowDialog(Window.GetWindow(this)) == true && dialog.FileNames.Length > 0)
            AttachRequested?.Invoke(dialog.FileNames, false);
    }

    private void Source_Pasting(object sender, DataObjectPastingEventArgs e)
    {
        if (SourceBox.IsReadOnly) return;
        var data = e.DataObject;

        // Plain text wins over a file name accompanying it — copying text that
        // happens to be a path must paste the text.
        if (data.GetDataPresent(DataFormats.UnicodeText) ||
            data.GetDataPresent(DataFormats.Text))
            return;

        if (data.GetDataPresent(DataFormats.FileDrop) &&
            data.GetData(DataFormats.FileDrop) is string[] files && files.Length > 0)
        {
            // The normal paste is cancelled before attaching, so a file name or image data is
            // never also inserted as text.
            e.CancelCommand();
            AttachRequested?.Invoke(files, false);
            return;
        }

        if (data.GetDataPresent(DataFormats.Bitmap) &&
            data.GetData(DataFormats.Bitmap) is System.Windows.Media.Imaging.BitmapSource picture)
        {
            e.CancelCommand();
            var path = SavePastedPicture(picture);
            // The flag true tells the host to name this file like a pasted image. The picker and
            // drop paths pass false.
            if (path is not null) AttachRequested?.Invoke(new[] { path }, true);
            else Message?.Invoke("无法保存剪贴板里的图片。");
        }
    }

    /// <summary>The clipboard image behind a pasted attachment must outlive this
    /// method, so it lands in a temporary folder the import copies from.
    /// <c>null</c> when it cannot be written.</summary>
    private static string? SavePastedPicture(System.Windows.Media.Imaging.BitmapSource picture)
    {
        try
        {
            var folder = Path.Combine(
                Path.GetTempPath(),
                "ClipBridge-notes",
                "paste-" + Guid.NewGuid().ToString("N")[..8]);
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder,
                AttachmentPolicy.PastedImageName(DateTimeOffset.Now));
            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(picture));
            // The stream is disposed when the method returns, so the file is closed before the
            // host imports it.
            using var stream = File.Create(path);
            encoder.Save(stream);
            return path;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException
                                      or NotSupportedException or ArgumentException)
        {
            return null;
        }
    }

    /// <summary>Removes a temporary paste image <em>and</em> the folder holding it,
    /// once the import has copied it. Every folder under the app's temp area is one
    /// image; keeping them would leak them, and the user was never shown them.</summary>
    internal static void DeleteTemporary(string path)
    {
        try
        {
            File.Delete(path);
            var folder = Path.GetDirectoryName(path);
            // Only a folder named with the "paste-" prefix is removed. Directory.Delete without
            // recursion also throws when the folder still has other files, and the catch below
            // absorbs that.
            if (folder is not null && Path.GetFileName(folder).StartsWith("paste-", StringComparison.Ordinal))
                Directory.Delete(folder);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            // A file this page wrote into its own temp folder; a locked one is
            // left behind.
        }
    }

    /// <summary>Dragging files from Explorer onto the body attaches them.</summary>
    private void Source_PreviewDragOver(object sender, DragEventArgs e)
    {
        // Files are accepted only while the body is editable. Otherwise the default drag handling
        // decides the effect.
        if (SourceBox.IsReadOnly || !e.Data.GetDataPresent(DataFormats.FileDrop))
            return;
        e.Effects = DragDropEffects.Copy;
        e.Handled = true;
    }

    private void Source_PreviewDrop(object sender, DragEventArgs e)
    {
        if (SourceBox.IsReadOnly ||
            !e.Data.GetDataPresent(DataFormats.FileDrop) ||
            e.Data.GetData(DataFormats.FileDrop) is not string[] files ||
            files.Length == 0)
            return;

        // Marking the drop handled stops the TextBox from inserting the dropped file paths as
        // text.
        e.Handled = true;

        // Place the caret where the drop happened before requesting the attachments.
        var point = e.GetPosition(SourceBox);
        // With snapToText, a drop past the end of a line still maps to a character. A negative
        // result leaves the caret where it was.
        var position = SourceBox.GetCharacterIndexFromPoint(point, snapToText: true);
        if (position >= 0) SourceBox.Select(position, 0);
        AttachRequested?.Invoke(files, false);
    }

    private void History_Click(object sender, RoutedEventArgs e) => HistoryRequested?.Invoke();
    private void Delete_Click(object sender, RoutedEventArgs e) => DeleteRequested?.Invoke();
    private void Restore_Click(object sender, RoutedEventArgs e) => RestoreRequested?.Invoke();
    private void SaveNow_Click(object sender, RoutedEventArgs e) => SaveNowRequested?.Invoke();
}
