using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// Either a vault value or a coded failure; the retry hint travels with the code so a throttled
/// unlock can say how long to wait.
public sealed record VaultResult<T>(T? Value, string? ErrorCode, string? Error, int RetryAfterSeconds)
{
    public bool Ok => Error is null;
    public static VaultResult<T> Success(T value) => new(value, null, null, 0);
    public static VaultResult<T> Fail(string code, int retryAfterSeconds) =>
        new(default, code, ErrorMessages.ForVault(code, retryAfterSeconds), retryAfterSeconds);
}

/// <summary><c>vault.status</c>: which screen to show and the vault's own settings.</summary>
public sealed record VaultStatus(bool Exists, bool Unlocked, int AutolockS, int ClipClearS, string Kdf, int RetryAfterS)
{
    public static VaultStatus FromJson(JsonElement r) => new(
        JsonRead.Bool(r, "exists"), JsonRead.Bool(r, "unlocked"),
        (int)JsonRead.Long(r, "autolock_s"), (int)JsonRead.Long(r, "clip_clear_s"),
        JsonRead.Str(r, "kdf"), (int)JsonRead.Long(r, "retry_after_s"));
}

/// <summary>The core's verdict on a password: a machine label (very_weak..strong) and entropy bits.</summary>
public sealed record PasswordStrength(string Label, double Bits)
{
    // Bits may be fractional, and StrengthDisplay rounds them, so they are not read through Long.
    public static PasswordStrength FromJson(JsonElement e) => new(JsonRead.Str(e, "label"),
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty("bits", out var b) && b.ValueKind == JsonValueKind.Number
            ? b.GetDouble() : 0);
}

public sealed record GeneratorOptions(int Length = 20)
{
    public object ToParams() => new { length = Length };
}

public sealed record GeneratedSecret(string Value, PasswordStrength Strength);

public sealed record CopyResult(string Value, int ClearAfterSeconds);

/// <summary><c>vault.health</c>: the flagged entries of each HealthSection.</summary>
public sealed record HealthReport(
    IReadOnlyList<HealthIssue> Weak, IReadOnlyList<HealthIssue> Reused,
    IReadOnlyList<HealthIssue> Old, IReadOnlyList<HealthIssue> Expired, int WithoutTotp)
{
    public static HealthReport FromJson(JsonElement r) => new(
        Issues(r, "weak"), Issues(r, "reused"), Issues(r, "old"), Issues(r, "expired"),
        (int)JsonRead.Long(r, "without_totp"));

    private static IReadOnlyList<HealthIssue> Issues(JsonElement r, string name) =>
        JsonRead.Arr(r, name).Select(i => new HealthIssue(
            JsonRead.Str(i, "id"), JsonRead.Str(i, "title"), JsonRead.Str(i, "info"))).ToList();

    public IReadOnlyList<HealthIssue> For(HealthSection section) => section switch
    {
        HealthSection.Weak => Weak,
        HealthSection.Reused => Reused,
        HealthSection.Old => Old,
        _ => Expired,
    };
}

public sealed record HealthGroup(string Title, string Hint, IReadOnlyList<HealthIssue> Items);

/// <summary>How the health report reads on screen.</summary>
public static class HealthView
{
    public static string Summary(HealthReport r)
    {
        // One entry can be flagged in several sections, so this counts findings, not entries.
        var total = Enum.GetValues<HealthSection>().Sum(s => r.For(s).Count);
        return total == 0 ? "没有发现问题。" : $"发现 {total} 处需要注意的地方。";
    }

    /// <summary>Only sections with findings, in the HealthSection order.</summary>
    public static IReadOnlyList<HealthGroup> Groups(HealthReport r) =>
        Enum.GetValues<HealthSection>().Where(s => r.For(s).Count > 0).Select(s => s switch
        {
            HealthSection.Weak => new HealthGroup(UiText.Weak, "容易被猜到或破解，建议换成生成的随机密码。", r.Weak),
            HealthSection.Reused => new HealthGroup(UiText.Reused, "多个条目用了同一个密码：一处泄露，处处危险。", r.Reused),
            HealthSection.Old => new HealthGroup("很久没改", "这些密码很长时间没有更换，重要账号建议换一个。", r.Old),
            _ => new HealthGroup("已过期", "到期时间已过，请更新或删除。", r.Expired),
        }).ToList();
}

/// <summary>Short labels shared by the health badges and the health report.</summary>
public static class UiText
{
    public const string Weak = "弱密码";
    public const string Reused = "重复使用";
}
