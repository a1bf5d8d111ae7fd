/*
 * Supplies the values for a theme's resource entries through static factory methods. Each method
 * takes an IServiceProvider and builds a lookup context with CreateContext before doing anything
 * else. Most methods resolve one named resource with StaticResourceExtension and return the found
 * object unchanged, so the result depends on what the resource tree holds when the call runs. A
 * few build a SolidColorBrush whose Color comes from a resource, either by a one-time static
 * lookup (sometimes followed by an Opacity) or by a DynamicResourceExtension binding that keeps
 * following the resource. The remaining methods return brushes built from fixed packed ARGB
 * numbers. Each brush builder pushes the brush as parent and sets ProvideTargetProperty before the
 * lookup, then clears the target and pops the parent in reverse order.
 */
using System;
using System.Reactive;
using Avalonia;
using Avalonia.Controls;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Metadata;
using Avalonia.Threading;
using CompiledAvaloniaXaml;
using Avalonia.Controls.Primitives;
using Avalonia.Styling;

namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    partial class MacOsTheme : global::Avalonia.Styling.Styles
    {
        private partial class ResourceBuilders
        {
            /// <summary>
            /// Resolves SystemControlBackgroundTransparentRevealBorderBrush once through
            /// StaticResourceExtension. The return type is object because the found value is handed
            /// back without conversion.
            /// </summary>
            public static object ProvideRevealBorderBrush(global::System.IServiceProvider serviceProvider)
            {
                // The extension searches for the key through this context, so the lookup sees only
                // what the caller's service provider makes reachable.
                var context = CreateContext(serviceProvider);
                // ProvideValue runs immediately on the new extension, so ResourceKey has to be set
                // in the object initializer; assigning it afterwards would be too late for this
                // call.
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundTransparentRevealBorderBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideRevealBorderBrush. Each call performs its own lookup
            /// against its own freshly built context.
            /// </summary>
            public static object ProvideRevealBorderBrushSecond(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundTransparentRevealBorderBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Returns the SystemControlTransparentBrush resource. No fallback is supplied here, so
            /// whatever the extension does for a missing key reaches the caller unchanged.
            /// </summary>
            public static object ProvideTransparentBrush21(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlBackgroundBaseLowBrush. The Alt, Alt2, Alt3 and Alt4
            /// variants further down request this same key, five methods in all.
            /// </summary>
            public static object ProvideBackgroundBaseLowBrush4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundBaseLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Builds a new SolidColorBrush whose Color is taken once from SystemBaseHighColor,
            /// then dims the whole brush through Opacity.
            /// </summary>
            public static object ProvideBaseHighColorBrushWithOpacity(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                // A fresh brush is created on every call, so the Opacity set below changes only
                // this instance and never the looked-up color resource.
                var brush = new global::Avalonia.Media.SolidColorBrush();
                // Pushing the brush as parent lets the lookup see the object under construction.
                // The matching PopParent must run before return to keep the parent stack balanced.
                context.PushParent(brush);
                // Naming ColorProperty as the target tells the extension which property will
                // receive the value, so the result can be treated as a Color.
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // The static lookup resolves SystemBaseHighColor only once, so later changes to
                // that resource do not reach this brush. The brush and the found value are then
                // passed together to XamlDynamicSetter_1.
                XamlDynamicSetters.XamlDynamicSetter_1(brush, new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemBaseHighColor").ProvideValue(context));
                // Cleared right after the lookup so the target property does not stay on the
                // context beyond the assignment it was set for.
                context.ProvideTargetProperty = null;
                // Opacity scales the brush on top of the color's own alpha. For example, a color
                // with alpha 255 draws at 255 × 0.1 ≈ 25.5, about a tenth of full strength.
                brush.Opacity = 0.1;
                // Pops in reverse order of the push, leaving the parent stack exactly as it was
                // when this method began.
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Static lookup of SystemControlBackgroundBaseMediumLowBrush, returned as found.
            /// </summary>
            public static object ProvideBackgroundBaseMediumLowBrush3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundBaseMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideBackgroundBaseLowBrush4, through a separate context
            /// and a separate lookup.
            /// </summary>
            public static object ProvideBackgroundBaseLowBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundBaseLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightAccentBrush. Unlike the BindAccent builders,
            /// its result is fixed at the moment of lookup.
            /// </summary>
            public static object ProvideHighlightAccentBrush5(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAccentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Builds a SolidColorBrush whose Color is bound to SystemAccentColorLight1 through
            /// DynamicResourceExtension. The brush therefore follows later changes to that resource
            /// instead of copying its value once.
            /// </summary>
            public static object BindAccentColorLight1Brush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // DynamicResourceExtension.ProvideValue yields a binding rather than a color. Bind
                // subscribes ColorProperty to that binding, so the brush updates whenever the
                // resource changes, such as on a theme switch.
                brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorLight1").ProvideValue(context));
                // The target is cleared only after Bind, because the extension needs it while it
                // produces the binding.
                context.ProvideTargetProperty = null;
                // Popping the parent does not end the binding; it stays attached to the returned
                // brush for the brush's lifetime.
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Follows the same steps as BindAccentColorLight1Brush2 but tracks
            /// SystemAccentColorDark1.
            /// </summary>
            public static object BindAccentColorDark1Brush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // This builder uses Bind rather than the setter used by the static builders, and
                // it sets no Opacity, so the brush keeps its default opacity.
                brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorDark1").ProvideValue(context));
                context.ProvideTargetProperty = null;
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Third method here that returns SystemControlBackgroundBaseLowBrush.
            /// </summary>
            public static object ProvideBackgroundBaseLowBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundBaseLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlForegroundBaseHighBrush. The Alt and Alt2 variants
            /// below request the same key.
            /// </summary>
            public static object ProvideForegroundBaseHighBrush4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightBaseHighBrush, also requested by
            /// ProvideHighlightBaseHighBrushAlt.
            /// </summary>
            public static object ProvideHighlightBaseHighBrush3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideHighlightBaseHighBrush3.
            /// </summary>
            public static object ProvideHighlightBaseHighBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlDisabledBaseMediumLowBrush. Six methods here request
            /// this key: this one and the Alt through Alt5 variants.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrush5(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightAltChromeWhiteBrush. Three methods ask for
            /// it: this one, Alt and Alt2.
            /// </summary>
            public static object ProvideHighlightAltChromeWhiteBrush7(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideHighlightAltChromeWhiteBrush7.
            /// </summary>
            public static object ProvideHighlightAltChromeWhiteBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Third lookup of SystemControlHighlightAltChromeWhiteBrush, again with its own
            /// context.
            /// </summary>
            public static object ProvideHighlightAltChromeWhiteBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideDisabledBaseMediumLowBrush5.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlForegroundTransparentBrush, shared with
            /// ProvideForegroundTransparentBrushAlt.
            /// </summary>
            public static object ProvideForegroundTransparentBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideForegroundTransparentBrush2.
            /// </summary>
            public static object ProvideForegroundTransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightTransparentBrush; no other method here
            /// requests this key.
            /// </summary>
            public static object ProvideHighlightTransparentBrush3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlDisabledTransparentBrush, also requested by
            /// ProvideDisabledTransparentBrushAlt.
            /// </summary>
            public static object ProvideDisabledTransparentBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightAltTransparentBrush. This method and its Alt
            /// and Alt2 variants make three requests for it.
            /// </summary>
            public static object ProvideHighlightAltTransparentBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideHighlightAltTransparentBrush.
            /// </summary>
            public static object ProvideHighlightAltTransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Third request for SystemControlHighlightAltTransparentBrush.
            /// </summary>
            public static object ProvideHighlightAltTransparentBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideDisabledTransparentBrush2.
            /// </summary>
            public static object ProvideDisabledTransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledTransparentBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlPageBackgroundMediumAltMediumBrush.
            /// ProvidePageBackgroundMediumAltMediumBrushAlt requests the same key.
            /// </summary>
            public static object ProvidePageBackgroundMediumAltMediumBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlPageBackgroundMediumAltMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideForegroundBaseHighBrush4.
            /// </summary>
            public static object ProvideForegroundBaseHighBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Third of the six methods that return SystemControlDisabledBaseMediumLowBrush.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlForegroundBaseMediumHighBrush; it is the only method
            /// here using this key.
            /// </summary>
            public static object ProvideForegroundBaseMediumHighBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundBaseMediumHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Fourth method returning SystemControlDisabledBaseMediumLowBrush.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlForegroundBaseMediumBrush, shared with
            /// ProvideForegroundBaseMediumBrushAlt.
            /// </summary>
            public static object ProvideForegroundBaseMediumBrush4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundBaseMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Fifth method returning SystemControlDisabledBaseMediumLowBrush.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushAlt4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Third request for SystemControlForegroundBaseHighBrush.
            /// </summary>
            public static object ProvideForegroundBaseHighBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlBackgroundAltMediumLowBrush.
            /// </summary>
            public static object ProvideBackgroundAltMediumLowBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundAltMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlPageBackgroundAltMediumBrush, which differs from the
            /// MediumAltMedium key used above.
            /// </summary>
            public static object ProvidePageBackgroundAltMediumBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlPageBackgroundAltMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Fourth method returning SystemControlBackgroundBaseLowBrush.
            /// </summary>
            public static object ProvideBackgroundBaseLowBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundBaseLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Fifth method returning SystemControlBackgroundBaseLowBrush.
            /// </summary>
            public static object ProvideBackgroundBaseLowBrushAlt4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundBaseLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightListAccentLowBrush, also requested by
            /// ProvideHighlightListAccentLowBrushAlt.
            /// </summary>
            public static object ProvideHighlightListAccentLowBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightListAccentLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideForegroundBaseMediumBrush4.
            /// </summary>
            public static object ProvideForegroundBaseMediumBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlForegroundBaseMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightBaseMediumHighBrush.
            /// </summary>
            public static object ProvideHighlightBaseMediumHighBrush3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightBaseMediumHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightBaseMediumBrush.
            /// </summary>
            public static object ProvideHighlightBaseMediumBrush3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightBaseMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlDisabledBaseLowBrush.
            /// </summary>
            public static object ProvideDisabledBaseLowBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledBaseLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvidePageBackgroundMediumAltMediumBrush.
            /// </summary>
            public static object ProvidePageBackgroundMediumAltMediumBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlPageBackgroundMediumAltMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlBackgroundChromeMediumLowBrush.
            /// </summary>
            public static object ProvideBackgroundChromeMediumLowBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundChromeMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlTransientBorderBrush.
            /// </summary>
            public static object ProvideTransientBorderBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlTransientBorderBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Follows the same steps as ProvideBaseHighColorBrushWithOpacity, reading
            /// SystemChromeMediumColor once and applying a much higher Opacity.
            /// </summary>
            public static object ProvideChromeMediumColorBrushWithOpacity(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // A one-time static lookup, so the brush keeps this color even if
                // SystemChromeMediumColor is later replaced.
                XamlDynamicSetters.XamlDynamicSetter_1(brush, new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemChromeMediumColor").ProvideValue(context));
                context.ProvideTargetProperty = null;
                // At 0.9, a color with alpha 255 draws at about 255 × 0.9 ≈ 229.5, so only
                // slightly see-through.
                brush.Opacity = 0.9;
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Returns a new mutable SolidColorBrush with a fixed packed color, without consulting
            /// the resource tree at all.
            /// </summary>
            public static object CreateBlackSolidColorBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                // Color.FromUInt32 reads the number as ARGB with alpha in the top byte. Because
                // the value is a literal, theme or resource changes never affect this brush.
                return new global::Avalonia.Media.SolidColorBrush { Color = global::Avalonia.Media.Color.FromUInt32(4278190080U) };
            }
            /// <summary>
            /// Builds a fixed-color SolidColorBrush in the same way as CreateBlackSolidColorBrush,
            /// but from a different packed value.
            /// </summary>
            public static object CreateTransparentWhiteSolidBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                // SolidColorBrush is mutable, so whoever receives this instance can still change
                // its Color, unlike with the immutable brushes built further down.
                return new global::Avalonia.Media.SolidColorBrush { Color = global::Avalonia.Media.Color.FromUInt32(16777215U) };
            }
            /// <summary>
            /// Uses the same packed value as CreateBlackSolidColorBrush but returns a separate
            /// instance on each call.
            /// </summary>
            public static object CreateBlackSolidColorBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Media.SolidColorBrush { Color = global::Avalonia.Media.Color.FromUInt32(4278190080U) };
            }
            /// <summary>
            /// Builds a fixed-color SolidColorBrush from a packed ARGB literal.
            /// </summary>
            public static object CreateLightGraySolidBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Media.SolidColorBrush { Color = global::Avalonia.Media.Color.FromUInt32(4293256677U) };
            }
            /// <summary>
            /// Builds a fixed-color SolidColorBrush from another packed ARGB literal.
            /// </summary>
            public static object CreateGraySolidBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Media.SolidColorBrush { Color = global::Avalonia.Media.Color.FromUInt32(4291480266U) };
            }
            /// <summary>
            /// Static lookup of SystemControlBackgroundAltHighBrush.
            /// </summary>
            public static object ProvideBackgroundAltHighBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlBackgroundAltHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Unlike its neighbours, this key is not a ...Brush name. The found object is returned
            /// as is, whatever its type.
            /// </summary>
            public static object ProvideBaseLowColor2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemBaseLowColor"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Returns an ImmutableSolidColorBrush built from the same packed number used by
            /// CreateTransparentWhiteSolidBrush. Its color cannot be changed after construction.
            /// </summary>
            public static object CreateTransparentWhiteImmutableBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                // The uint constructor takes a packed ARGB value and leaves opacity at its
                // default.
                return new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(16777215U);
            }
            /// <summary>
            /// Uses the same value as CreateTransparentWhiteImmutableBrush and creates a new
            /// instance on each call.
            /// </summary>
            public static object CreateTransparentWhiteImmutableBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Media.Immutable.ImmutableSolidColorBrush(16777215U);
            }
            /// <summary>
            /// Sixth and last method returning SystemControlDisabledBaseMediumLowBrush.
            /// </summary>
            public static object ProvideDisabledBaseMediumLowBrushAlt5(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightListLowBrush.
            /// </summary>
            public static object ProvideHighlightListLowBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightListLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightAltBaseHighBrush. Five methods here request
            /// it: this one and Alt through Alt4, interleaved with the list-highlight lookups.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightListMediumBrush.
            /// </summary>
            public static object ProvideHighlightListMediumBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightListMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Second request for SystemControlHighlightAltBaseHighBrush.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Requests the same key as ProvideHighlightListAccentLowBrush2.
            /// </summary>
            public static object ProvideHighlightListAccentLowBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightListAccentLowBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Third request for SystemControlHighlightAltBaseHighBrush.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightListAccentMediumBrush.
            /// </summary>
            public static object ProvideHighlightListAccentMediumBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightListAccentMediumBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Fourth request for SystemControlHighlightAltBaseHighBrush.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Static lookup of SystemControlHighlightListAccentHighBrush.
            /// </summary>
            public static object ProvideHighlightListAccentHighBrush2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightListAccentHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Fifth request for SystemControlHighlightAltBaseHighBrush.
            /// </summary>
            public static object ProvideHighlightAltBaseHighBrushAlt4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension
                {
                    ResourceKey = "SystemControlHighlightAltBaseHighBrush"
                }.ProvideValue(context);
            }
            /// <summary>
            /// Builds a SolidColorBrush bound dynamically to SystemAccentColor, using the same
            /// push, bind, clear and pop sequence as the other BindAccent builders.
            /// </summary>
            public static object BindAccentColorBrush3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // The binding keeps Color in step with SystemAccentColor after this method
                // returns, whereas ProvideHighlightAccentBrush5 captures its value only once.
                brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColor").ProvideValue(context));
                context.ProvideTargetProperty = null;
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Resolves SystemAltHighColor statically into a new SolidColorBrush, like the
            /// WithOpacity builders but without changing Opacity.
            /// </summary>
            public static object ProvideAltHighColorBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // SystemAltHighColor is looked up once here; the brush does not follow later
                // changes to that resource.
                XamlDynamicSetters.XamlDynamicSetter_1(brush, new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemAltHighColor").ProvideValue(context));
                context.ProvideTargetProperty = null;
                // The pop balances the push made before the lookup, so the brush is returned with
                // the context's parent stack restored.
                context.PopParent();
                return brush;
            }
        }
    }
}
