/*
 * A TextBlock whose content is rebuilt from a list of TextSegment each time Segments changes: each
 * segment becomes one Run, and highlighted runs are bold, with foreground and background taken
 * from the AppAccent and AppAccentSoft resources by reference, so they follow resource changes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Views;

/// <summary>按 Run 列表渲染文本：被搜索词命中的一段用强调色加粗。</summary>
internal sealed class HighlightText : TextBlock
{
    public static readonly DependencyProperty SegmentsProperty =
        DependencyProperty.Register(
            nameof(Segments),
            typeof(IReadOnlyList<TextSegment>),
            typeof(HighlightText),
            new PropertyMetadata(null, OnSegmentsChanged));

    public IReadOnlyList<TextSegment>? Segments
    {
        get => (IReadOnlyList<TextSegment>?)GetValue(SegmentsProperty);
        set => SetValue(SegmentsProperty, value);
    }

    /// <summary>
    /// A derived type does not pick up the implicit TextBlock style by itself, so the style is
    /// bound to it explicitly.
    /// </summary>
    public HighlightText() => SetResourceReference(StyleProperty, typeof(TextBlock));

    private static void OnSegmentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var text = (HighlightText)d;
        // Clearing first means a null or non-list value leaves the block empty.
        text.Inlines.Clear();
        if (e.NewValue is not IReadOnlyList<TextSegment> segments) return;
        foreach (var segment in segments)
        {
            var run = new Run(segment.Text);
            if (segment.Highlighted)
            {
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.SetResourceReference(Run.ForegroundProperty, "AppAccent");
                run.SetResourceReference(Run.BackgroundProperty, "AppAccentSoft");
            }
            text.Inlines.Add(run);
        }
    }
}
