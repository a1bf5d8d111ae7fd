namespace ClipBridge.Windows.Logic;

// VaultCreds —— Vault 密码/密钥文件信封

/// <summary>
/// Vault 的"有这个字段才带"信封：
/// 密码永远在，密钥文件要么有内容可编码，要么整条不出现。
/// </summary>
public sealed record VaultCreds(string Password, byte[]? KeyFile = null)
{
    /// <summary>装进一个正在拼装的 JSON 载荷（值是 object，和 <c>new { password = "" }</c> 一样）。</summary>
    public void AddTo(IDictionary<string, object?> p, string passwordKey = "password", string keyFileKey = "key_file_b64")
    {
        p[passwordKey] = Password;
        // A null or empty key file leaves the key out entirely instead of sending an empty string.
        if (KeyFile is { Length: > 0 }) p[keyFileKey] = Convert.ToBase64String(KeyFile);
    }
}
