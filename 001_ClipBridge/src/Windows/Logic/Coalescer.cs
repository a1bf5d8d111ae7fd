namespace ClipBridge.Windows.Logic;

/// <summary>
/// Single-instance coalescing: at most one run in flight; changes that arrive while a run is in
/// flight just set a dirty flag so exactly one follow-up run happens. Used to serialize config
/// writes against reloads against connection refresh.
/// </summary>
public sealed class Coalescer(Func<Task> work)
{
    private readonly Func<Task> _work = work;
    private bool _running;
    private bool _dirty;
    public bool IsRunning => _running;

    public async Task RunAsync()
    {
        // A call during a run returns at once, without waiting for the follow-up pass.
        if (_running) { _dirty = true; return; }
        _running = true;
        try
        {
            // Dirty is cleared before each pass, so changes during it cause one more pass; an
            // exception ends the loop.
            do { _dirty = false; await _work(); } while (_dirty);
        }
        finally { _running = false; }
    }
}
