namespace ClipBridge.Windows.Interop;

/// <summary>
/// A coded failure from the native core (or from the host around it). Callers branch on Code and
/// turn it into wording through ErrorMessages; Message is the core's own text, for the log.
/// </summary>
public sealed class CoreException(string code, string message, int retryAfterSeconds = 0)
    : Exception(message)
{
    public string Code { get; } = code;

    /// <summary>Seconds the core asks the caller to wait before trying again (RATE_LIMITED).</summary>
    public int RetryAfterSeconds { get; } = retryAfterSeconds;
}
