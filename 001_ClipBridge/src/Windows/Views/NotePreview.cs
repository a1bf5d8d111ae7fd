/*
 * Translates a RenderTree into a read-only WPF element tree hosted in this scroll viewer. Show
 * clears the view and builds each block recursively through Build, and inline runs go through
 * Text, Inlines and One. Links and images that parse as blob references become attachment chips or
 * pictures, which start asynchronous lookups through ResolveAttachment. Each lookup captures
 * _generation and drops its result if Clear has run since it started. A missing attachment parks a
 * retry in _waiting until AttachmentArrived is called with its id, and decoded pictures stay in a
 * bounded cache that survives Clear.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Views;

/// <summary>
/// 文本便签的只读预览。它只把 <see cref="RenderTree"/> 翻译成 WPF 元素树。
/// </summary>
internal sealed class NotePreview : ScrollViewer
{
	/// <summary>
	/// Bottom margin after each top-level block, also passed down through quotes; list items use
	/// their own spacing instead.
	/// </summary>
	private const double Gap = 8.0;
	/// <summary>
	/// Target width handed to PreviewImages.Load when decoding, independent of the displayed size.
	/// </summary>
	private const int PictureDecodeWidth = 1200;
	/// <summary>
	/// Caps both the width and the height of a displayed picture.
	/// </summary>
	private const double PictureMaxWidth = 560.0;

	/// <summary>
	/// Maximum entries in _pictures; remembering a 25th distinct picture evicts the oldest one.
	/// </summary>
	private const int PictureCacheSize = 24;

	private readonly StackPanel _root;
	/// <summary>
	/// Retry callbacks keyed by blob id; emptied by every Clear, so callbacks registered for a
	/// previous note never run.
	/// </summary>
	private readonly Dictionary<string, List<System.Action>> _waiting;

	// 已经解好码的图按附件存下来，免得每次刷新、切换便签都回磁盘重解一遍。
	private readonly Dictionary<string, (AttachmentView View, BitmapSource Image)> _pictures;
	/// <summary>
	/// Insertion order of the keys in _pictures, used only for eviction; Remember skips known ids,
	/// so each key is queued once.
	/// </summary>
	private readonly Queue<string> _pictureOrder;

	/// <summary>
	/// Incremented by every Clear; async loads compare the value they started with against it
	/// before touching their elements.
	/// </summary>
	private int _generation;

	/// <summary>
	/// Raised with the href, only from links that NoteLinks.IsOpenable accepted.
	/// </summary>
	public event System.Action<string>? LinkClicked;

	/// <summary>查询附件的元数据。</summary>
	public System.Func<string, bool, Task<AttachmentView>>? ResolveAttachment { get; set; }

	/// <summary>
	/// Raised with the looked-up view when a picture, a fallback chip or a resolved attachment link
	/// is clicked.
	/// </summary>
	public event System.Action<AttachmentView>? AttachmentActivated;

	public NotePreview()
	{
		_root = new StackPanel { Margin = new Thickness(14, 10, 14, 14) };
		_waiting = [];
		_pictures = [];
		_pictureOrder = new Queue<string>();
		VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
		// With horizontal scrolling disabled, content is measured at the viewer's width, so
		// wrapped text wraps; code and tables get their own horizontal scrollers.
		HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
		Content = _root;
	}

	public void Clear()
	{
		// Bumping the generation first makes every in-flight load discard its result when it
		// resumes.
		_generation++;
		// Only pending retries and elements are dropped; the decoded picture cache is kept across
		// notes.
		_waiting.Clear();
		_root.Children.Clear();
	}

	/// <summary>一份附件到了。等它的图片、链接、附件卡片重新去问一次。</summary>
	public void AttachmentArrived(string blobId)
	{
		// The list is taken out of _waiting before running, so a retry that still finds the blob
		// missing registers a fresh entry instead of touching this list.
		if (!_waiting.Remove(blobId, out var actions))
		{
			return;
		}
		foreach (var action in actions)
		{
			action();
		}
	}

	public void Show(RenderTree? tree)
	{
		// Because Show always clears first, Show(null) simply empties the preview.
		Clear();
		if (tree is null)
		{
			return;
		}
		if (tree.Blocks.Count == 0)
		{
			var empty = new TextBlock { Text = "（没有内容）" };
			empty.SetResourceReference(TextBlock.ForegroundProperty, "AppFaint");
			_root.Children.Add(empty);
			return;
		}
		foreach (var block in tree.Blocks)
		{
			// Top-level blocks start at depth 0; quotes and list items pass depth + 1 to their
			// children.
			_root.Children.Add(Build(block, depth: 0, gap: Gap));
		}
	}

	/// <summary>
	/// Looked up on every access; falls back to Consolas when there is no application or the
	/// resource is absent.
	/// </summary>
	private static FontFamily MonoFont =>
		Application.Current?.TryFindResource("AppMonoFont") as FontFamily ?? new FontFamily("Consolas");

	/// <summary>
	/// A resource reference, unlike a fixed brush, follows later changes to the theme resource.
	/// </summary>
	private static void Themed(FrameworkElement element, DependencyProperty property, string key) =>
		element.SetResourceReference(property, key);

	// ——— 块级 ———

	private UIElement Build(RenderBlock block, int depth, double gap) =>
		block.Kind switch
		{
			BlockKind.Heading => Heading(block),
			BlockKind.Paragraph => WithGap(Text(block.Inline, NotePreviewStyle.BodySize), gap),
			BlockKind.Code => Code(block, gap),
			BlockKind.Quote => Quote(block, depth, gap),
			BlockKind.List => ListBlock(block, depth, gap),
			BlockKind.Table => Table(block, gap),
			BlockKind.Hr => Rule(),
			_ => Literal(block, gap),
		};

	/// <summary>
	/// Replaces the whole margin, keeping only a bottom gap.
	/// </summary>
	private static T WithGap<T>(T element, double gap) where T : FrameworkElement
	{
		element.Margin = new Thickness(0, 0, 0, gap);
		return element;
	}

	/// <summary>
	/// All children share the same depth and gap as the container that asked for them.
	/// </summary>
	private StackPanel Blocks(IEnumerable<RenderBlock> blocks, int depth, double gap)
	{
		var panel = new StackPanel();
		foreach (var block in blocks)
		{
			panel.Children.Add(Build(block, depth, gap));
		}
		return panel;
	}

	private UIElement Heading(RenderBlock block)
	{
		var text = Text(block.Inline, NotePreviewStyle.HeadingSize(block.Level));
		text.FontWeight = FontWeights.SemiBold;
		// Level 6 is distinguished only by the muted colour; headings ignore the gap and use their
		// own fixed margins.
		if (block.Level == 6)
		{
			Themed(text, TextBlock.ForegroundProperty, "AppMuted");
		}
		// H1/H2 底部一根线；H3 及更小不加，Markdown 的层级全靠字号和粗细表达。
		if (block.Level > 2)
		{
			text.Margin = new Thickness(0, 6, 0, 6);
			return text;
		}
		var border = new Border
		{
			BorderThickness = new Thickness(0, 0, 0, 1),
			Padding = new Thickness(0, 0, 0, 4),
			Margin = new Thickness(0, 8, 0, 8),
			Child = text,
		};
		Themed(border, Border.BorderBrushProperty, "AppBorder");
		return border;
	}

	/// <summary>代码块不换行横向滚；正文按原样显示。</summary>
	private UIElement Code(RenderBlock block, double gap)
	{
		// Code text is shown raw with no wrapping, so long lines scroll horizontally inside the
		// box.
		var text = new TextBlock
		{
			Text = block.Text,
			FontFamily = MonoFont,
			FontSize = 12,
			TextWrapping = TextWrapping.NoWrap,
		};
		var scroller = new ScrollViewer
		{
			Content = text,
			HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
			VerticalScrollBarVisibility = ScrollBarVisibility.Disabled,
		};
		ForwardWheel(scroller);

		var stack = new StackPanel();
		// The language label appears only when the block names one.
		if (block.Lang.Length > 0)
		{
			var lang = new TextBlock { Text = block.Lang, FontSize = 11, Margin = new Thickness(0, 0, 0, 4) };
			Themed(lang, TextBlock.ForegroundProperty, "AppFaint");
			stack.Children.Add(lang);
		}
		stack.Children.Add(scroller);
		return Box(stack, gap);
	}

	private UIElement Literal(RenderBlock block, double gap)
	{
		// Fallback for block kinds Build does not recognise: the literal text is shown wrapped and
		// muted.
		var text = new TextBlock
		{
			Text = block.LiteralText,
			FontFamily = MonoFont,
			FontSize = 12,
			TextWrapping = TextWrapping.Wrap,
			ToolTip = "按原文显示，不会被执行",
		};
		Themed(text, TextBlock.ForegroundProperty, "AppMuted");
		return Box(text, gap);
	}

	/// <summary>
	/// Shared frame for code and literal blocks, with the caller's gap as its bottom margin.
	/// </summary>
	private static Border Box(UIElement child, double gap)
	{
		var border = new Border
		{
			CornerRadius = new CornerRadius(6),
			BorderThickness = new Thickness(1),
			Padding = new Thickness(10, 8, 10, 8),
			Margin = new Thickness(0, 0, 0, gap),
			Child = child,
		};
		Themed(border, Border.BackgroundProperty, "AppSurfaceSunken");
		Themed(border, Border.BorderBrushProperty, "AppBorder");
		return border;
	}

	private UIElement Quote(RenderBlock block, int depth, double gap)
	{
		var border = new Border
		{
			BorderThickness = new Thickness(3, 0, 0, 0),
			Padding = new Thickness(12, 0, 0, 0),
			Margin = new Thickness(0, 0, 0, gap),
			Child = Blocks(block.Children, depth + 1, gap),
		};
		Themed(border, Border.BorderBrushProperty, "AppBorderStrong");
		return border;
	}

	private UIElement ListBlock(RenderBlock block, int depth, double gap)
	{
		var outer = new StackPanel { Margin = new Thickness(0, 0, 0, gap) };
		// The shared-size scope together with the ListMarker group makes every marker column in
		// this list equally wide, so markers like "9." and "10." stay right-aligned; a nested list
		// opens its own scope.
		System.Windows.Controls.Grid.SetIsSharedSizeScope(outer, true);
		// Tight lists put 2 between items and loose ones 6; the same value becomes the gap between
		// blocks inside an item.
		var spacing = block.Tight ? 2.0 : 6.0;
		for (var index = 0; index < block.Items.Count; index++)
		{
			var row = new System.Windows.Controls.Grid { Margin = new Thickness(0, 0, 0, spacing) };
			row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto, SharedSizeGroup = "ListMarker", MinWidth = 22 });
			row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			var marker = new TextBlock
			{
				Text = NotePreviewStyle.Marker(block, index, depth),
				Margin = new Thickness(0, 0, 8, 0),
				HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
			};
			Themed(marker, TextBlock.ForegroundProperty, "AppMuted");

			var content = Blocks(block.Items[index].Blocks, depth + 1, block.Tight ? 2 : 6);
			System.Windows.Controls.Grid.SetColumn(content, 1);

			row.Children.Add(marker);
			row.Children.Add(content);
			outer.Children.Add(row);
		}
		return outer;
	}

	private UIElement Table(RenderBlock block, double gap)
	{
		// Every row gets exactly this many cells: with 3 columns, a row of 2 cells gets an empty
		// third cell, and cells beyond the third are never drawn.
		var columns = NotePreviewStyle.ColumnCount(block);
		var grid = new System.Windows.Controls.Grid();
		for (var i = 0; i < columns; i++)
		{
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto, MinWidth = 40 });
		}

		var rows = new List<(IReadOnlyList<IReadOnlyList<RenderInline>> Cells, bool Header)>();
		// The header row is added first, and only when it has cells.
		if (block.Header.Count > 0)
		{
			rows.Add((block.Header, true));
		}
		rows.AddRange(block.Rows.Select(r => (r, false)));

		for (var r = 0; r < rows.Count; r++)
		{
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			for (var c = 0; c < columns; c++)
			{
				IReadOnlyList<RenderInline> cell = c < rows[r].Cells.Count ? rows[r].Cells[c] : System.Array.Empty<RenderInline>();
				var content = Text(cell, NotePreviewStyle.BodySize);
				// Long cell text wraps at 360 instead of widening its column indefinitely.
				content.MaxWidth = 360;
				content.TextAlignment = NotePreviewStyle.AlignOf(block, c) switch
				{
					ColumnAlign.Center => TextAlignment.Center,
					ColumnAlign.Right => TextAlignment.Right,
					_ => TextAlignment.Left,
				};
				if (rows[r].Header)
				{
					content.FontWeight = FontWeights.SemiBold;
				}

				// 是“画出来”的表格，不是可拖拽的；每格一条细线就够了。
				var cellBorder = new Border
				{
					BorderThickness = new Thickness(0, 0, 1, 1),
					Padding = new Thickness(8, 4, 8, 4),
					Child = content,
				};
				Themed(cellBorder, Border.BorderBrushProperty, "AppBorder");
				if (rows[r].Header)
				{
					Themed(cellBorder, Border.BackgroundProperty, "AppSurfaceSunken");
				}
				System.Windows.Controls.Grid.SetRow(cellBorder, r);
				System.Windows.Controls.Grid.SetColumn(cellBorder, c);
				grid.Children.Add(cellBorder);
			}
		}

		// Cells draw only their right and bottom edges and the frame adds the top and left ones,
		// so every edge is a single one-pixel line.
		var frame = new Border
		{
			BorderThickness = new Thickness(1, 1, 0, 0),
			Child = grid,
			HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
		};
		Themed(frame, Border.BorderBrushProperty, "AppBorder");

		// 比框架宽的表格横向滚，不把整个预览撑出去。
		var scroller = new ScrollViewer
		{
			Content = frame,
			HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
			VerticalScrollBarVisibility = ScrollBarVisibility.Disabled,
			Margin = new Thickness(0, 0, 0, gap),
		};
		ForwardWheel(scroller);
		return scroller;
	}

	private static UIElement Rule()
	{
		// A one-pixel strip drawn with the background brush rather than a border.
		var rule = new Border { Height = 1, Margin = new Thickness(0, 10, 0, 12) };
		Themed(rule, Border.BackgroundProperty, "AppBorderStrong");
		return rule;
	}

	/// <summary>内层只横向滚；滚轮交给外侧，让整个预览照常纵向滚。</summary>
	private static void ForwardWheel(ScrollViewer inner)
	{
		// An inner ScrollViewer would otherwise consume the wheel; marking it handled stops the
		// inner scroll, and re-raising MouseWheelEvent on the parent lets it bubble to the outer
		// preview.
		inner.PreviewMouseWheel += (sender, e) =>
		{
			// Already-handled events and parents that are not UIElements are left alone.
			if (e.Handled || inner.Parent is not UIElement parent)
			{
				return;
			}
			e.Handled = true;
			parent.RaiseEvent(new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
			{
				RoutedEvent = MouseWheelEvent,
				Source = sender,
			});
		};
	}

	// ——— 行内 ———

	private TextBlock Text(IReadOnlyList<RenderInline> runs, double size)
	{
		// Every paragraph, heading and table cell is built here.
		var block = new TextBlock
		{
			TextWrapping = TextWrapping.Wrap,
			FontSize = size,
			// 行高留出来，否则多行便签糊在一起。
			LineHeight = size * 1.6,
		};
		block.Inlines.AddRange(Inlines(runs));
		return block;
	}

	private List<Inline> Inlines(IEnumerable<RenderInline> runs)
	{
		var result = new List<Inline>();
		foreach (var run in runs)
		{
			// One may return several inlines for a single run, such as plain text followed by its
			// children.
			result.AddRange(One(run));
		}
		return result;
	}

	private IEnumerable<Inline> One(RenderInline inline)
	{
		switch (inline.Kind)
		{
			case InlineKind.Em:
			{
				var italic = new Italic();
				italic.Inlines.AddRange(Inlines(inline.Children));
				return [italic];
			}
			case InlineKind.Strong:
			{
				var bold = new Bold();
				bold.Inlines.AddRange(Inlines(inline.Children));
				return [bold];
			}
			case InlineKind.Del:
			{
				var span = new Span { TextDecorations = TextDecorations.Strikethrough };
				span.Inlines.AddRange(Inlines(inline.Children));
				return [span];
			}
			case InlineKind.Code:
			{
				var run = new Run(inline.Text) { FontFamily = MonoFont, FontSize = 12 };
				run.SetResourceReference(Run.BackgroundProperty, "AppSurfaceSunken");
				return [run];
			}
			case InlineKind.Link:
				// 指向附件的链接显示成附件卡片，查到后可以打开。
				if (BlobRef.TryParse(inline.Href, out var blobId))
				{
					// A link to a blob becomes an attachment chip labelled with the plain text of
					// its children.
					return [AttachmentChip(blobId, RenderInline.PlainText(inline.Children))];
				}
				return [Link(inline.Href, inline.Title,
					inline.Children.Count > 0 ? Inlines(inline.Children) : new List<Inline> { new Run(inline.Href) })];
			case InlineKind.Image:
				// Only images that are blob references are loaded; any other image becomes a link
				// whose text comes from Strings.NoteImageText.
				if (BlobRef.TryParse(inline.Href, out var imageBlobId))
				{
					return [AttachmentPicture(imageBlobId, inline.Text)];
				}
				return [Link(inline.Href, inline.Title, [new Run(Strings.NoteImageText(inline.Text))])];
			default:
			{
				if (NotePreviewStyle.IsLineBreak(inline.Kind))
				{
					return [new LineBreak()];
				}
				var content = new List<Inline>();
				// Empty text is skipped, and the node's children always follow its own text.
				if (inline.Text.Length > 0)
				{
					// 纯文本节点里允许换行，让多行便签在预览里也分段。
					content.Add(new Run(inline.Text));
				}
				content.AddRange(Inlines(inline.Children));
				return content;
			}
		}
	}

	/// <summary>
	/// 能打开的目标才做成超链接；其余的只显示文字和提示，
	/// 让读者知道点了会是什么。
	/// </summary>
	private Inline Link(string href, string title, List<Inline> content)
	{
		// When a title is present, the tooltip shows it with the href on the next line.
		var tip = title.Length > 0 ? $"{title}\n{href}" : href;
		// Targets that are not openable become a span with the same tooltip and no click handling.
		if (!NoteLinks.IsOpenable(href))
		{
			var plain = new Span { ToolTip = tip };
			plain.Inlines.AddRange(content);
			return plain;
		}
		var link = new Hyperlink { ToolTip = tip };
		link.Inlines.AddRange(content);
		link.SetResourceReference(TextElement.ForegroundProperty, "AppAccent");
		link.Click += (_, _) => LinkClicked?.Invoke(href);
		return link;
	}

	// ——— 附件 ———

	private static TextBlock Placeholder(string text)
	{
		var block = new TextBlock { Text = text, FontSize = 12 };
		block.SetResourceReference(TextBlock.ForegroundProperty, "AppFaint");
		return block;
	}

	/// <summary>问一次附件的元数据；问不到或出错都当作失败。</summary>
	private async Task<AttachmentView> LookUpAsync(string blobId, bool wantPicture)
	{
		if (ResolveAttachment is null)
		{
			return AttachmentView.Failure(blobId, "INTERNAL");
		}
		try
		{
			return await ResolveAttachment(blobId, wantPicture);
		}
		catch (System.Exception)
		{
			return AttachmentView.Failure(blobId, "INTERNAL");
		}
	}

	/// <summary>这份附件还没到。到了由 <see cref="AttachmentArrived"/> 再问一次；换便签就丢掉。</summary>
	private void WaitFor(string blobId, System.Action retry)
	{
		// The callbacks append, so every chip or picture waiting on the same blob retries when it
		// arrives.
		if (!_waiting.TryGetValue(blobId, out var actions))
		{
			_waiting[blobId] = actions = [];
		}
		actions.Add(retry);
	}

	private Inline AttachmentPicture(string blobId, string alt)
	{
		// Not focusable, so the embedded picture does not take keyboard focus inside the text.
		var host = new ContentControl { Focusable = false };
		// A cache hit displays immediately, reusing the view stored when the picture was first
		// decoded, with no lookup.
		if (_pictures.TryGetValue(blobId, out var cached))
		{
			host.Content = PictureElement(cached.View, cached.Image, alt);
		}
		else
		{
			host.Content = Placeholder("[图片加载中…]");
			// Fire-and-forget: the load captures the current generation and fills the placeholder
			// host later.
			_ = LoadPictureAsync(blobId, host, alt, _generation);
		}
		return new InlineUIContainer(host) { BaselineAlignment = BaselineAlignment.Center };
	}

	private async Task LoadPictureAsync(string blobId, ContentControl host, string alt, int generation)
	{
		var view = await LookUpAsync(blobId, wantPicture: true);
		// Discards the result if Clear ran while the lookup was pending.
		if (generation != _generation)
		{
			return;
		}
		switch (view.State)
		{
			case AttachmentState.Missing:
				host.Content = Placeholder("附件同步中…");
				// The retry reads _generation when it runs; since Clear empties _waiting, it can
				// only run within the same note.
				WaitFor(blobId, () => _ = LoadPictureAsync(blobId, host, alt, _generation));
				return;
			case AttachmentState.Failed:
				host.Content = Placeholder("[无法显示这张图片，点击可以用默认程序打开]");
				return;
			default:
				// Attachments that are not images, or have no cached file, fall back to a
				// clickable chip with their name.
				if (!view.IsImage || view.CachePath.Length == 0)
				{
					host.Content = ChipElement(view, view.Name);
					return;
				}
				BitmapSource? image;
				try
				{
					// 解码在后台线程，缩到显示宽度。
					image = await Task.Run(() => PreviewImages.Load(view.CachePath, PictureDecodeWidth));
				}
				catch
				{
					// 超大图、格式被拓展名骗了，装不进画面也不该把预览弄没。
					image = null;
				}
				// Checked again because the decode was awaited and the note may have changed
				// meanwhile.
				if (generation != _generation)
				{
					return;
				}
				if (image is null)
				{
					host.Content = ChipElement(view, "[无法显示这张图片，点击可以用默认程序打开]");
					return;
				}
				Remember(blobId, view, image);
				host.Content = PictureElement(view, image, alt);
				return;
		}
	}

	/// <summary>解码结果记下来，下次同一张图从内存拿。超过上限按进入顺序丢最旧的。</summary>
	private void Remember(string blobId, AttachmentView view, BitmapSource picture)
	{
		// When two loads of the same blob finish, the first one to be remembered keeps the cache
		// entry.
		if (_pictures.ContainsKey(blobId))
		{
			return;
		}
		_pictures[blobId] = (view, picture);
		_pictureOrder.Enqueue(blobId);
		// Oldest-in-first-out eviction; the queue and the dictionary stay the same size.
		while (_pictureOrder.Count > PictureCacheSize)
		{
			_pictures.Remove(_pictureOrder.Dequeue());
		}
	}

	/// <summary>图片可点击，点了交给外面用默认程序打开。</summary>
	private UIElement PictureElement(AttachmentView view, BitmapSource picture, string alt)
	{
		var image = new Image
		{
			Source = picture,
			Stretch = Stretch.Uniform,
			StretchDirection = StretchDirection.DownOnly,
			MaxWidth = PictureMaxWidth,
			MaxHeight = PictureMaxWidth,
			Cursor = Cursors.Hand,
			ToolTip = (alt.Length > 0 ? alt + "\n" : "") + "点击用默认程序打开",
		};
		// 缩小时用高质量插值，免得字和线条糊掉。
		RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.HighQuality);
		// A click hands the view outside through AttachmentActivated.
		image.MouseLeftButtonUp += (_, _) => AttachmentActivated?.Invoke(view);
		return image;
	}

	private UIElement ChipElement(AttachmentView view, string label)
	{
		// An empty label falls back to the view's own Label.
		var link = new Hyperlink(new Run(Strings.AttachmentChip(label.Length > 0 ? label : view.Label)))
		{
			ToolTip = "点击用默认程序打开",
		};
		link.SetResourceReference(TextElement.ForegroundProperty, "AppAccent");
		link.Click += (_, _) => AttachmentActivated?.Invoke(view);
		return new TextBlock(link) { FontSize = 13 };
	}

	/// <summary>
	/// 附件卡片先显示链接文字，查到附件后换成它的名字，点了才能打开。
	/// </summary>
	private Inline AttachmentChip(string blobId, string linkText)
	{
		// Without link text, the chip is labelled with the first eight characters of the blob id.
		var run = new Run(Strings.AttachmentChip(linkText.Length > 0 ? linkText : blobId[..8]));
		var link = new Hyperlink(run);
		link.SetResourceReference(TextElement.ForegroundProperty, "AppAccent");
		// Set only once the lookup reports Present; clicks before then do nothing.
		AttachmentView? current = null;
		link.Click += (_, _) =>
		{
			if (current is not null)
			{
				AttachmentActivated?.Invoke(current);
			}
		};
		// The callback stores the resolved view in current for the click handler.
		_ = LoadChipAsync(blobId, linkText, run, link, view => current = view, _generation);
		return link;
	}

	private async Task LoadChipAsync(string blobId, string linkText, Run run, Hyperlink link,
		System.Action<AttachmentView> found, int generation)
	{
		var view = await LookUpAsync(blobId, wantPicture: false);
		if (generation != _generation)
		{
			return;
		}
		switch (view.State)
		{
			// Only a present attachment makes the chip clickable and shows its label.
			case AttachmentState.Present:
				found(view);
				run.Text = Strings.AttachmentChip(view.Label);
				link.ToolTip = "点击用默认程序打开";
				break;
			case AttachmentState.Missing:
				// While the blob is missing, the chip is greyed out; the retry restores the accent
				// colour before asking again.
				run.Text = Strings.AttachmentChip(linkText.Length > 0 ? linkText : blobId[..8]) + "  附件同步中…";
				link.SetResourceReference(TextElement.ForegroundProperty, "AppFaint");
				WaitFor(blobId, () =>
				{
					link.SetResourceReference(TextElement.ForegroundProperty, "AppAccent");
					_ = LoadChipAsync(blobId, linkText, run, link, found, _generation);
				});
				break;
			// Any other state replaces the text, and current stays null, so the chip never opens
			// anything.
			default:
				run.Text = "[附件无法读取]";
				break;
		}
	}
}
