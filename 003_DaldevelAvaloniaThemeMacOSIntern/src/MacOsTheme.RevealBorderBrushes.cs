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
    /// <summary>
    /// Each method here builds or looks up one theme resource when it is requested. Every method
    /// takes the service provider and wraps it in a fresh context, so no lookup state is shared
    /// between calls.
    /// </summary>
    private partial class ResourceBuilders
    {
        /// <summary>
        /// Returns whatever object the shared theme holds under this key, resolved once at lookup
        /// time. A later change to that resource is not picked up by the value already handed out.
        /// </summary>
        public static object ResolveDisabledTransparentBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Builds a new brush with the shared chrome medium colour at 90% opacity. Each call
        /// returns a distinct brush instance, so changing one consumer's brush does not affect
        /// another.
        /// </summary>
        public static object CreateChromeMediumColorBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            Avalonia.Media.SolidColorBrush g;
            Avalonia.Media.SolidColorBrush e = g = new Avalonia.Media.SolidColorBrush();
            // The brush is pushed as the current parent so the lookup below runs with this brush
            // as its target object. It must be popped again before returning, or later lookups
            // through the same context would see a stale parent.
            c.PushParent(e);
            Avalonia.Media.SolidColorBrush h = e;
            Avalonia.Media.SolidColorBrush l;
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension q;
            Avalonia.Media.SolidColorBrush o = l = e;
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension r = q = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension((object)"SystemChromeMediumColor");
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> s = c;
            // The target property is set only for the duration of the lookup and cleared right
            // after. Otherwise a later lookup through the same context would report Color as its
            // target.
            c.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            // This is a static lookup, resolved once. If the theme variant later swaps the colour,
            // this brush keeps the colour it received here.
            object u = r.ProvideValue((System.IServiceProvider)s);
            c.ProvideTargetProperty = null;
            CompiledAvaloniaXaml.XamlDynamicSetters.oo((object)o, (object)u);
            ((Avalonia.Media.Brush)h).Opacity = 0.9;
            // Pops the parent pushed above, keeping the push and pop pairs balanced.
            c.PopParent();
            return g;
        }
        /// <summary>
        /// Builds the same result as CreateChromeMediumColorBrush, a separate brush at 90% opacity
        /// over the chrome medium colour. Keeping it as its own entry lets this resource key get
        /// its own instance.
        /// </summary>
        public static object CreateChromeMediumColorBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            Avalonia.Media.SolidColorBrush g;
            Avalonia.Media.SolidColorBrush e = g = new Avalonia.Media.SolidColorBrush();
            c.PushParent(e);
            Avalonia.Media.SolidColorBrush h = e;
            Avalonia.Media.SolidColorBrush l;
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension q;
            Avalonia.Media.SolidColorBrush o = l = e;
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension r = q = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension((object)"SystemChromeMediumColor");
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> s = c;
            c.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            object u = r.ProvideValue((System.IServiceProvider)s);
            c.ProvideTargetProperty = null;
            CompiledAvaloniaXaml.XamlDynamicSetters.oo((object)o, (object)u);
            ((Avalonia.Media.Brush)h).Opacity = 0.9;
            c.PopParent();
            return g;
        }
        /// <summary>
        /// This and ResolveForegroundTransparentBrushAlt resolve the same key. Both return the
        /// single shared object for that key rather than copies of it.
        /// </summary>
        public static object ResolveForegroundTransparentBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundTransparentBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Resolves a colour rather than a brush. Consumers of this resource must expect a Color
        /// value.
        /// </summary>
        public static object ResolveBaseLowColor2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemBaseLowColor"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Resolves a colour rather than a brush, like ResolveBaseLowColor2.
        /// </summary>
        public static object ResolveChromeDisabledLowColor(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemChromeDisabledLowColor"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Builds a new brush from the panning thumb colour. No opacity is set, so the brush keeps
        /// its default opacity of 1 and the colour's own alpha alone controls transparency.
        /// </summary>
        public static object CreateScrollBarPanningThumbBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            Avalonia.Media.SolidColorBrush g;
            Avalonia.Media.SolidColorBrush e = g = new Avalonia.Media.SolidColorBrush();
            c.PushParent(e);
            Avalonia.Media.SolidColorBrush h = e;
            Avalonia.Media.SolidColorBrush l;
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension q;
            Avalonia.Media.SolidColorBrush o = l = e;
            // This key is looked up without the System prefix, so it must be defined by this theme
            // or by a resource dictionary merged into it.
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension r = q = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension((object)"ScrollBarPanningThumbBackgroundColor");
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> s = c;
            c.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            object u = r.ProvideValue((System.IServiceProvider)s);
            c.ProvideTargetProperty = null;
            CompiledAvaloniaXaml.XamlDynamicSetters.oo((object)o, (object)u);
            // No opacity step comes before this pop, unlike the chrome medium and base high
            // brushes.
            c.PopParent();
            return g;
        }
        public static object ResolveTransparentRevealBackgroundBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlTransparentRevealBackgroundBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightListLowRevealBackgroundBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightListLowRevealBackgroundBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightListMediumRevealBackgroundBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightListMediumRevealBackgroundBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This key is resolved by several methods in this class, and all of them return the same
        /// shared resource.
        /// </summary>
        public static object ResolveTransparentBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAccent3RevealBackgroundBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAccent3RevealBackgroundBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAccent2RevealBackgroundBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAccent2RevealBackgroundBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightListMediumRevealBackgroundBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightListMediumRevealBackgroundBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This key is also resolved by the Alt through Alt7 methods below. Changing the key here
        /// does not change those methods.
        /// </summary>
        public static object ResolveDisabledBaseMediumLowBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundBaseHighBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Four methods resolve this same key. Each must be edited separately if the key changes.
        /// </summary>
        public static object ResolveHighlightAltBaseHighBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltBaseHighBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledBaseMediumLowBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltBaseHighBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltBaseHighBrushAlt3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltBaseHighBrushAlt4(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledBaseMediumLowBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveTransparentBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This method and its Alt twin resolve the same key to the same shared brush.
        /// </summary>
        public static object ResolveHighlightAltTransparentRevealBorderBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltTransparentRevealBorderBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltTransparentRevealBorderBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltTransparentRevealBorderBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveTransparentBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveTransparentBrushAlt3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This method and its Alt twin resolve the same key to the same shared brush.
        /// </summary>
        public static object ResolveBackgroundTransparentRevealBorderBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundTransparentRevealBorderBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveBackgroundTransparentRevealBorderBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundTransparentRevealBorderBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveTransparentBrushAlt4(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Four methods resolve this key. Each is a separate entry point, but they all return the
        /// same shared brush.
        /// </summary>
        public static object ResolveBackgroundBaseLowBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundBaseLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Builds a new brush from the base high colour at 10% opacity, for a faint tint over the
        /// background.
        /// </summary>
        public static object CreateBaseHighColorBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            Avalonia.Media.SolidColorBrush g;
            Avalonia.Media.SolidColorBrush e = g = new Avalonia.Media.SolidColorBrush();
            c.PushParent(e);
            Avalonia.Media.SolidColorBrush h = e;
            Avalonia.Media.SolidColorBrush l;
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension q;
            Avalonia.Media.SolidColorBrush o = l = e;
            Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension r = q = new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension((object)"SystemBaseHighColor");
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> s = c;
            c.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            object u = r.ProvideValue((System.IServiceProvider)s);
            c.ProvideTargetProperty = null;
            CompiledAvaloniaXaml.XamlDynamicSetters.oo((object)o, (object)u);
            ((Avalonia.Media.Brush)h).Opacity = 0.1;
            c.PopParent();
            return g;
        }
        public static object ResolveBackgroundBaseMediumLowBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveBackgroundBaseLowBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundBaseLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Resolves the accent brush statically. Unlike the Bind methods, the object returned here
        /// is fixed at lookup time.
        /// </summary>
        public static object ResolveHighlightAccentBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAccentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Unlike the static brushes, this brush stays bound to the accent colour. When
        /// SystemAccentColorDark1 changes at runtime, the brush colour follows it without being
        /// rebuilt.
        /// </summary>
        public static object BindAccentColorDark1Brush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            Avalonia.Media.SolidColorBrush g;
            Avalonia.Media.SolidColorBrush e = g = new Avalonia.Media.SolidColorBrush();
            c.PushParent(e);
            Avalonia.Media.SolidColorBrush h = e;
            Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension q;
            Avalonia.StyledProperty<Avalonia.Media.Color> l = Avalonia.Media.SolidColorBrush.ColorProperty;
            Avalonia.Media.SolidColorBrush o = e;
            // A dynamic lookup yields a binding rather than a value, so the result is applied with
            // Bind instead of being assigned once.
            Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension r = q = new Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension((object)"SystemAccentColorDark1");
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> s = c;
            // The dynamic extension reads the target property to shape its binding, so this must
            // be set before ProvideValue and cleared after it.
            c.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            Avalonia.Data.BindingBase u = r.ProvideValue((System.IServiceProvider)s);
            c.ProvideTargetProperty = null;
            ((Avalonia.AvaloniaObject)o).Bind((Avalonia.AvaloniaProperty)l, u);
            c.PopParent();
            return g;
        }
        /// <summary>
        /// Works the same way as BindAccentColorDark1Brush, but follows SystemAccentColorLight1.
        /// </summary>
        public static object BindAccentColorLight1Brush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            Avalonia.Media.SolidColorBrush g;
            Avalonia.Media.SolidColorBrush e = g = new Avalonia.Media.SolidColorBrush();
            c.PushParent(e);
            Avalonia.Media.SolidColorBrush h = e;
            Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension q;
            Avalonia.StyledProperty<Avalonia.Media.Color> l = Avalonia.Media.SolidColorBrush.ColorProperty;
            Avalonia.Media.SolidColorBrush o = e;
            Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension r = q = new Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension((object)"SystemAccentColorLight1");
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> s = c;
            c.ProvideTargetProperty = Avalonia.Media.SolidColorBrush.ColorProperty;
            // The target property is again limited to this single lookup.
            Avalonia.Data.BindingBase u = r.ProvideValue((System.IServiceProvider)s);
            c.ProvideTargetProperty = null;
            ((Avalonia.AvaloniaObject)o).Bind((Avalonia.AvaloniaProperty)l, u);
            c.PopParent();
            return g;
        }
        public static object ResolveBackgroundBaseLowBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundBaseLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundBaseHighBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This method and ResolveHighlightBaseHighBrushAlt resolve the same key.
        /// </summary>
        public static object ResolveHighlightBaseHighBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightBaseHighBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledBaseMediumLowBrushAlt3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Three methods resolve this same key.
        /// </summary>
        public static object ResolveHighlightAltChromeWhiteBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltChromeWhiteBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltChromeWhiteBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltChromeWhiteBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltChromeWhiteBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltChromeWhiteBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledBaseMediumLowBrushAlt4(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundTransparentBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundTransparentBrushAlt3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This key has only the one resolver in this class.
        /// </summary>
        public static object ResolveHighlightTransparentBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledTransparentBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Three methods resolve this same key.
        /// </summary>
        public static object ResolveHighlightAltTransparentBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltTransparentBrushAlt(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveHighlightAltTransparentBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightAltTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledTransparentBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledTransparentBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This key has only the one resolver in this class.
        /// </summary>
        public static object ResolvePageBackgroundMediumAltMediumBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlPageBackgroundMediumAltMediumBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundBaseHighBrushAlt2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledBaseMediumLowBrushAlt5(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// This key has only the one resolver in this class.
        /// </summary>
        public static object ResolveForegroundBaseMediumHighBrush(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundBaseMediumHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledBaseMediumLowBrushAlt6(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundBaseMediumBrush3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundBaseMediumBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveDisabledBaseMediumLowBrushAlt7(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlDisabledBaseMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveForegroundBaseHighBrushAlt3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlForegroundBaseHighBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Resolves the alt medium low background brush once, statically.
        /// </summary>
        public static object ResolveBackgroundAltMediumLowBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundAltMediumLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolvePageBackgroundAltMediumBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlPageBackgroundAltMediumBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveBackgroundBaseLowBrushAlt3(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundBaseLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        public static object ResolveBackgroundBaseLowBrushAlt4(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlBackgroundBaseLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
        /// <summary>
        /// Resolves the list accent low highlight brush once, statically. The brush it returns does
        /// not follow later accent changes unless the shared brush itself does.
        /// </summary>
        public static object ResolveHighlightListAccentLowBrush2(System.IServiceProvider b)
        {
            CompiledAvaloniaXaml.XamlIlContext.Context<MacOsTheme> c = CreateContext(b);
            return new Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension()
            {
                ResourceKey = (object)"SystemControlHighlightListAccentLowBrush"
            }.ProvideValue((System.IServiceProvider)c);
        }
    }
}
