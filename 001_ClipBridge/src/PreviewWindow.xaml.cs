/*
 * Shows one clipboard history entry at a time, read from the engine in a single document call, as
 * image, file, formatted text, plain text, link and HTML source views, with tabs when there is
 * more than one. Each load raises a generation counter, and every awaited step checks it, so
 * results from an older entry or a closed window are dropped. Files still on this PC are read from
 * disk; other files come from the engine and, for native preview handlers, are written into a
 * store session that stays alive until the content is released. Navigation, relisting and row
 * actions go through the owning main window, and a key router forwards arrow keys to the window
 * even while a native handler has focus.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace ClipBridge;

// Quick preview: select an entry, press space, press space again to close.
public sealed partial class PreviewWindow : Window
{
    /// <summary>
    /// Character cap passed to PreviewNames.DecodeText for file text; the truncation flag it
    /// returns drives the "too long" notice.
    /// </summary>
    private const int TextLimit = int.MaxValue;
    /// <summary>
    /// Texts of up to 262,144 characters wrap; longer ones are shown unwrapped with a horizontal
    /// scroll bar.
    /// </summary>
    private const int WrapLimit = 256 * 1024;
    /// <summary>
    /// 48 MiB, or 50,331,648 bytes; larger files get a message instead of a preview, and local
    /// reads are capped at this size too.
    /// </summary>
    private const long FileLimit = 48L * 1024 * 1024;

    private readonly App app;
    private readonly MainWindow main;
    private readonly PreviewFileStore store;
    /// <summary>
    /// Row currently shown; exposed through Entry and replaced by ShowEntry.
    /// </summary>
    private HistoryEntry? entry;
    // One session per entry: content staged for a native handler stays legal exactly as long.
    private string? session;
    /// <summary>
    /// Raised by every LoadAsync and on close; async work captures the value and quits when it no
    /// longer matches.
    /// </summary>
    private int generation;
    /// <summary>
    /// Set once the user has asked for this item from another device, so EntryChanged may switch to
    /// the copy that arrives.
    /// </summary>
    private bool requested;
    private bool closed;
    /// <summary>
    /// At most one native handler host is live; ReleaseNativeHost disposes it before another file
    /// is shown.
    /// </summary>
    private PreviewHandlerHost? nativeHost;
    private readonly PreviewKeyRouter keyRouter;
    /// <summary>
    /// Set when the engine lacks previewDocument; BuildSections then fetches images with the old
    /// command. ReleaseContent clears it.
    /// </summary>
    private bool legacy;
    /// <summary>
    /// Counter that lets only the latest ShowFileAsync call write into the detail area.
    /// </summary>
    private int fileRequest;
    /// <summary>
    /// Callback behind the notice bar's button; replaced by every ShowNotice and cleared by
    /// HideNotice.
    /// </summary>
    private Func<Task>? noticeAction;
    internal HistoryEntry? Entry => entry;

    internal PreviewWindow(App application, MainWindow owner, PreviewFileStore files,
        ResourceDictionary themeResources)
    {
        app = application;
        main = owner;
        store = files;
        InitializeComponent();
        // Merged after InitializeComponent so the resource references used below (TextBrush,
        // SecondaryBrush, LineBrush) resolve against the theme.
        Resources.MergedDictionaries.Add(themeResources);
        // ThemeMode is applied only on build 22000 or later.
        if (OperatingSystem.IsWindowsVersionAtLeast(10, 0, 22000)) ThemeMode = ThemeMode.System;
        Owner = owner;

        PreviewKeyDown += OnPreviewKey;
        // The router reads this window's handle and the live handler's handle lazily; its step
        // callback is marshalled to the dispatcher and skipped once the window has closed.
        keyRouter = new PreviewKeyRouter(
            () => new WindowInteropHelper(this).Handle,
            () => nativeHost?.Handle ?? nint.Zero,
            direction => Dispatcher.BeginInvoke(() => { if (!closed) Step(direction); }));
        // A Win32Exception from enabling is ignored, so the window stays usable.
        Activated += (_, _) => { try { keyRouter.Enable(); } catch (Win32Exception) { } };
        Deactivated += (_, _) => keyRouter.Disable();
        Closed += (_, _) =>
        {
            // Setting closed and raising generation makes every pending continuation bail out
            // before the router and staged content are torn down.
            closed = true;
            generation++;
            keyRouter.Dispose();
            ReleaseContent();
        };
    }

    internal void ShowEntry(HistoryEntry row)
    {
        // Choosing a new entry clears any earlier request flag; LoadAsync runs without being
        // awaited and reports its own failures.
        entry = row;
        requested = false;
        main.RevealInList(row);
        _ = LoadAsync(row);
    }

    internal void EntryChanged()
    {
        // Runs when the shown entry may have changed in history.
        if (entry == null || closed) return;
        // Relisted means the entry has left the list, or it was loaded while transferring
        // ("cancel") and is now in another state.
        var relisted = !main.IsListed(entry) ||
            (loadedAction == "cancel" && entry.Action != "cancel");
        // After a request the arrived copy may be a different row: the active entry is taken if it
        // has no pending action and is no older. For example, a request made for an entry created
        // at 10, followed by an active entry created at 12 with an empty Action, switches the
        // preview to the latter.
        if (requested && relisted)
        {
            var active = main.ActiveEntry();
            if (active != null && !ReferenceEquals(active, entry) &&
                active.Action.Length == 0 && active.CreatedAt >= entry.CreatedAt)
            {
                ShowEntry(active);
                return;
            }
        }
        if (!main.IsListed(entry))
        {
            // The entry is gone, so its content and any staged files are dropped and the action
            // button is disabled.
            Pane.Content = null;
            ReleaseContent();
            UpdateNavigation();
            ActionButton.IsEnabled = false;
            ShowNotice("This item is no longer in history.");
            return;
        }
        UpdateHeader(entry);
        // Content is reloaded only when the action changed, for example from "cancel" to "" once a
        // transfer finishes; otherwise only the header is refreshed.
        if (entry.Action != loadedAction) _ = LoadAsync(entry);
    }

    /// <summary>
    /// Action of the entry at the time its content was loaded, compared by EntryChanged.
    /// </summary>
    private string loadedAction = "";

    private void UpdateHeader(HistoryEntry row)
    {
        Title = "Preview – " + row.Title;
        TitleText.Text = row.Title;
        // An item that is waiting has no transfer rate yet; its presence already carries the
        // state, so only label what is actually moving.
        MetaText.Text = row.Action == "cancel" && row.TransferLabel.Length > 0
            ? row.Metadata + "  ·  " + row.TransferLabel
            : row.Metadata;
        ActionButton.Content = row.ActionLabel;
        ActionButton.IsEnabled = true;
        // The accessible name joins label and title so the button announces what it acts on.
        AutomationProperties.SetName(ActionButton, row.ActionLabel + ": " + row.Title);
        UpdateNavigation();
        FitHeader();
    }

    private void HeaderText_SizeChanged(object sender, SizeChangedEventArgs e) => FitHeader();

    /// <summary>
    /// For a width of 400, meta of 300 gives the title max(140, 100) = 140, and meta of 100 gives
    /// max(140, 300) = 300. Below 140 pixels the title takes the whole width.
    /// </summary>
    private void FitHeader()
    {
        // The title keeps at least 140 pixels; details are shown in full whenever they fit
        // beside it, and give way before the title is trimmed.
        var width = HeaderText.ActualWidth;
        // Before layout the width is 0; the SizeChanged handler calls this again once it is known.
        if (width <= 0) return;
        // Measuring with unbounded space yields the details' natural width on one line.
        MetaText.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        var metaNeeds = MetaText.DesiredSize.Width;
        TitleText.MaxWidth = Math.Max(Math.Min(140, width), width - metaNeeds);
    }

    private void UpdateNavigation()
    {
        if (entry == null) return;
        var list = main.DisplayedEntries();
        // IndexOf returns -1 when the entry is not displayed, which disables both buttons and
        // removes the position tooltip; entry 3 of 5 reads "Item 3 of 5".
        var index = list.IndexOf(entry);
        PreviousButton.IsEnabled = index > 0;
        NextButton.IsEnabled = index >= 0 && index < list.Count - 1;
        TitleText.ToolTip = index >= 0 ? $"Item {index + 1} of {list.Count}" : null;
    }

    private async Task LoadAsync(HistoryEntry row)
    {
        // Any later load or a close raises generation, so each check after an await drops this
        // load's results.
        var current = ++generation;
        Pane.Content = null;
        // Disposes the native host, releases the session and clears legacy before the fetch, which
        // may set legacy again.
        ReleaseContent();
        loadedAction = row.Action;
        UpdateHeader(row);
        HideNotice();
        LoadingText.Visibility = Visibility.Visible;
        try
        {
            var document = await FetchDocumentAsync(row);
            if (current != generation) return;
            // Request and cancel items still preview when they carry any representation at all.
            if (!document.Available ||
                (row.Action is "request" or "cancel" && !HasAnyContent(document)))
            {
                ShowUnavailable(row);
                return;
            }
            var sections = BuildSections(row, document, current);
            if (sections.Count == 0)
            {
                ShowNotice("This item has no content to preview.");
                return;
            }
            // A single section is shown directly, without a tab strip.
            Pane.Content = sections.Count == 1 ? sections[0].Content : Tabs(sections);
            // Truncation flags come from the engine's document, so the notice covers text and HTML
            // cut short there.
            if (document.TextTruncated || document.HtmlTruncated)
                ShowNotice("This item is too large to show in full, so only the beginning is shown. Copy the item to get all of it.");
            FocusContent();
        }
        catch (Exception ex) when (current == generation)
        {
            ShowNotice(PreviewError(ex));
        }
        finally
        {
            // Only the current load hides the indicator, so a newer load's "loading" text stays
            // visible.
            if (current == generation) LoadingText.Visibility = Visibility.Collapsed;
        }
    }

    // Actions carry no byte contract beyond availability: an image-only item is as ready as a
    // text one, so "has content" means any representation exists, not specifically text.
    private static bool HasAnyContent(PreviewDocument document) =>
        document.Text != null || document.Html != null || document.Rtf != null ||
        document.LinkUrl != null || document.HasImage || document.Files.Count > 0;

    // One read serves the whole preview; an engine that doesn't know the command falls back
    // to the summary path.
    private async Task<PreviewDocument> FetchDocumentAsync(HistoryEntry row)
    {
        try
        {
            // Record and clipboard ids identify the entry; a JSON null result means the engine no
            // longer has the record.
            var result = await app.Engine.CallAsync("previewDocument",
                new { recordId = row.Id, clipboardId = main.ActiveClipboardId });
            if (result.ValueKind == JsonValueKind.Null)
                throw new InvalidOperationException("This item is no longer in history.");
            return PreviewDocument.Parse(result);
        }
        catch (IOException ex) when (ex.Message.Contains("Unknown native command", StringComparison.Ordinal))
        {
            // Marks the old engine for BuildSections; the document is rebuilt from the row's own
            // kind and preview text.
            legacy = true;
            // The flag is true for request, cancel and transfer rows.
            return PreviewDocument.FromSummary(row.Kind, row.Preview,
                row.Action is "request" or "cancel" or "transfer");
        }
    }

    private void ShowUnavailable(HistoryEntry row)
    {
        Pane.Content = null;
        if (row.Action == "cancel")
        {
            // Nothing to show until the transfer ends; EntryChanged reloads when the action
            // changes.
            ShowNotice("This item is still transferring. The preview opens when it finishes.");
        }
        else if (row.Action == "request")
        {
            // The button's callback records the request so that EntryChanged can follow the
            // arriving copy, and disables itself to prevent a second request while the call runs.
            ShowNotice("This item is still on " + row.DeviceName + ". Request it to preview it here.",
                "Request", async () =>
                {
                    requested = true;
                    NoticeButton.IsEnabled = false;
                    try
                    {
                        await app.Engine.CallAsync("transfer", new { itemId = row.Id });
                        ShowNotice("Requesting… The preview opens when the item arrives.");
                    }
                    catch (Exception ex)
                    {
                        // "Try Again" re-runs ShowUnavailable, which puts the same Request button
                        // back.
                        ShowNotice("Couldn't request this item. " + ex.Message + " Check that the other device is online and try again.",
                            "Try Again", () => { ShowUnavailable(row); return Task.CompletedTask; });
                    }
                });
        }
        else if (row.Action == "transfer")
        {
            ShowNotice("This item is waiting to transfer to your other devices. Its files are still in their original location on this PC.");
        }
        else
        {
            ShowNotice("This item has no content to preview.");
        }
    }

    /// <summary>
    /// One tab: its header text and the element shown under it.
    /// </summary>
    private sealed record Section(string Header, UIElement Content);

    /// <summary>
    /// Order is images, files, then the text views. With the legacy engine, images come from the
    /// row's preview count instead of the document.
    /// </summary>
    private List<Section> BuildSections(HistoryEntry row, PreviewDocument document, int current)
    {
        var sections = new List<Section>();
        if (document.HasImage)
            sections.Add(new Section("Image", ImageSection(
                () => FetchContentAsync(row, "image"), "Clipboard image", current)));
        // An engine without previewDocument serves images through the old command.
        if (legacy && row.HasImage)
        {
            // At least one image tab, even when the row reports a count of 0.
            for (var i = 0; i < Math.Max(1, row.ImagePreviewCount); i++)
            {
                // Copied per iteration so each lambda fetches its own index.
                var captured = i;
                sections.Add(new Section(row.ImagePreviewCount > 1 ? $"Image {i + 1}" : "Image",
                    ImageSection(() => FetchLegacyImageAsync(row, captured), "Clipboard image", current)));
            }
        }
        if (document.Files.Count > 0)
            sections.Add(new Section(document.Files.Count == 1 ? "File" : $"Files ({document.Files.Count})",
                FilesSection(row, document.Files, current)));
        var extra = new List<Section>();
        var rtf = document.Rtf;
        if (rtf != null)
        {
            var richText = RichTextSection(rtf);
            // RichTextSection returns null when the RTF can't be loaded, and the tab is then left
            // out.
            if (richText != null) extra.Add(new Section("Formatted", richText));
        }
        var text = document.Text;
        if (text != null) extra.Add(new Section("Text", TextSection(text, "Clipboard text")));
        var link = document.LinkUrl;
        if (link != null) extra.Add(new Section("Link", LinkSection(document.LinkTitle ?? "", link)));
        var html = document.Html;
        if (html != null)
            extra.Add(new Section("HTML source", TextSection(html, "HTML source. Shown as text and never rendered.", monospace: true)));
        // HTML items keep the formatted view first; every other kind shows it last.
        if (row.Kind != "html") extra = extra.OrderBy(section => section.Header == "Formatted" ? 1 : 0).ToList();
        sections.AddRange(extra);
        return sections;
    }

    private static TabControl Tabs(IEnumerable<Section> sections)
    {
        var tabs = new TabControl { BorderThickness = new Thickness(0), Padding = new Thickness(0), Margin = new Thickness(0, 2, 0, 0) };
        foreach (var section in sections)
        {
            tabs.Items.Add(new TabItem { Header = section.Header, Content = section.Content,
                Padding = new Thickness(10, 3, 10, 3), FontSize = 12 });
        }
        // The first section is selected on open.
        tabs.SelectedIndex = 0;
        return tabs;
    }

    private TextBox TextSection(string value, string name, bool monospace = false)
    {
        // A 300,000-character value exceeds the limit and is shown unwrapped.
        var wrap = value.Length <= WrapLimit;
        var box = new TextBox
        {
            Text = value, IsReadOnly = true, IsReadOnlyCaretVisible = true, AcceptsReturn = true,
            AcceptsTab = false, TextWrapping = wrap ? TextWrapping.Wrap : TextWrapping.NoWrap,
            BorderThickness = new Thickness(0), Padding = new Thickness(16, 12, 16, 12),
            Background = Brushes.Transparent,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            HorizontalScrollBarVisibility = wrap ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Auto,
            FontSize = 14
        };
        // A resource reference rather than a fixed brush, so the text follows theme changes.
        box.SetResourceReference(Control.ForegroundProperty, "TextBrush");
        if (monospace) { box.FontFamily = new FontFamily("Cascadia Mono, Consolas"); box.FontSize = 13; }
        AutomationProperties.SetName(box, name);
        return box;
    }

    private UIElement? RichTextSection(string rtf)
    {
        try
        {
            var document = new FlowDocument { PagePadding = new Thickness(16, 12, 16, 12) };
            var range = new TextRange(document.ContentStart, document.ContentEnd);
            // The RTF string is encoded as UTF-8 and loaded into a fresh FlowDocument; any
            // exception in parsing yields null.
            using var stream = new MemoryStream(Encoding.UTF8.GetBytes(rtf));
            range.Load(stream, DataFormats.Rtf);
            // Background and text are fixed to white and black regardless of the app theme.
            var box = new RichTextBox
            {
                Document = document, IsReadOnly = true, IsReadOnlyCaretVisible = true,
                BorderThickness = new Thickness(0), Background = Brushes.White,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Foreground = Brushes.Black
            };
            AutomationProperties.SetName(box, "Formatted text");
            return box;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private UIElement LinkSection(string title, string url)
    {
        // The URL is shown only as selectable text; no hyperlink is created.
        var panel = new StackPanel { Margin = new Thickness(16, 12, 16, 12) };
        if (title.Length > 0)
            panel.Children.Add(Selectable(title, 16, FontWeights.SemiBold, "Link title"));
        panel.Children.Add(Selectable(url, 14, FontWeights.Normal, "Link address"));
        var note = new TextBlock
        {
            Text = "Links aren't opened from the preview. Copy the item to use it.",
            Margin = new Thickness(0, 12, 0, 0), TextWrapping = TextWrapping.Wrap, FontSize = 12
        };
        note.SetResourceReference(TextBlock.ForegroundProperty, "SecondaryBrush");
        panel.Children.Add(note);
        return new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
    }

    private TextBox Selectable(string value, double size, FontWeight weight, string name)
    {
        var box = new TextBox
        {
            Text = value, IsReadOnly = true, IsReadOnlyCaretVisible = true, BorderThickness = new Thickness(0),
            Background = Brushes.Transparent, TextWrapping = TextWrapping.Wrap, FontSize = size,
            FontWeight = weight, Margin = new Thickness(0, 0, 0, 6), Padding = new Thickness(0)
        };
        box.SetResourceReference(Control.ForegroundProperty, "TextBrush");
        AutomationProperties.SetName(box, name);
        return box;
    }

    private UIElement ImageSection(Func<Task<byte[]?>> load, string name, int current)
    {
        // Returns at once with a placeholder; FillImageAsync swaps in the viewer or writes an
        // error into the placeholder.
        var host = new Grid();
        var loading = new TextBlock { Text = "Loading image…", HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        loading.SetResourceReference(TextBlock.ForegroundProperty, "SecondaryBrush");
        host.Children.Add(loading);
        _ = FillImageAsync(host, loading, load, name, current);
        return host;
    }

    private async Task FillImageAsync(Grid host, TextBlock status, Func<Task<byte[]?>> load, string name, int current)
    {
        try
        {
            var bytes = await load();
            // Checked after each await so an image from an older load never lands in the current
            // pane.
            if (current != generation) return;
            if (bytes == null) { status.Text = "This image is no longer available."; return; }
            // Decoding runs off the UI thread; DecodeOriginal freezes the frame so the UI thread
            // can use it.
            var decoded = await Task.Run(() => DecodeOriginal(bytes));
            if (current != generation) return;
            host.Children.Clear();
            host.Children.Add(ImageViewer(decoded, name));
        }
        catch (Exception ex) when (current == generation)
        {
            status.Text = PreviewError(ex);
        }
    }

    private UIElement ImageViewer(BitmapSource frame, string name)
    {
        // Declared up front so the local functions below can capture them before they are
        // assigned.
        Image? image = null;
        ScrollViewer? scroller = null;
        System.Windows.Controls.Primitives.ToggleButton? toggle = null;
        Border? pill = null;
        Grid? layout = null;

        void Apply()
        {
            // Example: a 2000-pixel-wide image on a 150% display (M11 = 1.5) gets a width of about
            // 1333.3 device-independent units, so one image pixel covers one screen pixel.
            var actual = toggle!.IsChecked == true;
            var scale = PresentationSource.FromVisual(this)?.CompositionTarget?.TransformToDevice ?? Matrix.Identity;
            image!.Stretch = actual ? Stretch.Fill : Stretch.Uniform;
            // At actual size each image pixel maps to one device pixel.
            image.Width = actual ? frame.PixelWidth / scale.M11 : double.NaN;
            image.Height = actual ? frame.PixelHeight / scale.M22 : double.NaN;
            // Scroll bars are offered only at actual size; in fit mode the image scales into the
            // view.
            scroller!.HorizontalScrollBarVisibility = scroller.VerticalScrollBarVisibility =
                actual ? ScrollBarVisibility.Auto : ScrollBarVisibility.Disabled;
            toggle.Content = actual ? "Fit to window" : "Actual size";
        }

        image = new Image
        {
            Source = frame, Stretch = Stretch.Uniform, StretchDirection = StretchDirection.DownOnly,
            Margin = new Thickness(10)
        };
        RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.HighQuality);
        AutomationProperties.SetName(image, $"{name}, {frame.PixelWidth} × {frame.PixelHeight} pixels");
        scroller = new ScrollViewer
        {
            Content = image, HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
            VerticalScrollBarVisibility = ScrollBarVisibility.Disabled, Focusable = false
        };
        toggle = new System.Windows.Controls.Primitives.ToggleButton
        {
            Content = "Actual size", Padding = new Thickness(8, 2, 8, 2), FontSize = 12, MinWidth = 0,
            ToolTip = "Show the image at its original pixel size (or double-click the image)"
        };
        var dimensions = new TextBlock
        {
            Text = $"{frame.PixelWidth} × {frame.PixelHeight}", VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(2, 0, 10, 0), FontSize = 12
        };
        dimensions.SetResourceReference(TextBlock.ForegroundProperty, "SecondaryBrush");
        toggle.Click += (_, _) => Apply();
        image.MouseLeftButtonDown += (_, e) =>
        {
            // Only a double click toggles; the flag is flipped here because the toggle's own Click
            // does not fire.
            if (e.ClickCount != 2) return;
            toggle.IsChecked = toggle.IsChecked != true;
            Apply();
            e.Handled = true;
        };
        var controls = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
        controls.Children.Add(dimensions);
        controls.Children.Add(toggle);
        // The control pill starts invisible and appears only while the pointer is over the viewer
        // or the pill has keyboard focus.
        pill = new Border
        {
            Child = controls, CornerRadius = new CornerRadius(6), BorderThickness = new Thickness(1),
            Padding = new Thickness(8, 4, 4, 4), Margin = new Thickness(12),
            HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Bottom, Opacity = 0
        };
        pill.SetResourceReference(Border.BackgroundProperty, "SidebarBrush");
        pill.SetResourceReference(Border.BorderBrushProperty, "LineBrush");
        layout = new Grid { Background = Brushes.Transparent };
        layout.Children.Add(scroller);
        layout.Children.Add(pill);
        void SetPill()
        {
            var visible = layout!.IsMouseOver || pill!.IsKeyboardFocusWithin ? 1.0 : 0.0;
            // The fade follows the system animation setting; otherwise a null animation removes
            // any running fade so the plain Opacity value takes effect.
            if (SystemParameters.ClientAreaAnimation)
                pill.BeginAnimation(OpacityProperty, new System.Windows.Media.Animation.DoubleAnimation(
                    visible, TimeSpan.FromMilliseconds(visible > 0 ? 120 : 220)));
            else
            {
                pill.BeginAnimation(OpacityProperty, null);
                pill.Opacity = visible;
            }
        }
        layout.MouseEnter += (_, _) => SetPill();
        layout.MouseLeave += (_, _) => SetPill();
        pill.IsKeyboardFocusWithinChanged += (_, _) => SetPill();
        return layout;
    }

    internal static BitmapSource DecodeOriginal(byte[] bytes)
    {
        using var stream = new MemoryStream(bytes, writable: false);
        // OnLoad reads all pixels before the stream is disposed; only the first frame is used.
        var decoder = BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat,
            BitmapCacheOption.OnLoad);
        var frame = decoder.Frames[0];
        // 12,000 × 9,000 is 108 million pixels and is rejected; the "too large" message passes
        // through PreviewError unchanged.
        if ((long)frame.PixelWidth * frame.PixelHeight > 100_000_000)
            throw new IOException("This image is too large to preview.");
        frame.Freeze();
        return frame;
    }

    private UIElement FilesSection(HistoryEntry row, IReadOnlyList<PreviewFile> files, int current)
    {
        // A folder is expanded once, off the UI thread, into the files it contains; the listing
        // is capped.
        if (!files.Any(file => file.IsFolder && file.LocalPath != null)) return FilesView(row, files, current);
        var holder = new ContentControl { Focusable = false, IsTabStop = false, Content = Message("Loading folder…") };
        _ = ExpandFoldersAsync(row, files, holder, current);
        return holder;
    }

    private async Task ExpandFoldersAsync(HistoryEntry row, IReadOnlyList<PreviewFile> files,
        ContentControl holder, int current)
    {
        try
        {
            var (listed, truncated) = await Task.Run(() =>
            {
                var expanded = new List<PreviewFile>();
                var any = false;
                foreach (var file in files)
                {
                    if (!file.IsFolder || file.LocalPath == null) { expanded.Add(file); continue; }
                    // Each folder is capped at 1,000 entries; the flag records whether any folder
                    // hit the cap.
                    var (contents, capped) = PreviewLocalFiles.Expand(file, 1000);
                    any |= capped;
                    // An empty folder keeps its own row, so the preview never lies by omission.
                    if (contents.Count == 0) expanded.Add(file);
                    else expanded.AddRange(contents);
                }
                return (expanded, any);
            });
            // The window may have closed or moved to another entry while the folders were walked.
            if (current != generation || closed) return;
            holder.Content = FilesView(row, listed, current);
            if (truncated)
                ShowNotice($"This folder has many items, so only the first {1000:N0} are listed. Show it in File Explorer to see everything.");
            FocusContent();
        }
        catch (Exception ex) when (current == generation)
        {
            holder.Content = Message(PreviewError(ex));
        }
    }

    private UIElement FilesView(HistoryEntry row, IReadOnlyList<PreviewFile> files, int current)
    {
        var detail = new ContentControl { Focusable = false, IsTabStop = false };
        // One file needs no list.
        if (files.Count == 1)
        {
            // The single file is shown in the detail area at once.
            _ = ShowFileAsync(row, files[0], detail, current);
            return detail;
        }
        var list = new ListBox
        {
            ItemsSource = files, DisplayMemberPath = "Path", BorderThickness = new Thickness(0, 0, 1, 0),
            MinWidth = 180, MaxWidth = 300, Background = Brushes.Transparent,
            Padding = new Thickness(0, 6, 0, 6)
        };
        list.SetResourceReference(Control.BorderBrushProperty, "LineBrush");
        list.SetResourceReference(Control.ForegroundProperty, "TextBrush");
        AutomationProperties.SetName(list, "Files in this item");
        // Each row's accessible name is bound to the file's Path.
        list.ItemContainerStyle = new Style(typeof(ListBoxItem))
        {
            Setters =
            {
                new Setter(Control.PaddingProperty, new Thickness(14, 6, 14, 6)),
                new Setter(AutomationProperties.NameProperty, new System.Windows.Data.Binding("Path"))
            }
        };
        list.SelectionChanged += (_, _) =>
        {
            // The generation at selection time is passed, so a selection made after a reload still
            // counts as current.
            if (list.SelectedItem is PreviewFile file) _ = ShowFileAsync(row, file, detail, generation);
        };
        var layout = new Grid();
        layout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        layout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
        Grid.SetColumn(detail, 1);
        layout.Children.Add(list);
        layout.Children.Add(detail);
        // Preselects the first non-folder, which starts its preview; FindIndex returns -1 when all
        // are folders, so the first row is chosen.
        list.SelectedIndex = Math.Max(0, files.ToList().FindIndex(file => !file.IsFolder));
        return layout;
    }

    private async Task ShowFileAsync(HistoryEntry row, PreviewFile file, ContentControl detail, int current)
    {
        // Any later call raises fileRequest, which makes this one obsolete even within the same
        // load.
        var request = ++fileRequest;
        bool Obsolete() => current != generation || closed || request != fileRequest;
        detail.Content = null;
        // The previous handler is released before anything else, so two hosts never coexist.
        ReleaseNativeHost();
        var kind = PreviewNames.Classify(file);
        // A file still on this PC is previewed from disk, without asking the engine.
        var local = file.LocalPath == null ? null : await Task.Run(() => PreviewLocalFiles.Resolve(file));
        if (Obsolete()) return;
        if (kind == PreviewFileKind.Folder)
        {
            detail.Content = Message(local != null ? file.Name + " is an empty folder." : file.Name + " is a folder.", local);
            return;
        }
        // With no local copy, a negative index leaves nothing the engine can send.
        if (local == null && file.Index < 0)
        {
            detail.Content = Message("This file is no longer available.");
            return;
        }
        var openHint = local == null
            ? "Copy the item to open it in another app."
            : "Show it in File Explorer to open it in another app.";
        var native = kind == PreviewFileKind.NativeHandler && PreviewHandlerHost.HasHandler(file.Name);
        // A file on this PC is handed to the handler where it is: no copy, no read, no staging.
        if (local != null && native)
        {
            ShowNative(local, borrowed: true, file, detail, current);
            return;
        }
        // A local file's size is read again from disk; otherwise the recorded size is used.
        var size = local == null ? file.Size
            : await Task.Run(() => PreviewLocalFiles.CurrentSize(file, local));
        if (Obsolete()) return;
        // A 60 MB file exceeds the 48 MiB limit and gets only a message, plus an Explorer button
        // when it is local.
        if (size > FileLimit)
        {
            detail.Content = Message($"{file.Name} is {HistoryEntry.FormatBytes(size)}, which is too large to preview. {openHint}", local);
            return;
        }
        detail.Content = Message("Loading " + file.Name + "…");
        try
        {
            var bytes = local != null
                ? await Task.Run(() => PreviewLocalFiles.Read(local, FileLimit))
                : await FetchContentAsync(row, "file", file.Index);
            if (Obsolete()) return;
            if (bytes == null) { detail.Content = Message("This file is no longer available."); return; }
            switch (kind)
            {
                case PreviewFileKind.Image:
                    var frame = await Task.Run(() => DecodeOriginal(bytes));
                    if (!Obsolete()) detail.Content = ImageViewer(frame, file.Name);
                    return;
                // A remote file for a native handler is written into the entry's session, which is
                // created on first use and shared by all of the entry's files, and is shown from
                // that staged path.
                case PreviewFileKind.NativeHandler when native:
                    session ??= store.CreateSession();
                    ShowNative(store.Write(session, file.Index, file.Path, bytes), borrowed: false, file, detail, current);
                    return;
            }
            // Text, other kinds and handler files without an installed handler all try text
            // decoding; null means the bytes aren't text.
            var (text, textTruncated) = await Task.Run(() => PreviewNames.DecodeText(bytes, TextLimit));
            if (Obsolete()) return;
            if (text == null)
            {
                detail.Content = Message(kind == PreviewFileKind.NativeHandler
                    ? "Windows has no preview app installed for " + Path.GetExtension(file.Name) + " files. " + openHint
                    : "There's no preview for " + file.Name + ". " + openHint, local);
                return;
            }
            detail.Content = TextSection(text, file.Name,
                // Code reads best in monospace; prose reads better in the preview font.
                monospace: kind == PreviewFileKind.Text && !file.Name.EndsWith(".txt", StringComparison.OrdinalIgnoreCase));
            if (textTruncated) ShowNotice(file.Name + " is too long to show in full, so only the beginning is shown.");
        }
        catch (Exception ex) when (!Obsolete())
        {
            detail.Content = Message(PreviewError(ex), local);
        }
    }

    private void ShowNative(string path, bool borrowed, PreviewFile file, ContentControl detail, int current)
    {
        var host = new PreviewHandlerHost(path, borrowed);
        nativeHost = host;
        host.Failed += message =>
        {
            // Failures from a host that has been replaced, or from an older load, are ignored.
            if (current != generation || !ReferenceEquals(nativeHost, host)) return;
            // A borrowed path is the file's real location, so Explorer is offered; a staged copy
            // gets the copy hint instead.
            detail.Content = borrowed
                ? Message(message + " Show it in File Explorer to open it in another app.", path)
                : Message(message + " Copy the item to open it in another app.");
        };
        // Start is deferred to Loaded priority after the host is in the tree, and skipped if the
        // host was replaced meanwhile.
        host.Loaded += (_, _) => Dispatcher.BeginInvoke(DispatcherPriority.Loaded, () =>
        {
            if (current != generation || !ReferenceEquals(nativeHost, host)) return;
            host.Start();
        });
        AutomationProperties.SetName(host, file.Name + " preview");
        detail.Content = host;
    }

    private UIElement Message(string text, string? localPath)
    {
        var textBlock = Message(text);
        // Without a local path this is the plain message; otherwise a "Show in File Explorer"
        // button is added below it.
        if (localPath == null) return textBlock;
        textBlock.Margin = new Thickness(0, 0, 0, 12);
        var reveal = new Button
        {
            Content = "Show in File Explorer", Padding = new Thickness(12, 5, 12, 5),
            HorizontalAlignment = System.Windows.HorizontalAlignment.Center
        };
        reveal.Click += (_, _) => RevealInExplorer(localPath);
        return new StackPanel
        {
            Margin = new Thickness(24), HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center, MaxWidth = 440,
            Children = { textBlock, reveal }
        };
    }

    private void RevealInExplorer(string path)
    {
        try
        {
            // "/select," with the quoted path opens the containing folder with the item selected;
            // any failure becomes a notice.
            using var process = Process.Start(new ProcessStartInfo("explorer.exe", "/select,\"" + path + "\"")
            {
                UseShellExecute = false
            });
        }
        catch (Exception ex)
        {
            ShowNotice("Couldn't open File Explorer. " + ex.Message);
        }
    }

    private TextBlock Message(string text)
    {
        var textBlock = new TextBlock
        {
            Text = text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(24),
            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center, TextAlignment = TextAlignment.Center,
            MaxWidth = 440
        };
        textBlock.SetResourceReference(TextBlock.ForegroundProperty, "SecondaryBrush");
        return textBlock;
    }

    private async Task<byte[]?> FetchContentAsync(HistoryEntry row, string part, int index = 0)
    {
        // A non-object result means no content, and the caller shows it as no longer available.
        var result = await app.Engine.CallAsync("previewContent",
            new { recordId = row.Id, clipboardId = main.ActiveClipboardId, part, index });
        if (result.ValueKind != JsonValueKind.Object) return null;
        var data = JsonValue.Text(result, "data", "");
        // The base64url payload is decoded off the UI thread.
        return await Task.Run(() => ClipboardWorker.FromBase64Url(data));
    }

    private async Task<byte[]?> FetchLegacyImageAsync(HistoryEntry row, int index)
    {
        var result = await app.Engine.CallAsync("preview",
            new { recordId = row.Id, index, clipboardId = main.ActiveClipboardId });
        // The old command returns the image as a bare base64url string.
        if (result.ValueKind != JsonValueKind.String) return null;
        string data = result.GetString()!;
        return await Task.Run(() => ClipboardWorker.FromBase64Url(data));
    }

    /// <summary>
    /// Arms are tried in order: unsupported formats, then size limits with their own message, then
    /// a generic prefix on the raw message.
    /// </summary>
    private static string PreviewError(Exception ex) => ex switch
    {
        NotSupportedException or FileFormatException => "This content can't be previewed. Copy the item to open it in another app.",
        IOException io when io.Message.Contains("too large", StringComparison.OrdinalIgnoreCase) => io.Message,
        _ => "The preview couldn't load. " + ex.Message
    };

    private void ShowNotice(string text, string? action = null, Func<Task>? run = null)
    {
        // Replaces any earlier notice and its action; the button is re-enabled because the Request
        // callback disables it.
        NoticeText.Text = text;
        NoticeBar.Visibility = Visibility.Visible;
        noticeAction = run;
        NoticeButton.Content = action;
        NoticeButton.IsEnabled = true;
        NoticeButton.Visibility = action == null ? Visibility.Collapsed : Visibility.Visible;
    }

    private void HideNotice()
    {
        NoticeBar.Visibility = Visibility.Collapsed;
        // Clears the callback so a hidden notice's button can no longer run it.
        noticeAction = null;
    }

    private async void NoticeAction_Click(object sender, RoutedEventArgs e)
    {
        // Captured first, so a notice shown while the action runs does not change what this click
        // runs.
        var action = noticeAction;
        if (action != null) await action();
    }

    private void FocusContent()
    {
        // After layout completes; guarded so a window closed meanwhile is left alone.
        Dispatcher.BeginInvoke(DispatcherPriority.Input, () =>
        {
            if (closed) return;
            // Without a focusable element the window takes focus, so space, Escape and arrow keys
            // still reach OnPreviewKey.
            if (FindFocusable(Pane.Content as DependencyObject) is { } focusable)
                Keyboard.Focus(focusable);
            else
                Keyboard.Focus(this);
        });
    }

    // A text surface or list takes focus first; a tab control is searched through its
    // selected content.
    private static IInputElement? FindFocusable(DependencyObject? root)
    {
        if (root is System.Windows.Controls.Primitives.TextBoxBase or ListBox &&
            root is UIElement candidate && candidate.Focusable && candidate.IsVisible)
            return candidate;
        if (root is TabControl tabs) return FindFocusable(tabs.SelectedContent as DependencyObject);
        // Depth-first search over visual children; a non-visual node ends that branch.
        var count = root is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetChildrenCount(root) : 0;
        for (var i = 0; i < count; i++)
        {
            if (FindFocusable(System.Windows.Media.VisualTreeHelper.GetChild(root, i)) is { } found) return found;
        }
        return null;
    }

    private void OnPreviewKey(object sender, KeyEventArgs e)
    {
        var focused = Keyboard.FocusedElement as DependencyObject;
        // Escape closes with or without modifier keys.
        if (e.Key == Key.Escape)
        {
            e.Handled = true;
            Close();
            return;
        }
        if (Keyboard.Modifiers != ModifierKeys.None) return;
        var inList = focused is ListBoxItem or ListBox;
        // Arrow keys step between history entries unless a list has focus, where they move its
        // selection.
        if ((e.Key == Key.Up || e.Key == Key.Down) && !inList)
        {
            e.Handled = true;
            Step(e.Key == Key.Down ? 1 : -1);
        }
        else if (e.Key == Key.Space && focused is not System.Windows.Controls.Primitives.ButtonBase && !inList)
        {
            e.Handled = true;
            Close();
        }
    }

    private void Step(int direction)
    {
        if (entry == null) return;
        // Neighbor yields null at either end of the list, and the step is then ignored.
        var next = main.Neighbor(entry, direction);
        if (next != null) ShowEntry(next);
    }

    private void Previous_Click(object sender, RoutedEventArgs e) => Step(-1);

    private void Next_Click(object sender, RoutedEventArgs e) => Step(1);

    private async void Action_Click(object sender, RoutedEventArgs e)
    {
        if (entry == null) return;
        // A request from the header marks the entry as requested, as the notice button does.
        if (entry.Action == "request") requested = true;
        await main.ActOnRow(entry);
    }

    // Detached first, destroyed second: the native view must be off its window before the disk
    // copy it renders from is deleted out from under it.
    private void ReleaseNativeHost()
    {
        // Cleared before release, so the host's Failed and Loaded handlers treat it as replaced.
        var host = nativeHost;
        nativeHost = null;
        if (host == null) return;
        host.Release();
        host.Dispose();
    }

    private void ReleaseContent()
    {
        ReleaseNativeHost();
        if (session != null)
        {
            // The field is cleared first, so the next native file opens a new session.
            var ending = session;
            session = null;
            // A refused release is queued and retried every 3 seconds.
            if (!store.Release(ending))
            {
                // A session that can't be released yet is retried a few seconds later.
                releaseRetry.Add(ending);
                var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
                timer.Tick += (_, _) =>
                {
                    timer.Stop();
                    // Each tick retries every queued session, not just this one, and drops those
                    // now released.
                    foreach (var pending in releaseRetry.ToArray())
                        if (store.Release(pending)) releaseRetry.Remove(pending);
                    // Its own session still refused: tried again after another interval.
                    if (releaseRetry.Contains(ending)) timer.Start();
                };
                timer.Start();
            }
        }
        // Cleared so the next document fetch decides again whether the old image command is
        // needed.
        legacy = false;
    }

    /// <summary>
    /// Sessions whose release was refused, shared by all retry timers.
    /// </summary>
    private readonly List<string> releaseRetry = [];
}
