/*
 * Shows a modal list of candidate devices with the first one preselected and returns the chosen
 * device. Accept, reached by a double-click or the Send button, closes with success only when an
 * item is selected; Pick then reads that selection from the closed dialog.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Views;

/// <summary>Asks which device a file goes to when more than one can take it.</summary>
public sealed class PickPeerWindow : Window
{
    private readonly ListBox _list;

    private PickPeerWindow(List<PeerItem> peers)
    {
        Title = "选择设备";
        Width = 320;
        SizeToContent = SizeToContent.Height;
        ResizeMode = ResizeMode.NoResize;
        ShowInTaskbar = false;
        _list = new ListBox
        {
            ItemsSource = peers, DisplayMemberPath = nameof(PeerItem.DisplayName),
            SelectedIndex = 0, MaxHeight = 300,
        };
        _list.MouseDoubleClick += (_, _) => Accept();
        var ok = DialogKit.Btn("发送", (_, _) => Accept(), minWidth: 72);
        ok.IsDefault = true;
        var cancel = DialogKit.Btn("取消", minWidth: 72);
        cancel.IsCancel = true;
        cancel.Margin = new Thickness(8, 0, 0, 0);
        var body = new StackPanel();
        body.Children.Add(DialogKit.Text("发送到哪台设备？", bottom: 8));
        body.Children.Add(_list);
        body.Children.Add(DialogKit.ButtonRow(ok, cancel));
        Content = new Border { Padding = new Thickness(16), Child = body };
    }

    private void Accept()
    {
        // With no selection, the double-click or Send does nothing and the dialog stays open.
        if (_list.SelectedItem != null) DialogResult = true;
    }

    /// <summary>The chosen device, or null when the user cancelled.</summary>
    public static PeerItem? Pick(Window owner, List<PeerItem> peers)
    {
        var dialog = new PickPeerWindow(peers);
        // When the owner is not visible, the dialog gets no owner and opens centred on the screen
        // instead.
        if (owner.IsVisible)
        {
            dialog.Owner = owner;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
        else dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        // Any result other than true, such as Cancel, Esc or closing the window, yields null.
        return dialog.ShowDialog() == true ? dialog._list.SelectedItem as PeerItem : null;
    }
}
