using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ClipBridge.Windows.Interop;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Typed wrapper over the core's command RPCs. Every method is synchronous and blocks on the
/// core call.
/// </summary>
public sealed class CoreApi
{
    /// <summary>
    /// All commands go through this one caller, so this class adds no locking or retries of its
    /// own.
    /// </summary>
    private readonly ICoreCaller _core;

    /// <summary>
    /// The caller is stored as given, with no null check; a null caller fails on the first command
    /// rather than here.
    /// </summary>
    public CoreApi(ICoreCaller core) => _core = core;

    // ---- status / identity / diagnostics -----------------------------------

    /// <summary><c>status</c>: the core's current status. Raw element; read with
    /// <see cref="JsonRead"/>.</summary>
    public JsonElement Status()
        => _core.Call("status");

    /// <summary><c>identity.get</c>: this device's identity. Raw element.</summary>
    public JsonElement Identity()
        => _core.Call("identity.get");

    /// <summary><c>diagnostics.get</c>: support status. Raw element.</summary>
    public JsonElement Diagnostics()
        => _core.Call("diagnostics.get");

    // ---- settings -----------------------------------------------------------

    /// <summary><c>settings.get</c>: user settings. Raw element.</summary>
    public JsonElement SettingsGet()
        => _core.Call("settings.get");

    /// <summary><c>settings.set</c>: persist a setting.</summary>
    public void SettingsSet(string key, string value)
        => _core.Call("settings.set", new { key, value });

    // ---- pairing ------------------------------------------------------------

    /// <summary><c>pair.begin</c>: start a pairing session and get back its id, link, advertised
    /// host and port, absolute expiry, and the QR modules.</summary>
    public PairBeginResult PairBegin()
    {
        // A reply missing top-level fields still yields a result, with whatever JsonRead returns
        // for each absent key.
        var r = _core.Call("pair.begin");
        // The QR size and rows live in a nested "qr" object, while the session fields sit at the
        // top level of the reply.
        JsonElement qr = JsonRead.Obj(r, "qr");
        // Port and QR size default to 0 when absent and are narrowed from long to int; a value
        // past int range would wrap rather than fail.
        return new PairBeginResult(
            JsonRead.Str(r, "session_id"),
            JsonRead.Str(r, "link"),
            JsonRead.Str(r, "host"),
            (int)JsonRead.Long(r, "port", 0),
            JsonRead.Str(r, "expires_at"),
            (int)JsonRead.Long(qr, "size", 0),
            JsonRead.StrArr(qr, "rows"));
    }

    /// <summary><c>pair.cancel</c>: release a pairing session before it expires.</summary>
    public void PairCancel(string sessionId)
        => _core.Call("pair.cancel", new { session_id = sessionId });

    /// <summary><c>pair.pending</c>: the pairing flow awaiting this side's confirmation.
    /// Raw element.</summary>
    public JsonElement PairPending()
        => _core.Call("pair.pending");

    /// <summary><c>pair.confirm</c>: resolve the pending flow by its <c>pair_id</c>;
    /// <c>accept=false</c> is an explicit reject.</summary>
    public void PairConfirm(string pairId, bool accept)
        => _core.Call("pair.confirm", new { pair_id = pairId, accept });

    /// <summary>
    /// <c>pair.join</c>: join a pairing session. Returns the compact <c>join_id</c> to display.
    /// </summary>
    public string PairJoin(PairJoinRequest request)
    {
        // Only join_id is read back; any other fields in the reply are ignored.
        var r = _core.Call("pair.join", request.ToParams());
        return JsonRead.Str(r, "join_id");
    }

    // ---- peer management ----------------------------------------------------

    /// <summary><c>peers.list</c>: known and online peers. Raw element; the page reads rows with
    /// <see cref="JsonRead"/>.</summary>
    public JsonElement PeersList()
        => _core.Call("peers.list");

    /// <summary><c>peers.update</c> rename: set the per-peer user-facing name.</summary>
    public void PeerRename(string deviceId, string name)
        => _core.Call("peers.update", new { device_id = deviceId, name });

    /// <summary><c>peers.update</c> user Send To toggle (<c>send_enabled</c>).</summary>
    public void PeerSetSend(string deviceId, bool enabled)
        => _core.Call("peers.update", new { device_id = deviceId, send_enabled = enabled });

    /// <summary><c>peers.update</c> per-peer apply mode.</summary>
    public void PeerSetMode(string deviceId, string applyMode)
        => _core.Call("peers.update", new { device_id = deviceId, apply_mode = applyMode });

    /// <summary><c>peers.remove</c>: revoke trust; <c>forget=true</c> deletes the peer's
    /// record.</summary>
    public void PeerRemove(string deviceId, bool forget = false)
        => _core.Call("peers.remove", new { device_id = deviceId, forget });

    /// <summary><c>peers.reconnect</c>: request an immediate reconnect of a peer.</summary>
    public void PeerReconnect(string deviceId)
        => _core.Call("peers.reconnect", new { device_id = deviceId });

    // ---- clipboard ----------------------------------------------------------

    /// <summary><c>clip.local_changed</c>: hand a fresh local clipboard text to the core and
    /// read back where it was sent.</summary>
    public SendResult ClipLocalChanged(string coreText)
        => ParseSend(_core.Call("clip.local_changed", new { text = coreText }));

    /// <summary>
    /// <c>clip.send</c>: send text to the eligible peers.
    /// </summary>
    public SendResult ClipSend(string coreText)
        => ParseSend(_core.Call("clip.send", new { text = coreText }));

    /// <summary>
    /// <c>clip.send</c> to one explicit set of recipients.
    /// </summary>
    public SendResult ClipSendTo(string coreText, IReadOnlyCollection<string> deviceIds)
        => ParseSend(_core.Call("clip.send",
            new { text = coreText, device_ids = deviceIds }));

    /// <summary><c>clip.begin_apply</c>: the shell starts applying the item for
    /// <c>eventId</c>.</summary>
    public void BeginApply(string eventId)
        => _core.Call("clip.begin_apply", new { event_id = eventId });

    /// <summary><c>clip.mark_applied</c>: the item for <c>eventId</c> was applied.</summary>
    public void MarkApplied(string eventId)
        => _core.Call("clip.mark_applied", new { event_id = eventId });

    // ---- clipboard inbox ----------------------------------------------------

    /// <summary><c>inbox.list</c>: inbox rows. Raw element, read with
    /// <see cref="JsonRead"/>.</summary>
    public JsonElement InboxList(int limit = 200)
        => _core.Call("inbox.list", new { limit });

    /// <summary><c>inbox.clear</c>: drop every row.</summary>
    public void InboxClear()
        => _core.Call("inbox.clear");

    /// <summary><c>clip.dismiss</c>: dismiss the item for <c>eventId</c>.</summary>
    public void Dismiss(string eventId)
        => _core.Call("clip.dismiss", new { event_id = eventId });

    /// <summary>
    /// Each "sent" entry becomes one SentTo with its device id, name and per-recipient event id, in
    /// the order the core listed them. "suppressed" is carried through as the core's string, so the
    /// caller can tell an empty send apart from a suppressed one.
    /// </summary>
    private static SendResult ParseSend(JsonElement r) => new(
        JsonRead.Arr(r, "sent")
            .Select(s => new SentTo(JsonRead.Str(s, "device_id"), JsonRead.Str(s, "name"),
                JsonRead.Str(s, "event_id")))
            .ToList(),
        JsonRead.Str(r, "suppressed"));

    // ---- file transfers -----------------------------------------------------

    /// <summary><c>file.offer</c>: enqueue an outbound file to <paramref name="toDeviceId"/>.
    /// Returns the transfer id.</summary>
    public string FileOffer(string toDeviceId, string path)
    {
        // The returned transfer id is the handle later passed to file.cancel, so callers keep it
        // to control the transfer.
        JsonElement r = _core.Call("file.offer", new { device_id = toDeviceId, path });
        return JsonRead.Str(r, "transfer_id");
    }

    /// <summary><c>file.accept</c>: accept an inbound file offer, optionally into a user-selected <c>target_dir</c>.</summary>
    public void FileAccept(string transferId, string saveDir = null)
    {
        // Without a chosen folder the target_dir key is left out of the request entirely rather
        // than sent as null or empty, so the core falls back to its own save location.
        if (string.IsNullOrEmpty(saveDir))
        {
            _core.Call("file.accept", new { transfer_id = transferId });
        }
        else
        {
            _core.Call("file.accept", new { transfer_id = transferId, target_dir = saveDir });
        }
    }

    /// <summary><c>file.reject</c>: reject an inbound file offer.</summary>
    public void FileReject(string transferId)
        => _core.Call("file.reject", new { transfer_id = transferId });

    /// <summary><c>file.cancel</c>: cancel a file transfer.</summary>
    public void FileCancel(string transferId)
        => _core.Call("file.cancel", new { transfer_id = transferId });

    /// <summary><c>transfers.list</c>: the device-local list of file transfers.</summary>
    public JsonElement TransfersList(int limit = 100)
        => _core.Call("transfers.list", new { limit });

    // ---- updates ------------------------------------------------------------

    /// <summary><c>update.status</c>: cached update state.
    /// Raw element — read with <see cref="JsonRead"/>.</summary>
    public JsonElement UpdateStatus()
        => _core.Call("update.status");

    /// <summary><c>update.check</c>: ask the core to check for an update.</summary>
    public void UpdateCheck()
        => _core.Call("update.check");

    /// <summary><c>update.download</c>: ask the core to download the available update.</summary>
    public void UpdateDownload()
        => _core.Call("update.download");

    /// <summary><c>update.config</c>: set automatic update checking.</summary>
    public void UpdateConfigAuto(bool auto)
        => _core.Call("update.config", new { autoCheck = auto });
}
