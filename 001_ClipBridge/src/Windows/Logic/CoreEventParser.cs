/*
 * Turns one event object from the core into a typed record, chosen by its "type" string, with each
 * field read by the core's snake_case name. A type that matches none of the arms becomes
 * UnknownCoreEvent rather than an error. Every result, whatever its arm, then gets its Type and Id
 * set from the event itself. The records below are the shapes of the file, update, vault and notes
 * events that the switch fills.
 */
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Turns one raw core event (<c>{"type": "...", ...fields}</c>) into its typed record. Fields are
/// read with JsonRead, so a missing field takes the record's default instead of failing the event.
/// </summary>
public static class CoreEventParser
{
    public static CoreEvent Parse(JsonElement e)
    {
        var type = JsonRead.Str(e, "type");
        // Local helpers that capture e keep each arm to one line: S reads a string field, and L
        // reads a number as long.
        string S(string name) => JsonRead.Str(e, name);
        long L(string name) => JsonRead.Long(e, name);
        // Constant patterns are tried by exact text, and none of them starts with "update.", so
        // the guarded arm only gathers every update.* type into one UpdateEvent. The discard has
        // to stay last. clip.received passes its own fallbacks, so an event without "decision" or
        // "live" counts as a live clip with the "notify" decision. Port and Count are long values
        // cast to int.
        CoreEvent ev = type switch
        {
            "core.started" => new CoreStartedEvent { DeviceId = S("device_id") },
            "core.listening" => new CoreListeningEvent { Addrs = JsonRead.StrArr(e, "addrs"), Port = (int)L("port") },
            "core.warning" => new CoreWarningEvent { Code = S("code") },
            "peer.state" => new PeerStateEvent { DeviceId = S("device_id"), State = S("state") },
            "peer.introduced" => new PeerIntroducedEvent { DeviceId = S("device_id"), Name = S("name"), ViaName = S("via_name") },
            "peer.revoked" => new PeerRevokedEvent { DeviceId = S("device_id"), Name = S("name") },
            "clip.received" => new ClipReceivedEvent
            {
                EventId = S("event_id"), From = S("from"), FromName = S("from_name"), Text = S("text"),
                Sensitive = JsonRead.Bool(e, "sensitive"), Decision = JsonRead.Str(e, "decision", "notify"),
                ReceivedAt = L("received_at"), Live = JsonRead.Bool(e, "live", true),
            },
            "clip.ack" => new ClipAckEvent { EventId = S("event_id"), From = S("from"), Result = S("result"), Reason = S("reason") },
            "outbox.expired" => new OutboxExpiredEvent { Count = (int)L("count") },
            "pair.request" => new PairRequestEvent
            {
                PairId = S("pair_id"), Name = S("name"), Platform = S("platform"), DeviceId = S("device_id"),
                Sas = S("sas"), ExpiresAt = S("expires_at"),
            },
            "pair.sas" => new PairSasEvent { JoinId = S("join_id"), Sas = S("sas") },
            "pair.result" => new PairResultEvent
            {
                State = S("state"), Role = S("role"), PairId = S("pair_id"), JoinId = S("join_id"), Code = S("code"),
                Message = S("message"), DeviceId = S("device_id"), Name = S("name"),
            },
            "file.offered" => new FileOfferedEvent
            {
                TransferId = S("transfer_id"), From = S("peer_id"), FromName = S("peer_name"), Name = S("name"), Size = L("size"),
            },
            "file.state" => new FileStateEvent { TransferId = S("transfer_id"), State = S("state") },
            "file.progress" => new FileProgressEvent
            {
                TransferId = S("transfer_id"), Offset = L("offset"), Size = L("size"), RateBps = L("rate_bps"),
            },
            "file.done" => new FileDoneEvent
            {
                TransferId = S("transfer_id"), Direction = S("direction"), Name = S("name"), Size = L("size"), Path = S("path"),
            },
            "file.failed" => new FileFailedEvent { TransferId = S("transfer_id"), Code = S("error") },
            _ when type.StartsWith("update.", StringComparison.Ordinal) =>
                new UpdateEvent { VersionName = S("latest_name"), Mandatory = JsonRead.Bool(e, "mandatory") },
            "vault.locked" => new VaultLockedEvent { Reason = S("reason") },
            "vault.changed" => new VaultChangedEvent(),
            "notes.changed" => new NotesChangedEvent { NoteId = S("note_id"), RevId = S("rev_id") },
            "notes.sync_updated" => new NotesSyncUpdatedEvent(),
            "notes.sync_conflict" => new NotesSyncConflictEvent { NoteId = S("note_id"), Reason = S("reason") },
            "notes.attachment" => new NotesAttachmentEvent { BlobId = S("blob_id") },
            _ => new UnknownCoreEvent(),
        };
        // The with expression copies the typed record and sets the two fields that every event
        // shares. This lets handlers tell update.progress from update.ready by Type, even though
        // both become the same UpdateEvent.
        return ev with { Type = type, Id = S("id") };
    }
}

/// <summary>An event type this shell does not know; it is logged and otherwise ignored.</summary>
public sealed record UnknownCoreEvent : CoreEvent;

/// <summary>
/// Filled from the core's "peer_id" and "peer_name", not from fields named "from".
/// </summary>
public sealed record FileOfferedEvent : CoreEvent
{
    public string TransferId { get; init; } = "";
    public string From { get; init; } = "";
    public string FromName { get; init; } = "";
    public string Name { get; init; } = "";
    public long Size { get; init; }
}

public sealed record FileStateEvent : CoreEvent
{
    public string TransferId { get; init; } = "";
    public string State { get; init; } = "";
}

/// <summary>
/// Offset, Size and RateBps are the raw numbers from "offset", "size" and "rate_bps". A share done
/// is Offset / Size, so 512 of 2048 is 25%.
/// </summary>
public sealed record FileProgressEvent : CoreEvent
{
    public string TransferId { get; init; } = "";
    public long Offset { get; init; }
    public long Size { get; init; }
    public long RateBps { get; init; }
}

/// <summary>Direction is "in" for a received file, "out" for a sent one; Path is where it lies.</summary>
public sealed record FileDoneEvent : CoreEvent
{
    public string TransferId { get; init; } = "";
    public string Direction { get; init; } = "";
    public string Name { get; init; } = "";
    public long Size { get; init; }
    public string Path { get; init; } = "";
}

/// <summary>
/// Code holds the event's "error" field, which may be "" when the core sent none.
/// </summary>
public sealed record FileFailedEvent : CoreEvent
{
    public string TransferId { get; init; } = "";
    public string Code { get; init; } = "";
}

/// <summary>Any update.* event: update.progress, update.available, update.ready or another (told apart by Type).</summary>
public sealed record UpdateEvent : CoreEvent
{
    /// <summary>
    /// Read from "latest_name". Mandatory is false when the field is absent.
    /// </summary>
    public string VersionName { get; init; } = "";
    public bool Mandatory { get; init; }
}

/// <summary>Reason: "idle", "session", "user", or "" when the core gave none.</summary>
public sealed record VaultLockedEvent : CoreEvent
{
    public string Reason { get; init; } = "";
}

/// <summary>
/// Carries nothing beyond the Type and Id that Parse sets on every event.
/// </summary>
public sealed record VaultChangedEvent : CoreEvent;

public sealed record NotesChangedEvent : CoreEvent
{
    public string NoteId { get; init; } = "";
    public string RevId { get; init; } = "";
}

/// <summary>
/// Like VaultChangedEvent, it has only the shared Type and Id.
/// </summary>
public sealed record NotesSyncUpdatedEvent : CoreEvent;

/// <summary>Reason is "deleted_elsewhere" when the other side deleted the note, else an edit clash.</summary>
public sealed record NotesSyncConflictEvent : CoreEvent
{
    public string NoteId { get; init; } = "";
    public string Reason { get; init; } = "";
}

public sealed record NotesAttachmentEvent : CoreEvent
{
    public string BlobId { get; init; } = "";
}
