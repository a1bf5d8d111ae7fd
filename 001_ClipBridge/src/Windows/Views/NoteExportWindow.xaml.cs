/*
 * Runs a modal export dialog. Its choose button opens a save-file picker limited to .zip.
 * Confirming the picker stores the path and the trash checkbox state, then closes with a true
 * result, which Ask returns as the choice. Any other close gives null.
 */
using System.Windows;
using ClipBridge.Windows.Logic;
using Microsoft.Win32;

namespace ClipBridge.Windows.Views;

/// <summary>
/// 导出对话框的结果：目标路径，以及是否把回收站里的笔记一起导出。
/// </summary>
public sealed record NoteExportChoice(string Path, bool IncludeTrash);

public partial class NoteExportWindow : Window
{
    private NoteExportChoice? Choice { get; set; }

    private NoteExportWindow()
    {
        InitializeComponent();
        Title = "导出笔记";
    }

    /// <returns>用户确认的目标；取消或关掉窗口时返回 null。</returns>
    public static NoteExportChoice? Ask(Window? owner)
    {
        var w = new NoteExportWindow();
        // The owner is set only when it is visible. With no owner, or a hidden one, the dialog
        // centres on the screen instead.
        if (owner is { IsVisible: true }) w.Owner = owner; else w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        return w.ShowDialog() == true ? w.Choice : null;
    }

    private void Choose_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new SaveFileDialog
        {
            Title = "导出笔记到",
            Filter = "ZIP 压缩包 (*.zip)|*.zip",
            DefaultExt = ".zip",
            AddExtension = true,
            FileName = NotesTransfer.DefaultExportName(DateTimeOffset.Now),
            OverwritePrompt = true,
            CheckPathExists = true,
        };
        // Cancelling the picker leaves this dialog open with Choice unset.
        if (dialog.ShowDialog(this) != true) return;
        Choice = new NoteExportChoice(dialog.FileName, TrashBox.IsChecked == true);
        DialogResult = true;
    }
}
