/*
 * Formats vault messages by placing counts, names, limits and labels into fixed Chinese wording.
 * Each member is a single expression with no shared state, so the same arguments always give the
 * same text.
 */
namespace ClipBridge.Windows;

/// <summary>Vault wording that takes values.</summary>
public static partial class Strings
{
    public static string ValTooLarge(string label) => $"{label}太大（最多 256 KiB）。";
    public static string ValFieldName(string name) => $"字段名“{name}”不能用：不能为空、不能太长，也不能和内置字段同名。";
    public static string ValFieldDuplicate(string name) => $"字段名“{name}”重复了。";
    public static string StrengthBits(int bits) => $"约 {bits} bit";
    /// <summary>
    /// Here min is printed as the "never" value, while the low end of the second-based range is
    /// written into the text as 30; only max varies.
    /// </summary>
    public static string VaultAutolockInvalid(int min, int max) => $"自动锁定请填 {min}（永不），或 30 到 {max} 之间的整数秒数。";
    public static string VaultClipClearInvalid(int min, int max) => $"清除剪贴板请填 0（不清除），或 {min} 到 {max} 之间的整数秒数。";
    public static string UnlockWait(int seconds) => $"请等待 {seconds} 秒";
    public static string KeyFileChosen(string name) => $"密钥文件：{name}";
    public static string EmptyTrashConfirm(int count) => $"永久删除回收站里的 {count} 个条目？这无法撤销（只有备份里还留有旧文件）。";
    public static string TrashEmptied(int count) => $"已清空回收站（永久删除 {count} 个条目）";
    public static string BackupVerified(int entries, int groups, int inTrash, string modified) =>
        $"备份完好：{entries} 个条目，{groups} 个分组，回收站里 {inTrash} 个；最后修改于 {modified}。";
    /// <summary>
    /// A property rather than a constant, so each read rebuilds the prompt around whatever
    /// Logic.RestoreModes.ReplaceWord holds.
    /// </summary>
    public static string RestoreReplaceConfirm => $"整库替换会丢掉备份之后的所有新增和修改。确认请在下面输入「{Logic.RestoreModes.ReplaceWord}」：";
    public static string ImportedCsv(int added, int skipped) => $"导入完成：新增 {added} 个条目，跳过 {skipped} 个。";
    public static string ExportCsvConfirmPrompt => "确认要导出明文，请在下面输入「明文」两个字：";
    public static string ExportDoneAt(string path) => $"已导出到：\n{path}";
    public static string HealthWithoutTotp(int count) => $"另有 {count} 个网站登录没有设置一次性验证码（TOTP）。";
    /// <summary>
    /// The raw kdf id is passed through CreateVaultForm.KdfLabel, so the user sees its display
    /// label instead.
    /// </summary>
    public static string VaultKdfInfo(string kdf) => $"当前加密强度：{Logic.CreateVaultForm.KdfLabel(kdf)}";
}
