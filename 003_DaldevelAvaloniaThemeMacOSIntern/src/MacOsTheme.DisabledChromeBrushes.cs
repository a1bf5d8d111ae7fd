/*
 * Supplies brushes for the theme by pulling them from resource dictionaries while XAML is being
 * loaded. Two private helpers do all the work: one builds a new SolidColorBrush whose Color tracks
 * a color resource dynamically, and the other looks up a brush key once as a static resource. Each
 * public method wraps one of them with a fixed key and takes only the IServiceProvider from the
 * loading context. That provider carries the lookup scope, so the result depends on where in the
 * tree the resource is requested. Many public methods share a key, so they perform the identical
 * lookup.
 */
namespace Daldevel.AvaloniaTheme.MacOS.Internal;

using System;
using Avalonia;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;

internal partial class MacOsTheme : Styles
{
    private partial class ResourceBuilders
    {
        /// <summary>
        /// Returns a brush rather than the color itself, so a color key can be used where a brush
        /// is expected. The brush is created empty and its Color is bound afterwards, so the brush
        /// object stays the same while its color changes. Every call allocates a separate brush:
        /// two calls with the same key give two brush instances that follow the same resource.
        /// </summary>
        private static object CreateDynamicColorBrush(IServiceProvider serviceProvider, string colorKey)
        {
            // Until the binding below supplies a value, the brush keeps its default Color; the
            // real value comes from resolving the key in the provider's scope.
            var brush = new SolidColorBrush();
            // For a dynamic resource, ProvideValue returns a binding source tied to the key and
            // the scope in serviceProvider, not a finished color. The resource is looked up when
            // the binding is applied and again whenever it changes, for example when the active
            // theme variant changes.
            var binding = new DynamicResourceExtension(colorKey).ProvideValue(serviceProvider);
            // Binding ColorProperty, instead of reading the color once, is what lets a brush made
            // here follow later color changes. Without it the brush would keep whatever color it
            // had at creation.
            brush.Bind(SolidColorBrush.ColorProperty, binding);
            // Returned as object, so the helper has the same shape as the static lookups and the
            // public wrappers can return either kind interchangeably.
            return brush;
        }

        /// <summary>
        /// Looks up resourceKey once, at the moment of the call, through the scopes reachable from
        /// serviceProvider, and returns whatever value that lookup finds, with no binding attached.
        /// Unlike CreateDynamicColorBrush, a later replacement of the resource under that key is
        /// not reflected in the returned value.
        /// </summary>
        private static object GetStaticResource(IServiceProvider serviceProvider, string resourceKey)
        {
            // The extension is built for a single lookup and then dropped. Nothing is cached here,
            // so repeated calls look the key up again each time.
            return new StaticResourceExtension(resourceKey).ProvideValue(serviceProvider);
        }

        /// <summary>
        /// Accent keys name color resources, not brushes, so they go through
        /// CreateDynamicColorBrush to be wrapped. The returned brush keeps tracking
        /// SystemAccentColorLight1 after creation.
        /// </summary>
        public static object BuildAccentColorLight1Brush(IServiceProvider serviceProvider) =>
            CreateDynamicColorBrush(serviceProvider, "SystemAccentColorLight1");

        /// <summary>
        /// Works the same as the light variant but tracks SystemAccentColorDark1; the two brushes
        /// are independent objects.
        /// </summary>
        public static object BuildAccentColorDark1Brush(IServiceProvider serviceProvider) =>
            CreateDynamicColorBrush(serviceProvider, "SystemAccentColorDark1");

        /// <summary>
        /// From here on, most methods differ only in the key string they pass, and methods with
        /// different suffixes in their names can share a key.
        /// </summary>
        public static object GetDisabledChromeDisabledHighBrush(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledChromeDisabledHighBrush");

        /// <summary>
        /// Resolves the same key as GetForegroundBaseMediumLowBrushCopy2 and
        /// GetForegroundBaseMediumLowBrushCopy3, so all three perform the identical lookup in a
        /// given scope.
        /// </summary>
        public static object GetForegroundBaseMediumLowBrush2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseMediumLowBrush");

        public static object GetForegroundBaseMediumBrush5(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseMediumBrush");

        public static object GetForegroundBaseMediumLowBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseMediumLowBrush");

        public static object GetDisabledChromeDisabledHighBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledChromeDisabledHighBrush");

        /// <summary>
        /// The lookup of SystemControlHighlightAccentBrush happens once. Whether this brush's color
        /// later changes depends on the brush stored under that key, not on anything done here.
        /// </summary>
        public static object GetHighlightAccentBrush5(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAccentBrush");

        public static object GetHighlightAccentBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAccentBrush");

        public static object GetHighlightAccentBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAccentBrush");

        public static object GetDisabledChromeDisabledHighBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledChromeDisabledHighBrush");

        public static object GetForegroundBaseMediumLowBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseMediumLowBrush");

        /// <summary>
        /// SystemControlDisabledBaseMediumLowBrush is requested by six methods in this file: this
        /// one and the Copy2 through Copy6 variants.
        /// </summary>
        public static object GetDisabledBaseMediumLowBrush7(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");

        public static object GetBackgroundAltHighBrush2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlBackgroundAltHighBrush");

        public static object GetForegroundBaseHighBrush7(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");

        public static object GetDisabledBaseMediumLowBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");

        /// <summary>
        /// Six methods in this file resolve SystemControlTransparentBrush: this one, Copy2 through
        /// Copy5, and Copy6 further down. Any of them gives the same lookup.
        /// </summary>
        public static object GetTransparentBrush18(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransparentBrush");

        public static object GetTransparentBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransparentBrush");

        public static object GetTransparentBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransparentBrush");

        public static object GetTransparentBrushCopy4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransparentBrush");

        public static object GetTransparentBrushCopy5(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransparentBrush");

        public static object GetHighlightBaseMediumLowBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseMediumLowBrush");

        /// <summary>
        /// Shares the SystemControlForegroundBaseMediumBrush key with GetForegroundBaseMediumBrush5
        /// above.
        /// </summary>
        public static object GetForegroundBaseMediumBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseMediumBrush");

        public static object GetHighlightBaseMediumHighBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseMediumHighBrush");

        public static object GetForegroundBaseHighBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");

        public static object GetDisabledBaseMediumLowBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");

        public static object GetHighlightAccentBrushCopy4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAccentBrush");

        /// <summary>
        /// Builds a new dynamic brush on each call, just as BuildAccentColorLight1Brush does.
        /// Because each call allocates, it never returns the same object as that method, though
        /// both track SystemAccentColorLight1.
        /// </summary>
        public static object BuildAccentColorLight1BrushCopy2(IServiceProvider serviceProvider) =>
            CreateDynamicColorBrush(serviceProvider, "SystemAccentColorLight1");

        /// <summary>
        /// Counterpart of BuildAccentColorDark1Brush, with its own brush instance per call.
        /// </summary>
        public static object BuildAccentColorDark1BrushCopy2(IServiceProvider serviceProvider) =>
            CreateDynamicColorBrush(serviceProvider, "SystemAccentColorDark1");

        /// <summary>
        /// SystemControlDisabledBaseLowBrush is resolved by four methods in this file: this one and
        /// Copy2 through Copy4.
        /// </summary>
        public static object GetDisabledBaseLowBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseLowBrush");

        /// <summary>
        /// First of five methods in this file that look up SystemControlHighlightBaseHighBrush; the
        /// others are Copy2 through Copy5.
        /// </summary>
        public static object GetHighlightBaseHighBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");

        public static object GetHighlightListAccentHighBrush2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightListAccentHighBrush");

        public static object GetHighlightBaseMediumBrush2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseMediumBrush");

        public static object GetDisabledBaseMediumLowBrushCopy4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");

        /// <summary>
        /// SystemControlForegroundBaseHighBrush is looked up by five methods in this file:
        /// GetForegroundBaseHighBrush7 and Copy2 through Copy5.
        /// </summary>
        public static object GetForegroundBaseHighBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");

        public static object GetHighlightBaseHighBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");

        public static object GetHighlightBaseHighBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");

        public static object GetDisabledBaseMediumLowBrushCopy5(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");

        /// <summary>
        /// HighlightAltChromeWhite and HighlightChromeWhite are different keys, so this method and
        /// GetHighlightChromeWhiteBrush do not perform the same lookup.
        /// </summary>
        public static object GetHighlightAltChromeWhiteBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAltChromeWhiteBrush");

        public static object GetHighlightChromeWhiteBrush(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightChromeWhiteBrush");

        public static object GetHighlightAltChromeWhiteBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAltChromeWhiteBrush");

        /// <summary>
        /// Resolves the page-level base-low background key, which is distinct from
        /// SystemControlBackgroundBaseLowBrush used further down.
        /// </summary>
        public static object GetPageBackgroundBaseLowBrush(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlPageBackgroundBaseLowBrush");

        public static object GetForegroundBaseHighBrushCopy4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");

        public static object GetBackgroundChromeMediumLowBrush(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlBackgroundChromeMediumLowBrush");

        /// <summary>
        /// Shares SystemControlTransientBorderBrush with GetTransientBorderBrushCopy2.
        /// </summary>
        public static object GetTransientBorderBrush4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransientBorderBrush");

        public static object GetForegroundBaseLowBrush(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseLowBrush");

        public static object GetDisabledBaseLowBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseLowBrush");

        public static object GetForegroundBaseMediumBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseMediumBrush");

        public static object GetHighlightBaseMediumHighBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseMediumHighBrush");

        public static object GetHighlightBaseMediumBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseMediumBrush");

        public static object GetDisabledBaseLowBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseLowBrush");

        public static object GetBackgroundAltMediumLowBrush4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlBackgroundAltMediumLowBrush");

        /// <summary>
        /// Page background key with the AltMedium level, separate from the BackgroundAltMediumLow
        /// key resolved just above.
        /// </summary>
        public static object GetPageBackgroundAltMediumBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlPageBackgroundAltMediumBrush");

        public static object GetBackgroundBaseLowBrush4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");

        public static object GetBackgroundBaseLowBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");

        public static object GetForegroundBaseHighBrushCopy5(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");

        public static object GetHighlightBaseHighBrushCopy4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");

        public static object GetHighlightBaseHighBrushCopy5(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");

        public static object GetDisabledBaseMediumLowBrushCopy6(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseMediumLowBrush");

        /// <summary>
        /// The only method in this file that resolves SystemControlTransientBackgroundBrush.
        /// </summary>
        public static object GetTransientBackgroundBrush4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransientBackgroundBrush");

        public static object GetTransientBorderBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransientBorderBrush");

        public static object GetForegroundBaseLowBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseLowBrush");

        /// <summary>
        /// List highlight keys at different levels (AccentHigh, AccentLow, Low, Medium) each map to
        /// a separate resource and are not interchangeable.
        /// </summary>
        public static object GetHighlightListAccentLowBrush4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightListAccentLowBrush");

        public static object GetTransparentBrushCopy6(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlTransparentBrush");

        public static object GetHighlightListLowBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightListLowBrush");

        public static object GetHighlightListMediumBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightListMediumBrush");

        /// <summary>
        /// SystemControlForegroundTransparentBrush is a different key from
        /// SystemControlTransparentBrush, so this lookup is separate from the transparent getters
        /// above.
        /// </summary>
        public static object GetForegroundTransparentBrush3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundTransparentBrush");

        /// <summary>
        /// Shares SystemControlHighlightTransparentBrush with GetHighlightTransparentBrushCopy2.
        /// </summary>
        public static object GetHighlightTransparentBrush4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightTransparentBrush");

        public static object GetHighlightTransparentBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightTransparentBrush");

        /// <summary>
        /// Shares SystemControlHighlightAltBaseHighBrush with GetHighlightAltBaseHighBrushCopy2.
        /// </summary>
        public static object GetHighlightAltBaseHighBrush10(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAltBaseHighBrush");

        public static object GetHighlightAltBaseHighBrushCopy2(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlHighlightAltBaseHighBrush");

        public static object GetForegroundBaseLowBrushCopy3(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseLowBrush");

        public static object GetDisabledBaseLowBrushCopy4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlDisabledBaseLowBrush");

        /// <summary>
        /// Last of four methods in this file that look up SystemControlForegroundBaseMediumBrush;
        /// the others are GetForegroundBaseMediumBrush5, Copy2 and Copy3.
        /// </summary>
        public static object GetForegroundBaseMediumBrushCopy4(IServiceProvider serviceProvider) =>
            GetStaticResource(serviceProvider, "SystemControlForegroundBaseMediumBrush");
    }
}
