/*
 * Supplies theme resource values on request from a service provider, either by looking up a named
 * system resource or by building a fresh SolidColorBrush from a packed ARGB value. Every lookup
 * goes through ResolveStaticResource, which wraps the provider with CreateContext and evaluates a
 * StaticResourceExtension for one key, so the value comes from the surrounding resource
 * dictionaries rather than being held here. Many public methods differ only in their suffix and
 * pass the same key, so they give the same lookup result. The brush-building methods construct a
 * new brush on every call, and no state is kept between calls.
 */
#nullable disable
using global::System;
using Avalonia;
using Avalonia.Media;
using Avalonia.Styling;
using Avalonia.Markup.Xaml.MarkupExtensions;

namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    internal partial class MacOsTheme : global::Avalonia.Styling.Styles
    {
        private partial class ResourceBuilders
        {
            /// <summary>
            /// Evaluates a StaticResourceExtension for the given key without setting a target
            /// object or property on the context, so the value is returned untyped and whoever
            /// receives it decides where it is assigned. This is unlike CreateBaseHighTintedBrush,
            /// which names its target property first.
            /// </summary>
            private static object ResolveStaticResource(IServiceProvider provider, string resourceKey)
            {
                var context = CreateContext(provider);
                return new StaticResourceExtension(resourceKey).ProvideValue(context);
            }

            /// <summary>
            /// Color.FromUInt32 reads the number as ARGB with alpha in the high byte. For example,
            /// 0xFF444444 gives alpha 0xFF (opaque) and red, green and blue all 0x44 (68). A new
            /// brush is allocated per call, so callers never share one instance.
            /// </summary>
            private static SolidColorBrush CreateBrush(uint color)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(color) };
            }

            /// <summary>
            /// Brush Opacity is applied on top of the color's own alpha. For the 0xFF-alpha colors
            /// passed in here, the result is drawn at 0.75 of full strength, about 191 of 255,
            /// while the Color property itself stays opaque.
            /// </summary>
            private static SolidColorBrush CreateTranslucentBrush(uint color)
            {
                var brush = CreateBrush(color);
                // Setting Opacity rather than lowering the alpha byte leaves Color as the exact
                // value the caller gave, so anything that reads Color back sees the opaque value.
                brush.Opacity = 0.75;
                return brush;
            }

            /// <summary>
            /// This key is looked up by seven methods in this class, from the unsuffixed one
            /// through Seventh, and each evaluates the same lookup independently with its own
            /// context.
            /// </summary>
            public static object ResolveHighlightAltChromeWhiteBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAltChromeWhiteBrush");
            public static object ResolveHighlightAltChromeWhiteBrushSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAltChromeWhiteBrush");
            public static object ResolveHighlightAltChromeWhiteBrushThird(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAltChromeWhiteBrush");
            public static object ResolveHighlightAltChromeWhiteBrushFourth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAltChromeWhiteBrush");
            public static object ResolveHighlightAltChromeWhiteBrushFifth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAltChromeWhiteBrush");
            public static object ResolveHighlightAltChromeWhiteBrushSixth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAltChromeWhiteBrush");
            /// <summary>
            /// The accent and highlight keys below follow the same pattern, one lookup per call and
            /// no caching, so a change to the named resource is picked up the next time the method
            /// runs.
            /// </summary>
            public static object ResolveHighlightListAccentMediumBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightListAccentMediumBrush");
            public static object ResolveHighlightListAccentHighBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightListAccentHighBrush");
            public static object ResolveHighlightAccentBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAccentBrush");
            public static object ResolveHighlightBaseMediumLowBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightBaseMediumLowBrush");
            public static object ResolveHighlightBaseMediumBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightBaseMediumBrush");
            public static object ResolveHighlightAltChromeWhiteBrushSeventh(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAltChromeWhiteBrush");
            public static object ResolveDisabledBaseMediumLowBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledBaseMediumLowBrush");
            public static object ResolveHyperlinkBaseHighBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHyperlinkBaseHighBrush");
            public static object ResolveForegroundBaseHighBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseHighBrush");
            public static object ResolveDisabledChromeMediumLowBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledChromeMediumLowBrush");
            public static object ResolveHyperlinkBaseMediumHighBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHyperlinkBaseMediumHighBrush");
            public static object ResolveBackgroundAltHighBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlBackgroundAltHighBrush");
            public static object ResolveForegroundChromeMediumBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundChromeMediumBrush");
            public static object ResolveDisabledBaseMediumLowBrushSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledBaseMediumLowBrush");
            public static object ResolveTransparentBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveForegroundBaseHighBrushSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseHighBrush");
            public static object ResolveForegroundBaseMediumBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseMediumBrush");
            public static object ResolveTransparentRevealBackgroundBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentRevealBackgroundBrush");
            public static object ResolveTransparentRevealBorderBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentRevealBorderBrush");
            public static object ResolveHighlightTransparentBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightTransparentBrush");
            public static object ResolveTransparentBrushSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            /// <summary>
            /// These methods resolve Color resources, not brushes, so their results suit properties
            /// typed as Color. Assigning one to a brush property would need a brush built around
            /// it, as CreateBaseHighTintedBrush does.
            /// </summary>
            public static object ResolveAltMediumHighColor(IServiceProvider provider) => ResolveStaticResource(provider, "SystemAltMediumHighColor");
            public static object ResolveAltMediumHighColorSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemAltMediumHighColor");
            public static object ResolveAltMediumHighColorThird(IServiceProvider provider) => ResolveStaticResource(provider, "SystemAltMediumHighColor");
            public static object ResolveAltMediumHighColorFourth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemAltMediumHighColor");
            public static object ResolveBaseHighColor(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseHighColor");
            public static object ResolveBaseHighColorSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseHighColor");
            public static object ResolveBaseHighColorThird(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseHighColor");
            public static object ResolveDisabledBaseMediumLowBrushThird(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledBaseMediumLowBrush");
            public static object ResolveBaseLowColor(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseLowColor");
            public static object ResolveBaseLowColorSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseLowColor");
            public static object ResolveBaseLowColorThird(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseLowColor");
            public static object ResolveDisabledBaseLowBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledBaseLowBrush");
            /// <summary>
            /// The alpha byte of 0x00FFFFFF is zero, so this brush has white channels but paints
            /// nothing until its Color or alpha is changed. The provider argument is accepted but
            /// not used.
            /// </summary>
            public static object CreateWhiteSolidBrush(IServiceProvider provider) => CreateBrush(0x00FFFFFFu);

            /// <summary>
            /// Builds a brush whose Color comes from the SystemBaseHighColor resource, drawn at 0.1
            /// opacity, giving a faint tint of that color.
            /// </summary>
            public static object CreateBaseHighTintedBrush(IServiceProvider provider)
            {
                // A fresh context is created per call, so the parent push and pop below affect
                // only this evaluation.
                var context = CreateContext(provider);
                var brush = new SolidColorBrush();
                // The brush is pushed as the parent before the lookup so the extension can see the
                // brush as the object being filled during ProvideValue.
                context.PushParent(brush);
                var colorResource = new StaticResourceExtension("SystemBaseHighColor");
                // Naming ColorProperty as the target lets the extension produce a value for a
                // Color-typed property. It is cleared straight after, so it is set only while
                // ProvideValue runs.
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                object color = colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                // SetValue receives the object exactly as the extension returned it, with no cast
                // to Color in this method.
                brush.SetValue(SolidColorBrush.ColorProperty, color);
                // Opacity 0.1 multiplies the resolved color's alpha. For an opaque base color, the
                // brush is drawn at about 26 of 255.
                brush.Opacity = 0.1;
                // Popping after the value is set keeps the parent stack balanced: one push, one
                // pop per call.
                context.PopParent();
                return brush;
            }

            /// <summary>
            /// Same zero-alpha white as CreateWhiteSolidBrush. Each of these variants returns its
            /// own new instance, so changing one brush does not affect the others.
            /// </summary>
            public static object CreateWhiteSolidBrushSecond(IServiceProvider provider) => CreateBrush(0x00FFFFFFu);
            public static object CreateWhiteSolidBrushThird(IServiceProvider provider) => CreateBrush(0x00FFFFFFu);
            public static object ResolveBaseHighColorFourth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseHighColor");
            public static object ResolveBaseHighColorFifth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseHighColor");
            public static object ResolveBaseHighColorSixth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseHighColor");
            public static object ResolveDisabledBaseMediumLowBrushFourth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledBaseMediumLowBrush");
            public static object CreateWhiteSolidBrushFourth(IServiceProvider provider) => CreateBrush(0x00FFFFFFu);
            public static object CreateWhiteSolidBrushFifth(IServiceProvider provider) => CreateBrush(0x00FFFFFFu);
            public static object CreateWhiteSolidBrushSixth(IServiceProvider provider) => CreateBrush(0x00FFFFFFu);
            public static object CreateWhiteSolidBrushSeventh(IServiceProvider provider) => CreateBrush(0x00FFFFFFu);
            /// <summary>
            /// Unlike the repeated keys around it, SystemChromeMediumLowColor is looked up only
            /// here.
            /// </summary>
            public static object ResolveChromeMediumLowColor(IServiceProvider provider) => ResolveStaticResource(provider, "SystemChromeMediumLowColor");
            public static object ResolveBaseLowColorFourth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemBaseLowColor");
            /// <summary>
            /// Opaque, with all three color channels 0x44. The brush is newly built on each call,
            /// not taken from a resource, so it stays the same whatever resources are in scope.
            /// </summary>
            public static object CreateSolidColorBrush(IServiceProvider provider) => CreateBrush(0xFF444444u);
            public static object ResolveForegroundBaseHighBrushThird(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseHighBrush");
            /// <summary>
            /// Opaque, with all three color channels 0x9A (154), lighter than the 0x44 brush above.
            /// </summary>
            public static object CreateSolidColorBrushSecond(IServiceProvider provider) => CreateBrush(0xFF9A9A9Au);
            /// <summary>
            /// The four translucent variants share CreateTranslucentBrush, so each gets opacity
            /// 0.75 over an opaque color. Only the RGB bytes differ: here 0x00, 0x7A, 0xCC.
            /// </summary>
            public static object CreateTranslucentSolidColorBrush(IServiceProvider provider) => CreateTranslucentBrush(0xFF007ACCu);
            /// <summary>
            /// RGB bytes 0x1F, 0x9E, 0x45, at the same 0.75 opacity.
            /// </summary>
            public static object CreateTranslucentSolidColorBrushSecond(IServiceProvider provider) => CreateTranslucentBrush(0xFF1F9E45u);
            /// <summary>
            /// RGB bytes 0xFD, 0xB3, 0x28, at the same 0.75 opacity.
            /// </summary>
            public static object CreateTranslucentSolidColorBrushThird(IServiceProvider provider) => CreateTranslucentBrush(0xFFFDB328u);
            /// <summary>
            /// RGB bytes 0xBD, 0x20, 0x2C, at the same 0.75 opacity.
            /// </summary>
            public static object CreateTranslucentSolidColorBrushFourth(IServiceProvider provider) => CreateTranslucentBrush(0xFFBD202Cu);
            /// <summary>
            /// SystemControlForegroundBaseHighBrush is looked up by six methods in total, from the
            /// unsuffixed one through Sixth.
            /// </summary>
            public static object ResolveForegroundBaseHighBrushFourth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseHighBrush");
            public static object ResolveForegroundBaseHighBrushFifth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseHighBrush");
            public static object ResolveForegroundBaseHighBrushSixth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseHighBrush");
            public static object ResolveDisabledBaseMediumLowBrushFifth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledBaseMediumLowBrush");
            /// <summary>
            /// SystemControlTransparentBrush is the most repeated key here: thirteen methods, from
            /// the unsuffixed one through Thirteenth, each resolve it.
            /// </summary>
            public static object ResolveTransparentBrushThird(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushFourth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushFifth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushSixth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushSeventh(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushEighth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushNinth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushTenth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveForegroundBaseMediumBrushSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlForegroundBaseMediumBrush");
            /// <summary>
            /// SystemControlHighlightBaseMediumHighBrush and SystemControlHighlightBaseHighBrush
            /// are each looked up by one method only.
            /// </summary>
            public static object ResolveHighlightBaseMediumHighBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightBaseMediumHighBrush");
            public static object ResolveHighlightBaseHighBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightBaseHighBrush");
            public static object ResolveDisabledBaseMediumLowBrushSixth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlDisabledBaseMediumLowBrush");
            public static object ResolveTransparentBrushEleventh(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            public static object ResolveTransparentBrushTwelfth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            /// <summary>
            /// SystemControlBackgroundBaseMediumLowBrush is looked up only here.
            /// </summary>
            public static object ResolveBackgroundBaseMediumLowBrush(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlBackgroundBaseMediumLowBrush");
            public static object ResolveTransparentBrushThirteenth(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlTransparentBrush");
            /// <summary>
            /// Second lookup of SystemControlHighlightAccentBrush, returning the same resource as
            /// ResolveHighlightAccentBrush.
            /// </summary>
            public static object ResolveHighlightAccentBrushSecond(IServiceProvider provider) => ResolveStaticResource(provider, "SystemControlHighlightAccentBrush");
        }
    }
}
