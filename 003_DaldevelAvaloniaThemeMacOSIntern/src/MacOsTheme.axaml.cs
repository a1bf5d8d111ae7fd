/*
 * Declares the theme as an Avalonia Styles collection whose constructor loads its markup, and adds
 * more builders to the nested ResourceBuilders class. Each public builder is a one-line wrapper
 * over one of two private helpers. ResolveStatic looks up an existing brush resource by key and
 * returns it as found, fixing the value when called. The keyed CreateAccentBrush makes a new
 * SolidColorBrush whose color is bound to an accent color resource and keeps following it. Many
 * wrappers repeat the same key, so their results come from identical lookups and differ only in
 * the method that produced them.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Media;
using Avalonia.Styling;
using System;
using Avalonia.Media.Immutable;
using Avalonia.Platform;
using Avalonia.Dialogs;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Controls.Converters;
using Avalonia.Data;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Path = Avalonia.Controls.Shapes.Path;
using Microsoft.Win32;
using Daldevel.AvaloniaControls;
using Avalonia.Threading;
using Daldevel.AvaloniaTheme.Resources;
using Avalonia.Media.Fonts;
using Avalonia;

namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    internal partial class MacOsTheme : Avalonia.Styling.Styles
    {
        
        /// <summary>
        /// Constructing the theme loads its markup at once, passing true to InitializeComponent, so
        /// its styles and resources are filled in before the instance is used.
        /// </summary>
        public MacOsTheme() => InitializeComponent(true);

        private static partial class ResourceBuilders
        {
            /// <summary>
            /// Returns whatever the static lookup of key yields, with no type check, unlike
            /// CreateStaticBrush, which accepts only a Color. The keys passed here name brushes,
            /// not colors, so no brush is built here; the result is the looked-up resource itself.
            /// The lookup runs when the builder is called, so a later replacement of the resource
            /// under that key is not seen.
            /// </summary>
            private static object ResolveStatic(string key, IServiceProvider serviceProvider) =>
                new StaticResourceExtension { ResourceKey = key }.ProvideValue(serviceProvider);

            /// <summary>
            /// Creates a new brush on every call and binds its Color to the dynamic resource named
            /// by colorKey, so the color follows later changes of that resource. It returns object
            /// and takes a non-nullable provider, unlike the key-less overload used by the opacity
            /// builders.
            /// </summary>
            private static object CreateAccentBrush(string colorKey, IServiceProvider serviceProvider)
            {
                var brush = new SolidColorBrush();
                // The binding goes through ColorProperty so later resource updates can replace the
                // value; assigning Color directly would capture only the color current at
                // creation.
                brush.Bind(SolidColorBrush.ColorProperty, new DynamicResourceExtension(colorKey).ProvideValue(serviceProvider));
                return brush;
            }

            /// <summary>
            /// The numbered variants of this name all resolve the same key; they differ only in
            /// name, and each call performs its own lookup.
            /// </summary>
            public static object ResolveStaticForegroundBaseHigh(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticForegroundBaseHigh2(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticForegroundBaseHigh3(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            /// <summary>
            /// Disabled-state lookups are interleaved with the base-high ones; all four
            /// DisabledBaseMediumLow builders resolve one key.
            /// </summary>
            public static object ResolveStaticDisabledBaseMediumLow(IServiceProvider serviceProvider) => ResolveStatic("SystemControlDisabledBaseMediumLowBrush", serviceProvider);
            /// <summary>
            /// ForegroundBaseHigh4 through 9 repeat the same lookup as the first three.
            /// </summary>
            public static object ResolveStaticForegroundBaseHigh4(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticForegroundBaseHigh5(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticForegroundBaseHigh6(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticDisabledBaseMediumLow2(IServiceProvider serviceProvider) => ResolveStatic("SystemControlDisabledBaseMediumLowBrush", serviceProvider);
            public static object ResolveStaticForegroundBaseHigh7(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticForegroundBaseHigh8(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticForegroundBaseHigh9(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseHighBrush", serviceProvider);
            public static object ResolveStaticDisabledBaseMediumLow3(IServiceProvider serviceProvider) => ResolveStatic("SystemControlDisabledBaseMediumLowBrush", serviceProvider);
            /// <summary>
            /// From here through ResolveStaticTransparent29, every Transparent builder returns the
            /// SystemControlTransparentBrush resource, each resolving it separately when it is
            /// called.
            /// </summary>
            public static object ResolveStaticTransparent(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent2(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent3(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent4(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent5(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent6(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent7(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent8(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent9(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent10(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent11(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent12(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent13(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent14(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent15(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent16(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent17(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent18(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent19(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent20(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent21(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent22(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent23(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent24(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            /// <summary>
            /// A run of keys used once each: the medium foreground brush, then the base-medium-high
            /// and base-high highlight brushes, all resolved statically.
            /// </summary>
            public static object ResolveStaticForegroundBaseMedium(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundBaseMediumBrush", serviceProvider);
            public static object ResolveStaticHighlightBaseMediumHigh(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightBaseMediumHighBrush", serviceProvider);
            public static object ResolveStaticHighlightBaseHigh(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightBaseHighBrush", serviceProvider);
            public static object ResolveStaticDisabledBaseMediumLow4(IServiceProvider serviceProvider) => ResolveStatic("SystemControlDisabledBaseMediumLowBrush", serviceProvider);
            /// <summary>
            /// The Dark1 and Light1 accent builders appear as four pairs in this class. Each call
            /// returns a new brush bound to its key, so no two builders share an instance, and
            /// every one follows changes to its accent resource.
            /// </summary>
            public static object CreateAccentBrushDark1(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorDark1", serviceProvider);
            public static object CreateAccentBrushLight1(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorLight1", serviceProvider);
            /// <summary>
            /// Transparent25 through 29 continue the earlier series after the accent builders,
            /// still with the one shared key.
            /// </summary>
            public static object ResolveStaticTransparent25(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            /// <summary>
            /// Unlike the accent builders around it, this one fixes whichever brush the static
            /// lookup returns at call time instead of binding a color.
            /// </summary>
            public static object ResolveStaticForegroundAccent(IServiceProvider serviceProvider) => ResolveStatic("SystemControlForegroundAccentBrush", serviceProvider);
            public static object CreateAccentBrushLight1_2(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorLight1", serviceProvider);
            public static object CreateAccentBrushDark1_2(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorDark1", serviceProvider);
            public static object ResolveStaticTransparent26(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent27(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            public static object ResolveStaticTransparent28(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            /// <summary>
            /// Background base-medium-low recurs below with the suffixes 2 and 3, and all three
            /// resolve one key.
            /// </summary>
            public static object ResolveStaticBackgroundBaseMediumLow(IServiceProvider serviceProvider) => ResolveStatic("SystemControlBackgroundBaseMediumLowBrush", serviceProvider);
            public static object ResolveStaticTransparent29(IServiceProvider serviceProvider) => ResolveStatic("SystemControlTransparentBrush", serviceProvider);
            /// <summary>
            /// Highlight accent is resolved statically here and again in
            /// ResolveStaticHighlightAccent2, each with its own lookup.
            /// </summary>
            public static object ResolveStaticHighlightAccent(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAccentBrush", serviceProvider);
            public static object CreateAccentBrushLight1_3(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorLight1", serviceProvider);
            public static object CreateAccentBrushDark1_3(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorDark1", serviceProvider);
            public static object ResolveStaticBackgroundBaseMediumLow2(IServiceProvider serviceProvider) => ResolveStatic("SystemControlBackgroundBaseMediumLowBrush", serviceProvider);
            public static object ResolveStaticHighlightAccent2(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAccentBrush", serviceProvider);
            public static object CreateAccentBrushLight1_4(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorLight1", serviceProvider);
            public static object CreateAccentBrushDark1_4(IServiceProvider serviceProvider) => CreateAccentBrush("SystemAccentColorDark1", serviceProvider);
            public static object ResolveStaticBackgroundBaseMediumLow3(IServiceProvider serviceProvider) => ResolveStatic("SystemControlBackgroundBaseMediumLowBrush", serviceProvider);
            /// <summary>
            /// The six HighlightAltChromeWhite builders that close the class all resolve
            /// SystemControlHighlightAltChromeWhiteBrush, each through its own static lookup.
            /// </summary>
            public static object ResolveStaticHighlightAltChromeWhite(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAltChromeWhiteBrush", serviceProvider);
            public static object ResolveStaticHighlightAltChromeWhite2(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAltChromeWhiteBrush", serviceProvider);
            public static object ResolveStaticHighlightAltChromeWhite3(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAltChromeWhiteBrush", serviceProvider);
            public static object ResolveStaticHighlightAltChromeWhite4(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAltChromeWhiteBrush", serviceProvider);
            public static object ResolveStaticHighlightAltChromeWhite5(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAltChromeWhiteBrush", serviceProvider);
            public static object ResolveStaticHighlightAltChromeWhite6(IServiceProvider serviceProvider) => ResolveStatic("SystemControlHighlightAltChromeWhiteBrush", serviceProvider);
        }
    }
}
