/*
 * Flashes a WPF window's caption and taskbar button through the Win32 FlashWindowEx call, and
 * keeps flashing until the user brings the window to the foreground.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace ClipBridge.Windows;

/// <summary>
/// Makes the taskbar button flash until the window becomes active.
/// </summary>
internal static class TaskbarFlash
{
    [DllImport("user32.dll")]
    private static extern bool FlashWindowEx(ref FLASHWINFO info);

    [StructLayout(LayoutKind.Sequential)]
    private struct FLASHWINFO
    {
        public uint cbSize;
        public nint hwnd;
        public uint dwFlags;
        public uint uCount;
        public uint dwTimeout;
    }
    private const uint FLASHW_ALL = 3;
    private const uint FLASHW_TIMERNOFG = 12;

    public static void Flash(Window window)
    {
        if (window.IsActive)
        {
            return; // nothing to call attention to
        }

        var handle = new WindowInteropHelper(window).Handle;
        // A window that has not been shown yet has no native handle, so there is nothing to flash.
        if (handle == nint.Zero)
        {
            return;
        }

        // cbSize must be the marshalled struct size; FLASHW_ALL with FLASHW_TIMERNOFG flashes
        // until foreground, and a zero timeout uses the default blink rate.
        var info = new FLASHWINFO
        {
            cbSize = (uint)Marshal.SizeOf<FLASHWINFO>(),
            hwnd = handle,
            dwFlags = FLASHW_ALL | FLASHW_TIMERNOFG,
            uCount = uint.MaxValue,
            dwTimeout = 0,
        };
        FlashWindowEx(ref info);
    }
}
