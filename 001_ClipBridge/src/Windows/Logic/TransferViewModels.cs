/*
 * Keeps the UI's list of file transfers in step with the core. TransferTracker holds each
 * TransferRow twice: once in a map keyed by transfer id, and once in the ObservableCollection that
 * views bind to. ReplaceAll rebuilds both from a full file.list reply and drops ids the reply no
 * longer lists. Apply folds single events into rows, and only offers create new rows. Every row
 * change goes through TransferRow.Set, which filters its arguments, applies state rules and raises
 * one change notification that covers all computed text.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>传输行（对齐 Android TransferUi.TransferItem）。</summary>
public sealed class TransferRow : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;
    public string TransferId { get; }
    public string PeerId { get; private set; } = "";
    public string PeerName { get; private set; } = "";
    public bool Incoming { get; private set; }
    public string Name { get; private set; } = "";
    public long Size { get; private set; }
    public long Offset { get; private set; }
    public long RateBps { get; private set; }
    public string State { get; private set; } = "";
    public string ErrorCode { get; private set; } = "";
    public string Path { get; private set; } = "";   // 完成后的保存位置
    /// <summary>
    /// Set only accepts positive values; rows created from offers store Unix seconds taken from the
    /// local clock.
    /// </summary>
    public long CreatedAt { get; private set; }

    public TransferRow(string transferId) { TransferId = transferId; }

    public string DisplayName => FileDisplay.Shorten(Name, 60);
    public string DirectionText => Incoming ? "接收" : "发送";
    public string DirectionGlyph => Incoming ? "↓" : "↑";
    public string SizeText => Size > 0 ? Formatting.Bytes(Size) : "";
    /// <summary>
    /// Fraction clamped to 0..1, e.g. Offset 512 of Size 2048 gives 0.25; with an unknown size of 0
    /// only a done row reads as full.
    /// </summary>
    public double Progress => Size > 0 ? Math.Clamp((double)Offset / Size, 0, 1) : (State == "done" ? 1 : 0);
    public bool ShowProgress => State is "transferring" or "accepted" or "hashing";
    /// <summary>
    /// Also shown for accepted rows once Offset is above zero, not only while transferring.
    /// </summary>
    public string ProgressText => State == "transferring" || (State == "accepted" && Offset > 0)
        ? $"{Formatting.Bytes(Offset)} / {Formatting.Bytes(Size)}（{Formatting.Percent(Progress)}）"
        : "";
    public string SpeedText => State == "transferring" ? Formatting.Speed(RateBps) : "";
    public string EtaText => State == "transferring" ? Formatting.Eta(Math.Max(0, Size - Offset), RateBps) : "";
    /// <summary>
    /// Empty unless transferring; joins only the non-empty parts, so speed is left out while the
    /// rate is zero.
    /// </summary>
    public string Detail => State != "transferring" ? "" :
        string.Join("  ·  ", new[] { ProgressText, RateBps > 0 ? SpeedText : "", EtaText }.Where(p => p.Length > 0));

    /// <summary>
    /// Unrecognised states fall through and show the raw state code.
    /// </summary>
    public string StateText => State switch
    {
        "hashing" => "正在计算校验值…",
        "offered" => Incoming ? "等待你接收" : "等待对方确认",
        "accepted" => "已同意，准备传输",
        "transferring" => "传输中",
        "done" => "已完成",
        "rejected" => "已被拒绝",
        "cancelled" => "已取消",
        "expired" => "已过期",
        "failed" => ErrorCode.Length > 0 ? Strings.TransferFailedWith(ErrorMessages.ForFile(ErrorCode)) : "失败",
        _ => State,
    };

    public bool IsTerminal => State is "done" or "rejected" or "cancelled" or "failed" or "expired";
    public bool CanAccept => Incoming && State == "offered";
    public bool CanReject => Incoming && State == "offered";
    /// <summary>
    /// Every live row can be cancelled except an incoming offer, which gets accept and reject
    /// instead.
    /// </summary>
    public bool CanCancel => !IsTerminal && !CanAccept;
    public bool CanOpen => State == "done" && Path.Length > 0;

    /// <summary>
    /// Partial update: null arguments leave fields alone, and so do empty strings and a
    /// non-positive size or creation time, so a sparse event cannot blank known values; error is
    /// the exception, since an empty string clears ErrorCode.
    /// </summary>
    internal void Set(string? peerId = null, string? peerName = null, bool? incoming = null,
        string? name = null, long? size = null, long? offset = null, long? rate = null,
        string? state = null, string? error = null, string? path = null, long? createdAt = null)
    {
        if (!string.IsNullOrEmpty(peerId)) PeerId = peerId;
        if (!string.IsNullOrEmpty(peerName)) PeerName = peerName;
        if (incoming.HasValue) Incoming = incoming.Value;
        if (!string.IsNullOrEmpty(name)) Name = name;
        if (size.HasValue && size.Value > 0) Size = size.Value;
        if (offset.HasValue) Offset = offset.Value;
        if (rate.HasValue) RateBps = rate.Value;
        if (!string.IsNullOrEmpty(state)) State = state;
        if (error != null) ErrorCode = error;
        if (!string.IsNullOrEmpty(path)) Path = path;
        if (createdAt.HasValue && createdAt.Value > 0) CreatedAt = createdAt.Value;
        // Done snaps Offset to a known Size so progress reads full, e.g. Offset 900 of Size 1000
        // becomes 1000; all terminal states zero the rate.
        if (State == "done") { Offset = Size > 0 ? Size : Offset; RateBps = 0; }
        else if (State is "failed" or "cancelled" or "rejected" or "expired") RateBps = 0;
        // An empty property name tells bindings every property may have changed, covering all
        // derived texts at once.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
    }
}

/// <summary>传输列表（对齐 TransferTracker + TransferUi 排序）。Dispatcher 线程使用。</summary>
public sealed class TransferTracker
{
    /// <summary>
    /// Indexes the same row objects as Rows; ReplaceAll and offers keep the two in step.
    /// </summary>
    private readonly Dictionary<string, TransferRow> _byId = new();
    public ObservableCollection<TransferRow> Rows { get; } = new();

    public TransferRow? Find(string transferId) => _byId.GetValueOrDefault(transferId);

    /// <summary>file.list 的回包：用服务端真相替换全部传输。</summary>
    public int ReplaceAll(JsonElement result)
    {
        var seen = new HashSet<string>();
        var ordered = new List<TransferRow>();
        // Existing row objects are reused so bound items keep their identity, and the list takes
        // the server's order.
        foreach (var t in JsonRead.Arr(result, "transfers"))
        {
            var id = JsonRead.Str(t, "transfer_id");
            // Entries without an id are skipped.
            if (id.Length == 0) continue;
            if (!_byId.TryGetValue(id, out var row)) { row = new TransferRow(id); _byId[id] = row; }
            // Direction "in" marks incoming; values pass through Set's filters, so empty strings
            // keep the row's previous values.
            row.Set(JsonRead.Str(t, "peer_id"), JsonRead.Str(t, "peer_name"), JsonRead.Str(t, "direction") == "in",
                JsonRead.Str(t, "name"), JsonRead.Long(t, "size"), JsonRead.Long(t, "offset"), JsonRead.Long(t, "rate_bps"),
                JsonRead.Str(t, "state"), JsonRead.Str(t, "error"), JsonRead.Str(t, "path"), JsonRead.Long(t, "created_at"));
            seen.Add(id); ordered.Add(row);
        }
        // ToList snapshots the stale keys before removal, since removing while enumerating Keys
        // would throw.
        foreach (var key in _byId.Keys.Where(k => !seen.Contains(k)).ToList()) _byId.Remove(key);
        Rows.Clear();
        foreach (var r in ordered) Rows.Add(r);
        return Rows.Count;
    }

    /// <summary>应用一条传输事件；事件指向未知的传输时返回 false。</summary>
    public bool Apply(CoreEvent ev)
    {
        switch (ev)
        {
            // A new offer goes to the top of the list; a repeated offer refreshes the existing row
            // in place.
            case FileOfferedEvent e:
                if (!_byId.TryGetValue(e.TransferId, out var row))
                {
                    row = new TransferRow(e.TransferId);
                    _byId[e.TransferId] = row;
                    Rows.Insert(0, row);
                }
                row.Set(e.From, e.FromName, incoming: true, name: e.Name, size: e.Size,
                    state: "offered", createdAt: DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                return true;
            case FileStateEvent e:
                // Events for ids not in the map change nothing and return false.
                if (!_byId.TryGetValue(e.TransferId, out var s)) return false;
                s.Set(state: e.State);
                return true;
            case FileProgressEvent e:
                if (!_byId.TryGetValue(e.TransferId, out var p)) return false;
                // Progress moves offered, accepted or hashing rows to transferring; any other
                // state is kept, so a late progress event cannot change a terminal row's state.
                p.Set(offset: e.Offset, size: e.Size, rate: e.RateBps,
                    state: p.State is "accepted" or "offered" or "hashing" ? "transferring" : null);
                return true;
            case FileDoneEvent e:
                if (!_byId.TryGetValue(e.TransferId, out var d)) return false;
                d.Set(name: e.Name, size: e.Size, state: "done", path: e.Path);
                return true;
            case FileFailedEvent e:
                if (!_byId.TryGetValue(e.TransferId, out var f)) return false;
                f.Set(state: "failed", error: e.Code);
                return true;
            // Other event types are ignored but still return true.
            default:
                return true;
        }
    }

    public bool HasActive => Rows.Any(r => !r.IsTerminal);
}
