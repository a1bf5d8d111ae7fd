#pragma warning disable XAML1001
namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    internal partial class MacOsTheme : global::Avalonia.Styling.Styles
    {
        /// <summary>
        /// Each method here builds one named resource on demand from the service provider it is
        /// given. Methods that only forward a system key return whatever that lookup yields.
        /// Methods that build a SolidColorBrush return a new brush instance on every call.
        /// </summary>
        private partial class ResourceBuilders
        {
            /// <summary>
            /// The brush takes the base-high colour and sets Opacity to 0.1. Opacity scales the
            /// colour's own alpha, so a fully opaque base colour draws at one tenth strength.
            /// </summary>
            public static object DimmedBaseHighColorBrush(global::System.IServiceProvider param)
            {
                // Each builder creates its own context, so parent and target-property state never
                // leaks between resources.
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                // The brush must be the current parent while the colour is resolved, so the lookup
                // starts from the right place in the tree. Pop it before returning, or the parent
                // stack stays unbalanced.
                ctx.PushParent(source1);
                // A static lookup resolves once, when the brush is built. A later change to
                // SystemBaseHighColor does not reach this brush.
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemBaseHighColor");
                // Setting the target property tells the extension it is filling a Color slot, not
                // a brush slot. It is cleared straight after so the next lookup on this context
                // does not inherit a stale target.
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var source0 = __meta0.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                // The resolved value is assigned through a helper setter rather than a typed
                // property set, because ProvideValue returns an untyped object.
                global::CompiledAvaloniaXaml.XamlDynamicSetters.oo(source1, source0);
                // Opacity is set after the colour so it applies on top of whatever alpha the
                // resolved colour already carries.
                source1.Opacity = 0.1;
                ctx.PopParent();
                return source1;
            }
            /// <summary>
            /// This only forwards the system brush. Callers receive that resource's value, not a
            /// new brush wrapping it.
            /// </summary>
            public static object ControlBackgroundMediumLowBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ControlBackgroundLowBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAccentBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAccentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            /// <summary>
            /// A dynamic lookup is used here, unlike the static forwards. The Color stays bound to
            /// SystemAccentColorDark1 and follows it whenever that resource is replaced, for
            /// example on an accent or theme change.
            /// </summary>
            public static object AccentColorDark1Brush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                // The brush is the parent during resolution, so the dynamic binding is anchored to
                // it.
                ctx.PushParent(source1);
                var source2 = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorDark1");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // For a Color target, the dynamic extension yields a binding, not a colour value.
                // The cast throws InvalidCastException if anything else comes back.
                var bindNode0 = (global::Avalonia.Data.BindingBase)source2.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                // The colour is bound rather than assigned, so this brush keeps tracking the
                // resource after it is returned.
                source1.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, bindNode0);
                // The parent is popped only after Bind. Binding while the brush is still the
                // parent keeps lookup scope consistent with resolution.
                ctx.PopParent();
                return source1;
            }
            public static object HighlightMediumLowBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            /// <summary>
            /// This resolves the same system key as ControlBackgroundLowBrush. The separate method
            /// gives it a separate resource name, so either can later be pointed at a different
            /// source without touching the other.
            /// </summary>
            public static object ControlBackgroundLowBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ControlBackgroundLowBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ControlBackgroundLowBrushAlt3(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ControlBackgroundMediumLowBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ControlBackgroundLowBrushAlt4(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ForegroundBaseHighBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightBaseHighBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightBaseHighBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledBaseMediumLowBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltChromeWhiteBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltChromeWhiteBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltChromeWhiteBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledBaseMediumLowBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ForegroundBaseHighBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightBaseHighBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightBaseHighBrushAlt3(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledBaseMediumLowBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ForegroundTransparentBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ForegroundTransparentBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightTransparentBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledTransparentBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltTransparentBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltTransparentBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object TransparentBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledTransparentBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ForegroundTransparentBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightBaseMediumLowBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightTransparentBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledTransparentBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            /// <summary>
            /// The brush gets a fixed colour with no resource lookup, so it ignores theme changes.
            /// The context is created but not used by the rest of this method.
            /// </summary>
            public static object WhiteSolidBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source0 = new global::Avalonia.Media.SolidColorBrush();
                // FromUInt32 reads the value as packed ARGB, with alpha in the top byte. Changing
                // the number changes both colour and transparency.
                var __meta1 = global::Avalonia.Media.Color.FromUInt32(16777215u);
                source0.Color = __meta1;
                return source0;
            }
            public static object ForegroundBaseMediumBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseMediumBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            /// <summary>
            /// This forwards SystemBaseHighColor, a colour resource, so the returned value is
            /// whatever that key holds, not a brush built here.
            /// </summary>
            public static object BaseHighColorBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemBaseHighColor"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            /// <summary>
            /// The visited-link colour is looked up statically. The brush keeps the colour present
            /// at build time and does not follow later changes to HyperlinkVisitedColor.
            /// </summary>
            public static object HyperlinkVisitedColorBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                ctx.PushParent(source1);
                // The key is passed through the constructor rather than the ResourceKey
                // initializer. Both set the same key.
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var source0 = __meta0.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                global::CompiledAvaloniaXaml.XamlDynamicSetters.oo(source1, source0);
                ctx.PopParent();
                return source1;
            }
            /// <summary>
            /// Accent brushes bind dynamically so controls repaint when the system accent changes,
            /// with no need to rebuild the resource.
            /// </summary>
            public static object AccentColorBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                ctx.PushParent(source1);
                var source2 = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColor");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var bindNode0 = (global::Avalonia.Data.BindingBase)source2.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                source1.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, bindNode0);
                ctx.PopParent();
                return source1;
            }
            /// <summary>
            /// This uses the same source as AccentColorBrush but returns a separate brush instance.
            /// Changing one brush's properties does not affect the other.
            /// </summary>
            public static object AccentColorBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                ctx.PushParent(source1);
                var source2 = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColor");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var bindNode0 = (global::Avalonia.Data.BindingBase)source2.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                source1.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, bindNode0);
                ctx.PopParent();
                return source1;
            }
            /// <summary>
            /// The light accent variant binds to SystemAccentColorLight1 in the same way as the
            /// dark variant.
            /// </summary>
            public static object AccentColorLight1Brush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                ctx.PushParent(source1);
                var source2 = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorLight1");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var bindNode0 = (global::Avalonia.Data.BindingBase)source2.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                source1.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, bindNode0);
                ctx.PopParent();
                return source1;
            }
            public static object DisabledBaseMediumLowBrushAlt3(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HyperlinkVisitedColorBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                ctx.PushParent(source1);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var source0 = __meta0.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                global::CompiledAvaloniaXaml.XamlDynamicSetters.oo(source1, source0);
                ctx.PopParent();
                return source1;
            }
            public static object HyperlinkVisitedColorBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                ctx.PushParent(source1);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var source0 = __meta0.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                global::CompiledAvaloniaXaml.XamlDynamicSetters.oo(source1, source0);
                ctx.PopParent();
                return source1;
            }
            /// <summary>
            /// Opacity 0.9 leaves the visited-link colour at nine tenths of its alpha. For example,
            /// an opaque colour becomes 90% opaque, while a colour already at half alpha ends at
            /// 45%.
            /// </summary>
            public static object HyperlinkVisitedColorDimmedBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                ctx.PushParent(source1);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                ctx.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var source0 = __meta0.ProvideValue(ctx);
                ctx.ProvideTargetProperty = null;
                global::CompiledAvaloniaXaml.XamlDynamicSetters.oo(source1, source0);
                // Opacity is set after the colour is assigned, in the same order as the dimmed
                // base brush.
                source1.Opacity = 0.9;
                ctx.PopParent();
                return source1;
            }
            public static object TransparentBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            /// <summary>
            /// This is a fixed packed ARGB colour, built without lookup and unaffected by theme.
            /// </summary>
            public static object TransparentWhiteBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                var __meta1 = global::Avalonia.Media.Color.FromUInt32(268435455u);
                source1.Color = __meta1;
                return source1;
            }
            /// <summary>
            /// This is a second fixed ARGB colour. Its top byte is lower than
            /// TransparentWhiteBrush's, so it is drawn with a smaller alpha.
            /// </summary>
            public static object TransparentWhiteDimBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var source1 = new global::Avalonia.Media.SolidColorBrush();
                var __meta1 = global::Avalonia.Media.Color.FromUInt32(184549375u);
                source1.Color = __meta1;
                return source1;
            }
            public static object TransparentBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object TransparentBrushAlt3(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object TransparentBrushAlt4(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object TransparentBrushAlt5(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object TransparentBrushAlt6(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object ForegroundBaseHighBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltBaseHighBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltBaseHighBrushAlt(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledBaseMediumLowBrushAlt4(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltBaseHighBrushAlt2(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltBaseHighBrushAlt3(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightAltBaseHighBrushAlt4(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object DisabledBaseMediumLowBrushAlt5(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object TransparentBrushAlt7(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            /// <summary>
            /// The list highlight brushes forward the system list brushes statically and pick up
            /// only the value present at load.
            /// </summary>
            public static object HighlightListMediumBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightListMediumBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
            public static object HighlightListLowBrush(global::System.IServiceProvider param)
            {
                var ctx =CreateContext(param);
                var __meta0 = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightListLowBrush"};
                var source0 = __meta0.ProvideValue(ctx);
                return source0;
            }
        }
    }
}
#pragma warning restore XAML1001
