/*
 * Provides factory methods that each turn an IServiceProvider into one theme resource value. Most
 * of them forward a static lookup of an existing system brush or color key. Some build a new
 * SolidColorBrush whose Color comes from a static or dynamic resource lookup, sometimes with
 * lowered Opacity. A few build a brush from a fixed packed color. Every factory first calls
 * CreateContext on the provider. The brush-building ones push the new brush onto that context and
 * point ProvideTargetProperty at SolidColorBrush.ColorProperty for one ProvideValue call, then
 * undo both steps in reverse order.
 */
#pragma warning disable XAML1001
namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
    internal partial class MacOsTheme : global::Avalonia.Styling.Styles
    {
        private partial class ResourceBuilders
        {
            /// <summary>
            /// Builds a new brush whose Color is the SystemBaseHighColor resource, resolved once
            /// when this factory runs, and then fades it with Opacity. BaseHighColor further down
            /// returns the same resource unwrapped.
            /// </summary>
            public static object DimmedBaseHighColorBrush(global::System.IServiceProvider serviceProvider)
            {
                // The context carries the parent stack and the target property that the markup
                // extension reads during its lookup, so it has to exist before the brush is pushed
                // onto it.
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                // Pushing the brush makes it the nearest parent while the color is resolved.
                // PopParent below runs before the return, so every push here has exactly one
                // matching pop and the stack is left as it was found.
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemBaseHighColor");
                // Naming ColorProperty as the target tells the extension what the value is for. It
                // is reset to null right after ProvideValue, so later use of this context does not
                // see a stale target.
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var color = colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                // ProvideValue returns an object, so the brush and that value go through
                // XamlDynamicSetter_1 instead of a typed assignment to Color.
                global::CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1(brush, color);
                // Opacity multiplies the color's own alpha when drawn. A fully opaque base color
                // (alpha 255) draws at about 0.1 × 255 ≈ 26 of 255. A color already at alpha 128
                // ends near 13.
                brush.Opacity = 0.1;
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Returns whatever the static lookup of SystemControlBackgroundBaseMediumLowBrush
            /// yields, unwrapped, with no new brush created. The value is fixed when the factory
            /// runs and does not follow later changes to that resource.
            /// ControlBackgroundMediumLowBrushAlt resolves the same key.
            /// </summary>
            public static object ControlBackgroundMediumLowBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlBackgroundBaseLowBrush unchanged. The
            /// Alt, Alt2, Alt3 and Alt4 factories below resolve this same key, so all five return
            /// what one lookup of it finds.
            /// </summary>
            public static object ControlBackgroundLowBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightAccentBrush. Because the lookup
            /// is static, the result is captured once. The accent brushes built with
            /// DynamicResourceExtension further down behave differently and keep tracking their
            /// color resource.
            /// </summary>
            public static object HighlightAccentBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAccentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Builds a new brush whose Color stays bound to the SystemAccentColorDark1 resource
            /// instead of copying its current value. Each call creates its own SolidColorBrush.
            /// </summary>
            public static object AccentColorDark1Brush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                // DynamicResourceExtension produces a binding rather than a color. The brush
                // therefore picks up a new value whenever the resource it resolves to is replaced,
                // for example when the theme's resources change.
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorDark1");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // The result must be a BindingBase. If ProvideValue returned any other kind of
                // object, this cast would throw InvalidCastException and no brush would be
                // returned.
                var binding = (global::Avalonia.Data.BindingBase)colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                // Binding ColorProperty is what keeps the color live. Setting Color once here
                // instead would freeze whatever accent value was current at creation.
                brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightBaseMediumLowBrush.
            /// HighlightBaseMediumLowBrushAlt further down resolves the same key and returns what
            /// the same lookup finds.
            /// </summary>
            public static object HighlightMediumLowBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Resolves SystemControlBackgroundBaseLowBrush, the same key as
            /// ControlBackgroundLowBrush. The results of the two match unless the resources seen
            /// through the two contexts differ.
            /// </summary>
            public static object ControlBackgroundLowBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Another static lookup of SystemControlBackgroundBaseLowBrush, identical in body to
            /// ControlBackgroundLowBrush and its other Alt variants.
            /// </summary>
            public static object ControlBackgroundLowBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// A further factory for SystemControlBackgroundBaseLowBrush. A different key here
            /// would make only this entry diverge from its siblings.
            /// </summary>
            public static object ControlBackgroundLowBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Resolves SystemControlBackgroundBaseMediumLowBrush, the same key as
            /// ControlBackgroundMediumLowBrush. It returns the looked-up value as is.
            /// </summary>
            public static object ControlBackgroundMediumLowBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// The last of the five factories that resolve SystemControlBackgroundBaseLowBrush
            /// statically.
            /// </summary>
            public static object ControlBackgroundLowBrushAlt4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlBackgroundBaseLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlForegroundBaseHighBrush.
            /// ForegroundBaseHighBrushAlt and ForegroundBaseHighBrushAlt2 resolve the same key.
            /// </summary>
            public static object ForegroundBaseHighBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightBaseHighBrush. The Alt, Alt2 and
            /// Alt3 variants below use the same key.
            /// </summary>
            public static object HighlightBaseHighBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightBaseHighBrush. It returns the looked-up value without wrapping
            /// it.
            /// </summary>
            public static object HighlightBaseHighBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlDisabledBaseMediumLowBrush. The Alt
            /// through Alt5 factories further down resolve this same key.
            /// </summary>
            public static object DisabledBaseMediumLowBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightAltChromeWhiteBrush.
            /// HighlightAltChromeWhiteBrushAlt and HighlightAltChromeWhiteBrushAlt2 share the key.
            /// </summary>
            public static object HighlightAltChromeWhiteBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightAltChromeWhiteBrush, resolved statically when this factory
            /// runs.
            /// </summary>
            public static object HighlightAltChromeWhiteBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Third factory for SystemControlHighlightAltChromeWhiteBrush, identical in body to
            /// the two above.
            /// </summary>
            public static object HighlightAltChromeWhiteBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Resolves SystemControlDisabledBaseMediumLowBrush, the same key as
            /// DisabledBaseMediumLowBrush.
            /// </summary>
            public static object DisabledBaseMediumLowBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Resolves SystemControlForegroundBaseHighBrush, the same key as
            /// ForegroundBaseHighBrush.
            /// </summary>
            public static object ForegroundBaseHighBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Resolves SystemControlHighlightBaseHighBrush, the same key as
            /// HighlightBaseHighBrush.
            /// </summary>
            public static object HighlightBaseHighBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// The fourth factory for SystemControlHighlightBaseHighBrush.
            /// </summary>
            public static object HighlightBaseHighBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Resolves SystemControlDisabledBaseMediumLowBrush again, the same key as
            /// DisabledBaseMediumLowBrush.
            /// </summary>
            public static object DisabledBaseMediumLowBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlForegroundTransparentBrush.
            /// ForegroundTransparentBrushAlt and ForegroundTransparentBrushAlt2 resolve the same
            /// key.
            /// </summary>
            public static object ForegroundTransparentBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as ForegroundTransparentBrush.
            /// </summary>
            public static object ForegroundTransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightTransparentBrush.
            /// HighlightTransparentBrushAlt resolves the same key.
            /// </summary>
            public static object HighlightTransparentBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlDisabledTransparentBrush.
            /// DisabledTransparentBrushAlt and DisabledTransparentBrushAlt2 share the key.
            /// </summary>
            public static object DisabledTransparentBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightAltTransparentBrush.
            /// HighlightAltTransparentBrushAlt resolves the same key.
            /// </summary>
            public static object HighlightAltTransparentBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightAltTransparentBrush, returned as looked up.
            /// </summary>
            public static object HighlightAltTransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlTransparentBrush. TransparentBrushAlt and
            /// Alt2 through Alt7 further down resolve this same key, so eight factories return what
            /// this one lookup finds.
            /// </summary>
            public static object TransparentBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as DisabledTransparentBrush.
            /// </summary>
            public static object DisabledTransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Third factory for SystemControlForegroundTransparentBrush.
            /// </summary>
            public static object ForegroundTransparentBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightBaseMediumLowBrush.
            /// </summary>
            public static object HighlightBaseMediumLowBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightTransparentBrush.
            /// </summary>
            public static object HighlightTransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Third factory for SystemControlDisabledTransparentBrush.
            /// </summary>
            public static object DisabledTransparentBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Builds a brush from a fixed number instead of a resource lookup. Its color therefore
            /// never changes with the theme. No parent is pushed and no target property is set,
            /// because nothing is resolved through the context.
            /// </summary>
            public static object WhiteSolidBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                // Color.FromUInt32 reads the literal as one packed ARGB value with alpha in the
                // top byte. Editing the number changes transparency as well as hue.
                brush.Color = global::Avalonia.Media.Color.FromUInt32(16777215u);
                return brush;
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlForegroundBaseMediumBrush, the only
            /// factory here using that key.
            /// </summary>
            public static object ForegroundBaseMediumBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseMediumBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Returns the SystemBaseHighColor resource itself rather than a brush, so callers
            /// receive whatever that key holds. DimmedBaseHighColorBrush wraps the same key into a
            /// faded brush.
            /// </summary>
            public static object BaseHighColor(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemBaseHighColor"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Builds a new brush whose Color is the HyperlinkVisitedColor resource, resolved
            /// statically once, at full brush Opacity. HyperlinkVisitedColorBrushAlt and Alt2 have
            /// identical bodies. HyperlinkVisitedColorDimmedBrush differs only in Opacity.
            /// </summary>
            public static object HyperlinkVisitedColorBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                // The push, the target property set and cleared around ProvideValue, and the pop
                // follow the same order as in DimmedBaseHighColorBrush. Removing either cleanup
                // step leaves the context in a changed state for any later use.
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var color = colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                // The untyped lookup result reaches the brush through XamlDynamicSetter_1, as in
                // the other static color brushes.
                global::CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1(brush, color);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Builds a new brush dynamically bound to SystemAccentColor, so its Color follows that
            /// resource when it changes. AccentColorBrushAlt has an identical body, but each call
            /// makes a separate SolidColorBrush, so the two never hand out the same object.
            /// </summary>
            public static object AccentColorBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColor");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                // The cast to BindingBase fails with InvalidCastException if the dynamic extension
                // returns anything but a binding.
                var binding = (global::Avalonia.Data.BindingBase)colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Same dynamic SystemAccentColor binding as AccentColorBrush, on a brush created fresh
            /// by this call.
            /// </summary>
            public static object AccentColorBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColor");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var binding = (global::Avalonia.Data.BindingBase)colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                // Bind, rather than a Color assignment, is what lets this brush update when
                // SystemAccentColor is replaced.
                brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Builds a new brush dynamically bound to SystemAccentColorLight1, following the same
            /// steps as AccentColorBrush.
            /// </summary>
            public static object AccentColorLight1Brush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorLight1");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var binding = (global::Avalonia.Data.BindingBase)colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                // The binding keeps Color in step with SystemAccentColorLight1 for as long as the
                // brush exists.
                brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Resolves SystemControlDisabledBaseMediumLowBrush, the same key as
            /// DisabledBaseMediumLowBrush.
            /// </summary>
            public static object DisabledBaseMediumLowBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same static HyperlinkVisitedColor brush as HyperlinkVisitedColorBrush, created as a
            /// separate instance.
            /// </summary>
            public static object HyperlinkVisitedColorBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var color = colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                // Applies the looked-up visited-link color to this new brush through the shared
                // setter.
                global::CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1(brush, color);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// A third factory with the same body as HyperlinkVisitedColorBrush. It also yields its
            /// own brush per call.
            /// </summary>
            public static object HyperlinkVisitedColorBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var color = colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                global::CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1(brush, color);
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Same as HyperlinkVisitedColorBrush, except for the Opacity set after the color is
            /// applied.
            /// </summary>
            public static object HyperlinkVisitedColorDimmedBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                context.PushParent(brush);
                var colorResource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("HyperlinkVisitedColor");
                context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
                var color = colorResource.ProvideValue(context);
                context.ProvideTargetProperty = null;
                global::CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1(brush, color);
                // An opaque visited color (alpha 255) draws at about 0.9 × 255 ≈ 230 of 255. A
                // color at alpha 200 draws near 180.
                brush.Opacity = 0.9;
                context.PopParent();
                return brush;
            }
            /// <summary>
            /// Same key as TransparentBrush.
            /// </summary>
            public static object TransparentBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Like WhiteSolidBrush, builds a brush from a fixed packed ARGB number, so the color
            /// does not follow theme resources. Only the literal differs between the three
            /// fixed-color factories.
            /// </summary>
            public static object TransparentWhiteBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                // The top byte of this literal is the alpha channel. Changing it changes how much
                // the brush shows through, independent of the other three bytes.
                brush.Color = global::Avalonia.Media.Color.FromUInt32(268435455u);
                return brush;
            }
            /// <summary>
            /// Another fixed-color brush. Its value is set once here and never bound or looked up.
            /// </summary>
            public static object TransparentWhiteDimBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var brush = new global::Avalonia.Media.SolidColorBrush();
                // Packed ARGB value read by Color.FromUInt32. Any edit to this number changes both
                // opacity and color.
                brush.Color = global::Avalonia.Media.Color.FromUInt32(184549375u);
                return brush;
            }
            /// <summary>
            /// Same key as TransparentBrush.
            /// </summary>
            public static object TransparentBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as TransparentBrush.
            /// </summary>
            public static object TransparentBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as TransparentBrush.
            /// </summary>
            public static object TransparentBrushAlt4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as TransparentBrush.
            /// </summary>
            public static object TransparentBrushAlt5(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as TransparentBrush.
            /// </summary>
            public static object TransparentBrushAlt6(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Third factory for SystemControlForegroundBaseHighBrush, matching
            /// ForegroundBaseHighBrush.
            /// </summary>
            public static object ForegroundBaseHighBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlForegroundBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightAltBaseHighBrush. The Alt
            /// through Alt4 variants below resolve this same key.
            /// </summary>
            public static object HighlightAltBaseHighBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightAltBaseHighBrush.
            /// </summary>
            public static object HighlightAltBaseHighBrushAlt(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Resolves SystemControlDisabledBaseMediumLowBrush, the same key as
            /// DisabledBaseMediumLowBrush.
            /// </summary>
            public static object DisabledBaseMediumLowBrushAlt4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightAltBaseHighBrush.
            /// </summary>
            public static object HighlightAltBaseHighBrushAlt2(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Same key as HighlightAltBaseHighBrush.
            /// </summary>
            public static object HighlightAltBaseHighBrushAlt3(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// The fifth factory for SystemControlHighlightAltBaseHighBrush.
            /// </summary>
            public static object HighlightAltBaseHighBrushAlt4(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightAltBaseHighBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// The sixth and last factory for SystemControlDisabledBaseMediumLowBrush.
            /// </summary>
            public static object DisabledBaseMediumLowBrushAlt5(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlDisabledBaseMediumLowBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// The eighth and last factory for SystemControlTransparentBrush.
            /// </summary>
            public static object TransparentBrushAlt7(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlTransparentBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightListMediumBrush, the only
            /// factory here for that key.
            /// </summary>
            public static object HighlightListMediumBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightListMediumBrush"};
                return resource.ProvideValue(context);
            }
            /// <summary>
            /// Forwards the static lookup of SystemControlHighlightListLowBrush. It returns the
            /// value found when the factory runs, with no wrapping brush.
            /// </summary>
            public static object HighlightListLowBrush(global::System.IServiceProvider serviceProvider)
            {
                var context = CreateContext(serviceProvider);
                var resource = new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension{ResourceKey = "SystemControlHighlightListLowBrush"};
                return resource.ProvideValue(context);
            }
        }
    }
}
#pragma warning restore XAML1001
