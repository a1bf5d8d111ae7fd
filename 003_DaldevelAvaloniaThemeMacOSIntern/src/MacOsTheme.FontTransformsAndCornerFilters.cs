/*
 * Produces the values behind the macOS theme's resources; each method takes the IServiceProvider
 * of the load context and returns an object. Most methods look up a named system resource by
 * running a StaticResourceExtension against that provider, so the key must be reachable from the
 * provider's resource scope when the method runs. The rest build values directly: solid brushes
 * from packed ARGB integers, one brush whose color comes from a resource and whose opacity is
 * fixed, the Inter font family, two scale-and-shift transforms, and four converters that each keep
 * one side's corners of a CornerRadius. Built values are new instances on every call, while
 * looked-up values are whatever the resource lookup returns.
 */
using System;
using Avalonia.Controls.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Avalonia.Media.Transformation;

namespace Daldevel.AvaloniaTheme.MacOS.Internal;

internal partial class MacOsTheme : Styles
{
    private static partial class ResourceBuilders
    {
        /// <summary>
        /// Resolves the resource key at call time through the provider. The result is passed back
        /// as object, neither wrapped nor converted, so its type is whatever the resource holds.
        /// Many methods below follow this one-line pattern with a different key.
        /// </summary>
        public static object GetForegroundBaseMediumBrush6(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlForegroundBaseMediumBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightBaseMediumHighBrush4(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightBaseMediumHighBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightBaseMediumBrush3(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightBaseMediumBrush").ProvideValue(serviceProvider);
        }

        public static object GetDisabledBaseLowBrush4(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlDisabledBaseLowBrush").ProvideValue(serviceProvider);
        }

        public static object GetPageBackgroundMediumAltMediumBrush(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlPageBackgroundMediumAltMediumBrush").ProvideValue(serviceProvider);
        }

        public static object GetBackgroundChromeMediumLowBrush2(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlBackgroundChromeMediumLowBrush").ProvideValue(serviceProvider);
        }

        public static object GetTransientBorderBrush5(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlTransientBorderBrush").ProvideValue(serviceProvider);
        }

        /// <summary>
        /// Builds a fresh brush whose color follows the SystemChromeMediumColor resource and whose
        /// opacity is fixed.
        /// </summary>
        public static object CreateChromeMediumColorBrushWithOpacity(IServiceProvider serviceProvider)
        {
            SolidColorBrush brush = new SolidColorBrush();
            // The lookup may yield a ready Color or an observable, and the switch handles both.
            // Any other result leaves the brush's Color untouched by the resource.
            object color = new StaticResourceExtension("SystemChromeMediumColor").ProvideValue(serviceProvider);
            switch (color)
            {
                case Color value:
                    brush.Color = value;
                    break;
                // Binding instead of copying keeps the brush tracking later values pushed by the
                // observable.
                case IObservable<object?> observable:
                    brush.Bind(SolidColorBrush.ColorProperty, observable);
                    break;
            }
            // Set after either branch, so the 0.9 opacity applies whether the color was copied or
            // bound. Opacity scales the color's own alpha, so a color with alpha 255 renders at
            // about 230.
            brush.Opacity = 0.9;
            return brush;
        }

        /// <summary>
        /// Color.FromUInt32 reads the integer as ARGB with alpha in the top byte, so uint.MaxValue
        /// sets every channel, alpha included, to 255.
        /// </summary>
        public static object CreateSolidWhiteBrush(IServiceProvider serviceProvider)
        {
            return new SolidColorBrush
            {
                Color = Color.FromUInt32(uint.MaxValue)
            };
        }

        /// <summary>
        /// A new mutable brush is returned on each call, so one consumer changing its brush does
        /// not affect brushes from other calls.
        /// </summary>
        public static object CreateTransparentWhiteBrush(IServiceProvider serviceProvider)
        {
            return new SolidColorBrush
            {
                Color = Color.FromUInt32(16777215U)
            };
        }

        public static object CreateOpaqueWhiteBrush(IServiceProvider serviceProvider)
        {
            return new SolidColorBrush
            {
                Color = Color.FromUInt32(uint.MaxValue)
            };
        }

        /// <summary>
        /// Uses the same packed ARGB reading as above: the literal is the full 32-bit color with
        /// alpha in the top byte.
        /// </summary>
        public static object CreateSolidBrushFF1D170F(IServiceProvider serviceProvider)
        {
            return new SolidColorBrush
            {
                Color = Color.FromUInt32(4280096527U)
            };
        }

        public static object CreateSolidBrushFFCACACA(IServiceProvider serviceProvider)
        {
            return new SolidColorBrush
            {
                Color = Color.FromUInt32(4291480266U)
            };
        }

        public static object GetBackgroundAltHighBrush3(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlBackgroundAltHighBrush").ProvideValue(serviceProvider);
        }

        public static object GetBaseLowColor(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemBaseLowColor").ProvideValue(serviceProvider);
        }

        /// <summary>
        /// ImmutableSolidColorBrush takes the packed color directly and cannot be changed after
        /// construction, unlike the SolidColorBrush instances above.
        /// </summary>
        public static object CreateImmutableWhiteBrush(IServiceProvider serviceProvider)
        {
            return new ImmutableSolidColorBrush(16777215U);
        }

        public static object CreateImmutableWhiteBrushAlt(IServiceProvider serviceProvider)
        {
            return new ImmutableSolidColorBrush(16777215U);
        }

        public static object GetDisabledBaseMediumLowBrush8(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlDisabledBaseMediumLowBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightListLowBrush4(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightListLowBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightAltBaseHighBrush11(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightAltBaseHighBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightListMediumBrush4(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightListMediumBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightAltBaseHighBrushRepeat1(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightAltBaseHighBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightListAccentLowBrush5(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightListAccentLowBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightAltBaseHighBrushRepeat2(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightAltBaseHighBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightListAccentMediumBrush2(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightListAccentMediumBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightAltBaseHighBrushRepeat3(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightAltBaseHighBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightListAccentHighBrush3(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightListAccentHighBrush").ProvideValue(serviceProvider);
        }

        public static object GetHighlightAltBaseHighBrushRepeat4(IServiceProvider serviceProvider)
        {
            return new StaticResourceExtension("SystemControlHighlightAltBaseHighBrush").ProvideValue(serviceProvider);
        }

        public static object CreateInterFontFamily(IServiceProvider serviceProvider)
        {
            // The base URI comes from the loading context when that context offers an IUriContext.
            // Otherwise the null-conditional chain leaves it null.
            Uri? baseUri = (serviceProvider.GetService(typeof(IUriContext)) as IUriContext)?.BaseUri;
            // The name is a comma-separated list, so the entry after the comma is a fallback for
            // when the first family does not resolve.
            return new FontFamily(baseUri, "fonts:Inter#Inter, $Default");
        }

        public static object CreateTransparentWhiteBrushAlt(IServiceProvider serviceProvider)
        {
            return new SolidColorBrush
            {
                Color = Color.FromUInt32(16777215U)
            };
        }

        public static object CreateScaleXTransform(IServiceProvider serviceProvider)
        {
            // The CSS-style text is parsed into a list of transform operations. A factor of 0.125
            // shrinks the element's width to one eighth, so 16 px becomes 2 px, and the
            // translation moves it 2 px toward negative x.
            return TransformOperations.Parse("scaleX(0.125) translateX(-2px)");
        }

        public static object CreateScaleYTransform(IServiceProvider serviceProvider)
        {
            // Mirrors the horizontal version on the vertical axis: a 24 px tall element scales to
            // 3 px and moves 2 px toward negative y.
            return TransformOperations.Parse("scaleY(0.125) translateY(-2px)");
        }

        public static object CreateTopCornerRadiusFilter(IServiceProvider serviceProvider)
        {
            // The converter keeps only the corners named in Filter and sets the others to zero. A
            // uniform radius of 4 becomes top-left 4, top-right 4, bottom-right 0, bottom-left 0.
            return new CornerRadiusFilterConverter
            {
                Filter = Corners.TopLeft | Corners.TopRight
            };
        }

        public static object CreateRightCornerRadiusFilter(IServiceProvider serviceProvider)
        {
            // Keeps the right-hand pair, so a uniform radius of 4 becomes 0, 4, 4, 0 in top-left,
            // top-right, bottom-right, bottom-left order.
            return new CornerRadiusFilterConverter
            {
                Filter = Corners.TopRight | Corners.BottomRight
            };
        }

        public static object CreateBottomCornerRadiusFilter(IServiceProvider serviceProvider)
        {
            // Keeps the bottom pair, so a uniform radius of 4 becomes 0, 0, 4, 4 in the same
            // corner order.
            return new CornerRadiusFilterConverter
            {
                Filter = Corners.BottomLeft | Corners.BottomRight
            };
        }

        public static object CreateLeftCornerRadiusFilter(IServiceProvider serviceProvider)
        {
            // Keeps the left pair, so a uniform radius of 4 becomes 4, 0, 0, 4 in the same corner
            // order.
            return new CornerRadiusFilterConverter
            {
                Filter = Corners.TopLeft | Corners.BottomLeft
            };
        }
    }
}
