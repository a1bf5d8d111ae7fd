using System.Collections.Concurrent;

namespace ClipBridge.Windows.Services;

/// <summary>
/// One STA worker thread that runs posted jobs in order, so clipboard work never overlaps and
/// never blocks the UI thread.
/// </summary>
internal sealed class SerialQueue : IDisposable
{
    private readonly BlockingCollection<Action> _jobs = new();
    private readonly CancellationTokenSource _stop = new();
    private readonly Action<Exception> _onError;
    private readonly Thread _thread;

    public SerialQueue(string threadName, Action<Exception> onError)
    {
        _onError = onError;
        _thread = new Thread(Run) { Name = threadName, IsBackground = true };
        // Clipboard work belongs on a single-threaded apartment.
        _thread.SetApartmentState(ApartmentState.STA);
        _thread.Start();
    }

    public void Post(Action job) => _jobs.Add(job);

    private void Run()
    {
        try
        {
            foreach (var job in _jobs.GetConsumingEnumerable(_stop.Token))
            {
                try { job(); }
                catch (Exception ex) { _onError(ex); }
            }
        }
        catch (OperationCanceledException)
        {
            // Disposed: jobs still queued are dropped.
        }
    }

    /// <summary>Waits for the job in flight, if any; nothing queued after it runs.</summary>
    public void Dispose()
    {
        _stop.Cancel();
        _thread.Join();
    }
}
