/*
 * Reduces core status, the warning flag and the peer state strings to one of three tray states
 * plus a tooltip, ignoring revoked peers in both. Compute and Tooltip are independent pure
 * functions, so the caller passes the state from the first into the second.
 */
namespace ClipBridge.Windows.Logic;

// TrayModel —— 托盘图标状态归并

/// <summary>托盘图标状态（对齐 <c>WindowsTrayHost.BuildForm</c>）。</summary>
public static class TrayModel
{
    /// <summary>
    /// 托盘三态（对齐 WindowsTrayHost.TrayState）：
    /// Warning = 核心未运行或有持久警告；NoConnection = 有可连接设备（非吊销）但无一在线；否则 Normal。
    /// </summary>
    public static TrayState Compute(bool coreRunning, bool anyWarning, IReadOnlyCollection<string> peerStates)
    {
        if (!coreRunning || anyWarning) return TrayState.Warning;
        var connectable = peerStates.Where(s => s != "revoked").ToList();
        // E.g. [connected, revoked] gives Normal, one non-revoked peer that isn't connected gives
        // NoConnection, and no peers or only revoked ones give Normal.
        return connectable.Count > 0 && !connectable.Contains("connected")
            ? TrayState.NoConnection
            : TrayState.Normal;
    }

    public static string Tooltip(TrayState state, IReadOnlyCollection<string> peerStates)
    {
        var connectable = peerStates.Where(s => s != "revoked").ToList();
        var text = state switch
        {
            TrayState.Warning => "ClipBridge：需要注意",
            _ when connectable.Count == 0 => "ClipBridge：尚未配对设备",
            TrayState.NoConnection => "ClipBridge：没有已连接的设备",
            _ => Strings.TrayTipConnected(connectable.Count(s => s == "connected"), connectable.Count),
        };
        return text.Length > 63 ? text[..63] : text;   // NotifyIcon.Text 上限 63 字符
    }
}
