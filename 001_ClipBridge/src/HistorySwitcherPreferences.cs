/*
 * Holds the history switcher's settings as an immutable record: whether it is on, the key bindings
 * for stepping older and newer, and two delays. Parse rebuilds a record from JSON and replaces
 * each field it can't accept with the default, while Serialize writes the record back out. A
 * binding is kept only if Valid passes it and the two bindings don't share a key and modifiers. A
 * delay is kept only if it appears in its supported list.
 */
using System;
using System.Text.Json;

namespace ClipBridge;

sealed record HistorySwitcherPreferences
{
    public static readonly int[] SupportedDelays = { 0, 150, 300, 500, 750, 1000 };
    public static readonly int[] SupportedDismissalDelays = { 0, 100, 200, 350, 550, 1000 };
    public bool IsEnabled { get; init; } = true;
    public HistorySwitcherBinding Older { get; init; } = HistorySwitcherBinding.Older;
    public HistorySwitcherBinding Newer { get; init; } = HistorySwitcherBinding.Newer;
    public int DelayMilliseconds { get; init; }
    public int DismissalDelayMilliseconds { get; init; }

    public HistorySwitcherBinding this[SwitcherDirection direction] =>
        direction == SwitcherDirection.Older ? Older : Newer;
    public HistorySwitcherPreferences With(SwitcherDirection direction, HistorySwitcherBinding binding) =>
        direction == SwitcherDirection.Older ? this with { Older = binding } : this with { Newer = binding };
    public string Serialize() => JsonSerializer.Serialize(this);
    public static HistorySwitcherPreferences Parse(string json) {
        var fallback = new HistorySwitcherPreferences();
        try {
            // A JSON null literal deserializes to null, which also yields the defaults.
            if (JsonSerializer.Deserialize<HistorySwitcherPreferences>(json) is not { } p) return fallback;
            var older = Valid(p.Older) ? p.Older : fallback.Older;
            // Newer is checked against the already-resolved older binding, which may itself be the
            // default.
            var newer = Valid(p.Newer) && !p.Newer.Matches(older.VirtualKey, older.Modifiers) ? p.Newer : fallback.Newer;
            // If the default newer still collides, for example when a stored older equals the
            // default newer, both reset to defaults.
            if (newer.Matches(older.VirtualKey, older.Modifiers)) (older, newer) = (fallback.Older, fallback.Newer);
            // An unlisted value such as 400 becomes 0 rather than the nearest supported delay.
            var delay = Array.Exists(SupportedDelays, d => d == p.DelayMilliseconds) ? p.DelayMilliseconds : 0;
            var dismissal = Array.Exists(SupportedDismissalDelays, d => d == p.DismissalDelayMilliseconds) ? p.DismissalDelayMilliseconds : 0;
            return new() { IsEnabled = p.IsEnabled, Older = older, Newer = newer, DelayMilliseconds = delay, DismissalDelayMilliseconds = dismissal };
        } catch (JsonException) { return fallback; }
    }
    /// <summary>
    /// For example, 250 gives "250 ms".
    /// </summary>
    public static string DelayLabel(int delay) => delay switch { 0 => "Immediately", 1000 => "1 second", _ => $"{delay} ms" };
    /// <summary>
    /// A binding passes only when Recording returns non-null for its own key, modifiers and label.
    /// </summary>
    internal static bool Valid(HistorySwitcherBinding? binding) =>
        binding is not null && HistorySwitcherBinding.Recording(binding.VirtualKey, binding.Modifiers, binding.KeyLabel) is not null;
}
