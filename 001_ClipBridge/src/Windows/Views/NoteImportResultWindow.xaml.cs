/*
 * Shows a modal import report: a one-line summary, plus an expander listing skipped entries that
 * collapses when nothing was skipped. Show centres it on a visible owner or the screen and blocks
 * until the user presses OK or closes it.
 */
using System.Windows;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Views;

/// <summary>
/// 导入结果：总结一行，外加被跳过条目的明细；没有跳过的条目时明细隐藏。
/// </summary>
public partial class NoteImportResultWindow : Window
{
    private NoteImportResultWindow(NoteImportResult result)
    {
        InitializeComponent();
        Title = "导入结果";
        SummaryText.Text = NotesTransferText.ImportSummary(result);
        // With no skipped entries, the expander header and the details text are never filled.
        if (result.Skipped.Count == 0)
        {
            SkippedExpander.Visibility = Visibility.Collapsed;
            return;
        }
        SkippedExpander.Header = Strings.NoteImportSkippedHeader(result.Skipped.Count);
        SkippedBox.Text = NotesTransferText.ImportDetails(result);
    }

    public static void Show(Window? owner, NoteImportResult result)
    {
        var w = new NoteImportResultWindow(result);
        if (owner is { IsVisible: true }) w.Owner = owner; else w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        w.ShowDialog();
    }

    private void Ok_Click(object sender, RoutedEventArgs e) => Close();
}
