namespace ClipBridge.Windows.Logic;

public static class ClipboardDecider
{
    /// <summary>ReceiveTextDecision + seq rule → ClipAction.</summary>
    public static ClipAction Decide(string decision, bool sensitive, uint seqAtArrival, uint currentSeq)
    {
        // Only a non-sensitive "auto" falls through to the sequence check; every other case
        // returns a notify action.
        switch (decision)
        {
            case "manual":
                return ClipAction.NotifyManual;
            case "auto":
                if (!sensitive) break;
                return ClipAction.Notify;   // sensitive: NOT auto-written even under `auto`
            default:
                return ClipAction.Notify;   // "prompt" (and anything unknown) always notifies
        }
        // Safe to write only with a known pre-write sequence that is still current
        if (seqAtArrival == 0 || currentSeq == 0) return ClipAction.NotifyDowngraded;
        // A changed sequence means the clipboard changed after the text arrived, so writing would
        // replace it.
        return seqAtArrival == currentSeq ? ClipAction.WriteNow : ClipAction.NotifyDowngraded;
    }

    /// <summary>Final re-check immediately before writing (ApplyIfSafe).</summary>
    public static bool StillSafeToWrite(bool sensitive, uint seqAtArrival, uint currentSeq) =>
        !sensitive && seqAtArrival != 0 && currentSeq != 0 && seqAtArrival == currentSeq;
}
