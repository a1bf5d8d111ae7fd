using System;
using System.Linq;

namespace ClipBridge.Windows.Logic;

/// <summary>TOTP text-input checks for the entry form. Shape only: never decodes or previews a secret.</summary>
public static class TotpInput
{
    /// <summary>True for an otpauth:// link or a plausible Base32 secret.</summary>
    public static bool LooksValid(string text)
    {
        var t = text.Trim();
        // Any text after the scheme is enough; the link itself is not parsed.
        if (t.StartsWith("otpauth://", StringComparison.OrdinalIgnoreCase))
            return t.Length > "otpauth://".Length;
        // Spaces, dashes and trailing '=' padding are dropped and case is folded before the
        // alphabet check, so "abcd efgh" passes as eight Base32 characters.
        var stripped = new string(t.Where(c => c != ' ' && c != '-').ToArray()).TrimEnd('=').ToUpperInvariant();
        return stripped.Length >= 8 && stripped.All(c => (c is >= 'A' and <= 'Z') || (c is >= '2' and <= '7'));
    }
}
