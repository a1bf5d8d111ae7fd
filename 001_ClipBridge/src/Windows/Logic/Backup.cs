namespace ClipBridge.Windows.Logic;

/// <summary>Section of a backup comparison.</summary>
public enum DiffSection
{
    /// <summary>
    /// Changed covers entries found on both sides whose contents differ.
    /// </summary>
    OnlyInBackup,
    OnlyInCurrent,
    Changed
}

/// <summary>How a backup is restored.</summary>
public enum RestoreMode
{
    /// <summary>
    /// Replace is a separate mode from Merge.
    /// </summary>
    Entries,
    Merge,
    Replace
}
