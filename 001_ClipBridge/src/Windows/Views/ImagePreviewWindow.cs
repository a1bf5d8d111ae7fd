/*
 * Shows a received image from disk in its own window, decoded at most 1280 pixels wide, with
 * buttons to copy, save or reveal it, and close. TryOpen is the entry point: it caps open windows
 * with the static counter _open, which rises on open and falls on Closed, and returns false so the
 * caller can save directly instead. The held flag picks the mode. When held, Save asks for a
 * location and copies the file, and closing deletes the holding folder if ReceivedImages.IsHeld
 * places the path under ShellController.ImageHoldRoot. When not held, Save reveals the file in
 * Explorer. Copy decodes the full-size file, not the preview.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;
using Button = System.Windows.Controls.Button;
using DockPanel = System.Windows.Controls.DockPanel;
using Clipboard = System.Windows.Clipboard;
using Image = System.Windows.Controls.Image;
using Panel = System.Windows.Controls.Panel;
using StackPanel = System.Windows.Controls.StackPanel;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using COMException = System.Runtime.InteropServices.COMException;
using ExternalException = System.Runtime.InteropServices.ExternalException;
using InvalidOperationException = System.InvalidOperationException;

namespace ClipBridge.Windows.Views;

/// <summary>大图预览。预览只用于查看细节，保存与复制都走原始文件，不走这里的缩小图。</summary>
public sealed class ImagePreviewWindow : Window
{
    /// <summary>最多同时打开几个预览窗口：避免连续多张图把窗口叠满。</summary>
    private const int MaxOpen = 3;
    /// <summary>预览解码到这个宽度：再大的图片也就这么大的内存，任意尺寸都能在这里看。</summary>
    private const int PreviewPixels = 1280;

    /// <summary>
    /// Number of windows opened through TryOpen that have not yet raised Closed.
    /// </summary>
    private static int _open;

    private readonly ShellController _shell = ShellController.Current;
    private readonly string _path;
    private readonly string _name;
    private readonly bool _held;
    private readonly System.Windows.Controls.TextBlock _status = new()
    {
        TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 0),
    };

    /// <summary>文件落盘之后调用。成功返回 true；已打开很多张或无法显示时 false，调用方据此
    /// 退回“直接保存”，保证没有图片会在用户不知情的情况下消失。</summary>
    internal static bool TryOpen(string path, string name, string from, bool held)
    {
        // Both checks fail before the counter is raised, so a false result never takes a slot.
        if (_open >= MaxOpen || !File.Exists(path)) return false;
        _open++;
        var window = new ImagePreviewWindow(path, name, from, held);
        // The decrement is tied to Closed, so every way of closing frees a slot.
        window.Closed += (_, _) => _open--;
        window.Show();
        window.Activate();
        // The taskbar flash targets the main window only when it is visible.
        if (MainWindow.Instance is { IsVisible: true } main) TaskbarFlash.Flash(main);
        return true;
    }

    private ImagePreviewWindow(string path, string name, string from, bool held)
    {
        _path = path;
        _name = name;
        _held = held;
        Title = $"{Strings.ImagePreviewTitle(from)} — {FileDisplay.Shorten(name, 40)}";
        Width = 680;
        Height = 600;
        MinWidth = 420;
        MinHeight = 360;
        WindowStartupLocation = WindowStartupLocation.CenterScreen;

        // DownOnly never enlarges the image, so a small picture stays at its own size inside the
        // viewport.
        var image = new Image { Stretch = Stretch.Uniform, StretchDirection = StretchDirection.DownOnly };
        // A decode failure leaves the image empty but the window still opens with a message, and
        // TryOpen still returns true.
        try
        {
            image.Source = Load(path, PreviewPixels);
        }
        catch (Exception ex) when (ex is System.IO.IOException or NotSupportedException
            or ArgumentException or InvalidOperationException or UnauthorizedAccessException
            or COMException or System.IO.FileFormatException)
        {
            AppLog.Error("image preview", ex);
            _status.Text = "无法显示预览（图片格式不受支持或文件已损坏）。";
        }

        // IsDefault makes Enter copy; the close button's IsCancel makes Escape close.
        var copy = new Button { Content = "复制到剪贴板", Margin = new Thickness(0, 0, 8, 0), IsDefault = true };
        copy.Click += (_, _) => Copy();

        // 保存到本地：图片已经落地时不必再问位置，直接在文件夹里定位出来即可；
        // 只有手上还没保存时才变成“保存到…”。
        var save = held
            ? new Button { Content = "保存到…", Margin = new Thickness(0, 0, 8, 0) }
            : new Button
            {
                Content = "保存到本地",
                ToolTip = "图片已存在接收文件夹里；点这里在资源管理器中显示它。",
                Margin = new Thickness(0, 0, 8, 0),
            };
        save.Click += (_, _) =>
        {
            if (_held) { SaveAs(); return; }
            var failure = _shell.OpenContainingFolder(_path);
            // The window stays open only when revealing the file fails, so the message can be
            // read.
            if (failure != null) _status.Text = failure; else Close();
        };

        var close = new Button { Content = "关闭", IsCancel = true };
        close.Click += (_, _) => Close();

        var buttons = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
        buttons.Children.Add(copy);
        buttons.Children.Add(save);
        buttons.Children.Add(close);

        var footer = new StackPanel { Margin = new Thickness(0, 12, 0, 0) };
        footer.Children.Add(new System.Windows.Controls.TextBlock
        {
            Text = held ? "图片还没有保存：点“保存到…”选择位置，关闭窗口则丢弃。" : Strings.ImageSavedAt(path),
            TextWrapping = TextWrapping.Wrap, Opacity = 0.7,
        });
        footer.Children.Add(buttons);
        footer.Children.Add(_status);

        var root = new DockPanel { Margin = new Thickness(16) };
        DockPanel.SetDock(footer, System.Windows.Controls.Dock.Bottom);
        root.Children.Add(footer);
        var viewport = new Border
        {
            Child = image,
            Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(16, 128, 128, 128)),
        };
        root.Children.Add(viewport);
        Content = root;

        // This runs on every close, including after SaveAs: SaveAs copies, so the held original is
        // still deleted afterwards.
        Closed += (_, _) => DiscardIfUnsaved();
    }

    private void SaveAs()
    {
        var dir = _shell.Settings.DownloadDir;
        var dialog = new Microsoft.Win32.SaveFileDialog
        {
            Title = "保存到…",
            FileName = ReceivedImages.UniqueName(_name, n => File.Exists(System.IO.Path.Combine(dir, n))),
            InitialDirectory = Directory.Exists(dir) ? dir : null,
            Filter = $"{FileDisplay.Extension(_name).TrimStart('.').ToUpperInvariant()}|*{FileDisplay.Extension(_name)}|*.*|*.*",
            OverwritePrompt = true,
        };
        if (dialog.ShowDialog(this) != true) return;
        try
        {
            // Overwriting is allowed because the dialog's OverwritePrompt has already asked the
            // user.
            File.Copy(_path, dialog.FileName, overwrite: true);
        }
        catch (Exception ex) when (ex is System.IO.IOException or UnauthorizedAccessException
            or NotSupportedException or ArgumentException)
        {
            AppLog.Error("image save", ex);
            _status.Text = Strings.ImageSaveFailed(ex.Message);
            return;
        }
        // The reveal result is ignored; the copy already succeeded, so the window closes either
        // way.
        _shell.OpenContainingFolder(dialog.FileName);
        Close();
    }

    /// <summary>关掉预览又没有保存过：这张图就是一张没有任何地方引用的孤儿文件，扔掉它。</summary>
    private void DiscardIfUnsaved()
    {
        // A non-held image already sits in the receive folder and is kept.
        if (!_held) return;
        try
        {
            var folder = System.IO.Path.GetDirectoryName(_path);
            // The whole parent folder is deleted, not just the file; the IsHeld check keeps this
            // limited to paths under the hold root.
            if (folder != null
                && ReceivedImages.IsHeld(_path, ShellController.ImageHoldRoot))
                Directory.Delete(folder, recursive: true);
        }
        catch (Exception ex) when (ex is System.IO.IOException or UnauthorizedAccessException)
        {
            AppLog.Error("image discard", ex);
        }
    }

    private static BitmapSource Load(string path, int maxWidth)
    {
        var bitmap = new BitmapImage();
        bitmap.BeginInit();
        // OnLoad reads the whole file during EndInit and releases it, so the file can later be
        // copied or deleted; IgnoreImageCache forces a fresh read of the same URI.
        bitmap.CacheOption = BitmapCacheOption.OnLoad;
        bitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
        bitmap.UriSource = new Uri(path);
        // A maxWidth of 0 decodes at full size, which Copy uses.
        if (maxWidth > 0) bitmap.DecodePixelWidth = maxWidth;
        bitmap.EndInit();
        // A DecodePixelWidth larger than the image upscales it, so the decoded width always equals
        // the target; the file's own width decides instead. When it is below the target, the file
        // is decoded again at its own size. For example, an 800-pixel image is shown at 800, not
        // 1280.
        if (maxWidth > 0 && FileWidth(path) < maxWidth)
        {
            bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            bitmap.UriSource = new Uri(path);
            bitmap.EndInit();
        }
        // Freezing makes the bitmap immutable and usable from any thread.
        bitmap.Freeze();
        return bitmap;
    }

    /// <summary>The width in the file's header; no pixels are decoded and the file is closed again.</summary>
    private static int FileWidth(string path)
    {
        using var stream = File.OpenRead(path);
        // Only the first frame's header width is read.
        return BitmapDecoder.Create(stream, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None).Frames[0].PixelWidth;
    }

    private void Copy()
    {
        try
        {
            // 用解码到原始尺寸的版本：复制走的是文件本身，不是这张缩小过的预览。
            var source = Load(_path, 0);
            // 剪贴板被其他程序占用时会直接抛 COMException，重试几次就足够应付短暂的竞争。
            for (var attempt = 0; ; attempt++)
            {
                // Attempts 0 to 4 give five tries with 60 ms pauses, so the waiting totals at most
                // 240 ms; the fifth COMException passes the filter and reaches the outer handler.
                try { Clipboard.SetImage(source); break; }
                catch (COMException) when (attempt < 4) { System.Threading.Thread.Sleep(60); }
            }
            _status.Text = "图片已复制到剪贴板，可以直接粘贴。";
        }
        catch (Exception ex) when (ex is System.IO.IOException or NotSupportedException
            or ArgumentException or InvalidOperationException or UnauthorizedAccessException
            or COMException or System.IO.FileFormatException or ExternalException)
        {
            AppLog.Error("image copy", ex);
            _status.Text = "复制失败：剪贴板被其他程序占用，或图片无法读取。";
        }
    }
}
