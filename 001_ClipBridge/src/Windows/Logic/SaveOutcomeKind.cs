namespace ClipBridge.Windows.Logic;

/// <summary>Outcome of a note save across the async boundary.</summary>
public enum SaveOutcomeKind
{
    /// <summary>
    /// Stale is a separate outcome from Saved and NeedsReload.
    /// </summary>
    Stale,
    Saved,
    NeedsReload
}
