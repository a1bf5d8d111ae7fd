/*
 * Holds the set of persistent warning codes raised by core events and tells the caller whether
 * each event changed the set. Apply is the only place that changes the set. The banner checks
 * codes in a fixed priority: LISTEN_FAILED first, then NO_TAILNET, then FINGERPRINT_MISMATCH, and
 * any other code gives no banner.
 */
namespace ClipBridge.Windows.Logic;

/// <summary>跨窗口的持久警告集（对齐 Android CoreWarningBus）。
/// core.warning 告知，core.listening 清除。</summary>
public sealed class WarningTracker
{
    /// <summary>
    /// Ordinal comparison, so codes must match case exactly.
    /// </summary>
    private readonly HashSet<string> _active = new(StringComparer.Ordinal);

    public IReadOnlyCollection<string> Active => _active;
    public bool Has(string code) => _active.Contains(code);
    public bool Any => _active.Count > 0;

    /// <summary>应用一条持久警告事件；返回集合是否变化（用于决定要不要重算 UI）。</summary>
    public bool Apply(CoreEvent ev)
    {
        switch (ev)
        {
            // LISTEN_FAILED replaces NO_TAILNET so only the more specific cause stays active.
            case CoreWarningEvent w when w.Code == "LISTEN_FAILED":
                var removed = _active.Remove("NO_TAILNET");   // 监听失败也是没有可用端点
                return _active.Add("LISTEN_FAILED") | removed;
            // Warnings with an empty code are ignored.
            case CoreWarningEvent w when w.Code.Length > 0:
                return _active.Add(w.Code);
            case CoreListeningEvent:
                // Non-short-circuit | makes both removals run even when the first one succeeds.
                return _active.Remove("NO_TAILNET") | _active.Remove("LISTEN_FAILED");
            default:
                return false;
        }
    }

    /// <summary>主窗口顶部横幅文案；无需提示时为 null。</summary>
    public string? Banner =>
        Has("LISTEN_FAILED")
            ? "Tailscale 已连接，但端口 47821 和备用端口 42821 都无法监听：被其他程序占用，或被 Windows 保留（Hyper-V/WSL/Docker）。诊断页“监听失败”一行有具体原因。"
            : Has("NO_TAILNET")
                ? "未找到 Tailscale 地址：请确认 Tailscale 已登录并连接，然后重启 ClipBridge。"
                : Has("FINGERPRINT_MISMATCH")
                    ? "检测到与已配对设备的指纹不一致，已拒绝连接。"
                    : null;
}
