/*
 * Records startup steps and exceptions in a size-capped log under the data directory without
 * blocking the caller. Each Write queues one append behind the previous one, so lines land in call
 * order. FlushAsync returns the tail of that chain, so a caller can wait for every line queued so
 * far.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace ClipBridge;

internal sealed class StartupDiagnostics(string dataDirectory)
{
    private readonly string folder = Path.Combine(dataDirectory, "Diagnostics");
    private readonly object gate = new();
    /// <summary>
    /// The tail of the append chain. Every Write replaces it while holding gate, and FlushAsync
    /// reads it.
    /// </summary>
    private Task writes = Task.CompletedTask;

    public void WriteException(string stage, Exception error)
    {
        Write(stage);
        // Walks at most four exceptions: the outer one and up to three nested InnerException
        // levels. The loop stops early once InnerException is null.
        for (int depth = 0; error is not null && depth < 4; depth++, error = error.InnerException!)
        {
            Write($"{error.GetType().FullName} HResult=0x{error.HResult:X8}");
            // Frames are captured without file information, so each line shows an IL offset
            // instead of a source line, with at most 32 frames per exception.
            StackFrame[]? frames = new StackTrace(error, false).GetFrames();
            if (frames is not null)
                for (int i = 0; i < Math.Min(frames.Length, 32); i++)
                {
                    MethodBase? method = frames[i].GetMethod();
                    Write($"  at {method?.DeclaringType?.FullName}.{method?.Name} +IL{frames[i].GetILOffset()}");
                }
        }
    }

    public void Write(string message)
    {
        string line = $"{DateTimeOffset.UtcNow:O} [{typeof(StartupDiagnostics).Assembly.GetName().Version}] {message}{Environment.NewLine}";
        lock (gate)
        {
            Task previous = writes;
            writes = Task.Run(async () =>
            {
                // Awaiting the prior append keeps lines in order even though each append runs on
                // the thread pool.
                await previous.ConfigureAwait(false);
                try
                {
                    Directory.CreateDirectory(folder);
                    string file = Path.Combine(folder, "startup.log");
                    // Once the log passes 64 KiB, it replaces any earlier previous log and a new
                    // file is started.
                    if (File.Exists(file) && new FileInfo(file).Length > 64 * 1024)
                        File.Move(file, Path.Combine(folder, "startup.previous.log"), true);
                    await File.AppendAllTextAsync(file, line).ConfigureAwait(false);
                }
                catch { } // A diagnostic log must never hide the original startup error.
            });
        }
    }

    public Task FlushAsync()
    {
        lock (gate) return writes;
    }
}
