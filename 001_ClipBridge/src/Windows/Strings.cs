/*
 * Supplies the app's messages that take values, for the shell, tray, device list, pairing, inbox,
 * file transfers and updates. Each is a static expression-bodied member that interpolates its
 * arguments into fixed Chinese text. Because the class is partial, these members and the vault
 * ones form one Strings type. Nothing is cached and no state is shared. Values such as sizes,
 * percentages, remaining times and error reasons arrive already formatted as strings, so their
 * units and wording come from the caller.
 */
namespace ClipBridge.Windows;

/// <summary>
/// UI wording that takes values, one member per message. Split by area into partial files
/// (Strings.cs: shell, devices, pairing, inbox, transfers, updates, tray).
/// </summary>
public static partial class Strings
{
    // ---- shared wording ----
    public static string ErrorUnknown(string code) => $"出错了（{code}）";
    public static string ErrVaultRateLimited(int seconds) => $"尝试次数过多，请 {seconds} 秒后再试。";
    public static string DurationHours(int hours) => $"{hours} 小时";
    /// <summary>
    /// No part is dropped when it is zero: (2, 5) gives "2 小时 5 分钟", and (1, 0) gives "1 小时 0 分钟".
    /// </summary>
    public static string DurationHoursMinutes(int hours, int minutes) => $"{hours} 小时 {minutes} 分钟";
    public static string DurationMinutes(int minutes) => $"{minutes} 分钟";
    public static string DurationSeconds(int seconds) => $"{seconds} 秒";
    public static string LastSeenMinutes(int minutes) => $"{minutes} 分钟前在线";
    public static string LastSeenHours(int hours) => $"{hours} 小时前在线";
    public static string LastSeenDays(int days) => $"{days} 天前在线";

    // ---- tray and devices ----
    public static string TrayTipConnected(int connected, int total) => $"ClipBridge：{connected}/{total} 台设备已连接";
    public static string PeerIntroducedText(string name, string via) => $"“{name}”经由“{via}”加入，已自动信任。";
    public static string PeerRevokedText(string name) => $"“{name}”已与本机解除配对。";
    public static string ConfirmUnpair(string name) => $"确定要与“{name}”解除配对吗？之后需要重新配对才能同步。";
    public static string ConfirmForget(string name) => $"确定要移除并屏蔽“{name}”吗？它将无法再连接本机。";
    public static string SendTextOneTitle(string name) => $"发送文字到“{name}”";
    public static string SentTo(int count) => $"已发送到 {count} 台设备";

    // ---- pairing ----
    public static string PairRequestBalloon(string name) => $"“{name}”请求与本机配对，点此查看。";
    public static string PairRequestText(string name, string platform) => $"“{name}”（{platform}）请求与本机配对。";
    public static string PairSuccessWith(string name) => $"已与“{name}”配对成功";
    /// <summary>
    /// remaining is inserted verbatim, so whatever duration text the caller built appears as is.
    /// </summary>
    public static string PairExpiresIn(string remaining) => $"配对码将在 {remaining} 后过期";

    // ---- clipboard and inbox ----
    public static string ReceivedTitle(string from) => $"收到来自“{from}”的剪贴板";
    public static string InboxFrom(string from) => $"来自 {from}";
    /// <summary>
    /// A positive clearAfterSeconds adds the auto-clear notice, and zero or below leaves it out.
    /// The label is joined with no space, so ("密码", 30) gives "已复制密码，30 秒后清除剪贴板".
    /// </summary>
    public static string Copied(string label, int clearAfterSeconds) =>
        clearAfterSeconds > 0 ? $"已复制{label}，{clearAfterSeconds} 秒后清除剪贴板" : $"已复制{label}";

    // ---- file transfers ----
    public static string FileOfferBalloon(string from, string name, string size) => $"“{from}”想发送 {name}（{size}）";
    public static string FileOfferFrom(string from) => $"来自“{from}”";
    public static string FileDoneText(string name) => $"{name} 已保存，点此打开所在文件夹。";
    public static string FileSendFailed(string name, string reason) => $"{name}：{reason}";
    public static string FileSendStartedN(int count) => $"已开始发送 {count} 个文件";
    /// <summary>
    /// The question after a blank line makes this the body of a yes/no confirmation before opening
    /// the file.
    /// </summary>
    public static string FileDangerText(string name) => $"“{name}”是可执行文件，可能危害这台电脑。只打开你信任的文件。\n\n仍要打开吗？";
    public static string TransferFailedWith(string reason) => $"失败：{reason}";
    public static string ImagePreviewTitle(string from) => $"来自“{from}”的图片";
    public static string ImageSavedAt(string path) => $"已保存到 {path}";
    public static string ImageSaveFailed(string reason) => $"保存失败：{reason}";

    // ---- updates ----
    public static string UpdateCurrent(string version) => $"当前版本 {version}";
    public static string UpdateUpToDate(string version) => $"已是最新版本（{version}）";
    /// <summary>
    /// mandatory only changes the suffix; the version text is the same either way.
    /// </summary>
    public static string UpdateAvailable(string version, bool mandatory) =>
        mandatory ? $"有新版本 {version}（必须更新）" : $"有新版本 {version}";
    public static string UpdateDownloading(string version, string percent) => $"正在下载 {version}…（{percent}）";
    /// <summary>
    /// mandatory changes "重启即可更新" to "必须重启更新"; both forms state that the version is already
    /// downloaded.
    /// </summary>
    public static string UpdateReady(string version, bool mandatory) =>
        mandatory ? $"{version} 已下载，必须重启更新" : $"{version} 已下载，重启即可更新";
    public static string UpdateError(string message) => $"更新失败：{message}";
    public static string UpdateBannerAvailable(string version) => $"ClipBridge {version} 可以下载了。";
    public static string UpdateBannerReady(string version) => $"ClipBridge {version} 已下载，重启即可更新。";
    public static string UpdatePrepareFailed(string reason) => $"无法准备更新：{reason}";
}
