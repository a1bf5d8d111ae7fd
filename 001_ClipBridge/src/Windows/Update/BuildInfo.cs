using System.Linq;

namespace ClipBridge.Windows.Update;

/// <summary>
/// Build identity baked into the binary by the release pipeline (VersionCode/VersionName/UpdateUrl).
/// Dev builds fall back to version code 0, name "dev" and an empty update URL.
/// </summary>
public static class BuildInfo
{
    /// <summary>
    /// Returns "" when the key is absent or its value null; the first matching attribute wins.
    /// </summary>
    private static string Meta(string key) =>
        typeof(BuildInfo).Assembly
            .GetCustomAttributes(typeof(System.Reflection.AssemblyMetadataAttribute), false)
            .OfType<System.Reflection.AssemblyMetadataAttribute>()
            .FirstOrDefault(a => a.Key == key)?.Value ?? "";

    public static long VersionCode
    {
        get
        {
            var v = Meta("CbVersionCode");
            // Missing, non-numeric, zero or negative codes all become 0, so any released code
            // compares higher than a dev build.
            return long.TryParse(v, out var n) && n > 0 ? n : 0;
        }
    }

    public static string VersionName => Meta("CbVersionName") is { Length: > 0 } v ? v : "dev";

    public static string UpdateUrl => Meta("CbUpdateUrl");
}
