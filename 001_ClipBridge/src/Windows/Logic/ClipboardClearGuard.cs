namespace ClipBridge.Windows.Logic;

/// <summary>
/// Remembers the clipboard sequence number of a secret this client wrote, so that a later clear
/// only wipes the clipboard while it still holds that secret. Not thread-safe: the shell locks.
/// </summary>
public sealed class ClipboardClearGuard
{
    private uint _seq;
    private int _seconds;

    public void Arm(uint seq, int clearAfterSeconds)
    {
        _seq = seq;
        _seconds = clearAfterSeconds;
    }

    public void Disarm()
    {
        _seq = 0;
        _seconds = 0;
    }

    /// <summary>The clear-after timer fired: clear only when clearing is on and nothing else was copied since.</summary>
    public ClearDecision OnTimer(uint currentSeq) =>
        _seq != 0 && _seconds <= 0 ? ClearDecision.SkipDisabled : Decide(currentSeq);

    /// <summary>The vault locked: a secret still on the clipboard goes, whatever the timer setting.</summary>
    public ClearDecision OnLock(uint currentSeq) => Decide(currentSeq);

    private ClearDecision Decide(uint currentSeq) =>
        _seq == 0 || currentSeq == 0 ? ClearDecision.SkipUnknown
        : currentSeq != _seq ? ClearDecision.SkipChanged
        : ClearDecision.Clear;
}

/// <summary>Which session events lock the vault.</summary>
public static class LockPolicy
{
    public static bool ShouldLock(LockTrigger trigger) => trigger is LockTrigger.SessionLock
        or LockTrigger.SessionLogoff or LockTrigger.UserSwitch or LockTrigger.RemoteDisconnect or LockTrigger.Suspend;
}

/// <summary>
/// Whether the shell should touch the vault so that the core's idle auto-lock restarts: only for
/// activity since the last ping, while auto-lock is on and that activity is still within it, and
/// not more often than a quarter of the auto-lock time (at least every 5 s tick).
/// </summary>
public static class IdleKeepAlive
{
    public static bool ShouldPing(DateTimeOffset lastActivity, DateTimeOffset lastPing, DateTimeOffset now, int autolockSeconds)
    {
        if (autolockSeconds <= 0 || lastActivity <= lastPing) return false;
        if (now - lastActivity >= TimeSpan.FromSeconds(autolockSeconds)) return false;
        return now - lastPing >= TimeSpan.FromSeconds(Math.Max(5, autolockSeconds / 4));
    }
}
