#nullable enable

using System;
using System.IO;
using System.Text.RegularExpressions;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Strict attachment identity used by GUI export / delete paths.
/// </summary>
internal static class AttachmentIdentity
{
    /// <summary>
    /// Accept only filename-like values. The storage engine already stores an
    /// identity, so the GUI must not guess by stripping a strength prefix.
    /// </summary>
    public static bool IsSafeName(string value)
    {
        // Null, empty and whitespace-only values are refused before any other test, so the checks
        // below never see a null string.
        if (string.IsNullOrWhiteSpace(value)) return false;

        var trimmed = value.Trim();
        // A value with leading or trailing whitespace is refused rather than trimmed, so the name
        // used is always exactly the stored one.
        if (!string.Equals(trimmed, value, StringComparison.Ordinal)) return false;
        if (trimmed.Contains('/') || trimmed.Contains('\\')) return false;
        if (trimmed is "." or "..") return false;
        if (trimmed.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return false;

        // Accepts a digit prefix and underscore, an optional strength word with its underscore,
        // then at least one more character, e.g. "3_weak_a.txt" or "12_b".
        return Regex.IsMatch(trimmed,
            @"^\d+_(?:(?:weak|medium|strong)_)?.+$",
            RegexOptions.CultureInvariant | RegexOptions.Compiled);
    }
}
