namespace ClipBridge.Windows.Logic;

/// The one human-visible answer to "can I trust this copy of my notes right now", worded the
/// same wherever it is shown.
public static class NotesSyncText
{
    /// One peer: what it is doing and the last time it spoke, or say it never has.
    public static string Peer(NotesPeerStatus p, DateTimeOffset now)
    {
        var name = p.DisplayName;

        // The state checks go in priority order: an outdated peer or an error hides any time or
        // backlog, and a syncing peer shows its backlog in the syncing wording instead of the
        // suffix.
        if (p.State == "peer_old")
            return Strings.NotesSyncPeerOld(name);
        if (p.State == "error")
            return Strings.NotesSyncError(name);
        if (p.State == "syncing" && p.Behind > 0)
            return Strings.NotesSyncSyncingBehind(name, p.Behind);
        if (p.State == "syncing")
            return Strings.NotesSyncSyncing(name);

        var when = NotesTime.Relative(p.LastSyncAt, now);
        // A non-positive LastSyncAt means the peer never synced, and the message says so instead
        // of showing a relative time.
        var text = p.LastSyncAt <= 0
            ? (p.Connected ? Strings.NotesSyncNever(name) : Strings.NotesSyncOfflineNever(name))
            : (p.Connected ? Strings.NotesSyncDone(name, when) : Strings.NotesSyncOffline(name, when));
        // Peers that are idle but behind still report how many changes they are missing.
        return p.Behind > 0 ? text + Strings.NotesSyncBehindSuffix(p.Behind) : text;
    }

    /// The single line shown next to the actions, across every peer.
    public static string Line(NotesSyncStatus status, DateTimeOffset now)
    {
        if (status.Peers.Count == 0)
            return "笔记同步：还没有已配对的设备，笔记只保存在这台电脑上";
        var parts = status.Peers.Select(p => Peer(p, now)).ToList();
        // Local changes not yet pushed are appended once for the whole line, not per peer.
        if (status.PendingPush > 0)
            parts.Add(Strings.NotesSyncPending(status.PendingPush));
        return string.Join("  ·  ", parts);
    }

    /// A tooltip for the line above, one peer per line.
    public static string Details(NotesSyncStatus status, DateTimeOffset now) =>
        string.Join("\n", status.Peers.Select(p =>
            p.Detail.Length > 0 ? Peer(p, now) + " (" + p.Detail + ")" : Peer(p, now)));

    /// The notice for an edit that met a conflict, naming the note and why.
    public static string ConflictNotice(NotesSyncConflictEvent e, string noteTitle)
    {
        var title = noteTitle.Length > 0 ? noteTitle : "（无标题）";
        return e.Reason == "deleted_elsewhere"
            ? Strings.NoteDeletedElsewhere(title)
            : Strings.NoteSyncConflictCopy(title);
    }
}
