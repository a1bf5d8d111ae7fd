using System.Buffers.Text;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace ClipBridge.Windows.Logic;

/// <summary>一次配对操作的输入：优先链接，其次手填 host/port。</summary>
public sealed record PairJoinRequest(string? Link, string? Host, int Port, string? Psk, string? Fp)
{
    public Dictionary<string, object> ToParams()
    {
        // A link takes precedence over the host and port fields. "fp" is included only when it is
        // non-empty.
        if (Link != null) return new Dictionary<string, object> { ["link"] = Link };
        var p = new Dictionary<string, object> { ["host"] = Host ?? "", ["port"] = Port, ["psk"] = Psk ?? "" };
        if (!string.IsNullOrEmpty(Fp)) p["fp"] = Fp;
        return p;
    }
}

/// <summary>一次性配对码（§9.4）输入解析 / 校验。</summary>
public sealed record PairInputResult(PairJoinRequest? Request, string? Error)
{
    public bool Ok => Request != null;
}

public static class PairingInput
{
    public const string Scheme = "clipbridge://pair";
    public const int PskBytes = 16;
    public const int FingerprintChars = 43;
    public const int FingerprintBytes = 32;

    /// <summary>从链接解析（§9.4.4）：找 scheme、未知参数忽略、重复 k 整体失败、仅读当前版本、exp 比较。</summary>
    public static PairInputResult FromLink(string text, DateTimeOffset now)
    {
        var link = ExtractLink(text);
        if (link == null)
            return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。");
        var after = link[Scheme.Length..];
        if (after.StartsWith('/')) after = after[1..];
        if (!after.StartsWith('?'))
            return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。");

        var dict = new Dictionary<string, string>(StringComparer.Ordinal);
        // Keys are compared ordinally, and a parameter without '=' gets an empty value. A repeated
        // key such as "psk=a&psk=b" rejects the whole link.
        foreach (var pair in after[1..].Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var i = pair.IndexOf('=');
            var k = i < 0 ? pair : pair[..i];
            string v;
            try { v = i < 0 ? "" : Uri.UnescapeDataString(pair[(i + 1)..]); }
            catch (UriFormatException) { return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。"); }
            if (!dict.TryAdd(k, v))
                return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。");
        }

        if (!dict.TryGetValue("v", out var version) || version != "1")
            return Fail("配对链接的版本不受支持，请把两端都更新到最新版本。");
        if (!dict.TryGetValue("host", out var host))
            return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。");
        if (!dict.TryGetValue("port", out var port))
            return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。");
        if (!dict.TryGetValue("psk", out var psk))
            return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。");
        dict.TryGetValue("fp", out var fp);
        // NumberStyles.None accepts only plain digits. The link is expired when exp is at or
        // before the current Unix second.
        if (!dict.TryGetValue("exp", out var expText)
            || !long.TryParse(expText, NumberStyles.None, CultureInfo.InvariantCulture, out var exp))
            return Fail("这不是有效的 ClipBridge 配对链接（应以 clipbridge://pair 开头）。");

        if (exp <= now.ToUnixTimeSeconds())
            return Fail("配对码已过期，请重新生成");

        var r = Validate(host, port, psk, fp);
        // Validate only gates the link. On success the request carries the original link, not the
        // parsed host, port and keys.
        return r.Ok ? new PairInputResult(new PairJoinRequest(link, null, 0, null, null), null) : r;
    }

    /// <summary>手动输入（§9.4.2）：port 1–65535，psk 精确 16 字节 base64url，fp 留空或精确 SHA-256。</summary>
    public static PairInputResult FromManual(string host, string port, string psk, string? fp)
        => Validate(host?.Trim() ?? "", port?.Trim() ?? "", psk?.Trim() ?? "",
            string.IsNullOrWhiteSpace(fp) ? null : fp.Trim());

    /// <summary>
    /// This runs before IPAddress.TryParse and admits only a dotted four-part decimal, or a string
    /// of hex digits, colons and dots that contains a colon, so looser forms such as "1" or
    /// "0x64.1" are rejected.
    /// </summary>
    private static readonly Regex StrictIp = new(
        @"^(?:\d{1,3}(?:\.\d{1,3}){3}|[0-9A-Fa-f:]*:[0-9A-Fa-f:.]*)$", RegexOptions.Compiled);

    private static PairInputResult Validate(string host, string portText, string psk, string? fp)
    {
        if (!StrictIp.IsMatch(host) || !IPAddress.TryParse(host, out var addr))
            return Fail("地址必须是 IP 地址（Tailscale 地址，形如 100.x.y.z）。");
        if (!IsTailnetAddress(addr))
            return Fail("地址不在 Tailscale 网段内（100.64.0.0/10 或 fd7a:115c:a1e0::/48）。");
        // Only plain digits are accepted, so "+80" or " 80" fail even before the range check.
        if (!int.TryParse(portText, NumberStyles.None, CultureInfo.InvariantCulture, out var port)
            || port is < 1 or > 65535)
            return Fail("端口必须是 1 到 65535 之间的整数。");
        if (!IsBase64Url(psk, PskBytes))
            return Fail("一次性密钥格式不正确（应为 22 个字符的 URL 安全 Base64）。");
        // The length check forces the exact unpadded 43-character form of a 32-byte value.
        if (fp != null && (fp.Length != FingerprintChars || !IsBase64Url(fp, FingerprintBytes)))
            return Fail("指纹格式不正确（应为 43 个字符的 URL 安全 Base64），不确定的话请留空。");

        // addr.ToString() sends the normalized address text rather than what the user typed.
        return new PairInputResult(new PairJoinRequest(null, addr.ToString(), port, psk, fp), null);
    }

    /// <summary>100.64.0.0/10 / fd7a:115c:a1e0::/48。</summary>
    public static bool IsTailnetAddress(IPAddress addr)
    {
        if (addr.IsIPv4MappedToIPv6) addr = addr.MapToIPv4();
        var b = addr.GetAddressBytes();
        if (addr.AddressFamily == AddressFamily.InterNetwork)
            return b[0] == 100 && (b[1] & 0xC0) == 0x40;
        return addr.AddressFamily == AddressFamily.InterNetworkV6
            && b[0] == 0xfd && b[1] == 0x7a && b[2] == 0x11 && b[3] == 0x5c && b[4] == 0xa1 && b[5] == 0xe0;
    }

    public static bool IsBase64Url(string s, int bytes)
    {
        if (s.Length == 0) return false;
        // decoded is the number of bytes the text would decode to. 16 bytes is 22 unpadded
        // characters.
        return Base64Url.IsValid(s.AsSpan(), out var decoded) && decoded == bytes;
    }

    public static string? ExtractLink(string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        var i = text.IndexOf(Scheme, StringComparison.OrdinalIgnoreCase);
        if (i < 0) return null;
        var end = i;
        // The link ends at the first whitespace, quote or angle bracket, so a link embedded in a
        // sentence or markup is cut cleanly.
        while (end < text.Length && !char.IsWhiteSpace(text[end])
               && text[end] is not '"' and not '\'' and not '<' and not '>')
            end++;
        var raw = text[i..end];
        return Scheme + raw[Scheme.Length..];
    }

    private static PairInputResult Fail(string error) => new(null, error);
}
