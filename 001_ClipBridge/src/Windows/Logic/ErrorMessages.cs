/*
 * Turns core error codes into Chinese messages for the user. ForCode is the general map. ForVault,
 * ForNotes and ForFile replace the wording for some codes and hand every other code to ForCode.
 * ForNotesAttachment and ForNotesTransfer fall back to ForNotes first, so an attachment NO_SPACE
 * passes through both before it reaches ForCode. ForCode sends the eight VAULT_ codes to ForVault,
 * and each of them has its own arm there, so the two maps never loop. For RATE_LIMITED, ForVault
 * with a retry of 30 uses Strings.ErrVaultRateLimited(30), and with 0 it gives ForCode's generic
 * text.
 */
namespace ClipBridge.Windows.Logic;

/// <summary>
/// Chinese messages for core error codes. Never show secrets or vault contents in any of these.
/// </summary>
public static class ErrorMessages
{
    /// <summary>
    /// A null or empty code gives the plain fallback text, and any other unknown code goes to
    /// Strings.ErrorUnknown with the code itself. Vault codes are passed with a retry of 0, so text
    /// from this path never includes a wait time.
    /// </summary>
    public static string ForCode(string? code) => code switch
    {
        "NO_TAILNET" => "没有检测到 Tailscale 网络，请确认 Tailscale 已登录并连接",
        "LISTEN_FAILED" => "Tailscale 已连接，但本机端口 47821 和 42821 都无法监听（被占用或被 Windows 保留），其他设备连不进来。诊断页有具体原因。",
        "NOT_PAIRED" => "这台设备没有与对方配对",
        "PAIRING_EXPIRED" => "配对码已过期，请重新生成",
        "PAIRING_FAILED" => "配对失败，请核对链接和数字后重试",
        "PEER_OFFLINE" => "对方当前不在线",
        "TARGET_MISMATCH" => "目标设备不匹配",
        "SOURCE_MISMATCH" => "来源设备不匹配",
        "EXPIRED" => "已过期",
        "HASH_MISMATCH" => "校验失败",
        "SEQUENCE_GAP" => "同步出现缺口，正在自动恢复",
        "RATE_LIMITED" => "操作太频繁，请稍后再试",
        "INVALID" => "参数无效",
        "DB_UNAVAILABLE" => "本地数据库无法打开，数据可能已损坏或来自更新的版本",
        "KEY_INVALID" => "数据库密钥与现有数据不匹配，无法解锁本机数据",
        "NOT_INITIALIZED" => "核心尚未启动",
        "METHOD_NOT_FOUND" => "核心不支持这个操作（版本不匹配？）",
        "UPDATE_DISABLED" => "自动更新未启用",
        "UPDATE_FAILED" => "无法访问更新服务器，请稍后重试",
        "UPDATE_REJECTED" => "更新包的签名或格式不受信任，已拒绝",
        "INTERNAL" => "核心内部错误",
        "INIT_FAILED" => "核心初始化失败",
        "NOT_FOUND" => "找不到对应的传输",
        "TOO_LARGE" => "内容太大",
        "NO_SPACE" => "磁盘空间不足",
        "VAULT_NOT_FOUND" or "VAULT_NOT_EMPTY" or "VAULT_LOCKED" or "VAULT_EXISTS" or "VAULT_REVIEW" or
            "VAULT_BROKEN" or "VAULT_WRONG_CREDENTIALS" or "VAULT_UNSUPPORTED" => ForVault(code, 0),
        _ => string.IsNullOrEmpty(code) ? "出错了" : Strings.ErrorUnknown(code!),
    };

    /// <summary>Vault error to show, with <paramref name="retryAfterSeconds"/> folded in for rate limits.</summary>
    public static string ForVault(string? code, int retryAfterSeconds = 0) => code switch
    {
        "VAULT_LOCKED" => "密码库已锁定，请先解锁。",
        "VAULT_WRONG_CREDENTIALS" => "主密码或密钥文件不对，或文件已损坏。可以从备份恢复。",
        "VAULT_NOT_FOUND" => "找不到对应的条目、分组或备份。",
        "VAULT_EXISTS" => "密码库或目标文件已经存在（为了安全不会覆盖，请换一个文件名）。",
        "VAULT_UNSUPPORTED" => "这个库的加密参数不受支持或不安全。",
        "VAULT_NOT_EMPTY" => "这个分组里还有条目或子分组，请先删除或移走它们。",
        "VAULT_REVIEW" => "需要重新确认对方的文件，请刷新后再批准。",
        "VAULT_BROKEN" => "密码库状态异常。请先锁定，再重新解锁。",
        "RATE_LIMITED" => retryAfterSeconds > 0 ? Strings.ErrVaultRateLimited(retryAfterSeconds) : ForCode(code),
        "TOO_LARGE" => "内容太大，超过了允许的上限。",
        "INVALID" => "输入无效，请检查后重试。",
        _ => ForCode(code),
    };

    /// <summary>Notes error copy. These screens are real user copy, more specific than the generic code map.</summary>
    public static string ForNotes(string? code) => code switch
    {
        "NOT_FOUND" => "找不到这篇笔记（可能已被清理）",
        "CONFLICT" => "这篇笔记在回收站里，请先恢复再编辑",
        "TOO_LARGE" => "笔记太大：正文不能超过 1 MiB，标题不能超过 1 KiB",
        "UNSUPPORTED_FORMAT" => "这篇笔记使用了更新的格式，请先把 ClipBridge 更新到最新版本",
        "NOT_IMPLEMENTED" => "这个功能暂时还没有",
        "NOT_PAIRED" => "这台设备没有与对方配对",
        "IO" => "无法读写这个文件或文件夹，请检查权限和磁盘空间",
        _ => ForCode(code),
    };

    /// <summary>Attachment error copy. More specific than the generic notes map.</summary>
    public static string ForNotesAttachment(string? code) => code switch
    {
        "TOO_LARGE" => "附件太大：每个附件最大 32 MiB",
        "INVALID" => "这个文件不能作为附件：它不是文件，或者读不出来",
        "NOT_FOUND" => "这个附件还没有同步到这台电脑，等同步到了再试",
        _ => ForNotes(code),
    };

    /// <summary>Note import/export error copy.</summary>
    public static string ForNotesTransfer(string? code) => code switch
    {
        "INVALID" => "这个位置用不了：文件已经存在、路径不对，或者文件夹不存在",
        "NOT_FOUND" => "找不到要导入的文件或文件夹",
        _ => ForNotes(code),
    };

    /// <summary>
    /// Only a hash mismatch and an oversized file get file-specific wording; for example, NO_SPACE
    /// reaches ForCode and reads as the disk-space message.
    /// </summary>
    public static string ForFile(string? code) => code switch
    {
        "HASH_MISMATCH" => "文件校验失败，请让对方重发",
        "TOO_LARGE" => "文件太大，超过了允许的上限",
        _ => ForCode(code),
    };

    /// <summary>
    /// Switches on the pairing state, not the code. The code matters only when the state is
    /// "failed" and the code is non-empty, so "failed" with PEER_OFFLINE gives the offline message;
    /// every other state gets the plain failure text.
    /// </summary>
    public static string ForPairResult(string state, string? code) => state switch
    {
        "rejected" => "对方拒绝了配对",
        "expired" => "配对码已过期，请重新生成",
        "failed" => !string.IsNullOrEmpty(code) ? ForCode(code) : "配对失败",
        _ => "配对失败",
    };

    /// <summary>
    /// Returns null rather than fallback text for a null reason or any reason other than the two
    /// listed.
    /// </summary>
    public static string? ForSuppressed(string? reason) => reason switch
    {
        "too_large" => "剪贴板文本太大（超过 64 KiB），请作为文件发送。",
        "sensitive_blocked" => "内容看起来像口令或令牌，已按设置阻止发送。",
        _ => null,
    };
}
