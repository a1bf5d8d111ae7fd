/*
 * Supplies theme resources through factory methods that all take an IServiceProvider and return an
 * object, so the caller's service provider is the context in which each key is looked up. Two
 * paths do all the work: most methods pass a brush key to FromStaticResource, which resolves that
 * resource once at call time, while the Create…ColorBrush methods pass a color key to
 * CreateColorBrush, which builds a new SolidColorBrush whose Color stays bound to that color
 * resource. Methods with the same base name and a numeric suffix send the same key down the same
 * path. No state is kept between calls.
 */
using System;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;

namespace Daldevel.AvaloniaTheme.MacOS.Internal;

internal partial class MacOsTheme : Styles
{
    private static partial class ResourceBuilders
    {
        /// <summary>
        /// Key shared by every ProvideTransparentBrush method, with or without a suffix, so
        /// changing this one string changes what all of them resolve.
        /// </summary>
        private const string TransparentBrushKey = "SystemControlTransparentBrush";
        /// <summary>
        /// Used by ProvideHighlightAccentBrush and its variants 2 to 4; each of them resolves it
        /// statically rather than tracking later changes.
        /// </summary>
        private const string HighlightAccentBrushKey = "SystemControlHighlightAccentBrush";
        private const string HighlightAltChromeWhiteBrushKey = "SystemControlHighlightAltChromeWhiteBrush";
        private const string ForegroundChromeWhiteBrushKey = "SystemControlForegroundChromeWhiteBrush";
        private const string DisabledBaseMediumLowBrushKey = "SystemControlDisabledBaseMediumLowBrush";
        /// <summary>
        /// Unlike the brush keys above, the two accent keys name colors, not brushes; they only go
        /// through CreateColorBrush, which wraps the color in a brush.
        /// </summary>
        private const string AccentLight1ColorKey = "SystemAccentColorLight1";
        private const string AccentDark1ColorKey = "SystemAccentColorDark1";

        /// <summary>
        /// Returns whatever the static lookup of TransparentBrushKey yields for this service
        /// provider; the numbered variants that follow differ from it only in name.
        /// </summary>
        public static object ProvideTransparentBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush3(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush4(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush5(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush6(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush7(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush8(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush9(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush10(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush11(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush12(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush13(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        /// <summary>
        /// The key is written here as a literal rather than a constant, and the same literal
        /// appears again in ProvideForegroundBaseMediumBrush2, so changing the key means editing
        /// both sites.
        /// </summary>
        public static object ProvideForegroundBaseMediumBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlForegroundBaseMediumBrush");

        public static object ProvideHighlightBaseMediumHighBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHighlightBaseMediumHighBrush");

        public static object ProvideHighlightBaseHighBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHighlightBaseHighBrush");

        public static object ProvideDisabledBaseMediumLowBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, DisabledBaseMediumLowBrushKey);

        /// <summary>
        /// Example: a call passes AccentLight1ColorKey to CreateColorBrush and gets back a new
        /// SolidColorBrush whose Color follows the SystemAccentColorLight1 resource, not a brush
        /// found in a dictionary.
        /// </summary>
        public static object CreateAccentLight1ColorBrush(IServiceProvider serviceProvider)
            => CreateColorBrush(serviceProvider, AccentLight1ColorKey);

        public static object ProvideHighlightTransparentBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHighlightTransparentBrush");

        public static object ProvideTransparentBrush14(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideHighlightAccentBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAccentBrushKey);

        /// <summary>
        /// Same key and path as CreateAccentLight1ColorBrush, but each call still builds its own
        /// brush instance.
        /// </summary>
        public static object CreateAccentLight1ColorBrush2(IServiceProvider serviceProvider)
            => CreateColorBrush(serviceProvider, AccentLight1ColorKey);

        /// <summary>
        /// Works like the Light1 methods but binds to SystemAccentColorDark1, so the brush tracks
        /// the darker accent color.
        /// </summary>
        public static object CreateAccentDark1ColorBrush(IServiceProvider serviceProvider)
            => CreateColorBrush(serviceProvider, AccentDark1ColorKey);

        public static object ProvideTransparentBrush15(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush16(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideTransparentBrush17(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        /// <summary>
        /// Resolved statically, so a later change to the SystemControlBackgroundBaseMediumLowBrush
        /// resource is not reflected in the value already returned.
        /// </summary>
        public static object ProvideBackgroundBaseMediumLowBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlBackgroundBaseMediumLowBrush");

        public static object ProvideTransparentBrush18(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideHighlightAccentBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAccentBrushKey);

        public static object CreateAccentLight1ColorBrush3(IServiceProvider serviceProvider)
            => CreateColorBrush(serviceProvider, AccentLight1ColorKey);

        public static object CreateAccentDark1ColorBrush2(IServiceProvider serviceProvider)
            => CreateColorBrush(serviceProvider, AccentDark1ColorKey);

        /// <summary>
        /// Its literal key is repeated in ProvideBackgroundBaseLowBrush2 below; the two must be
        /// kept in step by hand.
        /// </summary>
        public static object ProvideBackgroundBaseLowBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");

        public static object ProvideHighlightAccentBrush3(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAccentBrushKey);

        public static object CreateAccentLight1ColorBrush4(IServiceProvider serviceProvider)
            => CreateColorBrush(serviceProvider, AccentLight1ColorKey);

        public static object CreateAccentDark1ColorBrush3(IServiceProvider serviceProvider)
            => CreateColorBrush(serviceProvider, AccentDark1ColorKey);

        public static object ProvideBackgroundBaseLowBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlBackgroundBaseLowBrush");

        /// <summary>
        /// First of six methods, with suffixes up to 6, that resolve
        /// HighlightAltChromeWhiteBrushKey in the same way.
        /// </summary>
        public static object ProvideHighlightAltChromeWhiteBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAltChromeWhiteBrushKey);

        public static object ProvideHighlightAltChromeWhiteBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAltChromeWhiteBrushKey);

        public static object ProvideHighlightAltChromeWhiteBrush3(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAltChromeWhiteBrushKey);

        public static object ProvideHighlightAltChromeWhiteBrush4(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAltChromeWhiteBrushKey);

        public static object ProvideHighlightAltChromeWhiteBrush5(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAltChromeWhiteBrushKey);

        /// <summary>
        /// First of seven methods, with suffixes up to 7, that share ForegroundChromeWhiteBrushKey
        /// through the static path.
        /// </summary>
        public static object ProvideForegroundChromeWhiteBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, ForegroundChromeWhiteBrushKey);

        public static object ProvideForegroundChromeWhiteBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, ForegroundChromeWhiteBrushKey);

        public static object ProvideForegroundChromeWhiteBrush3(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, ForegroundChromeWhiteBrushKey);

        public static object ProvideForegroundChromeWhiteBrush4(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, ForegroundChromeWhiteBrushKey);

        public static object ProvideForegroundChromeWhiteBrush5(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, ForegroundChromeWhiteBrushKey);

        public static object ProvideForegroundChromeWhiteBrush6(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, ForegroundChromeWhiteBrushKey);

        public static object ProvideForegroundChromeWhiteBrush7(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, ForegroundChromeWhiteBrushKey);

        /// <summary>
        /// The list accent keys are used only here and in the next method, each once, so they stay
        /// as literals.
        /// </summary>
        public static object ProvideHighlightListAccentMediumBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHighlightListAccentMediumBrush");

        public static object ProvideHighlightListAccentHighBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHighlightListAccentHighBrush");

        public static object ProvideHighlightAccentBrush4(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAccentBrushKey);

        public static object ProvideHighlightBaseMediumLowBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHighlightBaseMediumLowBrush");

        public static object ProvideHighlightBaseMediumBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHighlightBaseMediumBrush");

        public static object ProvideHighlightAltChromeWhiteBrush6(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, HighlightAltChromeWhiteBrushKey);

        public static object ProvideDisabledBaseMediumLowBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, DisabledBaseMediumLowBrushKey);

        public static object ProvideHyperlinkBaseHighBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHyperlinkBaseHighBrush");

        /// <summary>
        /// Shares its literal key with ProvideForegroundBaseHighBrush2 further down.
        /// </summary>
        public static object ProvideForegroundBaseHighBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");

        public static object ProvideDisabledChromeMediumLowBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlDisabledChromeMediumLowBrush");

        public static object ProvideHyperlinkBaseMediumHighBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlHyperlinkBaseMediumHighBrush");

        public static object ProvideBackgroundAltHighBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlBackgroundAltHighBrush");

        public static object ProvideForegroundChromeMediumBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlForegroundChromeMediumBrush");

        /// <summary>
        /// Third method bound to DisabledBaseMediumLowBrushKey, after
        /// ProvideDisabledBaseMediumLowBrush and its variant 2.
        /// </summary>
        public static object ProvideDisabledBaseMediumLowBrush3(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, DisabledBaseMediumLowBrushKey);

        public static object ProvideTransparentBrush19(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, TransparentBrushKey);

        public static object ProvideForegroundBaseHighBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlForegroundBaseHighBrush");

        public static object ProvideForegroundBaseMediumBrush2(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlForegroundBaseMediumBrush");

        /// <summary>
        /// The reveal background and border keys are each looked up by one method only, through the
        /// same static path as the other brushes.
        /// </summary>
        public static object ProvideTransparentRevealBackgroundBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlTransparentRevealBackgroundBrush");

        public static object ProvideTransparentRevealBorderBrush(IServiceProvider serviceProvider)
            => FromStaticResource(serviceProvider, "SystemControlTransparentRevealBorderBrush");

        /// <summary>
        /// Creates a fresh StaticResourceExtension on each call, sets its key, and has it resolve
        /// against the caller's service provider. That provider supplies the context in which the
        /// key is searched. The value is fixed once it is returned, unlike the bound brushes from
        /// CreateColorBrush.
        /// </summary>
        private static object FromStaticResource(IServiceProvider serviceProvider, string resourceKey)
            => new StaticResourceExtension { ResourceKey = resourceKey }.ProvideValue(serviceProvider);

        /// <summary>
        /// Turns a color resource into a brush that stays live: the brush is created empty and its
        /// Color is bound to the dynamic lookup of colorKey.
        /// </summary>
        private static object CreateColorBrush(IServiceProvider serviceProvider, string colorKey)
        {
            // A new brush per call means callers never share an instance, so binding or changing
            // one returned brush leaves the others alone.
            var brush = new SolidColorBrush();
            // DynamicResourceExtension yields a binding to the resource under colorKey rather than
            // the Color value itself, which is why the next step binds the result instead of
            // assigning it.
            var colorBinding = new DynamicResourceExtension(colorKey).ProvideValue(serviceProvider);
            // Binding after construction connects ColorProperty to the resource, so when the value
            // under colorKey changes, this brush's Color changes with it.
            brush.Bind(SolidColorBrush.ColorProperty, colorBinding);
            // Returned as object, matching the static path's return type, so every public method
            // in this class has the same signature.
            return brush;
        }
    }
}
