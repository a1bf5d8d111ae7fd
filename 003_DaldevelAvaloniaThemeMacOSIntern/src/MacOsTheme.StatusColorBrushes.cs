/*
 * Supplies the factory functions that a Styles-derived theme class uses to produce brush and color
 * resource values on demand, each taking the IServiceProvider of the current XAML load context and
 * returning the finished value as object. Most functions forward a fixed resource key to a
 * StaticResourceExtension, so the value comes from whatever dictionaries are in scope at that
 * moment. Others build a new SolidColorBrush from a literal ARGB value or from a looked-up color.
 * Two groups bind a brush's Color through DynamicResourceExtension instead, so those brushes
 * follow later resource changes. None of the functions keeps state between calls.
 */
using System;
using Avalonia;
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
            /// Resolves the highlight transparent brush once, when the service provider's context
            /// asks for it. The object return type passes through whatever ProvideValue yields,
            /// whether a brush, a color or another type, with no cast that could fail here.
            /// </summary>
            public static object ResolveHighlightTransparentBrush4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlHighlightTransparentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Resolves the shared transparent brush key. Many later functions with the same body
            /// and only a different numeric suffix return the same lookup, so each call site has
            /// its own entry point.
            /// </summary>
            public static object ResolveTransparentBrush1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Returns the resource under the alt medium-high color key. Because it is a static
            /// lookup, a later replacement of that resource does not reach values already produced
            /// by this call.
            /// </summary>
            public static object ResolveAltMediumHighColor1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemAltMediumHighColor").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Same lookup and result as ResolveAltMediumHighColor1; it differs only by name, so a
            /// change meant for every alt medium-high use must be made in each of these four
            /// functions.
            /// </summary>
            public static object ResolveAltMediumHighColor2(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemAltMediumHighColor").ProvideValue(serviceProvider);
            }

            public static object ResolveAltMediumHighColor3(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemAltMediumHighColor").ProvideValue(serviceProvider);
            }

            public static object ResolveAltMediumHighColor4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemAltMediumHighColor").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Static lookup of the base high color, repeated in ResolveBaseHighColor2 through 6
            /// and also used inside CreateBrushWithBaseHighColorOpacity; a change to the key in one
            /// place does not carry over to the others.
            /// </summary>
            public static object ResolveBaseHighColor1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseHighColor").ProvideValue(serviceProvider);
            }

            public static object ResolveBaseHighColor2(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseHighColor").ProvideValue(serviceProvider);
            }

            public static object ResolveBaseHighColor3(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseHighColor").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Returns the disabled base medium-low brush. The suffixed copies of this function
            /// (22, 32, 4, 5) all resolve the same key.
            /// </summary>
            public static object ResolveDisabledBaseMediumLowBrush1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlDisabledBaseMediumLowBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Static lookup of the base low color; ResolveBaseLowColor22, 3 and 4 return the same
            /// key under other names.
            /// </summary>
            public static object ResolveBaseLowColor1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseLowColor").ProvideValue(serviceProvider);
            }

            public static object ResolveBaseLowColor22(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseLowColor").ProvideValue(serviceProvider);
            }

            public static object ResolveBaseLowColor3(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseLowColor").ProvideValue(serviceProvider);
            }

            public static object ResolveDisabledBaseLowBrush3(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlDisabledBaseLowBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Builds a new brush on every call, so no two callers share or mutate one instance.
            /// </summary>
            public static object CreateWhiteSolidBrush1(IServiceProvider serviceProvider)
            {
                // Color.FromUInt32 reads the value as ARGB: alpha 0x00 and RGB 0xFFFFFF, so the
                // result is white at zero alpha and paints nothing visible.
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFF) };
            }

            /// <summary>
            /// Produces a fresh brush that takes its color from the base high color resource and
            /// then shows it at one tenth opacity.
            /// </summary>
            public static object CreateBrushWithBaseHighColorOpacity(IServiceProvider serviceProvider)
            {
                // The brush is created before the lookup so it can still be returned when the
                // lookup yields something other than a Color.
                var brush = new SolidColorBrush();
                // A static lookup, so the color is read once here and later changes to the
                // resource do not reach this brush.
                var value = new StaticResourceExtension("SystemBaseHighColor").ProvideValue(serviceProvider);
                // The pattern match only accepts a Color; if the key resolves to a brush or
                // another type, the brush keeps its default color and no exception is raised here.
                if (value is Color color)
                {
                    brush.Color = color;
                }
                // Opacity multiplies with the color's own alpha: a base high color with alpha 0xFF
                // gives an effective alpha near 0.1 × 255 ≈ 26, while a color already half
                // transparent ends near 13.
                brush.Opacity = 0.1;
                return brush;
            }

            /// <summary>
            /// Same zero-alpha white brush as CreateWhiteSolidBrush1, built anew on each call.
            /// </summary>
            public static object CreateWhiteSolidBrush22(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFF) };
            }

            public static object CreateWhiteSolidBrush3(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFF) };
            }

            public static object ResolveBaseHighColor4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseHighColor").ProvideValue(serviceProvider);
            }

            public static object ResolveBaseHighColor5(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseHighColor").ProvideValue(serviceProvider);
            }

            public static object ResolveBaseHighColor6(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseHighColor").ProvideValue(serviceProvider);
            }

            public static object ResolveDisabledBaseMediumLowBrush22(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlDisabledBaseMediumLowBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// CreateWhiteSolidBrush4 through 7 repeat the same zero-alpha white literal and each
            /// hand out a separate instance.
            /// </summary>
            public static object CreateWhiteSolidBrush4(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFF) };
            }

            public static object CreateWhiteSolidBrush5(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFF) };
            }

            public static object CreateWhiteSolidBrush6(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFF) };
            }

            public static object CreateWhiteSolidBrush7(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFF) };
            }

            /// <summary>
            /// Static lookup of the chrome medium-low color key.
            /// </summary>
            public static object ResolveChromeMediumLowColor2(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemChromeMediumLowColor").ProvideValue(serviceProvider);
            }

            public static object ResolveBaseLowColor4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemBaseLowColor").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Unlike the other CreateWhiteSolidBrush functions, this one uses alpha 0xFF, so it
            /// yields opaque white; treating it as another copy of the transparent ones would
            /// change what is drawn.
            /// </summary>
            public static object CreateWhiteSolidBrush8(IServiceProvider serviceProvider)
            {
                // ARGB 0xFFFFFFFF: full alpha and full red, green and blue channels.
                return new SolidColorBrush { Color = Color.FromUInt32(0xFFFFFFFF) };
            }

            /// <summary>
            /// Returns the foreground base high brush; the suffixed copies 22, 32 and 4 resolve the
            /// same key.
            /// </summary>
            public static object ResolveForegroundBaseHighBrush1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundBaseHighBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// The remaining Create functions use fixed literals with alpha 0xFF, so the brushes
            /// are fully opaque and ignore any theme resource, including accent or variant changes.
            /// </summary>
            public static object CreateSolidBrushFF9A9A9A(IServiceProvider serviceProvider)
            {
                // FromUInt32 splits the value as alpha 0xFF, red 0x9A, green 0x9A, blue 0x9A,
                // giving equal channels and therefore a neutral gray.
                return new SolidColorBrush { Color = Color.FromUInt32(0xFF9A9A9A) };
            }

            /// <summary>
            /// Literal opaque color; each call returns a new brush, so setting properties on one
            /// result does not affect another.
            /// </summary>
            public static object CreateSolidBrushFF0078D4(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0xFF0078D4) };
            }

            /// <summary>
            /// Another opaque literal brush; the value is fixed in code and does not come from any
            /// resource dictionary.
            /// </summary>
            public static object CreateSolidBrushFF128B44(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0xFF128B44) };
            }

            /// <summary>
            /// Opaque literal brush built the same way as its neighbors.
            /// </summary>
            public static object CreateSolidBrushFFFFC316(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0xFFFFC316) };
            }

            /// <summary>
            /// Opaque literal brush; like the three before it, it is unaffected by resource changes
            /// after creation.
            /// </summary>
            public static object CreateSolidBrushFFF03916(IServiceProvider serviceProvider)
            {
                return new SolidColorBrush { Color = Color.FromUInt32(0xFFF03916) };
            }

            /// <summary>
            /// Same foreground base high lookup as ResolveForegroundBaseHighBrush1.
            /// </summary>
            public static object ResolveForegroundBaseHighBrush22(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundBaseHighBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveForegroundBaseHighBrush32(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundBaseHighBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveForegroundBaseHighBrush4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundBaseHighBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveDisabledBaseMediumLowBrush32(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlDisabledBaseMediumLowBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// ResolveTransparentBrush22 through 20 all return the transparent brush key; as
            /// lookups rather than new instances, they give whatever object the dictionary holds
            /// under that key.
            /// </summary>
            public static object ResolveTransparentBrush22(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush32(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush5(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush6(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush7(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush8(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush9(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Static lookup of the foreground base medium brush.
            /// </summary>
            public static object ResolveForegroundBaseMediumBrush4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundBaseMediumBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Resolves the highlight base medium-high brush key.
            /// </summary>
            public static object ResolveHighlightBaseMediumHighBrush3(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlHighlightBaseMediumHighBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Resolves the highlight base high brush key.
            /// </summary>
            public static object ResolveHighlightBaseHighBrush4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlHighlightBaseHighBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveDisabledBaseMediumLowBrush4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlDisabledBaseMediumLowBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush10(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush11(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Resolves the background base medium-low brush; ResolveBackgroundBaseMediumLowBrush22
            /// repeats it.
            /// </summary>
            public static object ResolveBackgroundBaseMediumLowBrush1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlBackgroundBaseMediumLowBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush12(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Static lookup of the highlight accent brush; the value is fixed at resolve time,
            /// unlike the bound accent brushes that follow.
            /// </summary>
            public static object ResolveHighlightAccentBrush1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlHighlightAccentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Unlike the Resolve functions, this one returns a brush whose Color stays tied to the
            /// accent light resource, so a later change to that resource updates the brush already
            /// handed out.
            /// </summary>
            public static object BindAccentLight1Color1(IServiceProvider serviceProvider)
            {
                // A new brush for each call, so every consumer gets its own binding.
                var brush = new SolidColorBrush();
                // DynamicResourceExtension.ProvideValue yields a bindable source, not a color, so
                // it has to be attached with Bind instead of being assigned to Color.
                brush.Bind(SolidColorBrush.ColorProperty, new DynamicResourceExtension("SystemAccentColorLight1").ProvideValue(serviceProvider));
                return brush;
            }

            /// <summary>
            /// Same binding pattern as BindAccentLight1Color1, tracking the accent dark resource
            /// instead.
            /// </summary>
            public static object BindAccentDark1Color1(IServiceProvider serviceProvider)
            {
                var brush = new SolidColorBrush();
                brush.Bind(SolidColorBrush.ColorProperty, new DynamicResourceExtension("SystemAccentColorDark1").ProvideValue(serviceProvider));
                return brush;
            }

            public static object ResolveDisabledBaseMediumLowBrush5(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlDisabledBaseMediumLowBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveHighlightAccentBrush22(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlHighlightAccentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Same dynamic binding as BindAccentLight1Color1, as a separately named entry point.
            /// </summary>
            public static object BindAccentLight1Color2(IServiceProvider serviceProvider)
            {
                var brush = new SolidColorBrush();
                brush.Bind(SolidColorBrush.ColorProperty, new DynamicResourceExtension("SystemAccentColorLight1").ProvideValue(serviceProvider));
                return brush;
            }

            /// <summary>
            /// Same dynamic binding as BindAccentDark1Color1, as a separately named entry point.
            /// </summary>
            public static object BindAccentDark1Color2(IServiceProvider serviceProvider)
            {
                var brush = new SolidColorBrush();
                brush.Bind(SolidColorBrush.ColorProperty, new DynamicResourceExtension("SystemAccentColorDark1").ProvideValue(serviceProvider));
                return brush;
            }

            public static object ResolveBackgroundBaseMediumLowBrush22(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlBackgroundBaseMediumLowBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// ResolveForegroundChromeWhiteBrush1 through 4 all resolve the same chrome white
            /// foreground key.
            /// </summary>
            public static object ResolveForegroundChromeWhiteBrush1(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundChromeWhiteBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveForegroundChromeWhiteBrush2(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundChromeWhiteBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveForegroundChromeWhiteBrush3(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundChromeWhiteBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveForegroundChromeWhiteBrush4(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundChromeWhiteBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// A further run of transparent-brush lookups, identical to ResolveTransparentBrush1
            /// apart from the name.
            /// </summary>
            public static object ResolveTransparentBrush13(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush14(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush15(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush16(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush17(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush18(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush19(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            public static object ResolveTransparentBrush20(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlTransparentBrush").ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Static lookup of the foreground accent brush; it does not follow accent changes the
            /// way the Bind functions do.
            /// </summary>
            public static object ResolveForegroundAccentBrush(IServiceProvider serviceProvider)
            {
                return new StaticResourceExtension("SystemControlForegroundAccentBrush").ProvideValue(serviceProvider);
            }
        }
    }
}
