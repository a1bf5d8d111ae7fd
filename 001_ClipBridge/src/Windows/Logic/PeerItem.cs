using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// One paired device as <c>peers.list</c> reports it. Rows are rebuilt on every reload, so the
/// fields are read-only.
/// </summary>
public sealed class PeerItem
{
    private const int MaxNameLength = 64;

    public string DeviceId { get; init; } = "";
    public string DisplayName { get; init; } = "";
    /// <summary>connected, offline, unpaired (the peer no longer trusts us), revoked, ...</summary>
    public string State { get; init; } = "";
    /// <summary>"auto" writes received clips at once; "manual" only notifies.</summary>
    public string ApplyMode { get; init; } = "auto";
    /// <summary>Whether this device gets our clipboard when it changes.</summary>
    public bool SendEnabled { get; init; } = true;
    public string StatusText { get; init; } = "";

    public bool IsUnpaired => State == "unpaired";
    public bool CanSendFile => State == "connected";

    public static PeerItem FromJson(JsonElement p, DateTimeOffset now)
    {
        var id = JsonRead.Str(p, "device_id");
        var name = JsonRead.Str(p, "name");
        var state = JsonRead.Str(p, "state");
        return new PeerItem
        {
            DeviceId = id,
            DisplayName = name.Length > 0 ? name : id,
            State = state,
            ApplyMode = JsonRead.Str(p, "apply_mode", "auto"),
            SendEnabled = JsonRead.Bool(p, "send_enabled", true),
            StatusText = state switch
            {
                "connected" => "已连接",
                "unpaired" => "对方已解除配对",
                "revoked" => "已解除配对",
                _ => "离线 · " + Formatting.LastSeen(JsonRead.Long(p, "last_seen"), now),
            },
        };
    }

    /// <summary>Rows from a <c>peers.list</c> result; rows without a device id are dropped.</summary>
    public static IReadOnlyList<PeerItem> ListFromJson(JsonElement result, DateTimeOffset now) =>
        JsonRead.Arr(result, "peers").Select(p => FromJson(p, now))
            .Where(p => p.DeviceId.Length > 0).ToList();

    /// <summary>The trimmed name, or null when it is blank or longer than the core accepts.</summary>
    public static string? NormalizeName(string? text)
    {
        var name = (text ?? "").Trim();
        return name.Length is 0 or > MaxNameLength ? null : name;
    }
}
