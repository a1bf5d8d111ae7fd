/*
 * Shows a modal report of vault password problems and returns the id of the item whose 查看 button
 * the user clicked, or null. The window is built with a placeholder summary and an empty list. Its
 * Loaded handler then fetches the report through the shell's vault call and fills in the summary
 * and one titled section per group. Each row's button stores its item id in a captured local and
 * sets DialogResult to true, so the caller reads that id once ShowDialog returns.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// <summary>
/// The password health report, grouped by problem. Returns the item id of
/// the "查看" the user picked, or null.
/// </summary>
internal static class HealthWindow
{
    public static string Pick(Window owner, ShellController shell)
    {
        // Written by the row buttons' click handlers and read only when ShowDialog returned true.
        string picked = null;
        var summary = DialogKit.Text("正在读取密码库…", top: 4, bottom: 8);
        var list = new StackPanel();

        var close = DialogKit.Btn("关闭", minWidth: 90);
        close.IsCancel = true;
        var root = new DockPanel();
        var buttons = DialogKit.ButtonRow(close);
        // The bottom button row and the top header are added before the scroll viewer. As the last
        // child, the scroll viewer fills the remaining space.
        DockPanel.SetDock(buttons, Dock.Bottom);
        root.Children.Add(buttons);
        var header = new StackPanel();
        header.Children.Add(DialogKit.Text(
            "所有检查都只在本机完成，不联网，也不会查询泄露库。回收站和笔记不计入。",
            VaultUi.MutedBrush, 12));
        header.Children.Add(summary);
        DockPanel.SetDock(header, Dock.Top);
        root.Children.Add(header);
        root.Children.Add(new ScrollViewer { VerticalScrollBarVisibility =
                                                ScrollBarVisibility.Auto, Content = list });

        var w = DialogKit.Create(shell, owner, "密码健康报告", 560, root, height: 560);
        close.Click += (_, _) => w.Close();

        // The fetch runs after the window appears, so the placeholder summary stays visible while
        // the vault call is awaited.
        w.Loaded += async (_, _) =>
        {
            var fetched = await shell.VaultCallAsync(api => api.Health());
            if (!fetched.Ok)
            {
                // On failure the list stays empty and only the summary line shows the error.
                summary.Text = fetched.Error ?? "密码库操作失败。";
                summary.Foreground = VaultUi.ErrorBrush;
                return;
            }
            var report = fetched.Value;
            // The TOTP line is appended only when at least one item lacks TOTP. For example,
            // WithoutTotp of 3 adds a second line from Strings.HealthWithoutTotp(3).
            summary.Text = HealthView.Summary(report)
                + (report.WithoutTotp > 0 ? "\n" + Strings.HealthWithoutTotp(report.WithoutTotp) : "");
            foreach (var group in HealthView.Groups(report))
            {
                list.Children.Add(DialogKit.Text(
                    group.Title + " (" + group.Items.Count + ")",
                    size: 15, bold: true, top: 10));
                list.Children.Add(DialogKit.Text(group.Hint, VaultUi.MutedBrush, 12,
                                                 bottom: 4));
                foreach (var item in group.Items)
                {
                    var row = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
                    var view = DialogKit.Btn("查看", (_, _) =>
                    {
                        picked = item.Id;
                        // Setting DialogResult closes a window shown with ShowDialog. The close
                        // button calls Close instead, so the result is not true and null is
                        // returned.
                        w.DialogResult = true;
                    });
                    DockPanel.SetDock(view, Dock.Right);
                    row.Children.Add(view);
                    // An empty Info shows just the title; otherwise the title and info are joined
                    // with a dot separator.
                    row.Children.Add(new TextBlock { Text = item.Info.Length > 0
                                                         ? item.Title + "  ·  " + item.Info
                                                         : item.Title,
                                                     VerticalAlignment = VerticalAlignment.Center,
                                                     TextTrimming = TextTrimming.CharacterEllipsis });
                    list.Children.Add(row);
                }
            }
        };
        return w.ShowDialog() == true ? picked : null;
    }
}
