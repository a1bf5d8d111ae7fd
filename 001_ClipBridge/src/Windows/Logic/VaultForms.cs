/*
 * These are UI-free helpers for the vault pages: key-file loading, strength-label display, a retry
 * countdown, unlock-error wording, choosing a screen, form checks, default file names and settings
 * parsing. Each helper is static except RateLimitCountdown, which holds one end timestamp. The
 * current time and the file-exists test are passed in as parameters, so results depend only on the
 * inputs. Validators return null or an empty error when the input is acceptable, and otherwise the
 * first message that applies.
 */
namespace ClipBridge.Windows.Logic;

/// <summary>
/// 密钥文件的规则。选文件时不是把字节读进来就完事——读完要再检查一次大小，
/// 因为「选的时候显示的文件大小」和「读进来那一刻的大小」不是同一件事（文件可能
/// 在两步之间被换掉）。
/// </summary>
public static class KeyFileRules
{
    /// <summary>上限；超过它就不读。</summary>
    public const int MaxBytes = 1024 * 1024;

    /// <summary>长度检查。返回 null 表示能用。</summary>
    public static string? Check(long length) => length switch
    {
        <= 0 => "密钥文件是空的。",
        > MaxBytes => "密钥文件太大（上限 1 MiB）。",
        _ => null,
    };

    /// <summary>读进来再检查一遍；读不了就给一句话，不抛异常上去。</summary>
    public static (byte[]? Data, string? Error) Load(string path)
    {
        // Only IOException and UnauthorizedAccessException become a message; any other exception
        // still propagates.
        try
        {
            var info = new FileInfo(path);
            if (!info.Exists) return (null, "找不到这个密钥文件。");
            // This size check runs before reading, so an oversized file is never loaded into
            // memory.
            if (Check(info.Length) is { } sizeError) return (null, sizeError);
            var data = File.ReadAllBytes(path);
            // The second check uses the length actually read, because the file can change between
            // the FileInfo call and the read.
            return Check(data.Length) is { } readError ? (null, readError) : (data, null);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            return (null, "无法读取这个密钥文件。");
        }
    }
}

/// <summary>强度标签在界面上怎么写、什么颜色（内核给的是机器标识，不是给人看的字）。</summary>
public static class StrengthDisplay
{
    /// <summary>中性灰。</summary>
    public const uint Gray = 0xFF9AA0A6;

    /// <summary>认不出的标签一律当 very_weak，不让界面露原始标签。</summary>
    public static string Normalize(string label) =>
        label is "very_weak" or "weak" or "fair" or "good" or "strong" ? label : "very_weak";

    /// <summary>
    /// Text, Color and Segments all go through Normalize first, so any unknown label falls to the
    /// default arm, which is the very_weak value.
    /// </summary>
    public static string Text(string label) => Normalize(label) switch
    {
        "weak" => "弱",
        "fair" => "一般",
        "good" => "较强",
        "strong" => "很强",
        _ => "非常弱",
    };

    public static uint Color(string label) => Normalize(label) switch
    {
        "weak" => 0xFFE8710A,
        "fair" => 0xFFF2B600,
        "good" => 0xFF7CB342,
        "strong" => 0xFF1E8E3E,
        _ => 0xFFD93025,
    };

    /// <summary>指示条填几格（总共 5 格）——非常弱最短、很强填满。</summary>
    public static int Segments(string label) => Normalize(label) switch
    {
        "weak" => 2,
        "fair" => 3,
        "good" => 4,
        "strong" => 5,
        _ => 1,
    };

    /// <summary>指示条填了多少（0-1），好让测试在不依赖真实渲染出来的宽度时也能对上。</summary>
    public static double Fraction(string label) => Segments(label) / 5.0;

    /// <summary>拿它当「不够强」的判断。</summary>
    public static bool IsWeak(string label)
    {
        // Because of Normalize, an unrecognised label also counts as weak.
        return Normalize(label) is "very_weak" or "weak";
    }

    /// <summary>「约 97 bit」用的。0 或缺的时候返回空串——那是「没有数」，不是「0 bit」。</summary>
    public static string Bits(double bits) =>
        bits > 0 ? Strings.StrengthBits((int)Math.Round(bits)) : "";
}

/// <summary>
/// 「过会儿再试」倒计时。
/// 时间由调用方注入，不写 DateTimeOffset.Now，这样才能测。
/// </summary>
public sealed class RateLimitCountdown
{
    /// <summary>
    /// MinValue means no countdown is running; SecondsLeft then returns 0 because _until minus now
    /// is negative.
    /// </summary>
    private DateTimeOffset _until = DateTimeOffset.MinValue;

    /// <summary>
    /// A zero or negative duration clears the countdown instead of starting one.
    /// </summary>
    public void Start(int seconds, DateTimeOffset now) =>
        _until = seconds > 0 ? now.AddSeconds(seconds) : DateTimeOffset.MinValue;

    public void Clear() => _until = DateTimeOffset.MinValue;

    public int SecondsLeft(DateTimeOffset now)
    {
        var left = _until - now;
        // Partial seconds round up, so 2.1 s left shows as 3, and the display only reaches 0 once
        // the block is over.
        return left <= TimeSpan.Zero ? 0 : (int)Math.Ceiling(left.TotalSeconds);
    }

    public bool IsBlocked(DateTimeOffset now) => SecondsLeft(now) > 0;
}

/// <summary>解锁失败之后界面该说什么、要不要按着不让再点。</summary>
public sealed record UnlockOutcome(string Message, int RetryAfterSeconds, bool IsWrongCredentials)
{
    /// <summary>
    /// A RATE_LIMITED code with retryAfter 0 still gives 1 second of blocking; every other code
    /// gives 0.
    /// </summary>
    public static UnlockOutcome FromError(string code, int retryAfter) => new(
        ErrorMessages.ForVault(code, retryAfter),
        RetryAfterSeconds: code == "RATE_LIMITED" ? Math.Max(1, retryAfter) : 0,
        IsWrongCredentials: code == "VAULT_WRONG_CREDENTIALS");
}

/// <summary>
/// 密码库页面该显示哪一屏。决定权在内核的 vault.status 回复里，页面只负责照办。
/// </summary>
public static class VaultScreens
{
    /// <summary>按内核给的状态决定正确的屏。</summary>
    public static VaultScreen From(VaultStatus s) =>
        !s.Exists ? VaultScreen.Create : s.Unlocked ? VaultScreen.Unlocked : VaultScreen.Locked;

    /// <summary>锁的那几个原因，页面该怎么给用户一句话。</summary>
    public static string LockedNote(string reason) => reason switch
    {
        "idle" => "密码库因长时间没有操作已自动锁定。",
        "session" => "因为锁屏、睡眠或切换用户，密码库已自动锁定。",
        "user" => "",
        "" or null => "",
        _ => "密码库已锁定。",
    };
}

public static class CreateVaultForm
{
    /// <summary>
    /// 内核 `kdf` 字段认的那几个名字。
    /// </summary>
    public static readonly IReadOnlyList<string> KdfChoices = ["low", "standard", "high"];

    /// <summary>
    /// Any unknown value, including "", gets the standard label.
    /// </summary>
    public static string KdfLabel(string kdf) => kdf switch
    {
        "low" => "低（32 MiB，适合很旧的电脑）",
        "high" => "高（128 MiB，更抗破解但更慢）",
        _ => "标准（64 MiB，推荐）",
    };

    /// <summary>返回（错误，是不是很弱）。错误非空时不能创建。</summary>
    public static (string? Error, bool IsWeak) Check(string password, string confirm, string strengthLabel)
    {
        // An empty password is reported before a mismatch; weakness never blocks creation and is
        // only returned as a flag.
        if (password.Length == 0) return ("请输入密码。", false);
        if (password != confirm) return ("两次输入的密码不一致。", false);
        return (null, StrengthDisplay.IsWeak(strengthLabel));
    }
}

public static class ChangeMasterForm
{
    /// <summary>
    /// Checks run in this order and only the first failure is returned.
    /// </summary>
    public static string? Check(string current, string next, string confirm)
    {
        if (current.Length == 0) return "请输入当前的主密码。";
        if (next.Length == 0) return "请输入密码。";
        if (next != confirm) return "两次输入的密码不一致。";
        return null;
    }
}

public static class ExportForm
{
    /// <summary>
    /// The master password is checked first, then the file password and its confirmation, returning
    /// the first failure.
    /// </summary>
    public static string? CheckKdbx(string master, string filePassword, string confirm)
    {
        if (master.Length == 0) return "请输入当前的主密码。";
        if (filePassword.Length == 0) return "请输入密码。";
        if (filePassword != confirm) return "两次输入的密码不一致。";
        return null;
    }

    public static string? CheckCsv(string master) =>
        master.Length == 0 ? "请输入当前的主密码。" : null;

    /// <summary>明文导出必须让用户亲手打出暗号。</summary>
    public static bool CsvConfirmed(string typed) => string.Equals(typed.Trim(), "明文", StringComparison.Ordinal);

    /// <summary>默认文件名：分钟够精确，同一天连续导出也不会撞上。</summary>
    public static string DefaultFileName(string kind, DateTimeOffset now) =>
        $"night-clip-vault-{now.LocalDateTime:yyyyMMdd-HHmm}.{(kind == "csv" ? "csv" : "kdbx")}";
}

/// <summary>
/// 默认文件名不能覆盖用户已有的文件。
/// </summary>
public static class FreeName
{
    /// <summary>在同一个目录里找一个没被占用的名字：「x.kdbx」→「x (1).kdbx」。</summary>
    public static string Next(string path, Func<string, bool> exists)
    {
        // If the given path is free it is returned unchanged. Otherwise " (1)" through " (999)"
        // are tried before the stem, e.g. "x.kdbx" → "x (1).kdbx", and if all are taken a GUID in
        // "N" format (32 hex digits) is appended after a hyphen.
        if (!exists(path)) return path;
        var dir = Path.GetDirectoryName(path) ?? "";
        var stem = Path.GetFileNameWithoutExtension(path);
        var ext = Path.GetExtension(path);
        for (var i = 1; i < 1000; i++)
        {
            var candidate = Path.Combine(dir, $"{stem} ({i}){ext}");
            if (!exists(candidate)) return candidate;
        }
        return Path.Combine(dir, $"{stem}-{Guid.NewGuid():N}{ext}");
    }
}

/// <summary>
/// 「密码库 → 设置」里两个数字的解析。不依赖 UI：返回 (值, 错误)。
/// </summary>
public static class VaultSettingsForm
{
    /// <summary>
    /// These are the bounds reported in the error messages; the parsers below apply their own
    /// ranges.
    /// </summary>
    public const int AutolockMin = 0; // 0 = 不自动锁定
    public const int AutolockMax = 86400;
    public const int ClipClearMin = 5;
    public const int ClipClearMax = 300;

    /// <summary>只收非负整数：负数/小数/一个词都返回错误。</summary>
    public static (int? Seconds, string? Error) ParseAutolock(string text)
    {
        // NumberStyles.None rejects signs, decimal points, group separators and inner spaces,
        // while Trim removes outer spaces. Accepted values are 0 or 30–86400: " 600 " gives 600,
        // and "15" or "-1" gives an error.
        if (!int.TryParse(text.Trim(), System.Globalization.NumberStyles.None,
                System.Globalization.CultureInfo.InvariantCulture, out var v)
            || (v != 0 && (v < 30 || v > AutolockMax)))
            return (null, Strings.VaultAutolockInvalid(AutolockMin, AutolockMax));
        return (v, null);
    }

    public static (int? Seconds, string? Error) ParseClipClear(string text)
    {
        // Accepted values are 0 or ClipClearMin–ClipClearMax, so "0" and "30" pass and "3" or
        // "301" return the error.
        if (!int.TryParse(text.Trim(), System.Globalization.NumberStyles.None,
                System.Globalization.CultureInfo.InvariantCulture, out var v)
            || (v != 0 && (v < ClipClearMin || v > ClipClearMax)))
            return (null, Strings.VaultClipClearInvalid(ClipClearMin, ClipClearMax));
        return (v, null);
    }
}
