/*
 * Stateless mapping from an UpdateInfo snapshot to the status line, the button label and whether
 * the current state calls for user action.
 */
using ClipBridge.Windows.Update;

namespace ClipBridge.Windows.Logic;

// 更新文案/守卫/按钮动作/进度归一化（自 WindowsTrayHost.RefreshUpdateState 等）。

/// <summary>核心更新状态 → 界面文案（对齐 <c>WindowsTrayHost.RefreshUpdateState</c>）。</summary>
public static class UpdateView
{
    public static string Text(UpdateInfo u)
    {
        // When updates are disabled the state is ignored; a current code of 0 picks the
        // development-build text.
        if (!u.Enabled)
            return u.CurrentCode == 0 ? "开发版本：自动更新已关闭" : "尚未配置更新地址";
        // A known error code wins over the raw message; unknown states fall back to showing the
        // current version.
        return u.State switch
        {
            "checking" => "正在检查更新…",
            "up_to_date" => Strings.UpdateUpToDate(u.CurrentName),
            "available" => Strings.UpdateAvailable(u.LatestName, u.Mandatory),
            "downloading" => Strings.UpdateDownloading(u.LatestName, Formatting.Percent(u.ProgressFraction)),
            "ready" => Strings.UpdateReady(u.LatestName, u.Mandatory),
            "error" => Strings.UpdateError(string.IsNullOrEmpty(u.ErrorCode) ? u.ErrorMessage : ErrorMessages.ForCode(u.ErrorCode)),
            _ => Strings.UpdateCurrent(u.CurrentName),
        };
    }

    /// <summary>
    /// Actions other than the three named ones give an empty label.
    /// </summary>
    public static string ButtonText(UpdateInfo u) => u.ButtonAction switch
    {
        UpdateInfo.Action.Check => "检查更新",
        UpdateInfo.Action.Download => "下载",
        UpdateInfo.Action.Install => "重启并更新",
        _ => "",
    };

    /// <summary>
    /// Only available and ready count; checking and downloading do not.
    /// </summary>
    public static bool IsActionable(UpdateInfo u) => u.State is "available" or "ready";
}
