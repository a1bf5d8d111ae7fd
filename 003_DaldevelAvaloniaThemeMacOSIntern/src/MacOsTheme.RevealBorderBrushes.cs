/*
 * Supplies brush and color values for the MacOsTheme style set through static factory methods.
 * Each method takes an IServiceProvider, builds a XAML context from it with CreateContext, and
 * returns its result as object. Most methods look up a named resource with
 * StaticResourceExtension, so the value is fixed at the moment the method runs. A few build a new
 * SolidColorBrush instead: they push it as the context's parent, resolve its Color from a named
 * color resource with ColorProperty as the target, optionally set an opacity, then pop it. Two of
 * these attach a DynamicResourceExtension binding to the brush's Color, so the brush follows later
 * changes of the accent color resources. The methods keep no fields of their own, and each call
 * works only on the context that CreateContext returns.
 */
using Avalonia;
using Avalonia.Media;
using Avalonia.Styling;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Controls.Presenters;
using Avalonia.Interactivity;
using Avalonia.Media.Imaging;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Markup.Xaml.Styling;
using CompiledAvaloniaXaml;
namespace Daldevel.AvaloniaTheme.MacOS.Internal;
 internal partial class MacOsTheme : Avalonia.Styling.Styles
{
    private partial class ResourceBuilders
    {
        /// <summary>
        /// Resolves "SystemControlDisabledTransparentBrush" once through a static lookup and
        /// returns whatever object that lookup yields, untyped. A resource changed after this call
        /// does not reach a value already returned. ResolveDisabledTransparentBrushAlt and Alt2
        /// query the same key.
        /// </summary>
        public static object ResolveDisabledTransparentBrush(System.IServiceProvider serviceProvider)
        {
            // The static lookup searches outward from this context, so the result depends on the
            // resource scopes that the passed service provider exposes.
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Builds a new SolidColorBrush whose Color comes from "SystemChromeMediumColor" and whose
        /// Opacity is 0.9. Each call returns a distinct brush instance, not a shared resource
        /// object, so a caller may change it without affecting other users.
        /// </summary>
        public static object CreateChromeMediumColorBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            // The brush is created before the lookup so that it can be pushed as the parent the
            // extension resolves against.
            Avalonia.Media.SolidColorBrush brush = new Avalonia.Media.SolidColorBrush();
            // Pushing the brush makes it the innermost parent while the color is looked up. The
            // PopParent further down must balance this push, or later work on the same context
            // would still see this brush as the current parent.
            context.PushParent(brush);
            // This is a static lookup, so the color is read once here and never refreshed if the
            // "SystemChromeMediumColor" resource changes later.
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension colorResource = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemChromeMediumColor");
            // Naming ColorProperty as the target tells the extension which property the value is
            // for, so it can supply a value that fits a Color. The target is cleared right after,
            // so later lookups in this context do not inherit a stale target.
            context.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            object color = colorResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            // ProvideValue returns object, so the brush and the resolved value are handed to
            // XamlDynamicSetter_1 instead of being assigned to a typed Color.
            CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1((object)brush, (object)color);
            // Opacity scales the color's own alpha when drawn. For example, an opaque color (alpha
            // 255) at 0.9 covers about 230 of 255, so roughly a tenth of what lies behind shows
            // through.
            brush.Opacity = 0.9;
            // Restores the parent stack to its state before the push, so the brush is returned
            // with the context balanced.
            context.PopParent();
            return brush;
        }
        /// <summary>
        /// Repeats CreateChromeMediumColorBrush step for step, with "SystemChromeMediumColor" at
        /// opacity 0.9. It returns its own new brush, so editing the key or opacity in one method
        /// leaves the other's result unchanged.
        /// </summary>
        public static object CreateChromeMediumColorBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            Avalonia.Media.SolidColorBrush brush = new Avalonia.Media.SolidColorBrush();
            // The push must come before ProvideValue, and the pop before the return, for the same
            // reasons as in CreateChromeMediumColorBrush.
            context.PushParent(brush);
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension colorResource = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemChromeMediumColor");
            context.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            object color = colorResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1((object)brush, (object)color);
            // At 0.9, an opaque color renders at about 230 of 255 coverage. Changing this number
            // only affects brushes produced by this method.
            brush.Opacity = 0.9;
            context.PopParent();
            return brush;
        }
        /// <summary>
        /// Static lookup of "SystemControlForegroundTransparentBrush".
        /// ResolveForegroundTransparentBrushAlt, Alt2 and Alt3 query the same key, so each returns
        /// what that lookup finds in its own context.
        /// </summary>
        public static object ResolveForegroundTransparentBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves the same key as ResolveForegroundTransparentBrush2, with no target property
        /// set, so the resource object comes back unconverted.
        /// </summary>
        public static object ResolveForegroundTransparentBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The key names a color rather than a brush. No target property is set on the context
        /// here, so the value is returned as object with no conversion to a brush.
        /// </summary>
        public static object ResolveBaseLowColor2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemBaseLowColor"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves the "SystemChromeDisabledLowColor" color resource once. As in
        /// ResolveBaseLowColor2, no target property is set, so the caller receives the resource's
        /// own type, boxed as object.
        /// </summary>
        public static object ResolveChromeDisabledLowColor(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemChromeDisabledLowColor"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Builds a fresh SolidColorBrush from "ScrollBarPanningThumbBackgroundColor". Unlike the
        /// chrome and base-high brushes, it sets no Opacity, so the brush keeps the default of 1
        /// and only the color's own alpha decides its transparency.
        /// </summary>
        public static object CreateScrollBarPanningThumbBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            Avalonia.Media.SolidColorBrush brush = new Avalonia.Media.SolidColorBrush();
            // Makes the new brush the current parent for the color lookup. This push is matched by
            // the PopParent just before the return.
            context.PushParent(brush);
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension colorResource = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("ScrollBarPanningThumbBackgroundColor");
            // The target has to be set before ProvideValue so the extension resolves the value for
            // a Color property. It is reset to null immediately after.
            context.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            object color = colorResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            // The looked-up color reaches the brush through XamlDynamicSetter_1, because
            // ProvideValue only returns object.
            CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1((object)brush, (object)color);
            // With no opacity step, popping directly after setting the color completes the brush.
            // Adding an Opacity line would belong before this pop, as in the other factory
            // methods.
            context.PopParent();
            return brush;
        }
        /// <summary>
        /// Static lookup of "SystemControlTransparentRevealBackgroundBrush". The returned object is
        /// whatever the resource scopes hold under that key when this runs.
        /// </summary>
        public static object ResolveTransparentRevealBackgroundBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlTransparentRevealBackgroundBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlHighlightListLowRevealBackgroundBrush" once, with no brush of its
        /// own being built.
        /// </summary>
        public static object ResolveHighlightListLowRevealBackgroundBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightListLowRevealBackgroundBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlHighlightListMediumRevealBackgroundBrush".
        /// ResolveHighlightListMediumRevealBackgroundBrushAlt reads the same key.
        /// </summary>
        public static object ResolveHighlightListMediumRevealBackgroundBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightListMediumRevealBackgroundBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlTransparentBrush". ResolveTransparentBrushAlt through Alt4 use
        /// the same key, so all five depend on that one resource.
        /// </summary>
        public static object ResolveTransparentBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlHighlightAccent3RevealBackgroundBrush". Because the
        /// lookup is static, a later accent change is not reflected here.
        /// </summary>
        public static object ResolveHighlightAccent3RevealBackgroundBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAccent3RevealBackgroundBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlHighlightAccent2RevealBackgroundBrush" once at call time, in the
        /// same way as the Accent3 variant above.
        /// </summary>
        public static object ResolveHighlightAccent2RevealBackgroundBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAccent2RevealBackgroundBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same key as ResolveHighlightListMediumRevealBackgroundBrush. Only the method name
        /// differs, so both return what one lookup of that key finds.
        /// </summary>
        public static object ResolveHighlightListMediumRevealBackgroundBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightListMediumRevealBackgroundBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlDisabledBaseMediumLowBrush". The Alt through Alt7
        /// variants below query the same key.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlForegroundBaseHighBrush". ResolveForegroundBaseHighBrushAlt, Alt2
        /// and Alt3 read the same key.
        /// </summary>
        public static object ResolveForegroundBaseHighBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlHighlightAltBaseHighBrush". Four Alt variants below
        /// repeat this exact lookup.
        /// </summary>
        public static object ResolveHighlightAltBaseHighBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves the same "SystemControlHighlightAltBaseHighBrush" key as
        /// ResolveHighlightAltBaseHighBrush2.
        /// </summary>
        public static object ResolveHighlightAltBaseHighBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlDisabledBaseMediumLowBrush" again, with no target property set
        /// and no new object built.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// A third method reading "SystemControlHighlightAltBaseHighBrush". A rename of that
        /// resource key must be applied here as well.
        /// </summary>
        public static object ResolveHighlightAltBaseHighBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// A fourth lookup of "SystemControlHighlightAltBaseHighBrush", identical in steps to the
        /// ones above.
        /// </summary>
        public static object ResolveHighlightAltBaseHighBrushAlt3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The last of the "SystemControlHighlightAltBaseHighBrush" lookups. Its result is fixed
        /// once this returns.
        /// </summary>
        public static object ResolveHighlightAltBaseHighBrushAlt4(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlDisabledBaseMediumLowBrush" through the same static path as
        /// ResolveDisabledBaseMediumLowBrush3.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlTransparentBrush", the same key as
        /// ResolveTransparentBrush3.
        /// </summary>
        public static object ResolveTransparentBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlHighlightAltTransparentRevealBorderBrush" once. The Alt method
        /// below uses the same key.
        /// </summary>
        public static object ResolveHighlightAltTransparentRevealBorderBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltTransparentRevealBorderBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same key as ResolveHighlightAltTransparentRevealBorderBrush, looked up through a
        /// separate context.
        /// </summary>
        public static object ResolveHighlightAltTransparentRevealBorderBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltTransparentRevealBorderBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Another "SystemControlTransparentBrush" lookup. Renaming that key requires changing each
        /// of its five readers.
        /// </summary>
        public static object ResolveTransparentBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlTransparentBrush" again, returning the found object unchanged.
        /// </summary>
        public static object ResolveTransparentBrushAlt3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlBackgroundTransparentRevealBorderBrush". The Alt method
        /// below queries the same key.
        /// </summary>
        public static object ResolveBackgroundTransparentRevealBorderBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundTransparentRevealBorderBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same key as ResolveBackgroundTransparentRevealBorderBrush. The value is read once, when
        /// this method runs.
        /// </summary>
        public static object ResolveBackgroundTransparentRevealBorderBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundTransparentRevealBorderBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The fifth reader of "SystemControlTransparentBrush", with steps identical to
        /// ResolveTransparentBrush3.
        /// </summary>
        public static object ResolveTransparentBrushAlt4(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlBackgroundBaseLowBrush". Four Alt variants below read the same
        /// key.
        /// </summary>
        public static object ResolveBackgroundBaseLowBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundBaseLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Builds a new SolidColorBrush from "SystemBaseHighColor" at opacity 0.1. This gives a
        /// faint wash of the base-high color over whatever lies behind it.
        /// </summary>
        public static object CreateBaseHighColorBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            Avalonia.Media.SolidColorBrush brush = new Avalonia.Media.SolidColorBrush();
            // The brush must be the current parent while its color is resolved. It is popped again
            // before the return.
            context.PushParent(brush);
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension colorResource = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension("SystemBaseHighColor");
            // The target property is set only for the duration of the ProvideValue call, then
            // cleared on the next line.
            context.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            object color = colorResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            CompiledAvaloniaXaml.XamlDynamicSetters.XamlDynamicSetter_1((object)brush, (object)color);
            // At 0.1, an opaque color (alpha 255) renders at about 26 of 255, so about nine tenths
            // of the content behind remains visible.
            brush.Opacity = 0.1;
            // Balances the push, so the context's parent stack is back to where it started when
            // the brush is returned.
            context.PopParent();
            return brush;
        }
        /// <summary>
        /// Static lookup of "SystemControlBackgroundBaseMediumLowBrush". No brush is built here.
        /// </summary>
        public static object ResolveBackgroundBaseMediumLowBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same "SystemControlBackgroundBaseLowBrush" key as ResolveBackgroundBaseLowBrush2,
        /// resolved through its own context.
        /// </summary>
        public static object ResolveBackgroundBaseLowBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundBaseLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlHighlightAccentBrush" statically. Unlike the two Bind methods
        /// below, it does not follow later accent changes.
        /// </summary>
        public static object ResolveHighlightAccentBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAccentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Builds a new SolidColorBrush whose Color is bound to the "SystemAccentColorDark1"
        /// resource instead of being copied once. When that resource is replaced, or the scope that
        /// resolves it changes, the brush's color updates.
        /// </summary>
        public static object BindAccentColorDark1Brush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            Avalonia.Media.SolidColorBrush brush = new Avalonia.Media.SolidColorBrush();
            // The brush is pushed as parent so that the dynamic extension resolves against the
            // brush being built.
            context.PushParent(brush);
            // A dynamic lookup is used here, where most methods use a static one. This is what
            // lets the color track changes instead of freezing at call time.
            Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension colorResource = new Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorDark1");
            // The target must be ColorProperty before ProvideValue, because the extension builds
            // its binding for the property named here.
            context.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            // ProvideValue returns a binding rather than a color, so no color has been resolved
            // yet. The brush's color is filled in once the binding is attached.
            Avalonia.Data.BindingBase binding = colorResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((Avalonia.AvaloniaObject)brush).Bind((Avalonia.AvaloniaProperty)Avalonia.Media.SolidColorBrush.ColorProperty, binding);
            // The binding stays attached to the brush after the pop and the return. Nothing in
            // this method disposes what Bind returns.
            context.PopParent();
            return brush;
        }
        /// <summary>
        /// Same construction as BindAccentColorDark1Brush, but bound to "SystemAccentColorLight1".
        /// Each call yields its own brush with its own binding.
        /// </summary>
        public static object BindAccentColorLight1Brush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            Avalonia.Media.SolidColorBrush brush = new Avalonia.Media.SolidColorBrush();
            // Pushes the new brush as parent before the lookup. The PopParent before the return
            // balances this push.
            context.PushParent(brush);
            // Dynamic rather than static, so the brush's color follows "SystemAccentColorLight1"
            // as it changes.
            Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension colorResource = new Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("SystemAccentColorLight1");
            context.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            // The result is a BindingBase, not a color. It only yields a value after it is bound
            // to ColorProperty.
            Avalonia.Data.BindingBase binding = colorResource.ProvideValue(context);
            context.ProvideTargetProperty = null;
            ((Avalonia.AvaloniaObject)brush).Bind((Avalonia.AvaloniaProperty)Avalonia.Media.SolidColorBrush.ColorProperty, binding);
            // Popping happens after the binding is attached, so the returned brush already carries
            // its live color source.
            context.PopParent();
            return brush;
        }
        /// <summary>
        /// Another static lookup of "SystemControlBackgroundBaseLowBrush", sharing its key with
        /// three other methods.
        /// </summary>
        public static object ResolveBackgroundBaseLowBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundBaseLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlForegroundBaseHighBrush", the same key as
        /// ResolveForegroundBaseHighBrush3.
        /// </summary>
        public static object ResolveForegroundBaseHighBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlHighlightBaseHighBrush". The Alt method below uses the
        /// same key.
        /// </summary>
        public static object ResolveHighlightBaseHighBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same key as ResolveHighlightBaseHighBrush3. The result is fixed when this runs.
        /// </summary>
        public static object ResolveHighlightBaseHighBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlDisabledBaseMediumLowBrush" through the shared static pattern.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrushAlt3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlHighlightAltChromeWhiteBrush". Two Alt variants below
        /// repeat it.
        /// </summary>
        public static object ResolveHighlightAltChromeWhiteBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same "SystemControlHighlightAltChromeWhiteBrush" key, resolved in a separate context.
        /// </summary>
        public static object ResolveHighlightAltChromeWhiteBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// A third reader of "SystemControlHighlightAltChromeWhiteBrush". Changes to that key apply
        /// to all three.
        /// </summary>
        public static object ResolveHighlightAltChromeWhiteBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltChromeWhiteBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Another lookup of "SystemControlDisabledBaseMediumLowBrush", with no target property
        /// set.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrushAlt4(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlForegroundTransparentBrush", the same key as
        /// ResolveForegroundTransparentBrush2.
        /// </summary>
        public static object ResolveForegroundTransparentBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The fourth reader of "SystemControlForegroundTransparentBrush". It returns the found
        /// object untyped.
        /// </summary>
        public static object ResolveForegroundTransparentBrushAlt3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlHighlightTransparentBrush", read once at call time.
        /// </summary>
        public static object ResolveHighlightTransparentBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same "SystemControlDisabledTransparentBrush" key as ResolveDisabledTransparentBrush.
        /// </summary>
        public static object ResolveDisabledTransparentBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlHighlightAltTransparentBrush". The two Alt variants below share
        /// the key.
        /// </summary>
        public static object ResolveHighlightAltTransparentBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Same key as ResolveHighlightAltTransparentBrush, through its own context.
        /// </summary>
        public static object ResolveHighlightAltTransparentBrushAlt(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// A third lookup of "SystemControlHighlightAltTransparentBrush", identical in steps.
        /// </summary>
        public static object ResolveHighlightAltTransparentBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightAltTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The third reader of "SystemControlDisabledTransparentBrush".
        /// </summary>
        public static object ResolveDisabledTransparentBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledTransparentBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlPageBackgroundMediumAltMediumBrush". No other method here
        /// reads this key.
        /// </summary>
        public static object ResolvePageBackgroundMediumAltMediumBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlPageBackgroundMediumAltMediumBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlForegroundBaseHighBrush" once, in the same way as the other
        /// readers of that key.
        /// </summary>
        public static object ResolveForegroundBaseHighBrushAlt2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Another static read of "SystemControlDisabledBaseMediumLowBrush".
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrushAlt5(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlForegroundBaseMediumHighBrush". No other method here
        /// reads this key.
        /// </summary>
        public static object ResolveForegroundBaseMediumHighBrush(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundBaseMediumHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// A further "SystemControlDisabledBaseMediumLowBrush" lookup. The value is fixed once this
        /// returns.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrushAlt6(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlForegroundBaseMediumBrush" statically, returning the resource
        /// object as is.
        /// </summary>
        public static object ResolveForegroundBaseMediumBrush3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundBaseMediumBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The last reader of "SystemControlDisabledBaseMediumLowBrush", through the shared static
        /// pattern.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrushAlt7(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The fourth lookup of "SystemControlForegroundBaseHighBrush".
        /// </summary>
        public static object ResolveForegroundBaseHighBrushAlt3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlForegroundBaseHighBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlBackgroundAltMediumLowBrush". Nothing is built or
        /// converted here.
        /// </summary>
        public static object ResolveBackgroundAltMediumLowBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundAltMediumLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Resolves "SystemControlPageBackgroundAltMediumBrush" once, at call time.
        /// </summary>
        public static object ResolvePageBackgroundAltMediumBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlPageBackgroundAltMediumBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Another "SystemControlBackgroundBaseLowBrush" lookup, through its own context.
        /// </summary>
        public static object ResolveBackgroundBaseLowBrushAlt3(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundBaseLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// The last reader of "SystemControlBackgroundBaseLowBrush". A key rename must reach each
        /// of its five readers.
        /// </summary>
        public static object ResolveBackgroundBaseLowBrushAlt4(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlBackgroundBaseLowBrush"
            }.ProvideValue(context);
        }
        /// <summary>
        /// Static lookup of "SystemControlHighlightListAccentLowBrush". Because the lookup is
        /// static, a later accent change is not reflected in the returned value.
        /// </summary>
        public static object ResolveHighlightListAccentLowBrush2(System.IServiceProvider serviceProvider)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> context = CreateContext(serviceProvider);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = "SystemControlHighlightListAccentLowBrush"
            }.ProvideValue(context);
        }
    }
}
