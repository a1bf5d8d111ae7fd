using System.Runtime.InteropServices;
using System.Text.Json;

namespace ClipBridge.Windows.Interop;

/// <summary>
/// The program's bridge to the native core through <see cref="Native"/>. Every call and event is
/// UTF-8 JSON; every string the core hands out goes back through cb_free. A reply is either
/// <c>{"result": ...}</c> or <c>{"error": {"code", "message", "retry_after_s"}}</c>.
///
/// Thread-safe: calls come from the thread pool, the UI, the clipboard queue and SystemEvents at
/// once, so calls share a read lock and Dispose takes the write lock, so that the core is never
/// shut down under a call in flight.
/// </summary>
public sealed class CoreHost : ICoreCaller, IDisposable
{
    private const int EventPollMs = 250;
    private static readonly JsonSerializerOptions ConfigJson = new() { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };

    private readonly ReaderWriterLockSlim _lock = new();
    private Thread? _eventThread;
    private volatile bool _running;

    /// <summary>Raised on the event thread, once per core event, in the order the core gave them.</summary>
    public event Action<JsonElement>? EventReceived;

    /// <summary>Starts the core with config (property names go out in snake_case) and the event thread.</summary>
    public void Start(object config)
    {
        _lock.EnterWriteLock();
        try
        {
            if (_running) return;
            if (Native.cb_init(JsonSerializer.Serialize(config, ConfigJson), out var errOut) != 0)
            {
                var text = TakeString(errOut);
                throw ErrorFrom(TryParse(text), "INIT_FAILED", text);
            }
            _running = true;
            _eventThread = new Thread(PumpEvents) { IsBackground = true, Name = "clipbridge-core-events" };
            _eventThread.Start();
        }
        finally { _lock.ExitWriteLock(); }
    }

    public JsonElement Call(string method, object? parameters = null)
    {
        _lock.EnterReadLock();
        try
        {
            if (!_running) throw new CoreException("NOT_INITIALIZED", "the core is not running");
            var text = TakeString(Native.cb_call(method, JsonSerializer.Serialize(parameters ?? new { })));
            var reply = TryParse(text)
                ?? throw new CoreException("INTERNAL", $"{method}: the core's reply is not JSON");
            if (reply.TryGetProperty("error", out var error)) throw ErrorFrom(error, "INTERNAL", "");
            return reply.TryGetProperty("result", out var result) ? result : default;
        }
        finally { _lock.ExitReadLock(); }
    }

    public void Dispose()
    {
        if (!_running) return;
        _running = false;
        _eventThread?.Join();
        _lock.EnterWriteLock();
        try { Native.cb_shutdown(); }
        finally { _lock.ExitWriteLock(); }
    }

    private void PumpEvents()
    {
        while (_running)
        {
            var p = Native.cb_next_event(EventPollMs);
            if (p == 0) continue;
            if (TryParse(TakeString(p)) is { } ev) EventReceived?.Invoke(ev);
        }
    }

    /// <summary>Reads and frees a string the core returned; a null pointer reads as "".</summary>
    private static string TakeString(nint p)
    {
        if (p == 0) return "";
        try { return Marshal.PtrToStringUTF8(p) ?? ""; }
        finally { Native.cb_free(p); }
    }

    /// <summary>The parsed object, cloned so that it outlives its document; null when the text is not a JSON object.</summary>
    private static JsonElement? TryParse(string text)
    {
        try
        {
            using var doc = JsonDocument.Parse(text);
            return doc.RootElement.ValueKind == JsonValueKind.Object ? doc.RootElement.Clone() : null;
        }
        catch (JsonException) { return null; }
    }

    private static CoreException ErrorFrom(JsonElement? error, string defaultCode, string defaultMessage)
    {
        var e = error ?? default;
        if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty("error", out var inner)) e = inner;
        var code = Logic.JsonRead.Str(e, "code", defaultCode);
        return new CoreException(code.Length > 0 ? code : defaultCode, Logic.JsonRead.Str(e, "message", defaultMessage),
            (int)Logic.JsonRead.Long(e, "retry_after_s"));
    }
}
