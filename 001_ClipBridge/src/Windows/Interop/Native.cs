/*
 * Exposes the native core's entry points to managed code, each bound with the C calling convention
 * and UTF-8 string marshalling.
 */
using System.Runtime.InteropServices;

namespace ClipBridge.Windows.Interop;

// P/Invoke surface over the five C ABI functions exported by the core library.
internal static class Native
{
    /// <summary>
    /// Bare library name; the runtime adds the platform's file prefix and suffix when probing for
    /// it.
    /// </summary>
    private const string Dll = "clipbridge_core";

    [DllImport(Dll, EntryPoint = "cb_init", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int cb_init(
        [MarshalAs(UnmanagedType.LPUTF8Str)] string configJson, out nint errOut);

    /// <summary>
    /// Returns a bare pointer, so the marshaller neither decodes nor frees the result.
    /// </summary>
    [DllImport(Dll, EntryPoint = "cb_call", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint cb_call(
        [MarshalAs(UnmanagedType.LPUTF8Str)] string method,
        [MarshalAs(UnmanagedType.LPUTF8Str)] string paramsJson);

    [DllImport(Dll, EntryPoint = "cb_next_event", CallingConvention = CallingConvention.Cdecl)]
    internal static extern nint cb_next_event(int timeoutMs);

    [DllImport(Dll, EntryPoint = "cb_shutdown", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void cb_shutdown();

    [DllImport(Dll, EntryPoint = "cb_free", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void cb_free(nint p);
}
