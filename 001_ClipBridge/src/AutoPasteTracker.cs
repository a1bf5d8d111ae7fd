/*
 * Follows one armed auto-paste row and decides through Observe whether to keep waiting or cancel.
 * Arm records the row, its clipboard id and the time. Until a "cancel" action is seen, the
 * deadline is 30 seconds after arming. That action suspends the deadline. The first later
 * observation, or a null action before it, starts a 10-second settle grace.
 */
namespace ClipBridge;

internal sealed class AutoPasteTracker
{
    internal static readonly TimeSpan StartTimeout = TimeSpan.FromSeconds(30);
    internal static readonly TimeSpan SettleGrace = TimeSpan.FromSeconds(10);

    private DateTime armedAt;
    private DateTime? settledAt;
    private bool sawInFlight;

    public string? RowId { get; private set; }
    public string ClipboardId { get; private set; } = "";
    public bool IsArmed => RowId is not null;

    public void Arm(string rowId, string clipboardId, DateTime now)
    {
        RowId = rowId;
        ClipboardId = clipboardId;
        armedAt = now;
        settledAt = null;
        sawInFlight = false;
    }

    public void Clear()
    {
        RowId = null;
        ClipboardId = "";
        settledAt = null;
        sawInFlight = false;
    }

    public AutoPasteDecision Observe(string? rowAction, bool syncEnabled,
        string? activeClipboardId, DateTime now)
    {
        if (!IsArmed) return AutoPasteDecision.Keep;
        // These two conditions deliberately bypass the settle grace below: we no
        // longer trust that this row is (or will be) the right, final clipboard,
        // so there is no point keeping the tracker armed any longer.
        if (!syncEnabled || activeClipboardId != ClipboardId)
            return AutoPasteDecision.Cancel;
        // For example, with "cancel" reported, Deadline becomes null, so Expired stays false until
        // a later observation settles the row.
        if (rowAction == "cancel")
        {
            sawInFlight = true;
            settledAt = null;
            return AutoPasteDecision.Keep;
        }
        // `??=` keeps the first settle time, so repeated observations don't push the grace
        // forward.
        if (sawInFlight || rowAction is null)
            settledAt ??= now;
        return Expired(now) ? AutoPasteDecision.Cancel : AutoPasteDecision.Keep;
    }

    /// <summary>
    /// For example, armed at 12:00:00 with no observations, the deadline is 12:00:30; a null action
    /// at 12:00:05 moves it to 12:00:15.
    /// </summary>
    public DateTime? Deadline => IsArmed
        ? settledAt is { } settled
            ? settled + SettleGrace
            : sawInFlight ? null : armedAt + StartTimeout
        : null;

    public bool Expired(DateTime now) => Deadline is { } deadline && now >= deadline;
}
