namespace ClipBridge.Windows.Logic;

/// <summary>Whether an attachment's bytes are available.</summary>
public enum AttachmentState
{
    /// <summary>
    /// Missing and Failed are separate states, so one attachment's bytes being unavailable is told
    /// apart from the other.
    /// </summary>
    Present,
    Missing,
    Failed
}

/// <summary>The vault list's quick filters.</summary>
public enum QuickFilter
{
    All,
    Logins,
    ApiKeys,
    Secrets,
    Notes,
    Expiring,
    Trash
}

/// <summary>Which screen the vault page shows.</summary>
public enum VaultScreen
{
    /// <summary>
    /// Loading comes before the choice between Create and Locked is known.
    /// </summary>
    Loading,
    Create,
    Locked,
    Unlocked
}
