using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Views
{
    internal static class VaultUi
    {
        /// <summary>Currently open shell dialogs, by window.</summary>
        private static readonly Dictionary<Window, Action> OpenDialogs =
            new Dictionary<Window, Action>();

        /// <summary>A brush from an 0xAARRGGBB literal (WPF's is #AARRGGBB).</summary>
        public static Brush Brush(uint argb)
        {
            // Unpacks 0xAARRGGBB by shifting; for example, 0xFFC62828 gives alpha 255, red 0xC6,
            // green 0x28, blue 0x28.
            var brush = new SolidColorBrush(Color.FromArgb(
                (byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
            // Frozen so the brush is immutable and can be shared by the static fields below.
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// Register a dialog so CloseAll can close it. The dialog tracks
        /// itself: registration and cleanup both happen here, so no caller
        /// can forget either half.
        /// </summary>
        public static void Track(Window dialog, Action? forceClose = null)
        {
            // Registering again replaces the earlier close action instead of adding a duplicate.
            OpenDialogs[dialog] = forceClose ?? (() => dialog.Close());
            dialog.Closed += (_, _) => OpenDialogs.Remove(dialog);
        }

        public static void CloseAll()
        {
            // A snapshot is taken because each close fires Closed, which removes entries from the
            // dictionary during the loop.
            foreach (var close in System.Linq.Enumerable.ToList(OpenDialogs.Values))
            {
                // A dialog that cannot be closed right now is skipped.
                try { close(); } catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// Dialogs are owned by a visible owner; otherwise they open as an
        /// ordinary screen-centered window.
        /// </summary>
        public static void Place(Window dialog, Window? owner)
        {
            // An owner that is not visible is ignored, so the dialog does not attach to a hidden
            // window.
            if (owner != null && owner.IsVisible)
                dialog.Owner = owner;
            else
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Yes/No confirmation, owned when the owner is visible; No is the
        /// default answer.
        /// </summary>
        public static bool Confirm(Window? owner, string text, string title = "ClipBridge", bool warning = false)
        {
            MessageBoxImage icon = warning ? MessageBoxImage.Warning : MessageBoxImage.Question;
            // MessageBoxResult.No is passed as the default, so Enter or an accidental keypress
            // declines.
            return (owner != null && owner.IsVisible
                ? System.Windows.MessageBox.Show(owner, text, title, MessageBoxButton.YesNo, icon, MessageBoxResult.No)
                : System.Windows.MessageBox.Show(text, title, MessageBoxButton.YesNo, icon, MessageBoxResult.No))
                == MessageBoxResult.Yes;
        }

        /// <summary>Blocking info notice, owned when the owner is visible.</summary>
        public static void Info(Window? owner, string text, string title = "ClipBridge")
        {
            if (owner != null && owner.IsVisible)
                System.Windows.MessageBox.Show(owner, text, title, MessageBoxButton.OK, MessageBoxImage.Information);
            else
                System.Windows.MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>Blocking error notice, owned when the owner is visible.</summary>
        public static void Error(Window? owner, string text, string title = "ClipBridge")
        {
            if (owner != null && owner.IsVisible)
                System.Windows.MessageBox.Show(owner, text, title, MessageBoxButton.OK, MessageBoxImage.Warning);
            else
                System.Windows.MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static string? PickOpenFile(Window? owner, string title, string filter)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Title = title, Filter = filter, CheckFileExists = true };
            // CheckFileExists makes the picker refuse names that do not exist, so the returned
            // path pointed at a real file when it was picked.
            return dialog.ShowDialog(owner) == true ? dialog.FileName : null;
        }

        /// <summary>
        /// Save dialog that never overwrites a file by silent replacement:
        /// an existing name is swapped for a free one without prompting.
        /// </summary>
        public static string? PickSaveFile(Window? owner, string title, string filter, string fileName)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = title, Filter = filter, FileName = fileName,
                OverwritePrompt = false, AddExtension = true,
            };
            if (dialog.ShowDialog(owner) != true) return null;
            // The path may differ from the name the user typed when that file already exists.
            return FreeName.Next(dialog.FileName, System.IO.File.Exists);
        }

        public static readonly Brush ErrorBrush = Brush(0xFFC62828);
        public static readonly Brush OkBrush = Brush(0xFF1E8E3E);
        public static readonly Brush MutedBrush = Brush(0xFF777777);
    }

    /// <summary>
    /// Five-segment strength meter, driven by StrengthDisplay for the label
    /// text and color.
    /// </summary>
    internal sealed class StrengthBar : UserControl
    {
        private readonly Border[] _segments;
        private readonly TextBlock _text;

        public StrengthBar()
        {
            _segments = new Border[5];
            _text = new TextBlock { Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center };
            var stack = new StackPanel { Orientation = Orientation.Horizontal };
            for (var i = 0; i < _segments.Length; i++)
            {
                _segments[i] = new Border
                {
                    Width = 34, Height = 7, Margin = new Thickness(0, 0, 3, 0), CornerRadius = new CornerRadius(2),
                    Background = VaultUi.Brush(0xFFE0E0E0),
                };
                stack.Children.Add(_segments[i]);
            }
            stack.Children.Add(_text);
            Content = stack;
            Clear();
        }

        /// <summary>
        /// The label drives both the number of filled segments and the color; bits only adds a
        /// suffix when StrengthDisplay.Bits returns non-empty text.
        /// </summary>
        public void Set(string? label, double bits = 0)
        {
            int filled = StrengthDisplay.Segments(label);
            var color = VaultUi.Brush(StrengthDisplay.Color(label));
            for (var i = 0; i < _segments.Length; i++)
                _segments[i].Background = i < filled ? color : VaultUi.Brush(0xFFE0E0E0);
            string suffix = StrengthDisplay.Bits(bits);
            _text.Text = StrengthDisplay.Text(label) + (suffix.Length > 0 ? "  ·  " + suffix : "");
            _text.Foreground = color;
        }

        public void Clear()
        {
            foreach (var segment in _segments) segment.Background = VaultUi.Brush(0xFFE0E0E0);
            _text.Text = "";
        }
    }

    /// <summary>
    /// Ring countdown with the remaining-seconds number inside, colored by
    /// the TotpCountdown mapping.
    /// </summary>
    internal sealed class TotpRing : UserControl
    {
        private const double Size = 34;
        private const double Thickness = 4;
        private readonly System.Windows.Shapes.Ellipse _track;
        private readonly System.Windows.Shapes.Ellipse _arc;
        private readonly TextBlock _label;

        public TotpRing()
        {
            _track = new System.Windows.Shapes.Ellipse
            {
                Width = Size, Height = Size,
                StrokeThickness = Thickness,
                Stroke = VaultUi.Brush(0xFFE0E0E0),
            };
            _arc = new System.Windows.Shapes.Ellipse
            {
                Width = Size, Height = Size,
                StrokeThickness = Thickness,
                RenderTransformOrigin = new System.Windows.Point(0.5, 0.5),
                RenderTransform = new RotateTransform(-90),
            };
            _label = new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                FontSize = 11,
            };
            // Adds one stroke width so the stroke is not clipped at the edges.
            Width = Size + Thickness;
            Height = Size + Thickness;
            var grid = new Grid();
            grid.Children.Add(_track);
            grid.Children.Add(_arc);
            grid.Children.Add(_label);
            Content = grid;
        }

        public void Set(double fraction, int secondsLeft)
        {
            // Dash lengths are in units of the stroke thickness.
            var circumference = Math.PI * (Size - Thickness) / Thickness;
            var color = VaultUi.Brush(TotpCountdown.ColorArgb(secondsLeft));
            _arc.Stroke = color;
            _arc.StrokeDashArray = new System.Windows.Media.DoubleCollection
            {
                circumference * Math.Clamp(fraction, 0, 1), circumference + 4,
            };
            _label.Text = secondsLeft.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _label.Foreground = color;
        }
    }
}
