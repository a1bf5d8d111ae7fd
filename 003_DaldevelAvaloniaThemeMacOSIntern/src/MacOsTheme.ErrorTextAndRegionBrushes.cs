/*
 * Supplies brush values for the theme's resources, each public method taking the markup service
 * provider of the place where a resource is being resolved and returning an object. Three private
 * helpers do the work. StaticColorBrush looks a color key up once and wraps it in a new brush.
 * DynamicColorBrush binds a new brush's color to a key so it follows later changes to that
 * resource. StaticResource hands back whatever a key resolves to, without wrapping it. A few
 * methods then set Opacity on the fresh brush or build a fixed-color brush with no lookup, and
 * many pairs differ only in name and return the same result.
 */
using System;

using Avalonia;
using Avalonia.Styling;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;

namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    internal partial class MacOsTheme : Styles
    {
        private partial class ResourceBuilders
        {
            /// <summary>
            /// Resolves the color key once, through the same static lookup markup uses, so the
            /// brush keeps that color even if the resource later changes. Each call returns a new
            /// brush, so callers may set Opacity on it without affecting other brushes built from
            /// the same key.
            /// </summary>
            private static SolidColorBrush StaticColorBrush(IServiceProvider serviceProvider, string colorKey)
            {
                SolidColorBrush brush = new SolidColorBrush();
                // The lookup searches the resource scopes reachable from serviceProvider, so the
                // key must already be defined there when this runs.
                object value = new StaticResourceExtension(colorKey).ProvideValue(serviceProvider);
                // SetValue is given an object rather than a Color because ProvideValue is typed as
                // object; the property system checks the value against ColorProperty when it is
                // stored.
                brush.SetValue(SolidColorBrush.ColorProperty, value);
                return brush;
            }

            /// <summary>
            /// Unlike StaticColorBrush, this ties the brush's color to the resource key for as long
            /// as the brush lives. If the key's value is replaced later, for example in another
            /// theme dictionary, the brush repaints with the new color.
            /// </summary>
            private static SolidColorBrush DynamicColorBrush(IServiceProvider serviceProvider, string colorKey)
            {
                SolidColorBrush brush = new SolidColorBrush();
                // Bind is used instead of SetValue because the dynamic extension yields a binding
                // source, not a finished color. The brush starts with its default color until the
                // binding delivers a value.
                brush.Bind(SolidColorBrush.ColorProperty, new DynamicResourceExtension(colorKey).ProvideValue(serviceProvider));
                return brush;
            }

            /// <summary>
            /// Returns the resolved resource itself, whatever its type, instead of building a brush
            /// from a color. For the brush keys passed in below, this means the caller receives the
            /// brush that the lookup yields rather than a new one.
            /// </summary>
            private static object StaticResource(IServiceProvider serviceProvider, string resourceKey)
            {
                return new StaticResourceExtension { ResourceKey = resourceKey }.ProvideValue(serviceProvider);
            }

            public static object BuildBaseMediumColorBrush(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemBaseMediumColor");
            }

            public static object BuildChromeBlackMediumLowBrush(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemChromeBlackMediumLowColor");
            }

            public static object BuildErrorTextBrush(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemErrorTextColor");
            }

            /// <summary>
            /// Needs no lookup, so it ignores serviceProvider and gives the same appearance in
            /// every theme scope.
            /// </summary>
            public static object BuildBlackTransparentBrush(IServiceProvider serviceProvider)
            {
                // Color.FromUInt32 reads the value as ARGB, so the top byte sets alpha; here it is
                // full, and the translucency comes only from Opacity on the next line.
                SolidColorBrush brush = new SolidColorBrush { Color = Color.FromUInt32(0xFF000000u) };
                // Opacity scales the brush's output: a fully opaque color at 0.36 paints at 36
                // percent coverage.
                brush.Opacity = 0.36;
                return brush;
            }

            public static object BuildListMediumBrush(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemListMediumColor");
            }

            /// <summary>
            /// Returns the same kind of brush as BuildListMediumBrush, but as a separate instance
            /// on each call.
            /// </summary>
            public static object BuildListMediumBrushVariant(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemListMediumColor");
            }

            public static object BindAccentColorBrush(IServiceProvider serviceProvider)
            {
                return DynamicColorBrush(serviceProvider, "SystemAccentColor");
            }

            /// <summary>
            /// Opacity is fixed on the brush while its color still follows SystemAccentColor
            /// through the binding. A later accent change therefore keeps the 60 percent strength.
            /// </summary>
            public static object BindAccentColorBrush60(IServiceProvider serviceProvider)
            {
                SolidColorBrush brush = DynamicColorBrush(serviceProvider, "SystemAccentColor");
                brush.Opacity = 0.6;
                return brush;
            }

            /// <summary>
            /// Same dynamic accent brush as above, at 80 percent opacity instead of 60.
            /// </summary>
            public static object BindAccentColorBrush80(IServiceProvider serviceProvider)
            {
                SolidColorBrush brush = DynamicColorBrush(serviceProvider, "SystemAccentColor");
                brush.Opacity = 0.8;
                return brush;
            }

            public static object BuildChromeWhiteColorBrush(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemChromeWhiteColor");
            }

            /// <summary>
            /// Like BuildBlackTransparentBrush, this builds a fixed color with no lookup.
            /// </summary>
            public static object BuildWhiteBrush(IServiceProvider serviceProvider)
            {
                // In ARGB the top byte of this value is zero, so the brush's alpha is zero while
                // its RGB channels are all set.
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFFu) };
            }

            public static object BuildWhiteBrushVariant(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFFu) };
            }

            public static object BuildChromeMediumLowBrush(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemChromeMediumLowColor");
            }

            /// <summary>
            /// The Get methods from here on create nothing themselves. They forward a whole brush
            /// key to StaticResource, so two methods sharing a key return whatever that single
            /// lookup yields.
            /// </summary>
            public static object GetPageTextBaseMediumBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlPageTextBaseMediumBrush");
            }

            public static object BuildWhiteFillBrush(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFFu) };
            }

            public static object BuildWhiteFillBrushAlt(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFFu) };
            }

            public static object BuildRegionColorBrush(IServiceProvider serviceProvider)
            {
                return StaticColorBrush(serviceProvider, "SystemRegionColor");
            }

            public static object GetBackgroundAccentBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundAccentBrush");
            }

            /// <summary>
            /// Light1 and Dark1 accent variants are bound dynamically like the base accent, so they
            /// also track later changes to their own keys.
            /// </summary>
            public static object BindAccentLight1Brush(IServiceProvider serviceProvider)
            {
                return DynamicColorBrush(serviceProvider, "SystemAccentColorLight1");
            }

            public static object BindAccentDark1Brush(IServiceProvider serviceProvider)
            {
                return DynamicColorBrush(serviceProvider, "SystemAccentColorDark1");
            }

            public static object GetBackgroundBaseLowBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");
            }

            public static object GetBackgroundChromeWhiteBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundChromeWhiteBrush");
            }

            /// <summary>
            /// This and GetBackgroundChromeWhiteBrushAlt2 resolve the same key as
            /// GetBackgroundChromeWhiteBrush and return the same result.
            /// </summary>
            public static object GetBackgroundChromeWhiteBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundChromeWhiteBrush");
            }

            public static object GetBackgroundChromeWhiteBrushAlt2(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundChromeWhiteBrush");
            }

            public static object GetDisabledBaseMediumLowBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");
            }

            public static object GetForegroundTransparentBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundTransparentBrush");
            }

            public static object GetForegroundTransparentBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundTransparentBrush");
            }

            public static object GetHighlightTransparentBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlHighlightTransparentBrush");
            }

            public static object GetDisabledTransparentBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlDisabledTransparentBrush");
            }

            public static object GetBackgroundBaseLowBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");
            }

            /// <summary>
            /// Resolves SystemBaseHighColor statically, then sets opacity to 0.1. The color stays
            /// fixed after lookup, and the brush paints at 10 percent strength.
            /// </summary>
            public static object BuildBaseHighBrushWithOpacity(IServiceProvider serviceProvider)
            {
                SolidColorBrush brush = StaticColorBrush(serviceProvider, "SystemBaseHighColor");
                // Opacity is set after StaticColorBrush returns. This is sound because that helper
                // returns a new brush each time, so no shared brush is dimmed.
                brush.Opacity = 0.1;
                return brush;
            }

            public static object GetBackgroundBaseMediumLowBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseMediumLowBrush");
            }

            public static object GetBackgroundBaseLowBrushB(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");
            }

            public static object GetForegroundBaseHighBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");
            }

            public static object GetHighlightBaseHighBrush(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");
            }

            public static object GetHighlightBaseHighBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");
            }

            public static object GetDisabledBaseMediumLowBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");
            }

            public static object GetForegroundTransparentBrushB(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundTransparentBrush");
            }

            public static object GetForegroundTransparentBrushC(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundTransparentBrush");
            }

            public static object GetHighlightTransparentBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlHighlightTransparentBrush");
            }

            public static object GetDisabledTransparentBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlDisabledTransparentBrush");
            }

            public static object GetBackgroundBaseLowBrushC(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");
            }

            /// <summary>
            /// Produces the same result as BuildBaseHighBrushWithOpacity, as a separate brush
            /// instance.
            /// </summary>
            public static object BuildBaseHighBrushWithOpacityAlt(IServiceProvider serviceProvider)
            {
                SolidColorBrush brush = StaticColorBrush(serviceProvider, "SystemBaseHighColor");
                brush.Opacity = 0.1;
                return brush;
            }

            public static object GetBackgroundBaseMediumLowBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseMediumLowBrush");
            }

            public static object GetBackgroundBaseLowBrushD(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");
            }

            public static object GetForegroundBaseHighBrushAlt(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");
            }

            public static object GetHighlightBaseHighBrushB(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");
            }

            public static object GetHighlightBaseHighBrushC(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");
            }

            public static object GetDisabledBaseMediumLowBrushB(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");
            }

            public static object GetForegroundTransparentBrushD(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundTransparentBrush");
            }

            public static object GetForegroundTransparentBrushE(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlForegroundTransparentBrush");
            }

            public static object GetHighlightTransparentBrushB(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlHighlightTransparentBrush");
            }

            public static object GetDisabledTransparentBrushB(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlDisabledTransparentBrush");
            }

            /// <summary>
            /// Last of several methods, including the Alt, B, C and D forms, that all resolve
            /// SystemControlBackgroundBaseLowBrush and therefore return identical results.
            /// </summary>
            public static object GetBackgroundBaseLowBrushE(IServiceProvider serviceProvider)
            {
                return StaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");
            }
        }
    }
}
