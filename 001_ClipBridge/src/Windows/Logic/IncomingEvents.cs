namespace ClipBridge.Windows.Logic;

/// <summary>
/// ADR-0003：收到对端 ClipMeta。
///
/// Decision 取值：
/// - <c>"accepted"</c>：自动应用（live 且未压制）→ Core 已把 ApplyCommand 入 pendingApplyQueue，
///   Shell 应通过 <c>await MoveNextApplyAsync()</c> 取出执行真实写剪贴板；
/// - <c>"notify"</c>：需要 UI 决策 → Shell 渲染「Recv(通知)」卡，用户点「应用」后调 <c>InboundApply</c>，
///   点「忽略」后调 <c>InboundIgnore</c>。
/// </summary>
public sealed record ClipReceivedEvent : CoreEvent
{
    /// <summary>
    /// String fields default to empty, never null, so the shell can compare or show them without
    /// null checks.
    /// </summary>
    public string EventId { get; init; } = "";
    public string From { get; init; } = "";
    public string FromName { get; init; } = "";
    public string Text { get; init; } = "";
    public bool   Sensitive { get; init; }
    /// <summary>
    /// Defaults to "notify", so a record built without a decision asks the user instead of writing
    /// the clipboard on its own.
    /// </summary>
    public string Decision { get; init; } = "notify";
    public long   ReceivedAt { get; init; }
    public bool   Live { get; init; } = true;
    public uint   SeqAtArrival { get; init; }
}

/// <summary>ADR-0003：自己发的剪贴板到达某 peer 的 ack。Result ∈ {"ok","too_large","rejected"}。Reason 仅在 rejected 时携带字符串原因。</summary>
public sealed record ClipAckEvent : CoreEvent
{
    public string EventId { get; init; } = "";
    public string From { get; init; } = "";
    public string Result { get; init; } = "";
    public string Reason { get; init; } = "";
}

/// <summary>ADR-0005：出口 30s TTL 扫描结果，Count 为新增过期数。</summary>
public sealed record OutboxExpiredEvent : CoreEvent
{
    public int Count { get; init; }
}
