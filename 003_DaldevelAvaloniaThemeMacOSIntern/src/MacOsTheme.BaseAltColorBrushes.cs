/*
 * Builds the brushes that the macOS theme hands out as resources; each builder takes the service
 * provider of the XAML resolution context and returns a freshly made SolidColorBrush. Accent
 * brushes stay bound to the SystemAccentColor resource and follow its changes, some of them scaled
 * by Opacity. Most other brushes copy a named system color once, at the moment they are built. A
 * few return a fixed color and do no lookup. Both kinds of lookup go through markup extensions, so
 * what they resolve depends on the provider passed in.
 */
using System;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;

namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    internal partial class MacOsTheme : Styles
    {
        private static partial class ResourceBuilders
        {
            /// <summary>
            /// Makes a brush whose Color tracks SystemAccentColor; every accent builder below
            /// starts from this and only differs in the Opacity it sets afterwards.
            /// </summary>
            private static SolidColorBrush CreateAccentBrush(IServiceProvider serviceProvider)
            {
                var brush = new SolidColorBrush();
                // A dynamic resource yields a binding rather than a plain Color, so later changes
                // to SystemAccentColor in scope reach the brush without rebuilding it.
                var binding = new DynamicResourceExtension("SystemAccentColor").ProvideValue(serviceProvider);
                // Binding the Color property instead of assigning it keeps the link live; an
                // assignment here would freeze the accent at whatever it was when the brush was
                // built.
                brush.Bind(SolidColorBrush.ColorProperty, binding);
                return brush;
            }

            /// <summary>
            /// Copies the color stored under colorKey into a new brush once; unlike the accent
            /// brush, it does not update if the resource changes later.
            /// </summary>
            private static SolidColorBrush CreateBrushFromResource(IServiceProvider serviceProvider, string colorKey)
            {
                var brush = new SolidColorBrush();
                // The static lookup returns the resource value as an object, which can be
                // something other than a Color.
                var value = new StaticResourceExtension(colorKey).ProvideValue(serviceProvider);
                // If the value is not a Color, the assignment is skipped and the brush keeps the
                // Color a new SolidColorBrush starts with, rather than the call failing here.
                if (value is Color color)
                {
                    brush.Color = color;
                }
                return brush;
            }

            /// <summary>
            /// Opacity multiplies the brush's alpha when drawn, so the accent keeps its live
            /// binding but renders at 80 percent of its own transparency.
            /// </summary>
            public static object AccentColorBrushAt80(IServiceProvider serviceProvider)
            {
                var brush = CreateAccentBrush(serviceProvider);
                brush.Opacity = 0.8;
                return brush;
            }
            /// <summary>
            /// Each call builds a new brush, so callers never share one instance, even when they
            /// use the same color key.
            /// </summary>
            public static object ChromeWhiteBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemChromeWhiteColor");
            }
            public static object WhiteBrush(IServiceProvider serviceProvider)
            {
                // Fixed value with no resource lookup, so this brush does not change with the
                // theme's system colors.
                return new SolidColorBrush() { Color = Color.FromUInt32(16777215u) };
            }
            /// <summary>
            /// The base, chrome, list and alt builders below all differ only in the color key they
            /// pass to CreateBrushFromResource.
            /// </summary>
            public static object BaseHighBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseHighColor");
            }
            public static object BaseLowBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseLowColor");
            }
            public static object BaseMediumBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseMediumColor");
            }
            public static object BaseMediumHighBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseMediumHighColor");
            }
            public static object BaseMediumLowBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseMediumLowColor");
            }
            public static object ChromeAltLowBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemChromeAltLowColor");
            }
            public static object ChromeHighBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemChromeHighColor");
            }
            /// <summary>
            /// Same live accent binding as the other accent builders, drawn at 90 percent opacity.
            /// </summary>
            public static object AccentColorBrushAt90(IServiceProvider serviceProvider)
            {
                var brush = CreateAccentBrush(serviceProvider);
                brush.Opacity = 0.9;
                return brush;
            }
            /// <summary>
            /// Same live accent binding, drawn at 60 percent opacity, so it is the faintest of the
            /// accent variants.
            /// </summary>
            public static object AccentColorBrushAt60(IServiceProvider serviceProvider)
            {
                var brush = CreateAccentBrush(serviceProvider);
                brush.Opacity = 0.6;
                return brush;
            }
            /// <summary>
            /// Builds a brush equal to AccentColorBrushAt80, with the same binding and 0.8 opacity,
            /// but as a separate instance.
            /// </summary>
            public static object AccentColorBrushAt80Second(IServiceProvider serviceProvider)
            {
                var brush = CreateAccentBrush(serviceProvider);
                brush.Opacity = 0.8;
                return brush;
            }
            public static object ListMediumBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemListMediumColor");
            }
            public static object ListLowBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemListLowColor");
            }
            public static object ChromeWhiteBrushSecond(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemChromeWhiteColor");
            }
            public static object WhiteBrushSecond(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush() { Color = Color.FromUInt32(16777215u) };
            }
            /// <summary>
            /// Leaves Opacity at the brush's default, so the accent is drawn exactly as the
            /// resource defines it.
            /// </summary>
            public static object AccentColorBindingOnly(IServiceProvider serviceProvider)
            {
                return CreateAccentBrush(serviceProvider);
            }
            public static object BaseHighBrushSecond(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseHighColor");
            }
            public static object BaseMediumBrushSecond(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseMediumColor");
            }
            public static object BaseMediumHighBrushSecond(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseMediumHighColor");
            }
            /// <summary>
            /// Reads the alt color keys, which CreateBrushFromResource resolves the same way as the
            /// base and chrome keys.
            /// </summary>
            public static object AltMediumBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemAltMediumColor");
            }
            public static object AltHighBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemAltHighColor");
            }
            public static object AltMediumBrushSecond(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemAltMediumColor");
            }
            public static object BaseLowBrushSecond(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseLowColor");
            }
            public static object BaseMediumBrushThird(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseMediumColor");
            }
            public static object ListLowBrushSecond(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemListLowColor");
            }
            /// <summary>
            /// Chrome colors are copied once, like the others, so a brush built before a theme
            /// switch keeps the old value.
            /// </summary>
            public static object ChromeLowBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemChromeLowColor");
            }
            public static object ChromeMediumLowBrush(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemChromeMediumLowColor");
            }
            /// <summary>
            /// Builds the same fixed color as WhiteBrush and WhiteBrushSecond, with no resource
            /// lookup.
            /// </summary>
            public static object WhiteBrushThird(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush() { Color = Color.FromUInt32(16777215u) };
            }
            /// <summary>
            /// Resolves SystemBaseHighColor again, giving a new brush equal in color to
            /// BaseHighBrush and BaseHighBrushSecond.
            /// </summary>
            public static object BaseHighBrushThird(IServiceProvider serviceProvider)
            {
                return CreateBrushFromResource(serviceProvider, "SystemBaseHighColor");
            }
        }
    }
}
