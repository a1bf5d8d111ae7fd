using System.Globalization;

namespace ClipBridge.Windows.Logic;

/// <summary>The pairing code's expiry and the time left on it.</summary>
public static class Countdown
{
    public static DateTimeOffset? ParseRfc3339(string? text) =>
        DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var t) ? t : null;

    /// <summary>"m:ss" left, or null once expired.</summary>
    public static string? Remaining(DateTimeOffset expires, DateTimeOffset now)
    {
        var left = (long)Math.Ceiling((expires - now).TotalSeconds);
        return left <= 0 ? null : $"{left / 60}:{left % 60:00}";
    }
}

/// <summary>Draws the core's QR module rows ('1' or '#' is dark) into a square BGRA picture with a quiet zone.</summary>
public static class QrRenderer
{
    public sealed record Bitmap(int Width, int Height, byte[] Bgra32);

    private const int QuietModules = 4;

    /// <summary>Null when the rows do not make a size x size grid or the picture is too small for one pixel a module.</summary>
    public static Bitmap? Render(IReadOnlyList<string> rows, int size, int pixels)
    {
        if (size <= 0 || rows.Count != size || rows.Any(r => r.Length != size)) return null;
        var scale = pixels / (size + 2 * QuietModules);
        if (scale < 1) return null;
        var data = new byte[pixels * pixels * 4];
        Array.Fill(data, (byte)0xFF);
        var offset = (pixels - size * scale) / 2;
        for (var y = 0; y < size; y++)
        for (var x = 0; x < size; x++)
        {
            if (rows[y][x] is not ('1' or '#')) continue;
            for (var py = 0; py < scale; py++)
            {
                var start = ((offset + y * scale + py) * pixels + offset + x * scale) * 4;
                for (var px = 0; px < scale * 4; px += 4)
                {
                    data[start + px] = data[start + px + 1] = data[start + px + 2] = 0;
                }
            }
        }
        return new Bitmap(pixels, pixels, data);
    }
}
