/*
 * Builds the brush objects for the theme's color resources, one public static builder per entry,
 * each taking a service provider and returning a new brush. Most builders pass a color key to
 * CreateStaticBrush, which looks the color up once and copies it into a new SolidColorBrush, so
 * later changes to that color are not followed. The accent builders use CreateAccentBrush instead,
 * which binds the brush color to the SystemAccentColor resource so it keeps tracking it. The
 * opacity variants then set the brush's own opacity on top. Two builders use a fixed literal and
 * ignore the provider.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Media;
using Avalonia.Styling;
using System;
using System.Reactive.Disposables;
namespace Daldevel.AvaloniaTheme.MacOS.Internal {
    internal partial class MacOsTheme: Styles {
    private partial class ResourceBuilders
    {
        /// <summary>
        /// Several builders below repeat a key already used here (SystemBaseMediumLowColor is used
        /// three times), but each call still returns its own new brush, so the duplicates never
        /// share an instance.
        /// </summary>
        public static object BuildBaseMediumLowBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseMediumLowColor");
        }

        public static object BuildChromeBlackHighBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeBlackHighColor");
        }

        public static object BuildChromeHighBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeHighColor");
        }

        public static object BuildChromeMediumBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeMediumColor");
        }

        public static object BuildChromeDisabledLowBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeDisabledLowColor");
        }

        public static object BuildChromeWhiteBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeWhiteColor");
        }

        public static object BuildChromeBlackMediumBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeBlackMediumColor");
        }

        public static object BuildChromeBlackMediumLowBrush2(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeBlackMediumLowColor");
        }

        public static object BuildChromeGrayBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeGrayColor");
        }

        public static object BuildListLowBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemListLowColor");
        }

        public static object BuildListMediumBrush2(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemListMediumColor");
        }

        public static object CreateWhiteBrush(IServiceProvider? serviceProvider)
        {
            // Color.FromUInt32 reads the value as ARGB: 0x00FFFFFF gives alpha 0 with red, green
            // and blue at 255, so the brush is white in its channels but fully transparent when
            // painted. The provider is not consulted.
            return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFFu) };
        }

        public static object BindAccentColorBrush2(IServiceProvider? serviceProvider)
        {
            return CreateAccentBrush(serviceProvider);
        }

        /// <summary>
        /// Gives the same result as BindAccentColorBrush2: a separate brush bound to the same
        /// accent resource.
        /// </summary>
        public static object BindAccentColorBrushSecond(IServiceProvider? serviceProvider)
        {
            return CreateAccentBrush(serviceProvider);
        }

        public static object BuildAltHighBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemAltHighColor");
        }

        public static object BuildBaseHighBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseHighColor");
        }

        public static object BuildBaseLowBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseLowColor");
        }

        public static object BuildBaseMediumBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseMediumColor");
        }

        public static object BuildBaseMediumHighBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseMediumHighColor");
        }

        public static object BuildAltMediumHighBrush(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemAltMediumHighColor");
        }

        public static object BuildBaseMediumLowBrushSecond(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseMediumLowColor");
        }

        public static object BindAccentColorBrushHighOpacity(IServiceProvider? serviceProvider)
        {
            // Every call creates its own brush, so setting Opacity here cannot affect the other
            // accent brushes. The opacity sits on the brush rather than in the bound color, so it
            // stays in place each time SystemAccentColor updates.
            var brush = CreateAccentBrush(serviceProvider);
            brush.Opacity = 0.7;
            return brush;
        }

        public static object BindAccentColorBrushLowOpacity(IServiceProvider? serviceProvider)
        {
            var brush = CreateAccentBrush(serviceProvider);
            brush.Opacity = 0.4;
            return brush;
        }

        public static object BindAccentColorBrushMediumOpacity(IServiceProvider? serviceProvider)
        {
            var brush = CreateAccentBrush(serviceProvider);
            brush.Opacity = 0.6;
            return brush;
        }

        public static object BuildChromeWhiteBrushSecond(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemChromeWhiteColor");
        }

        public static object CreateWhiteBrushSecond(IServiceProvider? serviceProvider)
        {
            // Identical to CreateWhiteBrush: a transparent white from 0x00FFFFFF, with the
            // provider ignored.
            return new SolidColorBrush { Color = Color.FromUInt32(0x00FFFFFFu) };
        }

        public static object BuildBaseHighBrushSecond(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseHighColor");
        }

        public static object BuildBaseLowBrushSecond(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseLowColor");
        }

        public static object BuildBaseMediumBrushSecond(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseMediumColor");
        }

        public static object BuildBaseMediumHighBrushSecond(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseMediumHighColor");
        }

        public static object BuildBaseMediumLowBrushThird(IServiceProvider? serviceProvider)
        {
            return CreateStaticBrush(serviceProvider, "SystemBaseMediumLowColor");
        }

        /// <summary>
        /// Resolves colorKey once, at call time, through a StaticResourceExtension and copies the
        /// result into a fresh brush. The provider parameter is nullable, but the ! only suppresses
        /// the nullable warning; a null is passed straight on to ProvideValue.
        /// </summary>
        private static SolidColorBrush CreateStaticBrush(IServiceProvider? serviceProvider, string colorKey)
        {
            var brush = new SolidColorBrush();
            var value = new StaticResourceExtension(colorKey).ProvideValue(serviceProvider!);
            // If the lookup yields anything other than a Color, including null, the brush is
            // returned with its default color instead of failing here.
            if (value is Color color)
                brush.Color = color;
            return brush;
        }

        /// <summary>
        /// Returns a typed SolidColorBrush, unlike the keyed CreateAccentBrush overload that
        /// returns object, so the opacity builders can set Opacity without a cast. The color comes
        /// from a DynamicResourceExtension on SystemAccentColor, so it is updated whenever that
        /// resource changes rather than being fixed at creation.
        /// </summary>
        private static SolidColorBrush CreateAccentBrush(IServiceProvider? serviceProvider)
        {
            var brush = new SolidColorBrush();
            var binding = new DynamicResourceExtension("SystemAccentColor").ProvideValue(serviceProvider!);
            brush.Bind(SolidColorBrush.ColorProperty, binding);
            return brush;
        }
    }
}
}
