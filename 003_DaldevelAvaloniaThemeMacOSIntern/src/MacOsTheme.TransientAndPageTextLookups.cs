using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Fonts;
using Avalonia.Styling;
using Avalonia.Threading;
using System;
using System.Xml.XPath;


namespace Daldevel.AvaloniaTheme.MacOS.Internal;

internal partial class MacOsTheme : Avalonia.Styling.Styles
{
    /// <summary>
    /// Each method here resolves one fixed resource key through StaticResourceExtension. The brush
    /// is looked up once, when the method runs. It is not looked up again if the resource is later
    /// replaced or the theme variant changes, so any setter that must follow such changes needs a
    /// dynamic reference instead.
    /// </summary>
    private partial class ResourceBuilders
    {
        /// <summary>
        /// The result is returned as object with no type check. Whatever is stored under the key
        /// reaches the caller unchanged, so a non-brush value under a brush key shows up where the
        /// value is applied, not here. The Second through Seventh variants resolve this same key,
        /// each with its own lookup. Changing the key string here leaves them pointing at the old
        /// brush.
        /// </summary>
        public static object BuildHighlightAltBaseHighBrush(IServiceProvider b)
        {
            // The context must exist before ProvideValue runs, because ProvideValue uses it as its
            // service provider for the lookup. Which resource dictionaries are searched, and in
            // what order, depends entirely on the context CreateContext returns.
            var c = CreateContext(b);
            // If no resource with this key can be reached from the context, Avalonia's
            // StaticResourceExtension throws instead of returning null. Renaming or removing a
            // SystemControl brush in the application's resources therefore fails when the style
            // that calls this method is built, not when it is drawn.
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// No other method in this class resolves this key.
        /// </summary>
        public static object BuildPageTextBaseHighBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlPageTextBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// This resolves the same key as BuildHighlightAltBaseHighBrush, with a separate lookup on
        /// every call.
        /// </summary>
        public static object BuildHighlightAltBaseHighBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlForegroundBaseMediumBrush is also resolved by the Second and Third
        /// variants.
        /// </summary>
        public static object BuildForegroundBaseMediumBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlHighlightBaseMediumHighBrush is also resolved by the Second variant.
        /// </summary>
        public static object BuildHighlightBaseMediumHighBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightBaseMediumHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// No other method in this class resolves this key. Keep it distinct from
        /// SystemControlHighlightBaseMediumHighBrush, which has its own methods.
        /// </summary>
        public static object BuildHighlightBaseMediumBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlDisabledBaseLowBrush is also resolved by the Second variant.
        /// SystemControlDisabledBaseMediumLowBrush is a different key and is resolved by the
        /// DisabledBaseMediumLow methods.
        /// </summary>
        public static object BuildDisabledBaseLowBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlForegroundBaseMediumHighBrush is also resolved by the Second and Third
        /// variants.
        /// </summary>
        public static object BuildForegroundBaseMediumHighBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlDisabledBaseMediumLowBrush is also resolved by the Second through Seventh
        /// variants, each on its own.
        /// </summary>
        public static object BuildDisabledBaseMediumLowBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlHighlightAltBaseMediumHighBrush is also resolved by the Second variant,
        /// which follows directly below.
        /// </summary>
        public static object BuildHighlightAltBaseMediumHighBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAltBaseMediumHighBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlTransientBackgroundBrush is resolved here and by the Second and Third
        /// variants. It is kept separate from SystemControlTransientBorderBrush, so background and
        /// border can be restyled independently.
        /// </summary>
        public static object BuildTransientBackgroundBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBackgroundBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlTransientBorderBrush is also resolved by the Second and Third variants.
        /// </summary>
        public static object BuildTransientBorderBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBorderBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlTransparentBrush is the most repeated key in this class. This method and
        /// the Second through Eighteenth variants all resolve it. Nothing ties the copies together,
        /// so a rename has to be applied to every one of them.
        /// </summary>
        public static object BuildTransparentBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlHighlightListLowBrush is resolved only here.
        /// SystemControlHighlightListMediumBrush is resolved only by the method that follows.
        /// </summary>
        public static object BuildHighlightListLowBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightListLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightListMediumBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightListMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// This is the first repeat of SystemControlTransparentBrush. Like every other copy, it
        /// returns whatever the lookup finds at the moment it is called.
        /// </summary>
        public static object BuildTransparentBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlForegroundBaseHighBrush is resolved here and by the Second through
        /// Thirteenth variants. Each variant does an independent lookup of the same key.
        /// </summary>
        public static object BuildForegroundBaseHighBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAltBaseHighBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAltBaseHighBrushFourth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// This repeats the SystemControlDisabledBaseMediumLowBrush lookup, independently of the
        /// other copies.
        /// </summary>
        public static object BuildDisabledBaseMediumLowBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseMediumHighBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAltBaseHighBrushFifth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAltBaseHighBrushSixth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAltBaseHighBrushSeventh(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildDisabledBaseMediumLowBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseMediumBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlHighlightAltBaseMediumBrush is also resolved by the Second variant, which
        /// follows directly below.
        /// </summary>
        public static object BuildHighlightAltBaseMediumBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAltBaseMediumBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildDisabledBaseMediumLowBrushFourth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransientBackgroundBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBackgroundBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransientBorderBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBorderBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// This repeats the SystemControlForegroundBaseHighBrush lookup. A renamed resource key
        /// makes this call throw just as the first one does.
        /// </summary>
        public static object BuildForegroundBaseHighBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlDisabledChromeDisabledLowBrush is also resolved by the Second variant.
        /// </summary>
        public static object BuildDisabledChromeDisabledLowBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledChromeDisabledLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// The three Background keys resolved here and in the next two methods are all different
        /// resources. Each is resolved by exactly one method in this class.
        /// </summary>
        public static object BuildBackgroundAltMediumLowBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundAltMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildBackgroundAltMediumBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundAltMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildBackgroundBaseLowBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundBaseLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlHighlightAccentBrush is also resolved by the Second through Fourth
        /// variants. Because every lookup is static, a change to the accent brush is not picked up
        /// by values that have already been resolved.
        /// </summary>
        public static object BuildHighlightAccentBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildDisabledBaseLowBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// SystemControlPageTextBaseMediumBrush is also resolved by the Second variant, which
        /// follows directly below. SystemControlPageTextBaseHighBrush is a separate key and is
        /// resolved only by BuildPageTextBaseHighBrush.
        /// </summary>
        public static object BuildPageTextBaseMediumBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlPageTextBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildPageTextBaseMediumBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlPageTextBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildDisabledChromeDisabledLowBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledChromeDisabledLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// This repeats the SystemControlHighlightAccentBrush lookup, independently of the other
        /// copies.
        /// </summary>
        public static object BuildHighlightAccentBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushFourth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAccentBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushFifth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushSixth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushSeventh(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightAccentBrushFourth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// No other method in this class resolves this key.
        /// </summary>
        public static object BuildHighlightAltChromeWhiteBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// No other method in this class resolves this key.
        /// </summary>
        public static object BuildBackgroundAltHighBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundAltHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseMediumBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildHighlightBaseMediumHighBrushSecond(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightBaseMediumHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseMediumHighBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushFourth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// No other method in this class resolves this key. It is separate from
        /// SystemControlForegroundBaseMediumBrush and SystemControlForegroundBaseMediumHighBrush.
        /// </summary>
        public static object BuildForegroundBaseMediumLowBrush(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransientBackgroundBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBackgroundBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransientBorderBrushThird(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBorderBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushFifth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushSixth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushSeventh(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildDisabledBaseMediumLowBrushFifth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushEighth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushNinth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushTenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildDisabledBaseMediumLowBrushSixth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushEleventh(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushTwelfth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildForegroundBaseHighBrushThirteenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildDisabledBaseMediumLowBrushSeventh(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue((IServiceProvider)c);
        }
        /// <summary>
        /// From here to the end of the class, every method resolves SystemControlTransparentBrush
        /// through its own static lookup.
        /// </summary>
        public static object BuildTransparentBrushEighth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushNinth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushTenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushEleventh(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushTwelfth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushThirteenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushFourteenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushFifteenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushSixteenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushSeventeenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
        public static object BuildTransparentBrushEighteenth(IServiceProvider b)
        {
            var c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue((IServiceProvider)c);
        }
    }
}
