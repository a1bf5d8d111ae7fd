using System.Text;

namespace ClipBridge.Windows.Logic;

/// <summary>CR normalization boundaries + UTF-8 accounting + size limit + preview.</summary>
public static class ClipText
{
    public const int MaxBytes = 65536;   // protocol 64 KiB (65536) limit; max_clipboard_bytes default
    public const int PreviewChars = 80;

    /// <summary>Clipboard → core representation: \r\n and lone \r become \n.</summary>
    public static string ToCore(string text)
    {
        if (!text.Contains('\r')) return text;
        // \r\n must be replaced before a lone \r, or "a\r\nb" would become "a\n\nb".
        return text.Replace("\r\n", "\n").Replace('\r', '\n');
    }

    /// <summary>Core → Windows clipboard representation: \n becomes \r\n.</summary>
    public static string ToClipboard(string text) => ToCore(text).Replace("\n", "\r\n");

    public static int Utf8Length(string text) => Encoding.UTF8.GetByteCount(text);

    /// <summary>
    /// The limit counts UTF-8 bytes: 65536 'é' chars are 131072 bytes and too large.
    /// </summary>
    public static bool IsTooLarge(string text) => Utf8Length(text) > MaxBytes;

    /// <summary>First `max` chars for notifications: single-lined, whitespace-collapsed, ellipsis.</summary>
    public static string Preview(string text, int max = PreviewChars)
    {
        var sb = new StringBuilder(Math.Min(text.Length, max + 2));
        bool lastSpace = true;   // also trims leading whitespace
        foreach (var ch0 in text)
        {
            // JSON "\u0000" decodes to a real NUL and Win32 treats a NUL in the ANSI balloon text as
            // end-of-string, which would cut the preview short. Treat other controls as whitespace too.
            char ch = char.IsControl(ch0) || char.IsWhiteSpace(ch0) ? ' ' : ch0;
            if (ch == ' ')
            {
                if (lastSpace) continue;
                lastSpace = true;
            }
            else lastSpace = false;
            sb.Append(ch);
            // Keeping max+2 chars means that after TrimEnd an over-long text still exceeds max.
            if (sb.Length > max + 1) break;   // enough to decide whether to truncate
        }
        var s = sb.ToString().TrimEnd();       // no trailing space before the ellipsis
        if (s.Length <= max) return s;
        // Take `max` chars; never split a UTF-16 surrogate pair.
        int cut = max;
        // A high surrogate at max-1 is dropped, so max 80 keeps 79 chars plus the ellipsis.
        if (char.IsHighSurrogate(s[cut - 1])) cut--;
        return s[..cut].TrimEnd() + "…";
    }
}
