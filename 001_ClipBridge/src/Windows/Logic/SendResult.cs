namespace ClipBridge.Windows.Logic;

/// <summary>
/// Where one send went: a SentTo per recipient, and the core's reason when it held the text back
/// ("" when nothing was suppressed).
/// </summary>
public sealed record SendResult(IReadOnlyList<SentTo> Sent, string Suppressed);

/// <summary>Whom an explicit send goes to when the user names nobody.</summary>
public static class SendTargets
{
    /// <summary>
    /// The connected, paired peers that take sends. An empty list means nobody: the caller says so
    /// instead of letting the core fall back to everyone.
    /// </summary>
    public static IReadOnlyCollection<string> Online(IEnumerable<PeerItem> peers) =>
        peers.Where(p => p.State == "connected" && !p.IsUnpaired && p.SendEnabled)
            .Select(p => p.DeviceId)
            .ToList();
}
