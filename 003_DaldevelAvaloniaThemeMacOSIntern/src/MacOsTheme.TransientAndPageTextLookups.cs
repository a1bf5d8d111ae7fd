/*
 * Supplies theme brushes by looking up existing "SystemControl…" resources at the moment each
 * builder is called. Every method in ResourceBuilders takes the IServiceProvider it is given and
 * turns it into a context with CreateContext. It then gives that context to a new
 * StaticResourceExtension that holds one fixed key and returns whatever ProvideValue yields, typed
 * as object. The methods keep no fields and share no state, so their results depend only on the
 * key and on the resources the provider's context can reach. Many builders, told apart by suffixes
 * such as Second or Eighteenth, look up the same key. This gives each caller its own builder while
 * the lookups stay identical.
 */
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
    private partial class ResourceBuilders
    {
        /// <summary>
        /// Looks up "SystemControlHighlightAltBaseHighBrush". Seven builders share this key: this
        /// one and the same name with Second through Seventh. Changing the key string here changes
        /// only the callers wired to this method, not the other six.
        /// </summary>
        public static object BuildHighlightAltBaseHighBrush(IServiceProvider serviceProvider)
        {
            // The context is built fresh from this call's provider, and nothing is cached between
            // calls. Two calls made from different places can therefore resolve the same key
            // against different resource scopes.
            var context = CreateContext(serviceProvider);
            // ProvideValue runs at once on a new extension instance, so the result is the resource
            // as it stands now. Replacing the resource under this key later does not change a
            // value already returned. These lines have no null check or fallback, so a missing key
            // is left to the extension's own behavior.
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlPageTextBaseHighBrush". The medium variant
        /// has its own pair, BuildPageTextBaseMediumBrush and BuildPageTextBaseMediumBrushSecond,
        /// so switching text emphasis means choosing a different builder, not a different key here.
        /// </summary>
        public static object BuildPageTextBaseHighBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            // Resource lookup takes the nearest definition in scope. If both an inner dictionary
            // and the application define this key, the inner one wins for callers inside that
            // scope.
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlPageTextBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This builder uses the same key as BuildHighlightAltBaseHighBrush. The Second suffix only
        /// keeps the method name unique; it does not select a lighter, darker or alternate brush.
        /// </summary>
        public static object BuildHighlightAltBaseHighBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            // The key string is repeated in each builder rather than shared through a constant.
            // Renaming the resource therefore means updating every builder that uses it, each one
            // separately.
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlForegroundBaseMediumBrush". BuildForegroundBaseMediumBrushSecond
        /// and BuildForegroundBaseMediumBrushThird resolve the same key.
        /// </summary>
        public static object BuildForegroundBaseMediumBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlHighlightBaseMediumHighBrush", which is also used by
        /// BuildHighlightBaseMediumHighBrushSecond. The key differs from the next builder's key
        /// only by its trailing "High", so check both when editing either.
        /// </summary>
        public static object BuildHighlightBaseMediumHighBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightBaseMediumHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlHighlightBaseMediumBrush". It stays separate
        /// from the MediumHigh pair above, and no suffixed copy of it exists.
        /// </summary>
        public static object BuildHighlightBaseMediumBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightBaseMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlDisabledBaseLowBrush", which BuildDisabledBaseLowBrushSecond also
        /// resolves. Keep it apart from the DisabledBaseMediumLow and DisabledChromeDisabledLow
        /// keys, which have their own builders.
        /// </summary>
        public static object BuildDisabledBaseLowBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlForegroundBaseMediumHighBrush". Three builders resolve it: this
        /// one and the same name with Second and Third.
        /// </summary>
        public static object BuildForegroundBaseMediumHighBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the first of seven builders for "SystemControlDisabledBaseMediumLowBrush"; the
        /// rest carry the suffixes Second through Seventh.
        /// </summary>
        public static object BuildDisabledBaseMediumLowBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlHighlightAltBaseMediumHighBrush". Its only twin is the Second
        /// builder that follows.
        /// </summary>
        public static object BuildHighlightAltBaseMediumHighBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This builder resolves the same key as BuildHighlightAltBaseMediumHighBrush. Each call
        /// still creates its own context and extension, so the two never share a lookup result.
        /// </summary>
        public static object BuildHighlightAltBaseMediumHighBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlTransientBackgroundBrush", which the Second and Third builders of
        /// the same name also resolve.
        /// </summary>
        public static object BuildTransientBackgroundBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBackgroundBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlTransientBorderBrush". Like the background key above, it has
        /// Second and Third copies, so the border and background builders come in three matching
        /// pairs.
        /// </summary>
        public static object BuildTransientBorderBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBorderBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the first of eighteen builders for "SystemControlTransparentBrush", named from
        /// this one through BuildTransparentBrushEighteenth. It is the most repeated key in the
        /// class.
        /// </summary>
        public static object BuildTransparentBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            // Whatever the key resolves to is passed back unchanged. The method does not check
            // that it is a brush, so the caller's cast decides what happens on a type mismatch.
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlHighlightListLowBrush".
        /// </summary>
        public static object BuildHighlightListLowBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightListLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlHighlightListMediumBrush". It pairs by name
        /// with the List Low builder above but resolves a separate key.
        /// </summary>
        public static object BuildHighlightListMediumBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightListMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// The second Transparent builder uses the same key and the same steps as
        /// BuildTransparentBrush.
        /// </summary>
        public static object BuildTransparentBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the first of thirteen builders for "SystemControlForegroundBaseHighBrush", named
        /// from this one through BuildForegroundBaseHighBrushThirteenth.
        /// </summary>
        public static object BuildForegroundBaseHighBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the third of the HighlightAltBaseHigh builders and uses the same key as the
        /// first.
        /// </summary>
        public static object BuildHighlightAltBaseHighBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildHighlightAltBaseHighBrushFourth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second of the seven DisabledBaseMediumLow builders.
        /// </summary>
        public static object BuildDisabledBaseMediumLowBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second of the three ForegroundBaseMediumHigh builders.
        /// </summary>
        public static object BuildForegroundBaseMediumHighBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumHighBrush"}.ProvideValue(context);
        }
        public static object BuildHighlightAltBaseHighBrushFifth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildHighlightAltBaseHighBrushSixth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the last of the HighlightAltBaseHigh builders. Its name ends the Second through
        /// Seventh series that follows the base name.
        /// </summary>
        public static object BuildHighlightAltBaseHighBrushSeventh(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildDisabledBaseMediumLowBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second of the three ForegroundBaseMedium builders.
        /// </summary>
        public static object BuildForegroundBaseMediumBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlHighlightAltBaseMediumBrush", which
        /// BuildHighlightAltBaseMediumBrushSecond also resolves. It differs from the
        /// HighlightAltBaseMediumHigh key by its final word only.
        /// </summary>
        public static object BuildHighlightAltBaseMediumBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumBrush"}.ProvideValue(context);
        }
        public static object BuildHighlightAltBaseMediumBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltBaseMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the fourth DisabledBaseMediumLow builder.
        /// </summary>
        public static object BuildDisabledBaseMediumLowBrushFourth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second TransientBackground builder, matched by the TransientBorder builder
        /// that follows.
        /// </summary>
        public static object BuildTransientBackgroundBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBackgroundBrush"}.ProvideValue(context);
        }
        public static object BuildTransientBorderBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBorderBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second ForegroundBaseHigh builder. The Third follows directly, and the rest
        /// appear further down.
        /// </summary>
        public static object BuildForegroundBaseHighBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlDisabledChromeDisabledLowBrush";
        /// BuildDisabledChromeDisabledLowBrushSecond resolves it too. It is a separate key from
        /// DisabledBaseLow even though both names describe a disabled, low state.
        /// </summary>
        public static object BuildDisabledChromeDisabledLowBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledChromeDisabledLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlBackgroundAltMediumLowBrush".
        /// </summary>
        public static object BuildBackgroundAltMediumLowBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundAltMediumLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlBackgroundAltMediumBrush".
        /// </summary>
        public static object BuildBackgroundAltMediumBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundAltMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlBackgroundBaseLowBrush". It uses the Base
        /// family, unlike the Alt background keys around it.
        /// </summary>
        public static object BuildBackgroundBaseLowBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundBaseLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlHighlightAccentBrush". Four builders share this key: this one and
        /// the same name with Second, Third and Fourth.
        /// </summary>
        public static object BuildHighlightAccentBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second DisabledBaseLow builder and repeats the first's lookup.
        /// </summary>
        public static object BuildDisabledBaseLowBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// Looks up "SystemControlPageTextBaseMediumBrush". The Second builder that follows is its
        /// only twin.
        /// </summary>
        public static object BuildPageTextBaseMediumBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlPageTextBaseMediumBrush"}.ProvideValue(context);
        }
        public static object BuildPageTextBaseMediumBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlPageTextBaseMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second DisabledChromeDisabledLow builder.
        /// </summary>
        public static object BuildDisabledChromeDisabledLowBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledChromeDisabledLowBrush"}.ProvideValue(context);
        }
        public static object BuildHighlightAccentBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// The third and fourth Transparent builders sit here, between HighlightAccent builders, so
        /// the order of the methods does not group builders by key.
        /// </summary>
        public static object BuildTransparentBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushFourth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the third HighlightAccent builder.
        /// </summary>
        public static object BuildHighlightAccentBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushFifth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushSixth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// The seventh Transparent builder ends the run of three that started with the Fifth.
        /// </summary>
        public static object BuildTransparentBrushSeventh(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the last HighlightAccent builder.
        /// </summary>
        public static object BuildHighlightAccentBrushFourth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAccentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlHighlightAltChromeWhiteBrush", the one key
        /// here from the Chrome White family.
        /// </summary>
        public static object BuildHighlightAltChromeWhiteBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlBackgroundAltHighBrush". It completes the Alt
        /// background keys alongside the Medium and MediumLow builders.
        /// </summary>
        public static object BuildBackgroundAltHighBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlBackgroundAltHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the third and last ForegroundBaseMedium builder.
        /// </summary>
        public static object BuildForegroundBaseMediumBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the second HighlightBaseMediumHigh builder.
        /// </summary>
        public static object BuildHighlightBaseMediumHighBrushSecond(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlHighlightBaseMediumHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the third and last ForegroundBaseMediumHigh builder.
        /// </summary>
        public static object BuildForegroundBaseMediumHighBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumHighBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushFourth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the only builder for "SystemControlForegroundBaseMediumLowBrush". It is a
        /// foreground key, not a disabled one, even though it ends in "MediumLow" like
        /// DisabledBaseMediumLow.
        /// </summary>
        public static object BuildForegroundBaseMediumLowBrush(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseMediumLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// The Third TransientBackground and TransientBorder builders close both series.
        /// </summary>
        public static object BuildTransientBackgroundBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBackgroundBrush"}.ProvideValue(context);
        }
        public static object BuildTransientBorderBrushThird(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransientBorderBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// The ForegroundBaseHigh builders named Fifth through Thirteenth appear from here on, with
        /// DisabledBaseMediumLow builders between them.
        /// </summary>
        public static object BuildForegroundBaseHighBrushFifth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushSixth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushSeventh(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the fifth DisabledBaseMediumLow builder. The Sixth and Seventh follow after each
        /// run of three ForegroundBaseHigh builders.
        /// </summary>
        public static object BuildDisabledBaseMediumLowBrushFifth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushEighth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushNinth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushTenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildDisabledBaseMediumLowBrushSixth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushEleventh(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        public static object BuildForegroundBaseHighBrushTwelfth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the thirteenth and last ForegroundBaseHigh builder.
        /// </summary>
        public static object BuildForegroundBaseHighBrushThirteenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the seventh and last DisabledBaseMediumLow builder.
        /// </summary>
        public static object BuildDisabledBaseMediumLowBrushSeventh(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// The remaining Transparent builders, Eighth through Eighteenth, run one after another
        /// from here to the end of the class.
        /// </summary>
        public static object BuildTransparentBrushEighth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushNinth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushTenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushEleventh(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushTwelfth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushThirteenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushFourteenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushFifteenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushSixteenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        public static object BuildTransparentBrushSeventeenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
        /// <summary>
        /// This is the eighteenth and final Transparent builder. It follows the same pattern: build
        /// a context from this call's provider, then make a one-time static lookup of the key.
        /// </summary>
        public static object BuildTransparentBrushEighteenth(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            // Like every builder here, it returns the raw ProvideValue result without converting
            // or caching it, so repeated calls repeat the lookup.
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension(){ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
        }
    }
}
