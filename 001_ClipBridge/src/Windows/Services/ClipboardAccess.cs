using System.Runtime.InteropServices;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Services;

internal readonly record struct ClipReadResult(ClipReadStatus Status, string Text);

// System clipboard reads/writes. Opening is retried a few times because the
// clipboard is often momentarily held by another process.
internal sealed class ClipboardAccess
{
    private const int OpenAttempts = 3;
    private const int OpenRetryDelayMs = 30;
    /// <summary>
    /// 16 * 1024 * 1024 = 16777216 bytes, about 8 million UTF-16 characters.
    /// </summary>
    private const long MaxReadBytes = 16 * 1024 * 1024;

    /// <summary>
    /// A zero handle means registration failed; reads then skip the exclusion check and sensitive
    /// writes refuse.
    /// </summary>
    private readonly uint _excludeFormat =
        NativeMethods.RegisterClipboardFormat("ExcludeClipboardContentFromMonitorProcessing");
    private readonly uint _historyFormat =
        NativeMethods.RegisterClipboardFormat("CanIncludeInClipboardHistory");
    private readonly uint _cloudFormat =
        NativeMethods.RegisterClipboardFormat("CanUploadToCloudClipboard");

    public static uint SequenceNumber() => NativeMethods.GetClipboardSequenceNumber();

    // OpenClipboard can fail transiently while another process holds the clipboard.
    private static bool TryOpen(IntPtr owner)
    {
        for (var attempt = 0; attempt < OpenAttempts; attempt++)
        {
            if (NativeMethods.OpenClipboard(owner)) return true;
            // No sleep after the last attempt, so the worst case is two 30 ms waits.
            if (attempt < OpenAttempts - 1) Thread.Sleep(OpenRetryDelayMs);
        }
        return false;
    }

    public ClipReadResult ReadText()
    {
        // Checked before opening the clipboard, so a flagged clip is rejected without ever
        // touching its data.
        if (_excludeFormat != 0 && NativeMethods.IsClipboardFormatAvailable(_excludeFormat))
            return new ClipReadResult(ClipReadStatus.Excluded, ""); // password-flagged: never a candidate
        if (!NativeMethods.IsClipboardFormatAvailable(NativeMethods.CF_UNICODETEXT))
            return new ClipReadResult(ClipReadStatus.NoText, "");
        // Opened with no owner window because reading needs none.
        if (!TryOpen(IntPtr.Zero)) return new ClipReadResult(ClipReadStatus.Busy, "");
        try
        {
            var handle = NativeMethods.GetClipboardData(NativeMethods.CF_UNICODETEXT);
            if (handle == IntPtr.Zero) return new ClipReadResult(ClipReadStatus.NoText, "");
            var size = (long)NativeMethods.GlobalSize(handle);
            // A block smaller than two bytes cannot hold one UTF-16 character.
            if (size < sizeof(ushort)) return new ClipReadResult(ClipReadStatus.Empty, ""); // not even one character
            if (size > MaxReadBytes) return new ClipReadResult(ClipReadStatus.TooBig, "");
            var data = NativeMethods.GlobalLock(handle);
            if (data == IntPtr.Zero) return new ClipReadResult(ClipReadStatus.Busy, "");
            try
            {
                // Size is in bytes, so a 10-byte block gives 5 characters; the cast is safe
                // because size is capped above.
                var text = Marshal.PtrToStringUni(data, (int)(size / sizeof(ushort))) ?? "";
                // CF_UNICODETEXT is NUL-terminated; cut at the first NUL so trailing padding
                // (which can hide inside the global block) never reaches saved text.
                var nul = text.IndexOf('\0');
                if (nul >= 0) text = text[..nul];
                return text.Length == 0
                    ? new ClipReadResult(ClipReadStatus.Empty, "")
                    : new ClipReadResult(ClipReadStatus.Ok, text);
            }
            finally
            {
                NativeMethods.GlobalUnlock(handle); // GetClipboardData handles must not be freed by api users
            }
        }
        finally
        {
            NativeMethods.CloseClipboard();
        }
    }

    // SetClipboardData transfers ownership of the global on success; free only on failure.
    // Returns false on any failure (never partial).
    // `sensitive` additionally publishes the password-manager exclusion markers:
    // an excluded write without the exclude marker is impossible — if any marker
    // fails, the whole write fails.
    public bool WriteText(IntPtr owner, string clipboardText, bool sensitive = false)
    {
        if (sensitive && (_excludeFormat == 0 || _historyFormat == 0 || _cloudFormat == 0))
            return false; // fail closed rather than publish a half-marked clip
        // For "abc" the buffer is 4 chars, so 8 bytes are allocated.
        var buffer = new char[clipboardText.Length + 1]; // trailing NUL terminates
        clipboardText.CopyTo(0, buffer, 0, clipboardText.Length);
        var size = (nuint)(buffer.Length * sizeof(ushort));
        var handle = NativeMethods.GlobalAlloc(NativeMethods.GMEM_MOVEABLE, size);
        if (handle == IntPtr.Zero) return false;
        var transferred = false;
        try
        {
            var data = NativeMethods.GlobalLock(handle);
            // The handle is still untransferred here, so the outer finally frees it.
            if (data == IntPtr.Zero) return false;
            try
            {
                Marshal.Copy(buffer, 0, data, buffer.Length);
            }
            finally
            {
                NativeMethods.GlobalUnlock(handle);
                Array.Clear(buffer); // best-effort: don't leave the plaintext lingering in the heap
            }
            // Data is copied before opening so the clipboard is held only for the short publish
            // step.
            if (!TryOpen(owner)) return false;
            try
            {
                // EmptyClipboard also makes the owner window the clipboard owner, which must
                // precede SetClipboardData.
                if (!NativeMethods.EmptyClipboard()) return false;
                if (NativeMethods.SetClipboardData(NativeMethods.CF_UNICODETEXT, handle) == IntPtr.Zero)
                    return false;
                transferred = true; // clipboard now owns the memory
                // Exclude is set to 1 and history and cloud to 0, so the clip is skipped by
                // monitors and kept out of history and cloud sync.
                if (sensitive)
                {
                    // All three markers.
                    if (!(SetDword(_excludeFormat, 1) && SetDword(_historyFormat, 0) && SetDword(_cloudFormat, 0)))
                    {
                        // The text is already published at this point, so emptying is the only way
                        // to withdraw it.
                        NativeMethods.EmptyClipboard(); // fail closed: no half-marked clip survives
                        return false;
                    }
                }
                return true;
            }
            finally
            {
                NativeMethods.CloseClipboard();
            }
        }
        finally
        {
            // After a successful SetClipboardData the handle belongs to the clipboard and freeing
            // it would corrupt the published data.
            if (!transferred) NativeMethods.GlobalFree(handle);
        }
    }

    /// <summary>
    /// Must run while the clipboard is open; the caller holds it.
    /// </summary>
    private static bool SetDword(uint format, uint value)
    {
        var handle = NativeMethods.GlobalAlloc(NativeMethods.GMEM_MOVEABLE, (nuint)sizeof(uint));
        if (handle == IntPtr.Zero) return false;
        var data = NativeMethods.GlobalLock(handle);
        if (data == IntPtr.Zero) { NativeMethods.GlobalFree(handle); return false; }
        Marshal.WriteInt32(data, (int)value);
        NativeMethods.GlobalUnlock(handle);
        if (NativeMethods.SetClipboardData(format, handle) != IntPtr.Zero)
            return true; // clipboard owns the memory
        NativeMethods.GlobalFree(handle);
        return false;
    }

    public bool Clear(IntPtr owner)
    {
        // Clearing needs an owner window, and callers pass the monitor handle.
        if (!TryOpen(owner)) return false;
        try { return NativeMethods.EmptyClipboard(); }
        finally { NativeMethods.CloseClipboard(); }
    }
}
