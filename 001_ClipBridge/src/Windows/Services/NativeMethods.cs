/*
 * Declares the P/Invoke signatures and constants that the Windows services call directly:
 * listening to, reading and writing the clipboard, setting a window's display affinity, allocating
 * movable global memory for clipboard data, DPAPI protect and unprotect, and known-folder lookup.
 * It holds no state. For a clipboard write, Win32 expects this order: open, empty, allocate and
 * fill a movable block, set the data, close.
 */
using System.Runtime.InteropServices;

namespace ClipBridge.Windows.Services;

/// <summary>The Win32 calls behind the clipboard, capture exclusion, DPAPI and known folders.</summary>
internal static class NativeMethods
{
    /// <summary>
    /// Sent to a window registered through AddClipboardFormatListener each time the clipboard
    /// contents change.
    /// </summary>
    public const int WM_CLIPBOARDUPDATE = 0x031D;
    /// <summary>
    /// As a parent handle, this makes a message-only window, which receives messages but is never
    /// shown.
    /// </summary>
    public static readonly IntPtr HWND_MESSAGE = new(-3);

    /// <summary>
    /// UTF-16 text ending in a null character.
    /// </summary>
    public const uint CF_UNICODETEXT = 13;
    /// <summary>
    /// SetClipboardData needs memory allocated with this flag, so it has to be locked to get a
    /// pointer.
    /// </summary>
    public const uint GMEM_MOVEABLE = 0x0002;

    public const uint WDA_NONE = 0x00;
    public const uint WDA_MONITOR = 0x01;
    /// <summary>
    /// Leaves the window out of screen captures, while WDA_MONITOR shows it blank in captures and
    /// WDA_NONE undoes either one.
    /// </summary>
    public const uint WDA_EXCLUDEFROMCAPTURE = 0x11;

    /// <summary>
    /// Makes DPAPI fail rather than show any prompt.
    /// </summary>
    public const int CRYPTPROTECT_UI_FORBIDDEN = 0x1;

    /// <summary>
    /// Matches the native blob: the byte count, then the pointer. The output blob's memory comes
    /// from DPAPI and is released with LocalFree.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DATA_BLOB
    {
        public int cbData;
        public IntPtr pbData;
    }

    // ---- user32: clipboard ----
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool AddClipboardFormatListener(IntPtr hwnd);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

    [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    public static extern uint RegisterClipboardFormat(string format);

    /// <summary>
    /// The number changes on every clipboard change, so comparing two readings shows whether
    /// anything was written in between.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern uint GetClipboardSequenceNumber();

    /// <summary>
    /// Fails while another window has the clipboard open, and only one opener holds it at a time.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool OpenClipboard(IntPtr hWndNewOwner);

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool CloseClipboard();

    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool EmptyClipboard();

    [DllImport("user32.dll")]
    public static extern bool IsClipboardFormatAvailable(uint format);

    /// <summary>
    /// The returned handle stays owned by the clipboard; it must not be freed and is valid only
    /// until CloseClipboard.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern IntPtr GetClipboardData(uint format);

    /// <summary>
    /// On success the clipboard takes ownership of hMem. On failure the caller still owns it and
    /// must free it with GlobalFree.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern IntPtr SetClipboardData(uint format, IntPtr hMem);

    // ---- user32: capture exclusion ----
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool SetWindowDisplayAffinity(IntPtr hwnd, uint affinity);

    // ---- kernel32: global memory ----
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern IntPtr GlobalAlloc(uint flags, nuint bytes);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern IntPtr GlobalLock(IntPtr hMem);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool GlobalUnlock(IntPtr hMem);

    /// <summary>
    /// The size can exceed the requested size, so text is read only up to its null terminator.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern nuint GlobalSize(IntPtr hMem);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern IntPtr GlobalFree(IntPtr hMem);

    [DllImport("kernel32.dll", SetLastError = true)]
    public static extern IntPtr LocalFree(IntPtr hMem);

    // ---- crypt32: DPAPI ----
    [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    public static extern bool CryptProtectData(ref DATA_BLOB dataIn, string? dataDescr, ref DATA_BLOB entropy,
        IntPtr reserved, IntPtr prompt, int flags, out DATA_BLOB dataOut);

    /// <summary>
    /// The entropy blob must match the one given to CryptProtectData, or unprotecting fails.
    /// </summary>
    [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    public static extern bool CryptUnprotectData(ref DATA_BLOB dataIn, IntPtr dataDescr, ref DATA_BLOB entropy,
        IntPtr reserved, IntPtr prompt, int flags, out DATA_BLOB dataOut);

    // ---- shell32: known folders ----
    [DllImport("shell32.dll")]
    public static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint flags,
        IntPtr token, out IntPtr path);
}
