/*
 * Wraps Windows DPAPI to encrypt or decrypt a string under the current user, and turns a per-user
 * run-at-logon entry on or off. Transform converts UTF-8 text into protected base64, or the
 * reverse. It copies the bytes into unmanaged memory for the native call and zeroes the managed
 * copies afterwards.
 */
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace ClipBridge;

// Protecting configured passwords with the logged-in Windows account stops
// another user, or copied files without that profile's key, from recovering
// the pairing secret. Machine scope is deliberately not used, as it would let
// all local users decrypt each other's set credentials.
internal static class WindowsSecrets
{
    [StructLayout(LayoutKind.Sequential)]
    private struct Blob { public int Size; public IntPtr Data; }
    [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CryptProtectData(ref Blob data, string description, IntPtr entropy,
        IntPtr reserved, IntPtr prompt, int flags, out Blob output);
    [DllImport("crypt32.dll", SetLastError = true)]
    private static extern bool CryptUnprotectData(ref Blob data, IntPtr description, IntPtr entropy,
        IntPtr reserved, IntPtr prompt, int flags, out Blob output);
    [DllImport("kernel32.dll")] private static extern IntPtr LocalFree(IntPtr memory);

    public static string Transform(string value, bool protect)
    {
        byte[] bytes = protect ? Encoding.UTF8.GetBytes(value) : Convert.FromBase64String(value);
        Blob input = new() { Size = bytes.Length, Data = Marshal.AllocHGlobal(bytes.Length) };
        Blob output = new();
        try
        {
            Marshal.Copy(bytes, 0, input.Data, bytes.Length);
            // Flag 1 forbids any user-interface prompt. A false return becomes a Win32Exception
            // carrying the native error code.
            if (!(protect ? CryptProtectData(ref input, nameof(ClipBridge), 0, 0, 0, 1, out output)
                : CryptUnprotectData(ref input, 0, 0, 0, 0, 1, out output)))
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            byte[] result = new byte[output.Size];
            Marshal.Copy(output.Data, result, 0, result.Length);
            // The plain result array is zeroed once the returned string has been built from it.
            try { return protect ? Convert.ToBase64String(result) : Encoding.UTF8.GetString(result); }
            finally { Array.Clear(result); }
        }
        finally
        {
            Array.Clear(bytes);
            Marshal.FreeHGlobal(input.Data);
            // DPAPI allocates the output buffer, so it is released with LocalFree, and only when
            // the call produced one.
            if (output.Data != 0) LocalFree(output.Data);
        }
    }

    public static void SetStartup(bool enabled)
    {
        using RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run")!;
        // Quoting the process path keeps paths with spaces intact, and --background is passed on
        // automatic starts. DeleteValue with false does nothing when the entry is absent.
        if (enabled) run.SetValue("ClipBridgeNative", "\"" + Environment.ProcessPath + "\" --background");
        else run.DeleteValue("ClipBridgeNative", false);
    }
}
