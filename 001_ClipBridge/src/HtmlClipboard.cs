/*
 * Converts between plain HTML fragments and the Windows clipboard HTML format, whose header gives
 * UTF-8 byte offsets. Read cuts out the text between the StartFragment and EndFragment offsets, or
 * returns the input unchanged. Write first unwraps its input through Read, so already-wrapped
 * input isn't wrapped twice. It then builds the header and body.
 */
#nullable enable
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace ClipBridge;

static class HtmlClipboard {
    public static string Read(string value) {
        var start = Regex.Match(value, "StartFragment:(\\d+)");
        var end = Regex.Match(value, "EndFragment:(\\d+)");
        if (start.Success && end.Success && int.TryParse(start.Groups[1].Value, out var startIndex) &&
            int.TryParse(end.Groups[1].Value, out var endIndex)) {
            // The offsets count UTF-8 bytes, not characters, so the slice is taken from bytes.
            var bytes = Encoding.UTF8.GetBytes(value);
            // Offsets that are negative, reversed or past the end fall through to the raw input.
            if (startIndex >= 0 && endIndex >= startIndex && endIndex <= bytes.Length)
                return Encoding.UTF8.GetString(bytes, startIndex, endIndex - startIndex);
        }
        return value;
    }

    public static string Write(string fragment) {
        fragment = Read(fragment);
        const string header = "Version:0.9\r\nStartHTML:{0:0000000000}\r\nEndHTML:{1:0000000000}\r\nStartFragment:{2:0000000000}\r\nEndFragment:{3:0000000000}\r\n";
        // Each offset is padded to ten digits, so formatting with zeros gives the header's real
        // byte length.
        var htmlStart = Encoding.UTF8.GetByteCount(string.Format(CultureInfo.InvariantCulture, header, 0, 0, 0, 0));
        var fragmentStart = htmlStart + Encoding.UTF8.GetByteCount("<html><body><!--StartFragment-->");
        var fragmentEnd = fragmentStart + Encoding.UTF8.GetByteCount(fragment);
        var htmlEnd = fragmentEnd + Encoding.UTF8.GetByteCount("<!--EndFragment--></body></html>");
        return string.Format(CultureInfo.InvariantCulture, header, htmlStart, htmlEnd, fragmentStart, fragmentEnd) +
               "<html><body><!--StartFragment-->" + fragment + "<!--EndFragment--></body></html>";
    }
}
