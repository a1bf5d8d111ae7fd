#nullable enable
#pragma warning disable 1591
using Avalonia;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using System;
namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    
    internal partial class MacOsTheme : global::Avalonia.Styling.Styles
    {
        private partial class ResourceBuilders
        {
            public static object GetHighlightAltChromeWhiteBrush2(IServiceProvider serviceProvider)
            {
                // These builders resolve keys through the context from CreateContext, rather than
                // passing serviceProvider straight to ProvideValue as the builders in the other
                // file do.
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"}.ProvideValue(context);
            }
            public static object GetDisabledBaseMediumLowBrush6(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetForegroundBaseHighBrush6(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetHighlightBaseHighBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"}.ProvideValue(context);
            }
            /// <summary>
            /// This uses the same key as GetHighlightBaseHighBrush2. The Alt builders repeat a key
            /// under a new name so each can change alone.
            /// </summary>
            public static object GetHighlightBaseHighBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetDisabledBaseMediumLowBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetForegroundTransparentBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"}.ProvideValue(context);
            }
            public static object GetForegroundTransparentBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"}.ProvideValue(context);
            }
            public static object GetHighlightTransparentBrush3(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightTransparentBrush"}.ProvideValue(context);
            }
            public static object GetDisabledTransparentBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltTransparentBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltTransparentBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltTransparentBrushAlt(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltTransparentBrush"}.ProvideValue(context);
            }
            /// <summary>
            /// SystemControlTransparentBrush is looked up by this and many later builders. Changing
            /// the key in one leaves the others as they are.
            /// </summary>
            public static object GetTransparentBrush17(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetDisabledTransparentBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"}.ProvideValue(context);
            }
            public static object GetForegroundTransparentBrushAlt22(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"}.ProvideValue(context);
            }
            public static object GetHighlightBaseMediumLowBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetHighlightTransparentBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightTransparentBrush"}.ProvideValue(context);
            }
            public static object GetDisabledTransparentBrushAlt22(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"}.ProvideValue(context);
            }
            public static object CreateWhiteSolidBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                // 0xffffff is the same value as the 16777215U used by the white builders in the
                // other file.
                return new SolidColorBrush{Color = Color.FromUInt32(0xffffff)};
            }
            public static object GetForegroundBaseMediumBrush4(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseMediumBrush"}.ProvideValue(context);
            }
            public static object GetBaseHighColor(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemBaseHighColor"}.ProvideValue(context);
            }
            public static object CreateHyperlinkVisitedBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new SolidColorBrush();
                // PushParent makes the new brush the object the lookup is done for. It must come
                // before ProvideValue, which reads the context, and it is undone by PopParent
                // below.
                context.PushParent(brush);
                // This names the property the value is meant for, so HyperlinkVisitedColor is
                // resolved for a Color target. Like the parent, it has to be set before
                // ProvideValue runs.
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                var color = new StaticResourceExtension("HyperlinkVisitedColor").ProvideValue(context);
                // The target property is cleared straight after the lookup so it does not linger
                // on the context for later uses.
                context.ProvideTargetProperty = null;
                // The static result is stored once as a plain value. Unlike the accent brushes
                // below, nothing is bound here.
                brush.SetValue(SolidColorBrush.ColorProperty, color);
                // The parent is popped last, after the value is set, so the push in this method is
                // matched by exactly one pop.
                context.PopParent();
                return brush;
            }
            public static object CreateAccentColorBoundBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                // DynamicResourceExtension returns a binding rather than a colour. Passing it to
                // Bind keeps the brush in step when SystemAccentColor changes.
                var binding = new DynamicResourceExtension("SystemAccentColor").ProvideValue(context);
                context.ProvideTargetProperty = null;
                // The binding is attached to this brush alone, so each call yields a brush with
                // its own subscription.
                brush.Bind(SolidColorBrush.ColorProperty, binding);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// This uses the same key and steps as CreateAccentColorBoundBrush. Each call still
            /// returns a separate brush and binding.
            /// </summary>
            public static object CreateAccentColorBoundBrushAlt(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                var binding = new DynamicResourceExtension("SystemAccentColor").ProvideValue(context);
                context.ProvideTargetProperty = null;
                brush.Bind(SolidColorBrush.ColorProperty, binding);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// This follows the same steps as the accent brushes above but binds to
            /// SystemAccentColorDark1 instead.
            /// </summary>
            public static object CreateAccentDark1BoundBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                var binding = new DynamicResourceExtension("SystemAccentColorDark1").ProvideValue(context);
                context.ProvideTargetProperty = null;
                brush.Bind(SolidColorBrush.ColorProperty, binding);
                context.PopParent();
                return brush;
            }
            public static object GetDisabledBaseMediumLowBrushAlt22(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
            }
            /// <summary>
            /// This uses the same key and steps as CreateHyperlinkVisitedBrush. It is kept as its
            /// own builder so either can change alone.
            /// </summary>
            public static object CreateHyperlinkVisitedBrushAlt(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                var color = new StaticResourceExtension("HyperlinkVisitedColor").ProvideValue(context);
                context.ProvideTargetProperty = null;
                brush.SetValue(SolidColorBrush.ColorProperty, color);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// This is a third copy of the HyperlinkVisitedColor builder, and each copy returns its
            /// own brush.
            /// </summary>
            public static object CreateHyperlinkVisitedBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                var color = new StaticResourceExtension("HyperlinkVisitedColor").ProvideValue(context);
                context.ProvideTargetProperty = null;
                brush.SetValue(SolidColorBrush.ColorProperty, color);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// This does the same lookup as CreateHyperlinkVisitedBrush and adds an opacity of 0.9,
            /// set while the brush is still the pushed parent.
            /// </summary>
            public static object CreateHyperlinkVisitedBrushWithOpacity(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = SolidColorBrush.ColorProperty;
                var color = new StaticResourceExtension("HyperlinkVisitedColor").ProvideValue(context);
                context.ProvideTargetProperty = null;
                brush.SetValue(SolidColorBrush.ColorProperty, color);
                // Opacity multiplies the colour's own alpha, so an opaque colour here draws at
                // 90%.
                brush.Opacity = 0.9;
                context.PopParent();
                return brush;
            }
            public static object GetTransparentBrushAlt(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object CreateSemiTransparentBlackBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                // FromUInt32 reads its argument as ARGB with alpha in the top byte, so a change to
                // this constant or the next one must keep that layout.
                return new SolidColorBrush{Color = Color.FromUInt32(0x9000000)};
            }
            public static object CreateFaintBlackBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new SolidColorBrush{Color = Color.FromUInt32(0x6000000)};
            }
            public static object GetTransparentBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt3(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt4(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt5(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt6(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetForegroundBaseHighBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltBaseHighBrush9(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltBaseHighBrushAlt(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetDisabledBaseMediumLowBrushAlt3(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltBaseHighBrushAlt2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltBaseHighBrushAlt3(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltBaseHighBrushAlt4(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetDisabledBaseMediumLowBrushAlt4(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt7(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetHighlightListMediumBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightListMediumBrush"}.ProvideValue(context);
            }
            public static object GetHighlightListLowBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightListLowBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt8(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetHighlightListAccentLowBrush3(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightListAccentLowBrush"}.ProvideValue(context);
            }
            public static object GetHighlightListAccentHighBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightListAccentHighBrush"}.ProvideValue(context);
            }
            public static object GetHighlightListAccentMediumBrush(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightListAccentMediumBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt9(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt10(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt11(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt12(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt13(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt14(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt15(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetTransparentBrushAlt16(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"}.ProvideValue(context);
            }
            public static object GetBackgroundAltMediumLowBrush3(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlBackgroundAltMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetPageBackgroundAltMediumBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlPageBackgroundAltMediumBrush"}.ProvideValue(context);
            }
            public static object GetBackgroundListMediumBrush2(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlBackgroundListMediumBrush"}.ProvideValue(context);
            }
            public static object GetBackgroundBaseLowBrush3(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"}.ProvideValue(context);
            }
            public static object GetHighlightListAccentLowBrushAlt(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightListAccentLowBrush"}.ProvideValue(context);
            }
            public static object GetHighlightTransparentBrushAlt22(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightTransparentBrush"}.ProvideValue(context);
            }
            public static object GetHighlightBaseMediumLowBrushAlt(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetForegroundBaseHighBrushAlt22(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"}.ProvideValue(context);
            }
            public static object GetDisabledBaseMediumLowBrushAlt5(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"}.ProvideValue(context);
            }
            public static object GetHighlightAltBaseHighBrushAlt5(IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"}.ProvideValue(context);
            }
        }
    }
}
