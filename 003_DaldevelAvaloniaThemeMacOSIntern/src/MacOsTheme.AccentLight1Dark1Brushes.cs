/*
 * Builds theme resource values on demand. Each static method in the nested ResourceBuilders class
 * takes an IServiceProvider, wraps it with CreateContext, and returns one value. The accent
 * methods create a new SolidColorBrush and bind its Color to SystemAccentColorLight1 or
 * SystemAccentColorDark1 through a DynamicResourceExtension, so the brush follows later changes to
 * that color resource. While the extension runs, the brush is pushed as the context's parent and
 * ColorProperty is set as the target property; both are undone before the brush is returned. Every
 * other method resolves one SystemControl brush key once through a StaticResourceExtension and
 * returns the result unchanged, and many of these share the same key.
 */
using System;
using Avalonia;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Styling;

namespace Daldevel.AvaloniaTheme.MacOS.Internal 
{
    internal partial class MacOsTheme : Avalonia.Styling.Styles
    {
        private partial class ResourceBuilders
        {
            /// <summary>
            /// Returns a new SolidColorBrush on every call, so callers never share an instance from
            /// this method, and its Color tracks SystemAccentColorLight1 instead of holding a fixed
            /// value. The steps run in this order: push parent, set target property, provide the
            /// value, clear the target property, bind, pop parent.
            /// </summary>
            public static object AccentLight1Brush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
// The brush keeps its default Color until the binding made below supplies the resource color.
var brush = new global::Avalonia.Media.SolidColorBrush();
// Makes the brush the current parent on the context while the dynamic resource is provided, so the
// lookup is made on behalf of this brush; it stays pushed until PopParent after Bind.
context.PushParent(brush);
// Tells the extension which property its value is for, the Color of a SolidColorBrush, so what it
// produces is aimed at a Color rather than a brush or another type.
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
// DynamicResourceExtension.ProvideValue yields a binding to the key rather than the color itself;
// the brush keeps updating when the resource under that key changes, for example when the theme
// variant switches.
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorLight1").ProvideValue(context);
// Cleared right after the extension has used it, so the target property does not stay on the
// context during the binding and pop that follow.
context.ProvideTargetProperty = null;
// Attaches the binding to ColorProperty; from here on the brush's Color follows the resource.
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
// Undoes the PushParent above so the context's parent stack ends as it began.
context.PopParent();
return brush; }
            /// <summary>
            /// Same sequence as AccentLight1Brush with only the resource key changed to
            /// SystemAccentColorDark1; the comments there explain why each step sits where it does.
            /// </summary>
            public static object AccentDark1Brush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorDark1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Resolves SystemControlDisabledBaseMediumLowBrush once through
            /// StaticResourceExtension and returns that value as is; unlike the accent methods it
            /// creates no brush and adds no binding, so later changes to the resource are not
            /// reflected in what was returned.
            /// </summary>
            public static object DisabledBaseMediumLowBrush2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
// No parent is pushed and no target property is set before this lookup, unlike the accent methods.
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledBaseMediumLowBrush" ).ProvideValue(context);}
            /// <summary>
            /// Same one-time static lookup, for SystemControlHighlightAccentBrush; the return type
            /// is object because the value is whatever that resource holds.
            /// </summary>
            public static object HighlightAccentBrush2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightAccentBrush" ).ProvideValue(context);}
            /// <summary>
            /// Body matches AccentLight1Brush line for line; each call still returns its own new
            /// brush bound to SystemAccentColorLight1.
            /// </summary>
            public static object AccentLight1BrushAlt(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorLight1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Body matches AccentDark1Brush; each call builds a separate brush bound to
            /// SystemAccentColorDark1.
            /// </summary>
            public static object AccentDark1BrushAlt(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorDark1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Static lookup of SystemControlBackgroundBaseMediumLowBrush, resolved at the moment
            /// this method runs.
            /// </summary>
            public static object BackgroundBaseMediumLowBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlBackgroundBaseMediumLowBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlForegroundChromeWhiteBrush; the Alt, Alt2 and Alt3
            /// methods below resolve the same key with identical bodies, so all four return
            /// whatever that one resource yields.
            /// </summary>
            public static object ForegroundChromeWhiteBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundChromeWhiteBrush" ).ProvideValue(context);}
            public static object ForegroundChromeWhiteBrushAlt(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundChromeWhiteBrush" ).ProvideValue(context);}
            public static object ForegroundChromeWhiteBrushAlt2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundChromeWhiteBrush" ).ProvideValue(context);}
            public static object ForegroundChromeWhiteBrushAlt3(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundChromeWhiteBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlTransparentBrush; TransparentBrushAlt8 through Alt72
            /// below, and Alt82, Alt9, Alt10, Alt11 and Alt12 further down, repeat this exact body,
            /// so changing the key here leaves them unchanged.
            /// </summary>
            public static object TransparentBrush2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt8(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt22(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt32(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt42(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt52(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt62(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt72(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlForegroundAccentBrush; unlike the accent builders this
            /// returns an existing resource instead of a new bound brush, so it skips the push,
            /// target and bind steps.
            /// </summary>
            public static object ForegroundAccentBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundAccentBrush" ).ProvideValue(context);}
            /// <summary>
            /// Third copy of the SystemAccentColorLight1 builder; the order of PushParent,
            /// ProvideTargetProperty, ProvideValue, reset, Bind and PopParent is the same as in the
            /// first copy and has to stay that way if edited.
            /// </summary>
            public static object AccentLight1BrushAlt2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorLight1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Third copy of the SystemAccentColorDark1 builder, again creating a fresh brush per
            /// call.
            /// </summary>
            public static object AccentDark1BrushAlt2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorDark1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Static lookup of SystemControlDisabledChromeDisabledHighBrush;
            /// DisabledChromeDisabledHighBrushAlt and Alt2 below resolve the same key.
            /// </summary>
            public static object DisabledChromeDisabledHighBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledChromeDisabledHighBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlForegroundBaseMediumLowBrush, also resolved by the Alt
            /// and Alt2 methods below.
            /// </summary>
            public static object ForegroundBaseMediumLowBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundBaseMediumLowBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlForegroundBaseMediumBrush;
            /// ForegroundBaseMediumBrushAlt further down uses the same key.
            /// </summary>
            public static object ForegroundBaseMediumBrush2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundBaseMediumBrush" ).ProvideValue(context);}
            public static object ForegroundBaseMediumLowBrushAlt(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundBaseMediumLowBrush" ).ProvideValue(context);}
            public static object DisabledChromeDisabledHighBrushAlt(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledChromeDisabledHighBrush" ).ProvideValue(context);}
            /// <summary>
            /// HighlightAccentBrushAlt, Alt2, Alt3 and Alt4 all resolve
            /// SystemControlHighlightAccentBrush, the same key as HighlightAccentBrush2 above.
            /// </summary>
            public static object HighlightAccentBrushAlt(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightAccentBrush" ).ProvideValue(context);}
            public static object HighlightAccentBrushAlt2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightAccentBrush" ).ProvideValue(context);}
            public static object HighlightAccentBrushAlt3(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightAccentBrush" ).ProvideValue(context);}
            public static object DisabledChromeDisabledHighBrushAlt2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledChromeDisabledHighBrush" ).ProvideValue(context);}
            public static object ForegroundBaseMediumLowBrushAlt2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundBaseMediumLowBrush" ).ProvideValue(context);}
            /// <summary>
            /// Another SystemControlDisabledBaseMediumLowBrush lookup; the key is also used by
            /// DisabledBaseMediumLowBrush2 and by the Alt22, Alt32, Alt42 and Alt52 methods.
            /// </summary>
            public static object DisabledBaseMediumLowBrushAlt6(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledBaseMediumLowBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlBackgroundAltHighBrush; the value is fixed at the
            /// moment of this call.
            /// </summary>
            public static object BackgroundAltHighBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlBackgroundAltHighBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlForegroundBaseHighBrush, the same key
            /// ForegroundBaseHighBrushAlt3 resolves later.
            /// </summary>
            public static object ForegroundBaseHighBrush2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundBaseHighBrush" ).ProvideValue(context);}
            public static object DisabledBaseMediumLowBrushAlt22(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledBaseMediumLowBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt82(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt9(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt10(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt11(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            public static object TransparentBrushAlt12(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlTransparentBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlHighlightBaseMediumLowBrush, returned without wrapping
            /// or binding.
            /// </summary>
            public static object HighlightBaseMediumLowBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightBaseMediumLowBrush" ).ProvideValue(context);}
            public static object ForegroundBaseMediumBrushAlt(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundBaseMediumBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlHighlightBaseMediumHighBrush, returned without
            /// wrapping or binding.
            /// </summary>
            public static object HighlightBaseMediumHighBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightBaseMediumHighBrush" ).ProvideValue(context);}
            public static object ForegroundBaseHighBrushAlt3(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlForegroundBaseHighBrush" ).ProvideValue(context);}
            public static object DisabledBaseMediumLowBrushAlt32(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledBaseMediumLowBrush" ).ProvideValue(context);}
            public static object HighlightAccentBrushAlt4(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightAccentBrush" ).ProvideValue(context);}
            /// <summary>
            /// Fourth SystemAccentColorLight1 builder; because each call creates and binds a new
            /// brush, every caller gets an independent brush object that still tracks the shared
            /// color resource.
            /// </summary>
            public static object AccentLight1BrushAlt3(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorLight1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Fourth SystemAccentColorDark1 builder, with the same steps in the same order as
            /// AccentDark1Brush.
            /// </summary>
            public static object AccentDark1BrushAlt3(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorDark1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Static lookup of SystemControlDisabledBaseLowBrush, a key used only by this method
            /// in this class.
            /// </summary>
            public static object DisabledBaseLowBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledBaseLowBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlHighlightBaseHighBrush; the Alt4, Alt22 and Alt32
            /// methods below resolve the same key.
            /// </summary>
            public static object HighlightBaseHighBrush2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightBaseHighBrush" ).ProvideValue(context);}
            /// <summary>
            /// Fifth SystemAccentColorLight1 builder, identical to AccentLight1Brush.
            /// </summary>
            public static object AccentLight1BrushAlt4(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorLight1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Fifth SystemAccentColorDark1 builder, identical to AccentDark1Brush.
            /// </summary>
            public static object AccentDark1BrushAlt4(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
var brush = new global::Avalonia.Media.SolidColorBrush();
context.PushParent(brush);
context.ProvideTargetProperty = global::Avalonia.Media.SolidColorBrush.ColorProperty;
var binding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension( "SystemAccentColorDark1").ProvideValue(context);
context.ProvideTargetProperty = null;
brush.Bind(global::Avalonia.Media.SolidColorBrush.ColorProperty, binding);
context.PopParent();
return brush; }
            /// <summary>
            /// Another static lookup of SystemControlDisabledBaseMediumLowBrush, sharing its key
            /// with the other DisabledBaseMediumLowBrush methods.
            /// </summary>
            public static object DisabledBaseMediumLowBrushAlt42(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledBaseMediumLowBrush" ).ProvideValue(context);}
            public static object HighlightBaseHighBrushAlt4(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightBaseHighBrush" ).ProvideValue(context);}
            public static object HighlightBaseHighBrushAlt22(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightBaseHighBrush" ).ProvideValue(context);}
            public static object HighlightBaseHighBrushAlt32(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightBaseHighBrush" ).ProvideValue(context);}
            public static object DisabledBaseMediumLowBrushAlt52(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlDisabledBaseMediumLowBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlHighlightAltChromeWhiteBrush; this key differs from
            /// SystemControlHighlightChromeWhiteBrush, which the next method resolves.
            /// </summary>
            public static object HighlightAltChromeWhiteBrush2(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightAltChromeWhiteBrush" ).ProvideValue(context);}
            /// <summary>
            /// Static lookup of SystemControlHighlightChromeWhiteBrush, returned as resolved.
            /// </summary>
            public static object HighlightChromeWhiteBrush(global::System.IServiceProvider serviceProvider) { var context = CreateContext(serviceProvider);
return new global::Avalonia.Markup.Xaml.MarkupExtensions.StaticResourceExtension ( "SystemControlHighlightChromeWhiteBrush" ).ProvideValue(context);}
        }
    }
}
