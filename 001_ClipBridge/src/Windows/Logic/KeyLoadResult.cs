/*
 * Immutable value holding a key as Base64 text, its KeySource, and an optional warning.
 */
namespace ClipBridge.Windows.Logic;

public sealed record KeyLoadResult(string KeyBase64, KeySource Source, string? Warning);
