using System;
using System.Linq;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// The URL is opened only when it is an absolute http or https URL with a host. Every other scheme
/// (file, ms-*, javascript, data, ...) is simply not opened.
/// </summary>
public static class UrlSafety
{
    public static Uri? TryGetWebUri(string? text)
    {
        var t = text?.Trim();
        // Control characters are rejected before parsing so none can reach the opened URI.
        if (string.IsNullOrEmpty(t) || t.Any(char.IsControl)) return null;
        if (!Uri.TryCreate(t, UriKind.Absolute, out var uri)) return null;
        // Scheme comparison is exact because Uri normalises the scheme to lower case.
        if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return null;
        // Rejects absolute http or https URIs that parsed without any host.
        return uri.Host.Length == 0 ? null : uri;
    }

    public static bool LooksLikeWebUrl(string? text) => TryGetWebUri(text) is not null;
}
