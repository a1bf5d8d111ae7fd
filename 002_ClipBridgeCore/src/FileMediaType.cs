/*
 * Maps a file name's extension to a media type through a fixed case-insensitive table, falling
 * back to application/octet-stream. It also tests whether a media type is an image by its "image/"
 * prefix.
 */
namespace ClipBridge.Core;

/// <summary>
/// Media types guessed from file names, enough for the clipboard writer to know an image.
/// </summary>
public static class FileMediaType
{
    private static readonly Dictionary<string, string> ByExtension = new(StringComparer.OrdinalIgnoreCase)
    {
        [".png"] = "image/png",
        [".jpg"] = "image/jpeg",
        [".jpeg"] = "image/jpeg",
        [".gif"] = "image/gif",
        [".bmp"] = "image/bmp",
        [".tif"] = "image/tiff",
        [".tiff"] = "image/tiff",
        [".webp"] = "image/webp",
        [".ico"] = "image/x-icon",
        [".txt"] = "text/plain",
        [".pdf"] = "application/pdf",
        [".zip"] = "application/zip",
        [".mp3"] = "audio/mpeg",
        [".wav"] = "audio/wav",
        [".mp4"] = "video/mp4",
    };

    public static string FromFileName(string fileName)
    {
        ArgumentNullException.ThrowIfNull(fileName);
        // Path.GetExtension keeps the dot, matching the keys, so "a.PNG" gives image/png. A name
        // with no extension gives "", which takes the fallback.
        return ByExtension.TryGetValue(Path.GetExtension(fileName), out var type)
            ? type
            : "application/octet-stream";
    }

    public static bool IsImage(string? mediaType) =>
        mediaType is not null && mediaType.StartsWith("image/", StringComparison.OrdinalIgnoreCase);
}
