using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace ClipBridge.Windows.Services;

// Window exclusion from capture: WDA_EXCLUDEFROMCAPTURE with WDA_MONITOR as
// the fallback; setting failure never blocks the window.
internal static class DisplayAffinity
{
    /// <summary>
    /// Limits logging to the first failure per process, since this may run for every window.
    /// </summary>
    private static bool _loggedFailure;

    // False when the OS refused the requested mode.
    public static bool Set(Window window, bool exclude)
    {
        // EnsureHandle creates the HWND if the window is not shown yet, so affinity can be set
        // before first render.
        var handle = new WindowInteropHelper(window).EnsureHandle();
        if (handle == IntPtr.Zero) return false;
        if (!exclude)
            return NativeMethods.SetWindowDisplayAffinity(handle, NativeMethods.WDA_NONE);
        // WDA_EXCLUDEFROMCAPTURE is refused on older Windows builds; WDA_MONITOR then blacks the
        // window out in captures instead.
        if (NativeMethods.SetWindowDisplayAffinity(handle, NativeMethods.WDA_EXCLUDEFROMCAPTURE))
            return true;
        if (NativeMethods.SetWindowDisplayAffinity(handle, NativeMethods.WDA_MONITOR))
            return true;
        if (!_loggedFailure)
        {
            _loggedFailure = true;
            // Only the second call's error is logged.
            AppLog.Write("SetWindowDisplayAffinity failed, win32 error " + Marshal.GetLastWin32Error());
        }
        return false;
    }
}
