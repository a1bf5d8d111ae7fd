namespace ClipBridge.Windows.Logic;

/// Which links in a note may be opened: a safe web address, or a well-formed mail address.
public static class NoteLinks
{
    public static Uri? TryGetOpenableUri(string? href)
    {
        var web = UrlSafety.TryGetWebUri(href);
        if (web is not null) return web;

        var trimmed = href?.Trim();
        // Control characters are refused outright instead of being passed on to whatever opens the
        // link.
        if (string.IsNullOrEmpty(trimmed) || trimmed.Any(char.IsControl)
            || !trimmed.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
            return null;
        if (!Uri.TryCreate(trimmed, UriKind.Absolute, out var uri) || uri.Scheme != Uri.UriSchemeMailto)
            return null;
        // A mailto address counts only when it has both a part before and a part after the @;
        // "mailto:" alone is refused.
        return uri.UserInfo.Length > 0 && uri.Host.Length > 0 ? uri : null;
    }

    public static bool IsOpenable(string? href) => TryGetOpenableUri(href) is not null;
}
