namespace ClipBridge.Windows.Logic;

/// <summary>Whether a copied clip is cleared from the clipboard.</summary>
public enum ClearDecision
{
    /// <summary>
    /// Each Skip value names why a clip stays on the clipboard.
    /// </summary>
    Clear,
    SkipChanged,
    SkipDisabled,
    SkipUnknown
}

/// <summary>What to do with an incoming clip.</summary>
public enum ClipAction
{
    /// <summary>
    /// WriteNow writes the clip at once; the other values all notify instead.
    /// </summary>
    Notify,
    NotifyManual,
    WriteNow,
    NotifyDowngraded
}

/// <summary>Whether a locally captured clip is sent.</summary>
public enum LocalCaptureDecision
{
    /// <summary>
    /// SkipTooLarge is kept apart from SkipSilently so the two skips can be told apart.
    /// </summary>
    Send,
    SkipSilently,
    SkipTooLarge
}
