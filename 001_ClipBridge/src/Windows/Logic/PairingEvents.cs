namespace ClipBridge.Windows.Logic;

/// <summary>被叫侧收到 pair.request，Core 算 SAS 与即将入库的 Peer，供 shell 显示「对方 XXX 请求配对」与比对校验框。</summary>
public sealed record PairRequestEvent : CoreEvent
{
    /// <summary>
    /// All fields default to empty strings, so a missing value reads as "" rather than null.
    /// </summary>
    public string PairId { get; init; } = "";
    public string Name { get; init; } = "";
    public string Platform { get; init; } = "";
    public string DeviceId { get; init; } = "";
    /// <summary>
    /// The check code the user compares across devices; this record carries it as received and does
    /// not recompute it.
    /// </summary>
    public string Sas { get; init; } = "";
    public string ExpiresAt { get; init; } = "";
}

/// <summary>主叫 in 状态（已发 requested，等待被叫确认）下 Core 算 SAS 兜底上报，让 shell 也具备三路校验能力。</summary>
public sealed record PairSasEvent : CoreEvent
{
    public string JoinId { get; init; } = "";
    public string Sas { get; init; } = "";
}

/// <summary>配对终态通知（成功 / 失败 / 取消 / 超时 / 冲突），shell 关弹窗 + 提示 + 刷新设备列表。成功时 DeviceId / Name 由 Core 自动入库后回填，失败时各字段为空。</summary>
public sealed record PairResultEvent : CoreEvent
{
    public string State { get; init; } = "";    // pair.success | pair.failed | pair.cancelled | pair.expired | pair.conflict | terminal
    public string Role { get; init; } = "";     // initiator | responder
    public string PairId { get; init; } = "";
    public string JoinId { get; init; } = "";
    public string Code { get; init; } = "";
    public string Message { get; init; } = "";
    public string DeviceId { get; init; } = "";
    public string Name { get; init; } = "";
}
