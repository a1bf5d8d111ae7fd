/*
 * Watches the system clipboard from a message-only window and raises Changed on the dispatcher
 * thread once updates settle. Start creates the HwndSource, hooks WndProc and registers it as a
 * clipboard format listener. Each WM_CLIPBOARDUPDATE restarts a 50 ms timer, so a burst of updates
 * yields one Changed after the last. Dispose unregisters and destroys the window, and Handle reads
 * zero again afterwards.
 */
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Threading;

namespace ClipBridge.Windows.Services;

// AddClipboardFormatListener on a message-only window, WM_CLIPBOARDUPDATE
// debounced 50 ms.
internal sealed class ClipboardMonitor : IDisposable
{
    private const int DebounceMs = 50;

    private HwndSource? _source;
    private bool _listening;
    private readonly DispatcherTimer _debounce;

    public event Action? Changed;

    public ClipboardMonitor(Dispatcher dispatcher)
    {
        _debounce = new DispatcherTimer(DispatcherPriority.Normal, dispatcher) { Interval = TimeSpan.FromMilliseconds(DebounceMs) };
        // Stopping inside Tick makes the timer fire once per burst; handler exceptions are logged
        // instead of escaping into the dispatcher.
        _debounce.Tick += (_, _) =>
        {
            _debounce.Stop();
            try { Changed?.Invoke(); }
            catch (Exception ex) { AppLog.Error("clipboard changed handler", ex); }
        };
    }

    // 0 before Start.
    public IntPtr Handle => _source?.Handle ?? IntPtr.Zero;

    // False when the format listener could not be installed.
    public bool Start()
    {
        // A second Start creates no new window and returns the first attempt's outcome.
        if (_source != null) return _listening;
        var parameters = new HwndSourceParameters("ClipBridgeClipboardListener")
        {
            ParentWindow = NativeMethods.HWND_MESSAGE,
            WindowStyle = 0,
        };
        _source = new HwndSource(parameters);
        _source.AddHook(WndProc);
        _listening = NativeMethods.AddClipboardFormatListener(_source.Handle);
        if (!_listening)
            AppLog.Write("AddClipboardFormatListener failed, win32 error " + Marshal.GetLastWin32Error());
        return _listening;
    }

    private nint WndProc(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
    {
        if (msg == NativeMethods.WM_CLIPBOARDUPDATE)
        {
            // Stop then Start resets the interval: updates at 0, 20 and 40 ms give one tick near
            // 90 ms.
            _debounce.Stop();
            _debounce.Start();
            handled = true;
        }
        return IntPtr.Zero;
    }

    public void Dispose()
    {
        _debounce.Stop();
        var source = _source;
        if (source == null) return;
        try
        {
            if (_listening) NativeMethods.RemoveClipboardFormatListener(source.Handle);
        }
        finally
        {
            // Hook and source are disposed even if removal throws, so the
            // message-only window is never leaked.
            _listening = false;
            source.RemoveHook(WndProc);
            source.Dispose();
            _source = null;
        }
    }
}
