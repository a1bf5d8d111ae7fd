using System.Text.Json;

namespace ClipBridge.Windows.Interop;

/// <summary>The one boundary between the UI and the native core. Platform
/// services that need the core take this rather than a concrete
/// bridge.</summary>
public interface ICoreCaller
{
    /// <summary>
    /// The result is a JsonElement, so callers read fields by name without a typed model per
    /// method.
    /// </summary>
    JsonElement Call(string method, object? parameters = null);
}
