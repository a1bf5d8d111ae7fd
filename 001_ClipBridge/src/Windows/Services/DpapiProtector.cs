/*
 * Encrypts and decrypts byte arrays with Windows DPAPI for IKeyProtector. Both public methods go
 * through Transform, which copies the input and the entropy into unmanaged memory, calls
 * CryptProtectData or CryptUnprotectData, and copies the output into a new managed array. A blob
 * only unprotects with the same entropy bytes it was protected with.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Services;

/// <summary>
/// <see cref="IKeyProtector"/> backed by <c>CryptProtectData</c>: user-scoped
/// (another Windows account cannot unwrap the blob) and never showing UI.
/// The blob is additionally entropized with a fixed ASCII literal.
/// Unmanaged copies of the input and output are zeroed before they are freed.
/// </summary>
internal sealed class DpapiProtector : IKeyProtector
{
    /// <summary>
    /// Changing this literal makes every blob protected earlier fail to unprotect.
    /// </summary>
    private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("ClipBridge.devkey.v1");

    public byte[] Protect(byte[] plain) => Transform(plain, true);
    public byte[] Unprotect(byte[] protectedBlob) => Transform(protectedBlob, false);

    private static byte[] Transform(byte[] input, bool protect)
    {
        var inputMem = IntPtr.Zero;
        var entropyMem = IntPtr.Zero;
        // Declared before the try so the finally block can wipe and free any output buffer DPAPI
        // returned, even if the copy below throws.
        var outBlob = default(NativeMethods.DATA_BLOB);
        try
        {
            // At least one byte is allocated so an empty input still gets a valid pointer, while
            // cbData stays 0.
            inputMem = Marshal.AllocHGlobal(Math.Max(1, input.Length));
            Marshal.Copy(input, 0, inputMem, input.Length);
            entropyMem = Marshal.AllocHGlobal(Entropy.Length);
            Marshal.Copy(Entropy, 0, entropyMem, Entropy.Length);

            var inBlob = new NativeMethods.DATA_BLOB { cbData = input.Length, pbData = inputMem };
            var entBlob = new NativeMethods.DATA_BLOB { cbData = Entropy.Length, pbData = entropyMem };
            var ok = protect
                ? NativeMethods.CryptProtectData(ref inBlob, null, ref entBlob,
                    IntPtr.Zero, IntPtr.Zero, NativeMethods.CRYPTPROTECT_UI_FORBIDDEN, out outBlob)
                : NativeMethods.CryptUnprotectData(ref inBlob, IntPtr.Zero, ref entBlob,
                    IntPtr.Zero, IntPtr.Zero, NativeMethods.CRYPTPROTECT_UI_FORBIDDEN, out outBlob);
            // The Win32 error text becomes the exception message, and the finally block still
            // releases every buffer.
            if (!ok)
                throw new CryptographicException(new System.ComponentModel.Win32Exception(
                    Marshal.GetLastWin32Error()).Message);

            var result = new byte[outBlob.cbData];
            Marshal.Copy(outBlob.pbData, result, 0, outBlob.cbData);
            return result;
        }
        finally
        {
            if (inputMem != IntPtr.Zero)
            {
                if (input.Length > 0)
                    Marshal.Copy(new byte[input.Length], 0, inputMem, input.Length);
                Marshal.FreeHGlobal(inputMem);
            }
            if (entropyMem != IntPtr.Zero)
                Marshal.FreeHGlobal(entropyMem);
            if (outBlob.pbData != IntPtr.Zero)
            {
                if (outBlob.cbData > 0)
                    Marshal.Copy(new byte[outBlob.cbData], 0, outBlob.pbData, outBlob.cbData);
                // DPAPI allocates its output with LocalAlloc, so it is released with LocalFree
                // rather than FreeHGlobal.
                NativeMethods.LocalFree(outBlob.pbData);
            }
        }
    }
}
