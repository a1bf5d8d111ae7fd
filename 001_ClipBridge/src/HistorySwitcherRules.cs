/*
 * Allows the switcher when no action is deferred, and for "transfer" or "cancel" only when local.
 */
namespace ClipBridge;

static class HistorySwitcherRules {
    public static bool IsAvailable(string deferredAction, bool isLocal) => deferredAction switch {
        "" => true,
        "transfer" or "cancel" => isLocal,
        _ => false
    };
}
