/*
 * Returns theme resources on demand: each public static method builds a lookup context from the
 * service provider it is given and resolves one fixed resource key through Avalonia's
 * StaticResourceExtension, returning the result as a plain object. Every method has the same two
 * steps, CreateContext then ProvideValue, and they differ only in the key string they pass. The
 * methods share no fields, and nothing is cached between calls, so calls can come in any order and
 * each one repeats the full lookup. Many keys are read by several methods, and a method's numeric
 * suffix never changes which key it reads.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Transformation;
using Avalonia.Styling;
using Avalonia.Animation;
using Avalonia.Animation.Animators;
using Avalonia.Animation.Easings;
using Ursa.Controls;
namespace Daldevel.AvaloniaTheme.MacOS.Internal
{
	/// <summary>
	/// MacOsTheme
	/// </summary>
	internal partial class MacOsTheme : Styles
	{
		private partial class ResourceBuilders
		{
			/// <summary>
			/// Resolves SystemControlTransparentBrush, the key with the most readers here: fifteen
			/// other methods (suffixes 2 to 16) read it too. The return type is object, so callers
			/// get whatever is stored under the key, unconverted.
			/// </summary>
			public static object GetTransparentBrush(IServiceProvider sp)
			{
				// ProvideValue below receives the value CreateContext builds from sp, not sp
				// itself, so the scopes searched for the key are the ones that context exposes.
				var context = CreateContext(sp);
				// A new extension object is made on every call and used once. As a static
				// resource, the key is looked up at this moment rather than tracked afterwards, so
				// a later change to the resource does not reach a value already returned.
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightListAccentLowBrush; GetHighlightListAccentLowBrush2
			/// reads the same key.
			/// </summary>
			public static object GetHighlightListAccentLowBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightListAccentLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// The only method here that reads SystemControlHighlightListAccentHighBrush, even
			/// though its name drops the "Highlight" part of the key.
			/// </summary>
			public static object GetListAccentHighBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightListAccentHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Like the method above, the name omits "Highlight", but the key passed is
			/// SystemControlHighlightListAccentMediumBrush.
			/// </summary>
			public static object GetListAccentMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightListAccentMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Same key and same steps as GetTransparentBrush. Because each method does its own
			/// lookup from its own sp, two methods with the same key can still return different
			/// objects if their contexts reach different scopes.
			/// </summary>
			public static object GetTransparentBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush4(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush5(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush6(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush7(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush8(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush9(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlBackgroundAltMediumLowBrush, which
			/// GetBackgroundAltMediumLowBrush2 also reads.
			/// </summary>
			public static object GetBackgroundAltMediumLowBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlBackgroundAltMediumLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlPageBackgroundAltMediumBrush; no other method here uses this key.
			/// </summary>
			public static object GetPageBackgroundAltMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlPageBackgroundAltMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// The key SystemControlBackgroundListMediumBrush is used only here.
			/// </summary>
			public static object GetBackgroundListMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlBackgroundListMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// The suffix 2 does not mean a first version exists in this class.
			/// GetBackgroundBaseLowBrush22 is the other method that reads
			/// SystemControlBackgroundBaseLowBrush.
			/// </summary>
			public static object GetBackgroundBaseLowBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlBackgroundBaseLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Same key as GetHighlightListAccentLowBrush, resolved again from this call's own
			/// context.
			/// </summary>
			public static object GetHighlightListAccentLowBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightListAccentLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightTransparentBrush. That key is distinct from
			/// SystemControlTransparentBrush, so the two can resolve to different resources.
			/// </summary>
			public static object GetHighlightTransparentBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightTransparentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightBaseMediumLowBrush, the only method here that uses this
			/// key.
			/// </summary>
			public static object GetHighlightBaseMediumLowBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightBaseMediumLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// First of five methods that read SystemControlForegroundBaseHighBrush; the others are
			/// suffixed 22, 3, 4 and 5.
			/// </summary>
			public static object GetForegroundBaseHighBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// First of five readers of SystemControlDisabledBaseMediumLowBrush; the others end in
			/// 22, 3, 4 and 5.
			/// </summary>
			public static object GetDisabledBaseMediumLowBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledBaseMediumLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// SystemControlHighlightAltBaseHighBrush has eight readers, this method without a
			/// suffix and others numbered 2 to 8.
			/// </summary>
			public static object GetHighlightAltBaseHighBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseHighBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlPageTextBaseHighBrush, used by no other method here.
			/// </summary>
			public static object GetPageTextBaseHighBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlPageTextBaseHighBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseHighBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// SystemControlForegroundBaseMediumBrush is read here and by the methods suffixed 2
			/// and 3.
			/// </summary>
			public static object GetForegroundBaseMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightBaseMediumHighBrush, shared with
			/// GetHighlightBaseMediumHighBrush2.
			/// </summary>
			public static object GetHighlightBaseMediumHighBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightBaseMediumHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// The key SystemControlHighlightBaseMediumBrush is used only here; compare the
			/// MediumHigh and MediumLow keys just above.
			/// </summary>
			public static object GetHighlightBaseMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightBaseMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlDisabledBaseLowBrush, also read by GetDisabledBaseLowBrush2.
			/// </summary>
			public static object GetDisabledBaseLowBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledBaseLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// SystemControlForegroundBaseMediumHighBrush is read here and by the methods suffixed
			/// 2 and 3.
			/// </summary>
			public static object GetForegroundBaseMediumHighBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseMediumHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Suffix 22 on this name and on other names marks no extra step: the body and key
			/// match GetDisabledBaseMediumLowBrush2.
			/// </summary>
			public static object GetDisabledBaseMediumLowBrush22(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledBaseMediumLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightAltBaseMediumHighBrush; the method right after it uses
			/// the same key.
			/// </summary>
			public static object GetHighlightAltBaseMediumHighBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseMediumHighBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseMediumHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// First of three readers of SystemControlTransientBackgroundBrush; each sits next to a
			/// method reading the matching border key.
			/// </summary>
			public static object GetTransientBackgroundBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransientBackgroundBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlTransientBorderBrush, as do the methods suffixed 2 and 3.
			/// </summary>
			public static object GetTransientBorderBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransientBorderBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Another SystemControlTransparentBrush reader. Its separate lookup gives no guarantee
			/// that its result is the same object the other fifteen return.
			/// </summary>
			public static object GetTransparentBrush10(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightListLowBrush. It has no "Accent" in its key, unlike
			/// GetHighlightListAccentLowBrush.
			/// </summary>
			public static object GetHighlightListLowBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightListLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightListMediumBrush, again the non-accent key, used only
			/// here.
			/// </summary>
			public static object GetHighlightListMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightListMediumBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush11(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Same key as GetForegroundBaseHighBrush2, looked up again through a freshly built
			/// context.
			/// </summary>
			public static object GetForegroundBaseHighBrush22(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseHighBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseHighBrush4(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseHighBrush5(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Third reader of SystemControlDisabledBaseMediumLowBrush, with the same two steps.
			/// </summary>
			public static object GetDisabledBaseMediumLowBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledBaseMediumLowBrush" }.ProvideValue(context);
			}

			public static object GetForegroundBaseMediumHighBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseMediumHighBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseHighBrush6(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseHighBrush7(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// The eighth and last reader of SystemControlHighlightAltBaseHighBrush.
			/// </summary>
			public static object GetHighlightAltBaseHighBrush8(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseHighBrush" }.ProvideValue(context);
			}

			public static object GetDisabledBaseMediumLowBrush4(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledBaseMediumLowBrush" }.ProvideValue(context);
			}

			public static object GetForegroundBaseMediumBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightAltBaseMediumBrush; the next method reads the same key.
			/// </summary>
			public static object GetHighlightAltBaseMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseMediumBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAltBaseMediumBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltBaseMediumBrush" }.ProvideValue(context);
			}

			public static object GetDisabledBaseMediumLowBrush5(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledBaseMediumLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Second reader of SystemControlTransientBackgroundBrush; GetTransientBorderBrush2
			/// below forms its pair.
			/// </summary>
			public static object GetTransientBackgroundBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransientBackgroundBrush" }.ProvideValue(context);
			}

			public static object GetTransientBorderBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransientBorderBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// GetForegroundBaseHighBrush3 and GetForegroundBaseHighBrush4 are consecutive readers
			/// of the same key.
			/// </summary>
			public static object GetForegroundBaseHighBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseHighBrush" }.ProvideValue(context);
			}

			public static object GetForegroundBaseHighBrush4(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlDisabledChromeDisabledLowBrush;
			/// GetDisabledChromeDisabledLowBrush2 reads it too.
			/// </summary>
			public static object GetDisabledChromeDisabledLowBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledChromeDisabledLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Second reader of SystemControlBackgroundAltMediumLowBrush, after
			/// GetBackgroundAltMediumLowBrush.
			/// </summary>
			public static object GetBackgroundAltMediumLowBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlBackgroundAltMediumLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlBackgroundAltMediumBrush. It is easy to mix up with the
			/// AltMediumLow key just above, but this key is distinct and used only here.
			/// </summary>
			public static object GetBackgroundAltMediumBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlBackgroundAltMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Same key as GetBackgroundBaseLowBrush2.
			/// </summary>
			public static object GetBackgroundBaseLowBrush22(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlBackgroundBaseLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// First of four readers of SystemControlHighlightAccentBrush; the others carry
			/// suffixes 2 to 4.
			/// </summary>
			public static object GetHighlightAccentBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAccentBrush" }.ProvideValue(context);
			}

			public static object GetDisabledBaseLowBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledBaseLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlPageTextBaseMediumBrush; the method after it, suffixed 22, uses
			/// the same key. No unsuffixed version exists here.
			/// </summary>
			public static object GetPageTextBaseMediumBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlPageTextBaseMediumBrush" }.ProvideValue(context);
			}

			public static object GetPageTextBaseMediumBrush22(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlPageTextBaseMediumBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Second reader of SystemControlDisabledChromeDisabledLowBrush.
			/// </summary>
			public static object GetDisabledChromeDisabledLowBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlDisabledChromeDisabledLowBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAccentBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAccentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// SystemControlTransparentBrush again. Suffixes 12 to 16 are spread among the accent
			/// lookups below, and each resolves the key on its own.
			/// </summary>
			public static object GetTransparentBrush12(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush13(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAccentBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAccentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush14(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetTransparentBrush15(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// The sixteenth and last reader of SystemControlTransparentBrush.
			/// </summary>
			public static object GetTransparentBrush16(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransparentBrush" }.ProvideValue(context);
			}

			public static object GetHighlightAccentBrush4(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAccentBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlHighlightAltChromeWhiteBrush, the only Chrome key here outside
			/// the disabled ones.
			/// </summary>
			public static object GetHighlightAltChromeWhiteBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightAltChromeWhiteBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlBackgroundAltHighBrush, used by no other method here.
			/// </summary>
			public static object GetBackgroundAltHighBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlBackgroundAltHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Third reader of SystemControlForegroundBaseMediumBrush.
			/// </summary>
			public static object GetForegroundBaseMediumBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseMediumBrush" }.ProvideValue(context);
			}

			public static object GetHighlightBaseMediumHighBrush2(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlHighlightBaseMediumHighBrush" }.ProvideValue(context);
			}

			public static object GetForegroundBaseMediumHighBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseMediumHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Fifth reader of SystemControlForegroundBaseHighBrush.
			/// </summary>
			public static object GetForegroundBaseHighBrush5(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseHighBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Reads SystemControlForegroundBaseMediumLowBrush, the only method here that uses this
			/// foreground key.
			/// </summary>
			public static object GetForegroundBaseMediumLowBrush(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlForegroundBaseMediumLowBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Third reader of SystemControlTransientBackgroundBrush, resolved independently
			/// through this call's own context.
			/// </summary>
			public static object GetTransientBackgroundBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransientBackgroundBrush" }.ProvideValue(context);
			}

			/// <summary>
			/// Last method in the class: the third reader of SystemControlTransientBorderBrush.
			/// Like every other method here, it does the lookup afresh on each call.
			/// </summary>
			public static object GetTransientBorderBrush3(IServiceProvider sp)
			{
				var context = CreateContext(sp);
				return new StaticResourceExtension() { ResourceKey = "SystemControlTransientBorderBrush" }.ProvideValue(context);
			}
		}
	}
}
