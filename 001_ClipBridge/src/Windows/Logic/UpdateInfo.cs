using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// The core's update state (<c>update.status</c>). A default element (nothing read yet) gives a
/// disabled updater with nothing to do.
/// </summary>
public sealed record UpdateInfo(
    bool Enabled,
    bool AutoCheck,
    long CurrentCode,
    string CurrentName,
    string State,
    string LatestName,
    bool Mandatory,
    double ProgressFraction,
    string ErrorCode,
    string ErrorMessage,
    string? ReadyPath)
{
    /// <summary>What the single update button does in the current state.</summary>
    public enum Action { None, Check, Download, Install }

    public Action ButtonAction => !Enabled
        ? Action.None
        : State switch
        {
            "checking" or "downloading" => Action.None,
            "available" => Action.Download,
            // Install needs the staged package; without it the user can only check again.
            "ready" => string.IsNullOrEmpty(ReadyPath) ? Action.Check : Action.Install,
            _ => Action.Check,
        };

    public static UpdateInfo FromJson(JsonElement e)
    {
        var total = JsonRead.Long(e, "total_bytes");
        var done = JsonRead.Long(e, "downloaded_bytes");
        var readyPath = JsonRead.Str(e, "ready_path");
        return new UpdateInfo(
            JsonRead.Bool(e, "enabled"),
            JsonRead.Bool(e, "auto_check"),
            JsonRead.Long(e, "current_code"),
            JsonRead.Str(e, "current_name"),
            JsonRead.Str(e, "state"),
            JsonRead.Str(e, "latest_name"),
            JsonRead.Bool(e, "mandatory"),
            total > 0 ? Math.Clamp((double)done / total, 0, 1) : 0,
            JsonRead.Str(e, "error_code"),
            JsonRead.Str(e, "error_message"),
            readyPath.Length > 0 ? readyPath : null);
    }
}
