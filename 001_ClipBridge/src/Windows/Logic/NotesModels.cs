using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// A peer's standing in the notes meta layer (docs §4.1): connection state plus per-peer
/// digest/op progress. Mirrors `NotesPeerStatus` (native/clipbridge-ffi/src/lib.rs).
/// <see cref="State"/> is one of: idle · syncing · synced · peer_old · offline · error.
/// </summary>
public sealed record NotesPeerStatus(
    string PeerId,
    string Name,
    bool Connected,
    string State,
    string Detail,
    long LastSyncAt,
    int Behind,
    int ConflictCount)
{
    /// <summary>
    /// An empty name falls back to the peer id, so a peer is never shown with a blank label.
    /// </summary>
    public string DisplayName => Name.Length > 0 ? Name : PeerId;

    /// <summary>
    /// Missing fields fall back to defaults instead of throwing; counts from the native layer are
    /// clamped to 0..int.MaxValue, so a negative or oversized value becomes 0 or int.MaxValue
    /// rather than wrapping on the int cast.
    /// </summary>
    public static NotesPeerStatus FromJson(JsonElement e)
        => new(
            PeerId: JsonRead.Str(e, "peer_id", ""),
            Name: JsonRead.Str(e, "name", ""),
            Connected: JsonRead.Bool(e, "connected", false),
            State: JsonRead.Str(e, "state", "idle"),
            Detail: JsonRead.Str(e, "detail", ""),
            LastSyncAt: JsonRead.Long(e, "last_sync_at", 0),
            Behind: (int)Math.Clamp(JsonRead.Long(e, "behind", 0), 0, int.MaxValue),
            ConflictCount: (int)Math.Clamp(JsonRead.Long(e, "conflict_count", 0), 0, int.MaxValue));
}

/// <summary>
/// Snapshot of the notes meta layer for the footer indicator (docs §4.1): per-peer
/// <see cref="NotesPeerStatus"/> plus the local not-yet-pushed counter. Mirrors `NotesSyncStatus`.
/// </summary>
public sealed record NotesSyncStatus(IReadOnlyList<NotesPeerStatus> Peers, int PendingPush)
{
    /// <summary>Highest conflict count across peers — drives the "N conflicts" warning status.</summary>
    public int ConflictCount => Peers.Count == 0 ? 0 : Peers.Max(p => p.ConflictCount);

    /// <summary>
    /// Compares the exact lower-case state tag sent by the native layer.
    /// </summary>
    public bool AnyPeerOld => Peers.Any(p => p.State == "peer_old");

    /// <summary>
    /// Entries without a peer_id are dropped, so every peer in the list has a non-empty id; a
    /// missing "peers" array yields an empty list and a conflict count of 0.
    /// </summary>
    public static NotesSyncStatus FromJson(JsonElement r)
        => new(
            Peers: JsonRead.Arr(r, "peers").Select(NotesPeerStatus.FromJson).Where(p => p.PeerId.Length > 0).ToList(),
            PendingPush: (int)Math.Clamp(JsonRead.Long(r, "pending_push", 0), 0, int.MaxValue));
}

/// <summary>
/// Result of `notes_import_obsidian` (docs §10). Mirrors `NoteImportResultView`
/// (native/clipbridge-ffi/src/lib.rs).
/// </summary>
public sealed record NoteImportResult(int Imported, IReadOnlyList<NoteSkip> Skipped, IReadOnlyList<string> NoteIds)
{
    /// <summary>
    /// Skip entries that are not JSON objects are ignored, so a skip list mixing strings and
    /// objects keeps only the objects.
    /// </summary>
    public static NoteImportResult FromJson(JsonElement r)
        => new(
            Imported: (int)Math.Clamp(JsonRead.Long(r, "imported", 0), 0, int.MaxValue),
            Skipped: JsonRead.Arr(r, "skipped")
                .Where(s => s.ValueKind == JsonValueKind.Object)
                .Select(s => new NoteSkip(JsonRead.Str(s, "name", ""), JsonRead.Str(s, "reason", "")))
                .ToList(),
            NoteIds: JsonRead.StrArr(r, "note_ids"));
}
