using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Presentation helpers for remote files. Everything here comes from the network and is untrusted:
/// the name is sanitised before display, and nothing in this class decides whether a file is allowed
/// to be opened, only how it looks.
/// </summary>
public static class FileDisplay
{
    /// <summary>Images up to this size get a local thumbnail preview. Larger ones are still listed.</summary>
    public const long MaxPreviewBytes = 64L * 1024 * 1024;

    /// <summary>
    /// Remove control characters, bidirectional overrides and anything else that could make a name
    /// render as something other than what it is. Display only, the real name is never altered.
    /// </summary>
    public static string Sanitize(string? name)
    {
        if (string.IsNullOrEmpty(name)) return "";
        var sb = new StringBuilder(name.Length);
        foreach (var c in name)
        {
            // Covers C0 and C1 controls, including newlines and tabs, which would split or hide a
            // name.
            if (char.IsControl(c)) continue;
            // Explicit overrides, Invisible rendering and zero-width characters that can disguise
            // the real extension.
            if (c is >= '\u200B' and <= '\u200F') continue;
            // These ranges strip zero-width marks, LRM/RLM, embedding and override characters and
            // bidi isolates, which could reorder text so "exe.txt" reads differently from what it
            // is.
            if (c is >= '\u202A' and <= '\u202E') continue;
            if (c is >= '\u2066' and <= '\u2069') continue;
            if (c == '\uFEFF') continue;
            sb.Append(c);
        }
        // Trimming after filtering removes spaces that only appear once hidden characters are
        // gone.
        return sb.ToString().Trim();
    }

    /// <summary>
    /// Shorten a file name for display while keeping the extension visible, so a long name does not
    /// push the file type off screen.
    /// </summary>
    public static string Shorten(string? name, int max = 48)
    {
        var clean = Sanitize(name);
        // Below 8 characters there is no room for stem, ellipsis and extension, so the name is
        // returned whole.
        if (clean.Length <= max || max < 8) return clean;

        var dot = clean.LastIndexOf('.');
        // Only extensions of up to 7 characters after the dot are kept; a leading dot
        // (hidden-style name) is not treated as one.
        var ext = dot > 0 && clean.Length - dot <= 8 ? clean[dot..] : "";
        var keep = max - ext.Length - 1;
        // With max 8 and ".extension" too long the extension is dropped; for example max 10 with
        // ".abcdefg" leaves keep 2, so the plain stem of 9 is used.
        if (keep < 3) { ext = ""; keep = max - 1; }
        var stem = clean[..keep];
        // Avoids cutting a surrogate pair in half, which would show a broken character.
        if (char.IsHighSurrogate(stem[^1])) stem = stem[..^1];
        return stem + "…" + ext;
    }

    /// <summary>The extension used for every type decision, lower-cased and with the dot.</summary>
    public static string Extension(string? name)
    {
        var clean = Sanitize(name);
        var dot = clean.LastIndexOf('.');
        // A leading dot or a trailing dot gives no extension, so ".bashrc" and "file." return "".
        if (dot <= 0 || dot >= clean.Length - 1) return "";
        return clean[dot..].ToLowerInvariant();
    }

    /// <summary>
    /// Matching uses the sanitised extension, so a name hiding ".exe" behind invisible characters
    /// is still flagged.
    /// </summary>
    private static readonly HashSet<string> Executable = new(StringComparer.OrdinalIgnoreCase)
    {
        ".exe", ".msi", ".bat", ".cmd", ".com", ".scr", ".ps1", ".psm1", ".vbs", ".vbe",
        ".js", ".jse", ".wsf", ".wsh", ".hta", ".lnk", ".pif", ".cpl", ".jar", ".reg",
        ".dll", ".msc", ".appx", ".msix",
    };

    private static readonly HashSet<string> PreviewImage = new(StringComparer.OrdinalIgnoreCase)
    {
        ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".webp",
    };

    /// <summary>Whether a thumbnail preview should be attempted for this file.</summary>
    public static bool IsPreviewableImage(string? name, long size)
        => PreviewImage.Contains(Extension(name)) && size > 0 && size <= MaxPreviewBytes;

    /// <summary>
    /// Whether Windows might run this file if it were opened.
    /// </summary>
    public static bool IsExecutable(string? name) => Executable.Contains(Extension(name));

    /// <summary>
    /// The last path component, for anything the client was handed as a full path. Handles both
    /// separators without touching the file system.
    /// </summary>
    public static string FileNameOf(string? path)
    {
        if (string.IsNullOrEmpty(path)) return "";
        var slash = path.LastIndexOfAny(new[] { '\\', '/' });
        return slash < 0 ? path : path[(slash + 1)..];
    }

    public static string DirectoryOf(string? path)
    {
        if (string.IsNullOrEmpty(path)) return "";
        var slash = path.LastIndexOfAny(new[] { '\\', '/' });
        // A separator at index 0 yields "" rather than the root, and a bare name also yields "".
        return slash <= 0 ? "" : path[..slash];
    }
}
