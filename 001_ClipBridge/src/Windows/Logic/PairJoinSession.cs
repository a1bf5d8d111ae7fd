/*
 * Tracks a single join-pairing attempt as a phase plus the SAS, peer name and error text the
 * window shows. Begin resets everything, and then either OnJoinFailed ends the attempt or
 * OnJoinStarted supplies the join id. SAS and result events that arrive before the join id is
 * known are buffered. OnJoinStarted then replays them through OnEvent, so events can arrive in
 * either order.
 */
namespace ClipBridge.Windows.Logic;

/// <summary>一次加入配对的状态机（OnboardingWindow 持有）。只做状态，UI 与通信由窗口负责。</summary>
public enum PairJoinPhase { Idle, Joining, AwaitingSas, Cancelled, Failed, Accepted }

public sealed class PairJoinSession
{
    public PairJoinPhase Phase { get; private set; }
    public string Sas { get; private set; } = "";
    public string PeerName { get; private set; } = "";
    public string ErrorMessage { get; private set; } = "";

    private string? _joinId;
    /// <summary>
    /// Holds SAS and result events that arrived while _joinId was still null; OnJoinStarted replays
    /// them and OnJoinFailed discards them.
    /// </summary>
    private readonly List<CoreEvent> _early = new();

    public void Begin()
    {
        _joinId = null;
        _early.Clear();
        Sas = "";
        PeerName = "";
        ErrorMessage = "";
        Phase = PairJoinPhase.Joining;
    }

    /// <summary>pair.join 在发出 join_id 之前就失败了：直接进失败态，丢弃尚未匹配的事件。</summary>
    public void OnJoinFailed(string message)
    {
        _early.Clear();
        ErrorMessage = message;
        Phase = PairJoinPhase.Failed;
    }

    public void OnJoinStarted(string joinId)
    {
        _joinId = joinId;
        // The buffer is copied and cleared before replay. Because _joinId is now set, OnEvent
        // matches each replayed event by id instead of buffering it again, and drops events for
        // other ids.
        var pending = _early.ToArray();
        _early.Clear();
        foreach (var ev in pending) OnEvent(ev);
    }

    /// <returns>是否被本会话消费（false = 应继续分发给其他处理器）。</returns>
    public bool OnEvent(CoreEvent ev)
    {
        // Idle and the terminal Cancelled and Failed phases ignore every event. Accepted and
        // AwaitingSas still process them.
        if (Phase is PairJoinPhase.Idle or PairJoinPhase.Cancelled or PairJoinPhase.Failed)
            return false;

        switch (ev)
        {
            case PairSasEvent sas:
                // A buffered event reports false, so other handlers still receive it.
                if (_joinId == null) { _early.Add(ev); return false; }
                if (sas.JoinId != _joinId) return false;
                Sas = sas.Sas;
                Phase = PairJoinPhase.AwaitingSas;
                return true;
            // Only results for the "joiner" role, or with an empty role, are handled here; any
            // other role falls through to return false.
            case PairResultEvent r when r.Role is "joiner" or "":
                if (_joinId == null) { _early.Add(ev); return false; }
                if (r.JoinId != _joinId) return false;
                if (r.State == "accepted")
                {
                    PeerName = r.Name;
                    Phase = PairJoinPhase.Accepted;
                }
                else
                {
                    ErrorMessage = ErrorMessages.ForPairResult(r.State, r.Code);
                    Phase = PairJoinPhase.Failed;
                }
                return true;
        }
        return false;
    }
}
