namespace ClipBridge.Windows.Logic;

/// <summary>One per-peer outgoing line under a "sent" entry's radio submenu.</summary>
public sealed record SentTo(string DeviceId, string Name, string EventId);
