using System.Text.Json;
using ClipBridge.Windows.Interop;

namespace ClipBridge.Tests;

/// <summary>
/// Stands for the native core in tests: records each call with its parameters as JSON, and answers
/// with the reply queued for that method ("{}" when none), or throws the CoreException queued for it.
/// A reply given a handle waits for it, as a slow core would.
/// </summary>
public sealed class RecordingCore : ICoreCaller
{
    private readonly Dictionary<string, Queue<Func<JsonElement>>> _replies = new();

    public List<(string Method, JsonElement Params)> Calls { get; } = new();

    public RecordingCore Reply(string method, string json, WaitHandle? after = null)
    {
        Queue(method).Enqueue(() =>
        {
            after?.WaitOne();
            return JsonDocument.Parse(json).RootElement.Clone();
        });
        return this;
    }

    public RecordingCore Fail(string method, string code, int retryAfter = 0)
    {
        Queue(method).Enqueue(() => throw new CoreException(code, code, retryAfter));
        return this;
    }

    public JsonElement Call(string method, object? parameters = null)
    {
        lock (Calls) Calls.Add((method, JsonSerializer.SerializeToElement(parameters)));
        lock (_replies)
        {
            if (_replies.TryGetValue(method, out var q) && q.Count > 0) return q.Dequeue()();
        }
        return JsonDocument.Parse("{}").RootElement.Clone();
    }

    /// <summary>The parameters of the last call to method.</summary>
    public JsonElement Last(string method) => Calls.Last(c => c.Method == method).Params;

    private Queue<Func<JsonElement>> Queue(string method)
    {
        lock (_replies)
        {
            if (!_replies.TryGetValue(method, out var q)) _replies[method] = q = new();
            return q;
        }
    }
}
