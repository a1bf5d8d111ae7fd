using System.Runtime.InteropServices;

namespace ClipBridge.Windows.Services;

/// <summary>
/// The receive-default root: <c>Downloads\ClipBridge</c>, with Downloads
/// resolved through <c>SHGetKnownFolderPath</c> so that a redirected
/// Downloads folder is honoured.
/// </summary>
internal static class KnownFolders
{
    // FOLDERID_Downloads
    private static readonly Guid Downloads = new("374DE290-123F-4565-9164-39C4925E467B");

    public static string DownloadsFolder()
    {
        var ptr = IntPtr.Zero;
        try
        {
            // Success needs both a zero HRESULT and a non-null pointer before the string is read.
            if (NativeMethods.SHGetKnownFolderPath(Downloads, 0, IntPtr.Zero, out ptr) == 0
                && ptr != IntPtr.Zero)
            {
                var path = Marshal.PtrToStringUni(ptr);
                if (!string.IsNullOrEmpty(path)) return path;
            }
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
        {
            // fall through to the profile-relative default
        }
        finally
        {
            // The shell allocates the path with the COM allocator, so it is freed here on both the
            // success and failure paths.
            if (ptr != IntPtr.Zero) Marshal.FreeCoTaskMem(ptr);
        }
        // Fallback ignores redirection; e.g. profile C:\Users\x gives C:\Users\x\Downloads.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
    }

    public static string DefaultReceiveDir()
        => Path.Combine(DownloadsFolder(), "ClipBridge");
}
