/*
 * Resolves named theme resources for scroll bars, transient surfaces, highlights, lists and reveal
 * styling by running Avalonia StaticResourceExtension lookups on demand. Every builder is static,
 * takes the IServiceProvider of the XAML loading context, runs one lookup against it, and returns
 * the result typed as plain object, so the consumer must cast it to the brush or color it expects.
 * Three builders build a fresh SolidColorBrush whose Color is filled from a color resource, and
 * two of those also lower its opacity to 0.9. The builders share no state, can be called in any
 * order, and repeat their lookup on every call.
 */
namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    internal partial class MacOsTheme : global::Avalonia.Styling.Styles
    {
        private partial class ResourceBuilders
        {
            /// <summary>
            /// Returns whatever object is stored under SystemControlHighlightBaseMediumHighBrush.
            /// The lookup runs when this is called, against the resource scopes that param exposes,
            /// so the result depends on the context being loaded rather than on anything fixed when
            /// the class was built. The key is matched exactly, so a change of spelling or case in
            /// either place breaks the link.
            /// </summary>
            public static object ProvideHighlightBaseMediumHighBrush2(global::System.IServiceProvider param)
            {
                // A new extension is made for each call, so concurrent or repeated calls never
                // share a half-configured instance.
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                // The key has to be assigned before ProvideValue runs, because the extension reads
                // ResourceKey during the lookup itself.
                result.ResourceKey = "SystemControlHighlightBaseMediumHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same lookup pattern for SystemControlHighlightBaseMediumBrush. The return type is
            /// object, so a consumer that assigns the result to a brush property relies on the
            /// theme having stored a brush under this key.
            /// </summary>
            public static object ProvideHighlightBaseMediumBrush2(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightBaseMediumBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Looks up SystemControlDisabledBaseLowBrush for the current context and returns it
            /// untouched; nothing here clones, converts or checks the stored value.
            /// </summary>
            public static object ProvideDisabledBaseLowBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlDisabledBaseLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Looks up SystemControlBackgroundAltMediumLowBrush. As with every lookup builder
            /// here, the returned object is the one held in the resource dictionary, so it may be
            /// the same instance handed to other consumers of that key.
            /// </summary>
            public static object ProvideBackgroundAltMediumLowBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlBackgroundAltMediumLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlPageBackgroundAltMediumBrush from the scopes that param makes
            /// reachable at call time.
            /// </summary>
            public static object ProvidePageBackgroundAltMediumBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlPageBackgroundAltMediumBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlBackgroundBaseLowBrush; the next builder uses the same key.
            /// </summary>
            public static object ProvideBackgroundBaseLowBrush3(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlBackgroundBaseLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Uses the same key as ProvideBackgroundBaseLowBrush3, so in one context both return
            /// the same stored object. Each keeps its own copy of the key string, so renaming the
            /// resource means editing both, and pointing one at a different key leaves the other
            /// unchanged.
            /// </summary>
            public static object ProvideBackgroundBaseLowBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlBackgroundBaseLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlForegroundBaseHighBrush. Four builders in this class use this
            /// key (this one and the Alternate, Second and Third variants), and each carries its
            /// own key literal.
            /// </summary>
            public static object ProvideForegroundBaseHighBrush3(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightBaseHighBrush, a key shared with the Alternate
            /// builder that follows.
            /// </summary>
            public static object ProvideHighlightBaseHighBrush2(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Second entry point for SystemControlHighlightBaseHighBrush; its result matches
            /// ProvideHighlightBaseHighBrush2 for the same param.
            /// </summary>
            public static object ProvideHighlightBaseHighBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlDisabledBaseMediumLowBrush. Five builders use this key (this
            /// one plus the Alternate, Second, Third and Fourth variants), so a change to the key
            /// has to be made in five places to keep them in step.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrush4(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlDisabledBaseMediumLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlTransientBackgroundBrush for the context in param.
            /// </summary>
            public static object ProvideTransientBackgroundBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransientBackgroundBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlTransientBorderBrush; it is independent of the transient
            /// background builder above, so either can be retargeted alone.
            /// </summary>
            public static object ProvideTransientBorderBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransientBorderBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlForegroundBaseLowBrush, also used by
            /// ProvideForegroundBaseLowBrushAlternate further down.
            /// </summary>
            public static object ProvideForegroundBaseLowBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundBaseLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightListAccentLowBrush from the current resource scopes.
            /// </summary>
            public static object ProvideHighlightListAccentLowBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightListAccentLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlTransparentBrush. This key is used by sixteen builders in this
            /// class, from this one through ProvideTransparentBrushFifteenth, and all of them
            /// return the same stored object for a given context.
            /// </summary>
            public static object ProvideTransparentBrush20(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Another SystemControlTransparentBrush lookup, identical in behaviour to
            /// ProvideTransparentBrush20.
            /// </summary>
            public static object ProvideTransparentBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightTransparentBrush. Five builders use this key: this
            /// one and the Alternate, Second, Third and Fourth variants that follow.
            /// </summary>
            public static object ProvideHighlightTransparentBrush2(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same key and result as ProvideHighlightTransparentBrush2.
            /// </summary>
            public static object ProvideHighlightTransparentBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same SystemControlHighlightTransparentBrush lookup; only the method name differs.
            /// </summary>
            public static object ProvideHighlightTransparentBrushSecond(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same SystemControlHighlightTransparentBrush lookup as the builders above.
            /// </summary>
            public static object ProvideHighlightTransparentBrushThird(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Last of the five SystemControlHighlightTransparentBrush builders.
            /// </summary>
            public static object ProvideHighlightTransparentBrushFourth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup, one of the sixteen that share this key.
            /// </summary>
            public static object ProvideTransparentBrushSecond(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlForegroundBaseMediumBrush for the context in param.
            /// </summary>
            public static object ProvideForegroundBaseMediumBrush3(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundBaseMediumBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightAltBaseMediumHighBrush. Four builders use this key
            /// (this one and the Alternate, Second and Third variants), each with its own literal.
            /// </summary>
            public static object ProvideHighlightAltBaseMediumHighBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same key as ProvideHighlightAltBaseMediumHighBrush, so the same object comes back in
            /// the same context.
            /// </summary>
            public static object ProvideHighlightAltBaseMediumHighBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightAltBaseHighBrush. Six builders use this key: this one
            /// and the Alternate, Second, Third, Fourth and Fifth variants near the end of the
            /// class.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlHighlightAltBaseMediumHighBrush lookup, matching the two builders of
            /// that key above.
            /// </summary>
            public static object ProvideHighlightAltBaseMediumHighBrushSecond(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Fourth and last SystemControlHighlightAltBaseMediumHighBrush builder.
            /// </summary>
            public static object ProvideHighlightAltBaseMediumHighBrushThird(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlDisabledBaseMediumLowBrush lookup, matching
            /// ProvideDisabledBaseMediumLowBrush4.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlDisabledBaseMediumLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightAltAccentBrush, the only builder here that uses this
            /// key.
            /// </summary>
            public static object ProvideHighlightAltAccentBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltAccentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup; like the others, it returns the stored object
            /// as is.
            /// </summary>
            public static object ProvideTransparentBrushThird(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup with the same result as the other builders of
            /// this key.
            /// </summary>
            public static object ProvideTransparentBrushFourth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushFifth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushSixth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushSeventh(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlBackgroundListLowBrush for the context in param.
            /// </summary>
            public static object ProvideBackgroundListLowBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlBackgroundListLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlBackgroundBaseMediumBrush, a key shared with
            /// ProvideBackgroundBaseMediumBrushAlternate below.
            /// </summary>
            public static object ProvideBackgroundBaseMediumBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlBackgroundBaseMediumBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushEighth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushNinth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushTenth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushEleventh(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlForegroundBaseHighBrush lookup, matching
            /// ProvideForegroundBaseHighBrush3.
            /// </summary>
            public static object ProvideForegroundBaseHighBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Another SystemControlForegroundBaseHighBrush lookup with the same result for the
            /// same param.
            /// </summary>
            public static object ProvideForegroundBaseHighBrushSecond(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlForegroundAltHighBrush, the only builder here that uses that
            /// key.
            /// </summary>
            public static object ProvideForegroundAltHighBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundAltHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same key as ProvideForegroundBaseLowBrush, so both return one stored object per
            /// context.
            /// </summary>
            public static object ProvideForegroundBaseLowBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundBaseLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlBackgroundBaseMediumLowBrush for the current context.
            /// </summary>
            public static object ProvideBackgroundBaseMediumLowBrush2(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlBackgroundBaseMediumLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same key as ProvideBackgroundBaseMediumBrush; changing one literal does not change
            /// the other.
            /// </summary>
            public static object ProvideBackgroundBaseMediumBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlBackgroundBaseMediumBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlDisabledTransparentBrush, a key separate from
            /// SystemControlTransparentBrush.
            /// </summary>
            public static object ProvideDisabledTransparentBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlDisabledTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Builds a new brush instead of returning a stored one. The brush's color comes from
            /// the SystemChromeMediumColor resource and its opacity is lowered to 0.9. Because a
            /// new SolidColorBrush is made on every call, each consumer gets its own instance and
            /// can change it without affecting anyone else, unlike the lookup builders, which can
            /// hand out one shared stored object.
            /// </summary>
            public static object ProvideSolidChromeMediumColorBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Media.SolidColorBrush();
                // The constructor overload takes the key directly; it does the same job as setting
                // ResourceKey in the other builders.
                var staticExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemChromeMediumColor");
                // ProvideValue returns object, so the color comes back untyped here.
                var resourceResult = staticExtension.ProvideValue(param);
                // SetValue through ColorProperty accepts the untyped object, so no cast is needed.
                // This is a one-time static lookup, so the brush keeps the color found now;
                // replacing the SystemChromeMediumColor entry later does not update it.
                result.SetValue(global::Avalonia.Media.SolidColorBrush.ColorProperty, resourceResult);
                // Brush opacity multiplies with the color's own alpha. A fully opaque color (alpha
                // 255) is drawn at about 230 of 255, and a color with alpha 128 at about 115.
                result.Opacity = 0.9;
                return result;
            }
            /// <summary>
            /// Same construction as ProvideSolidChromeMediumColorBrush, with its own 0.9 opacity
            /// literal, so changing the opacity in one builder leaves the other unchanged. Each
            /// call still yields a separate brush instance.
            /// </summary>
            public static object ProvideSolidChromeMediumColorBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Media.SolidColorBrush();
                var staticExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemChromeMediumColor");
                var resourceResult = staticExtension.ProvideValue(param);
                result.SetValue(global::Avalonia.Media.SolidColorBrush.ColorProperty, resourceResult);
                result.Opacity = 0.9;
                return result;
            }
            /// <summary>
            /// Resolves SystemControlForegroundTransparentBrush, a key shared with the Alternate
            /// builder that follows.
            /// </summary>
            public static object ProvideForegroundTransparentBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same key and same result as ProvideForegroundTransparentBrush.
            /// </summary>
            public static object ProvideForegroundTransparentBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// The key names a color entry rather than a brush, so the result is whatever that
            /// entry holds, returned without conversion. A consumer needing a brush must wrap it,
            /// as the SolidColorBrush builders in this class do.
            /// </summary>
            public static object ProvideBaseLowColor(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemBaseLowColor";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Returns the object stored under SystemChromeDisabledLowColor, also a color entry,
            /// without converting it.
            /// </summary>
            public static object ProvideChromeDisabledLowColor(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemChromeDisabledLowColor";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Wraps the ScrollBarPanningThumbBackgroundColor resource in a new SolidColorBrush.
            /// Unlike the two chrome builders, this one leaves opacity at its default of 1, so the
            /// thumb is drawn at the color's own alpha; for example, alpha 200 stays 200.
            /// </summary>
            public static object ProvideScrollBarPanningThumbBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Media.SolidColorBrush();
                var staticExtension = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ScrollBarPanningThumbBackgroundColor");
                var resourceResult = staticExtension.ProvideValue(param);
                // The color is fixed at construction time; each call makes a fresh brush and
                // repeats the lookup.
                result.SetValue(global::Avalonia.Media.SolidColorBrush.ColorProperty, resourceResult);
                return result;
            }
            /// <summary>
            /// Resolves SystemControlTransparentRevealBackgroundBrush, which is separate from the
            /// plain SystemControlTransparentBrush used by the sixteen builders above.
            /// </summary>
            public static object ProvideTransparentRevealBackgroundBrush2(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentRevealBackgroundBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightListLowRevealBackgroundBrush for the context in
            /// param.
            /// </summary>
            public static object ProvideHighlightListLowRevealBackgroundBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightListLowRevealBackgroundBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightListMediumRevealBackgroundBrush, a key shared with
            /// the Alternate builder below.
            /// </summary>
            public static object ProvideHighlightListMediumRevealBackgroundBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightListMediumRevealBackgroundBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushTwelfth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightAccent3RevealBackgroundBrush; the digit is part of
            /// the key and has to match the stored entry exactly.
            /// </summary>
            public static object ProvideHighlightAccent3RevealBackgroundBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAccent3RevealBackgroundBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightAccent2RevealBackgroundBrush, a different key from
            /// the Accent3 variant above.
            /// </summary>
            public static object ProvideHighlightAccent2RevealBackgroundBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAccent2RevealBackgroundBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same key as ProvideHighlightListMediumRevealBackgroundBrush, so both return the same
            /// stored object in one context.
            /// </summary>
            public static object ProvideHighlightListMediumRevealBackgroundBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightListMediumRevealBackgroundBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlDisabledBaseMediumLowBrush lookup, one of the five that share this key.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushSecond(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlDisabledBaseMediumLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Fourth builder for SystemControlForegroundBaseHighBrush.
            /// </summary>
            public static object ProvideForegroundBaseHighBrushThird(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlForegroundBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlHighlightAltBaseHighBrush lookup, matching
            /// ProvideHighlightAltBaseHighBrush.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlHighlightAltBaseHighBrush lookup.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushSecond(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlDisabledBaseMediumLowBrush lookup.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushThird(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlDisabledBaseMediumLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlHighlightAltBaseHighBrush lookup.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushThird(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlHighlightAltBaseHighBrush lookup.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushFourth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Sixth and last SystemControlHighlightAltBaseHighBrush builder.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushFifth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltBaseHighBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Fifth and last SystemControlDisabledBaseMediumLowBrush builder.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushFourth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlDisabledBaseMediumLowBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushThirteenth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Resolves SystemControlHighlightAltTransparentRevealBorderBrush, a key shared only
            /// with the Alternate builder that follows.
            /// </summary>
            public static object ProvideHighlightAltTransparentRevealBorderBrush(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltTransparentRevealBorderBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Same key and same result as ProvideHighlightAltTransparentRevealBorderBrush.
            /// </summary>
            public static object ProvideHighlightAltTransparentRevealBorderBrushAlternate(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlHighlightAltTransparentRevealBorderBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// SystemControlTransparentBrush lookup.
            /// </summary>
            public static object ProvideTransparentBrushFourteenth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
            /// <summary>
            /// Last of the sixteen SystemControlTransparentBrush builders; it behaves exactly like
            /// ProvideTransparentBrush20.
            /// </summary>
            public static object ProvideTransparentBrushFifteenth(global::System.IServiceProvider param)
            {
                var result = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension();
                result.ResourceKey = "SystemControlTransparentBrush";
                return result.ProvideValue(param);
            }
        }
    }
}
