using System;
using System.Collections.Generic;

namespace ClipBridge.Windows.Logic;

/// <summary>Result of <c>pair.begin</c>: the pairing session, its link, and its QR code.</summary>
public sealed record PairBeginResult(
    string SessionId,
    string Link,
    string Host,
    int Port,
    string ExpiresAt,
    int QrSize,
    IReadOnlyList<string> QrRows)
{
    /// <summary>Parse the pairing session's absolute expiry (RFC 3339), or null if unusable.</summary>
    public DateTimeOffset? Expires => Countdown.ParseRfc3339(ExpiresAt);
}
