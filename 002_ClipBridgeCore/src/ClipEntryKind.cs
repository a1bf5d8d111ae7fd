namespace ClipBridge.Core;

public enum ClipEntryKind
{
    Text,
    File,
    Template
}

/// <summary>
/// The kind filter of a search; History is every kind but templates.
/// </summary>
public enum ClipEntryFilter
{
    All,
    History,
    Text,
    File,
    Template
}
