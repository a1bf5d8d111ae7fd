/*
 * Keeps the per-user Run registry entry that launches this executable at logon. IsEnabled asks
 * AutoStartCommand whether the stored value matches the current process path; Set writes the built
 * command or deletes the value. Both return false instead of throwing when the registry refuses
 * access or fails with an I/O error.
 */
using System.IO;
using System.Security;
using Microsoft.Win32;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Windows.Services;

// HKCU\Software\Microsoft\Windows\CurrentVersion\Run\ClipBridge. No admin
// needed.
internal static class AutoStartRegistry
{
    private static string? ExePath => Environment.ProcessPath;

    public static bool IsEnabled()
    {
        try
        {
            if (ExePath == null) return false;
            // A missing Run key leaves key null, so Matches receives null.
            using var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
            return AutoStartCommand.Matches(key?.GetValue("ClipBridge") as string, ExePath);
        }
        catch (Exception ex) when (ex is SecurityException or UnauthorizedAccessException or IOException)
        {
            return false;
        }
    }

    // Returns false when the registry refused the write.
    public static bool Set(bool enabled)
    {
        try
        {
            // Writable open that also creates the Run key if absent.
            using var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
            if (enabled)
            {
                if (ExePath == null) return false;
                key.SetValue("ClipBridge", AutoStartCommand.Build(ExePath), RegistryValueKind.String);
            }
            else
            {
                // Deleting an absent value is not an error, so disabling twice still returns true.
                key.DeleteValue("ClipBridge", throwOnMissingValue: false);
            }
            return true;
        }
        catch (Exception ex) when (ex is SecurityException or UnauthorizedAccessException or IOException)
        {
            AppLog.Error("autostart", ex);
            return false;
        }
    }
}
