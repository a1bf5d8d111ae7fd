/*
 * Builds the values behind theme resources: each public factory takes a service provider and
 * returns either a resource found by key or a new SolidColorBrush whose Color comes from a named
 * color resource. Three helpers do the work. StaticBrush returns whatever the key resolves to.
 * StaticColorBrush and DynamicColorBrush each make a fresh context and brush, register the brush
 * as the context's parent, aim the lookup at ColorProperty, then set or bind the result and
 * optionally apply an opacity. Many factories repeat the same key under different names, and every
 * factory call does its own lookup.
 */
using System;
using Avalonia;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;
#nullable disable
namespace Daldevel.AvaloniaTheme.MacOS.Internal;

internal partial class MacOsTheme : Styles
{
    private partial class ResourceBuilders
    {
        /// <summary>
        /// The 0.8 goes on the brush's Opacity, not into the color, so the Color binding to
        /// SystemAccentColor stays live while the brush is always drawn at 80 percent.
        /// </summary>
        public static object AccentColorOpacityBrush(IServiceProvider sp) => DynamicColorBrush(sp, "SystemAccentColor", 0.8);

        /// <summary>
        /// Static lookup: the color is read once when this factory runs, and later changes to
        /// SystemChromeWhiteColor do not reach this brush.
        /// </summary>
        public static object ChromeWhiteStaticBrush(IServiceProvider sp) => StaticColorBrush(sp, "SystemChromeWhiteColor");

        /// <summary>
        /// Ignores sp and does no lookup; each call returns a new brush that is fully transparent.
        /// </summary>
        public static object WhiteSolidBrush2(IServiceProvider sp) => TransparentWhiteBrush();

        public static object WhiteSolidBrushAlt(IServiceProvider sp) => TransparentWhiteBrush();

        public static object ChromeMediumLowStaticBrush(IServiceProvider sp) => StaticColorBrush(sp, "SystemChromeMediumLowColor");

        /// <summary>
        /// Returns the resolved resource itself rather than wrapping it in a new brush, which is
        /// why these factories return object.
        /// </summary>
        public static object PageTextBaseMediumResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlPageTextBaseMediumBrush");

        public static object WhiteSolidBrushSecond(IServiceProvider sp) => TransparentWhiteBrush();

        public static object WhiteSolidBrushThird(IServiceProvider sp) => TransparentWhiteBrush();

        public static object RegionColorStaticBrush(IServiceProvider sp) => StaticColorBrush(sp, "SystemRegionColor");

        public static object BackgroundAccentResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundAccentBrush");

        /// <summary>
        /// Dynamic lookup: the brush's Color stays bound to SystemAccentColorLight1 and follows
        /// later changes to that resource.
        /// </summary>
        public static object AccentLight1BoundBrush(IServiceProvider sp) => DynamicColorBrush(sp, "SystemAccentColorLight1");

        public static object AccentDark1BoundBrush(IServiceProvider sp) => DynamicColorBrush(sp, "SystemAccentColorDark1");

        public static object BackgroundBaseLowResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object BackgroundChromeWhiteResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundChromeWhiteBrush");

        /// <summary>
        /// Same key as BackgroundChromeWhiteResource; the result comes from a separate lookup made
        /// when this factory is called.
        /// </summary>
        public static object BackgroundChromeWhiteResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundChromeWhiteBrush");

        public static object BackgroundChromeWhiteResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundChromeWhiteBrush");

        public static object DisabledBaseMediumLowResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlDisabledBaseMediumLowBrush");

        public static object ForegroundTransparentResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundTransparentBrush");

        public static object ForegroundTransparentResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundTransparentBrush");

        public static object HighlightTransparentResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightTransparentBrush");

        public static object DisabledTransparentResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlDisabledTransparentBrush");

        public static object BackgroundBaseLowResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        /// <summary>
        /// Static SystemBaseHighColor at brush opacity 0.1, so the tint is faint and fixed once
        /// created; the Second and Third variants below build identical brushes.
        /// </summary>
        public static object BaseHighTintBrush(IServiceProvider sp) => StaticColorBrush(sp, "SystemBaseHighColor", 0.1);

        public static object BackgroundBaseMediumLowResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseMediumLowBrush");

        public static object BackgroundBaseLowResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object ForegroundBaseHighResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundBaseHighBrush");

        public static object HighlightBaseHighResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightBaseHighBrush");

        public static object HighlightBaseHighResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightBaseHighBrush");

        public static object DisabledBaseMediumLowResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlDisabledBaseMediumLowBrush");

        public static object ForegroundTransparentResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundTransparentBrush");

        public static object ForegroundTransparentResourceFourth(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundTransparentBrush");

        public static object HighlightTransparentResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightTransparentBrush");

        public static object DisabledTransparentResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlDisabledTransparentBrush");

        public static object BackgroundBaseLowResourceFourth(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object BaseHighTintBrushSecond(IServiceProvider sp) => StaticColorBrush(sp, "SystemBaseHighColor", 0.1);

        public static object BackgroundBaseMediumLowResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseMediumLowBrush");

        public static object BackgroundBaseLowResourceFifth(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object ForegroundBaseHighResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundBaseHighBrush");

        public static object HighlightBaseHighResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightBaseHighBrush");

        public static object HighlightBaseHighResourceFourth(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightBaseHighBrush");

        public static object DisabledBaseMediumLowResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlDisabledBaseMediumLowBrush");

        public static object ForegroundTransparentResourceFifth(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundTransparentBrush");

        public static object ForegroundTransparentResourceSixth(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundTransparentBrush");

        public static object HighlightTransparentResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightTransparentBrush");

        public static object DisabledTransparentResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlDisabledTransparentBrush");

        public static object BackgroundBaseLowResourceSixth(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object BaseHighTintBrushThird(IServiceProvider sp) => StaticColorBrush(sp, "SystemBaseHighColor", 0.1);

        public static object BackgroundBaseMediumLowResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseMediumLowBrush");

        public static object BackgroundBaseLowResourceSeventh(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object HighlightAccentResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightAccentBrush");

        /// <summary>
        /// Duplicates AccentLight1BoundBrush, but each call creates its own brush with its own
        /// binding, so the two never share an instance.
        /// </summary>
        public static object AccentLight1BoundBrushSecond(IServiceProvider sp) => DynamicColorBrush(sp, "SystemAccentColorLight1");

        public static object HighlightBaseMediumLowResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightBaseMediumLowBrush");

        public static object BackgroundBaseLowResourceEighth(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object BackgroundBaseLowResourceNinth(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object BackgroundBaseLowResourceTenth(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object BackgroundBaseMediumLowResourceFourth(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseMediumLowBrush");

        public static object BackgroundBaseLowResourceEleventh(IServiceProvider sp) => StaticBrush(sp, "SystemControlBackgroundBaseLowBrush");

        public static object ForegroundBaseHighResourceThird(IServiceProvider sp) => StaticBrush(sp, "SystemControlForegroundBaseHighBrush");

        public static object HighlightBaseHighResourceFifth(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightBaseHighBrush");

        public static object HighlightBaseHighResourceSixth(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightBaseHighBrush");

        public static object DisabledBaseMediumLowResourceFourth(IServiceProvider sp) => StaticBrush(sp, "SystemControlDisabledBaseMediumLowBrush");

        /// <summary>
        /// Like the other StaticBrush factories, what this returns depends entirely on what the key
        /// resolves to in the context built from sp.
        /// </summary>
        public static object HighlightAltChromeWhiteResource(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightAltChromeWhiteBrush");

        public static object HighlightAltChromeWhiteResourceSecond(IServiceProvider sp) => StaticBrush(sp, "SystemControlHighlightAltChromeWhiteBrush");

        /// <summary>
        /// 0x00FFFFFF is read as ARGB: alpha 0 with full red, green and blue, so the brush paints
        /// nothing whatever its RGB.
        /// </summary>
        private static SolidColorBrush TransparentWhiteBrush()
        {
            return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFFu) };
        }

        private static object StaticBrush(IServiceProvider sp, string key)
        {
            // Each call builds a new context from sp, so no lookup state carries over from one
            // factory call to the next.
            var context = CreateContext(sp);
            // The extension resolves the key through the context; the result is returned without a
            // type check or conversion.
            return new StaticResourceExtension { ResourceKey = key }.ProvideValue(context);
        }

        /// <summary>
        /// Returns a new brush whose Color comes from the key's resource at creation time; opacity,
        /// when given, is applied to the brush, and null leaves the brush's default opacity
        /// unchanged.
        /// </summary>
        private static SolidColorBrush StaticColorBrush(IServiceProvider sp, string key, double? opacity = null)
        {
            var context = CreateContext(sp);
            var brush = new SolidColorBrush();
            // Pushing the new brush as parent lets the lookup see it as the object being
            // configured; it is popped once setup is done.
            context.PushParent(brush);
            // Naming ColorProperty as the target tells the extension it is producing a Color for
            // this property; it is cleared straight after so the context does not carry it into
            // anything else.
            context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
            var value = new StaticResourceExtension(key).ProvideValue(context);
            context.ProvideTargetProperty = null;
            // The static extension may hand back a binding rather than a plain value, so both
            // outcomes are handled: a binding is attached, anything else is stored directly.
            if (value is BindingBase binding)
            {
                brush.Bind(SolidColorBrush.ColorProperty, binding);
            }
            else
            {
                // SetValue stores the looked-up value once; if the resource changes later, this
                // brush keeps the old color.
                brush.SetValue(SolidColorBrush.ColorProperty, value);
            }
            if (opacity.HasValue)
            {
                // For example, BaseHighTintBrush passes 0.1, so the brush draws
                // SystemBaseHighColor at one tenth strength without changing the color itself.
                brush.Opacity = opacity.Value;
            }
            // Popping the parent before return keeps the pushes and pops on this context balanced.
            context.PopParent();
            return brush;
        }

        /// <summary>
        /// Same sequence as StaticColorBrush, but the lookup always produces a binding, so the
        /// brush's Color tracks the resource instead of copying it once.
        /// </summary>
        private static SolidColorBrush DynamicColorBrush(IServiceProvider sp, string key, double? opacity = null)
        {
            var context = CreateContext(sp);
            var brush = new SolidColorBrush();
            context.PushParent(brush);
            context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
            // Assigning straight to BindingBase means this path has no plain-value branch; the
            // dynamic extension's result is always bound.
            BindingBase binding = new DynamicResourceExtension(key).ProvideValue(context);
            context.ProvideTargetProperty = null;
            // Binding ColorProperty lets later updates to the keyed color flow into this brush
            // without recreating it.
            brush.Bind(SolidColorBrush.ColorProperty, binding);
            if (opacity.HasValue)
            {
                // For example, AccentColorOpacityBrush passes 0.8; opacity is set after binding
                // and is not touched by later color changes.
                brush.Opacity = opacity.Value;
            }
            context.PopParent();
            return brush;
        }
    }
}
