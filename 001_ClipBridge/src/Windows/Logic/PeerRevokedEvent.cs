/*
 * CoreEvent record carrying a peer's device id and name, both empty unless set at creation.
 */
namespace ClipBridge.Windows.Logic
{
    public sealed record PeerRevokedEvent : CoreEvent
    {
        public string DeviceId { get; init; } = "";
        public string Name     { get; init; } = "";
    }
}
