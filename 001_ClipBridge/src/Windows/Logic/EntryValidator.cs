using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ClipBridge.Windows.Logic;

/// <summary>One validation problem in Chinese, attached to a field.</summary>
public sealed record ValidationIssue(string Field, string Message, bool IsError);

/// <summary>
/// Pure validation of an entry draft. Size checks are UTF-8 bytes. The TOTP check only looks at the
/// shape of the text: it never decodes, decrypts, or previews a secret.
/// </summary>
public static class EntryValidator
{
    public const int MaxFieldBytes = 256 * 1024;
    public const int MaxFieldNameBytes = 128;
    public const int MaxCount = 100;

    public static IReadOnlyList<ValidationIssue> Validate(EntryDraft d)
    {
        var issues = new List<ValidationIssue>();

        int Bytes(string s) => Encoding.UTF8.GetByteCount(s);

        void Size(string field, string label, string value)
        {
            if (Bytes(value) > MaxFieldBytes) issues.Add(new ValidationIssue(field, Strings.ValTooLarge(label), true));
        }

        // Whitespace-only titles count as missing, but the size check below still measures the
        // untrimmed title.
        if (d.Title.Trim().Length == 0)
            issues.Add(new ValidationIssue("title", "请填写标题。", true));

        Size("title", "标题", d.Title);
        Size("username", "用户名", d.Username);
        Size("password", "密码", d.Password);
        Size("url", "网址", d.Url);
        Size("notes", "备注", d.Notes);
        Size("totp", "一次性验证码（TOTP）", d.Totp);

        // One shared issue covers both limits; for example 101 tags with 3 fields still yields a
        // single "fields" error.
        if (d.Fields.Count > MaxCount || d.Tags.Count > MaxCount)
            issues.Add(new ValidationIssue("fields", "字段或标签太多（各最多 100 个）。", true));

        // Duplicate names compare case-insensitively after trimming, so "PIN" and " pin " clash.
        var seen = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
        foreach (var f in d.Fields)
        {
            var name = f.Name.Trim();
            // A row with a value but no name is still reported as a bad name.
            if (name.Length == 0 && f.Value.Length == 0) continue; // a blank row is simply ignored
            if (name.Length == 0 || Bytes(name) > MaxFieldNameBytes || Reserved.Contains(name) ||
                name.StartsWith("kph:", StringComparison.OrdinalIgnoreCase))
                issues.Add(new ValidationIssue("fields", Strings.ValFieldName(f.Name), true));
            else if (!seen.Add(name))
                issues.Add(new ValidationIssue("fields", Strings.ValFieldDuplicate(name), true));
            if (Bytes(f.Value) > MaxFieldBytes)
                issues.Add(new ValidationIssue("fields", Strings.ValTooLarge(name), true));
        }

        // URL and TOTP problems are warnings only (IsError false), so the entry can still be
        // saved.
        var url = d.Url.Trim();
        if (url.Length > 0 && !UrlSafety.LooksLikeWebUrl(url))
            issues.Add(new ValidationIssue("url", "这个网址不是 http 或 https 开头，将无法用“打开”按钮打开（仍可保存）。", false));

        if (d.Totp.Trim().Length > 0 && !TotpInput.LooksValid(d.Totp))
            issues.Add(new ValidationIssue("totp", "验证码密钥看起来不像 otpauth:// 链接或 Base32 密钥（仍可保存）。", false));

        return issues;
    }

    public static bool HasErrors(IReadOnlyList<ValidationIssue> issues) => issues.Any(i => i.IsError);

    /// <summary>Names, stems and the kph: prefix are reserved and can't be used as field names.</summary>
    private static readonly HashSet<string> Reserved = new(System.StringComparer.OrdinalIgnoreCase)
    {
        "title", "username", "password", "url", "notes", "otp",
    };
}
