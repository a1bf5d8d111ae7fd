using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace ClipBridge;

[Flags]
internal enum SwitcherModifiers : uint { None=0, Alt=1, Control=2, Shift=4, Win=8 }
internal enum SwitcherDirection { Older=1, Newer=-1 }
internal enum AutoPasteDecision { Keep, Cancel }
internal enum PreviewFileKind { Image, Text, NativeHandler, Unsupported, Folder }

/// <summary>
/// Owns a dedicated STA thread with a message-only window; all clipboard state is touched only on
/// that thread's dispatcher, so every public entry marshals through it.
/// </summary>
internal sealed class ClipboardWorker : IDisposable
{
    private const int WM_CLIPBOARDUPDATE = 0x031D;
    private const int HWND_MESSAGE = -3;
    /// <summary>
    /// Completes once the listener window exists; continuations run asynchronously so callers never
    /// resume inline on the clipboard thread.
    /// </summary>
    private readonly TaskCompletionSource<System.Windows.Threading.Dispatcher> ready = new(TaskCreationOptions.RunContinuationsAsynchronously);
    private HwndSource? source;
    private System.Windows.Threading.DispatcherTimer? debounce;
    /// <summary>
    /// acknowledged holds the last clipboard sequence number already handled or written here; a
    /// capture runs only when the current number differs from it.
    /// </summary>
    private bool monitoring; private string clipboardId = ""; private uint acknowledged; private int retries; private bool capturing;

    public ClipboardWorker()
    {
        var thread = new System.Threading.Thread(RunThread) { IsBackground=true, Name="ClipBridge Clipboard" };
        thread.SetApartmentState(System.Threading.ApartmentState.STA);
        thread.Start();
    }
    public event Action<object>? Captured;
    public event Action<string>? Failed;
    public event Action? Applied;

    public async Task<object?> HandleAsync(string method, System.Text.Json.JsonElement args)
    {
        var dispatcher = await ready.Task;
        return await dispatcher.InvokeAsync<object?>(() =>
        {
            switch (method)
            {
                case "monitor":
                    {
                        var id = JsonValue.Text(args, "clipboardId", clipboardId);
                        var enabled = JsonValue.Flag(args, "enabled");
                        if (monitoring == enabled && clipboardId == id) return null;
                        // Resetting acknowledged to the current sequence means content copied
                        // before monitoring started, or under the old id, is never captured.
                        debounce?.Stop(); clipboardId = id; monitoring = enabled; acknowledged = GetClipboardSequenceNumber();
                        return null;
                    }
                case "clipboardSequence":
                    return GetClipboardSequenceNumber();
                case "privateText":
                    {
                        var data = new DataObject();
                        data.SetText(JsonValue.Text(args, "value", ""));
                        // The nonzero flag marks this text so clipboard monitors, including this
                        // one, skip it.
                        data.SetData("ExcludeClipboardContentFromMonitorProcessing", new System.IO.MemoryStream(new byte[] { 1, 0, 0, 0 }));
                        Write(data);
                        return null;
                    }
                case "applyClipboard":
                    // If a local copy is still waiting to be captured, that copy wins: it is
                    // captured instead of being overwritten by received content.
                    if (JsonValue.Flag(args, "respectPendingCopy") && monitoring && GetClipboardSequenceNumber() != acknowledged)
                    {
                        Capture();
                        return null;
                    }
                    Apply(args);
                    Applied?.Invoke();
                    return null;
                default: throw new InvalidOperationException("Unknown clipboard request.");
            }
        });
    }

    [DllImport("user32.dll")] private static extern uint GetClipboardSequenceNumber();
    [DllImport("user32.dll", SetLastError = true)] private static extern bool AddClipboardFormatListener(IntPtr window);
    [DllImport("user32.dll")] private static extern bool RemoveClipboardFormatListener(IntPtr window);
    private IntPtr WindowMessage(IntPtr hwnd, int message, IntPtr wparam, IntPtr lparam, ref bool handled)
    {
        if (message == WM_CLIPBOARDUPDATE && monitoring)
        {
            retries = 0;
            // Restarting the timer coalesces bursts of update messages into one capture 120 ms
            // after the last one.
            debounce?.Stop(); debounce?.Start();
        }
        return IntPtr.Zero;
    }

    private void Capture()
    {
        debounce?.Stop();
        if (!monitoring || capturing) return;
        var sequence = GetClipboardSequenceNumber();
        if (sequence == acknowledged) return;
        // The id is captured up front so a payload is dropped if monitoring switched ids while the
        // clipboard was being read.
        var origin = clipboardId; capturing = true;
        try
        {
            var data = System.Windows.Clipboard.GetDataObject();
            if (data == null) { acknowledged = sequence; return; }
            // Any format naming these password managers, or the exclusion marker, means the copy
            // is skipped and marked handled.
            foreach (var format in data.GetFormats(false))
                if (format == "ExcludeClipboardContentFromMonitorProcessing" || format.Contains("keepass", StringComparison.OrdinalIgnoreCase) || format.Contains("1password", StringComparison.OrdinalIgnoreCase))
                { acknowledged = sequence; return; }
            // A four-byte zero in either flag means the source opted out of history or cloud sync,
            // so the copy is not shared.
            foreach (var format in new[] { "CanIncludeInClipboardHistory", "CanUploadToCloudClipboard" })
                if (data.GetDataPresent(format) && data.GetData(format) is System.IO.MemoryStream flag && flag.Length >= 4 && BitConverter.ToInt32(flag.ToArray(),0)==0)
                { acknowledged = sequence; return; }
            // Text matching this exact pattern (cb1_ plus 43 URL-safe characters) is never shared.
            if (data.GetData(DataFormats.UnicodeText) is string copiedText && System.Text.RegularExpressions.Regex.IsMatch(copiedText.Trim(), "^cb1_[A-Za-z0-9_-]{43}$"))
            { acknowledged = sequence; return; }
            object? payload = null;
            // A file list takes priority; when present, text, HTML, RTF and image formats are not
            // collected.
            if (data.GetDataPresent(DataFormats.FileDrop) && data.GetData(DataFormats.FileDrop) is string[] files && files.Length > 0)
            {
                if (files.Length > 256) throw new System.IO.IOException("A transfer can include at most 256 file and folder entries.");
                payload = new { paths = files, clipboardId = origin };
            }
            else
            {
                var values = new Dictionary<string, object?> { ["version"]=1 };
                AddText(data, values, DataFormats.UnicodeText, "text");
                AddText(data, values, DataFormats.Html, "html");
                AddText(data, values, DataFormats.Rtf, "rtf");
                if (System.Windows.Clipboard.ContainsImage() && System.Windows.Clipboard.GetImage() is { } image)
                {
                    // Width times height is widened to long so large dimensions cannot overflow,
                    // e.g. 20000 x 6000 = 120,000,000 rejects.
                    if ((long)image.PixelWidth * image.PixelHeight > 100_000_000L) throw new System.IO.IOException("The copied image is too large.");
                    var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder(); encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(image));
                    using var stream = new System.IO.MemoryStream(); encoder.Save(stream);
                    if (stream.Length > 32L * 1024 * 1024) throw new System.IO.IOException("The copied image exceeds the 32 MiB limit.");
                    values["png"] = Base64Url(stream.ToArray());
                }
                // version is always present, so a count of 1 means nothing usable was copied and
                // no payload is sent.
                if (values.Count > 1) payload = new { payload=values, clipboardId=origin };
            }
            // If the clipboard changed while being read, the data may mix two copies; the timer
            // retries instead of sending it.
            if (sequence != GetClipboardSequenceNumber())
            {
                debounce?.Start();
                return;
            }
            acknowledged = sequence;
            if (payload != null && monitoring && origin == clipboardId) Captured?.Invoke(payload);
        }
        catch (System.Runtime.InteropServices.ExternalException)
        {
            // ExternalException means another application holds the clipboard open; up to five
            // retries follow, each 120 ms apart.
            retries++;
            if (retries < 6) debounce?.Start();
            else
            {
                acknowledged = sequence;
                Failed?.Invoke("Another application is holding the clipboard. Copy the item again to retry.");
            }
        }
        catch (Exception error)
        {
            acknowledged = sequence;
            Failed?.Invoke(error.Message);
        }
        finally { capturing = false; }
    }
    private static void AddText(System.Windows.IDataObject data, Dictionary<string, object?> payload, string format, string key)
    {
        if (data.GetDataPresent(format) && data.GetData(format) is string value && value.Length > 0)
        {
            // The limit counts UTF-8 bytes, not characters, so non-ASCII text reaches it sooner.
            if (System.Text.Encoding.UTF8.GetByteCount(value) > 32 * 1024 * 1024)
                throw new System.IO.IOException("Copied text exceeds the 32 MiB limit.");
            payload[key] = key == "html" ? HtmlClipboard.Read(value) : value;
        }
    }
    private void Apply(System.Text.Json.JsonElement args)
    {
        // Files are placed only if the clipboard is unchanged since the caller sampled the
        // sequence number.
        if (args.TryGetProperty("expectedSequence", out var expected) && expected.GetUInt32() != GetClipboardSequenceNumber())
            throw new System.IO.IOException("The clipboard changed while files were prepared. The received files remain in history.");
        var data = new DataObject();
        if (args.TryGetProperty("paths", out var paths))
        {
            var list = new System.Collections.Specialized.StringCollection();
            foreach (var path in paths.EnumerateArray()) list.Add(path.GetString());
            data.SetFileDropList(list);
            // Drop effect 1 marks the file list as a copy rather than a move.
            data.SetData("Preferred DropEffect", new System.IO.MemoryStream(new byte[] { 1, 0, 0, 0 }));
        }
        else
        {
            var payload = args.GetProperty("payload");
            if (payload.TryGetProperty("text", out var text)) data.SetText(text.GetString());
            if (payload.TryGetProperty("html", out var html)) data.SetData(DataFormats.Html, HtmlClipboard.Write(html.GetString()!));
            if (payload.TryGetProperty("rtf", out var rtf)) data.SetData(DataFormats.Rtf, rtf.GetString());
            // A bookmark's URL replaces any plain text set above.
            if (payload.TryGetProperty("bookmark", out var bookmark)) data.SetText(JsonValue.Text(bookmark, "url", ""));
            if (payload.TryGetProperty("png", out var png))
            {
                var bytes = FromBase64Url(png.GetString()!);
                using var stream = new System.IO.MemoryStream(bytes);
                var image = System.Windows.Media.Imaging.BitmapFrame.Create(stream, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
                if ((long)image.PixelWidth * image.PixelHeight > 100_000_000L) throw new System.IO.IOException("The received image is too large.");
                data.SetImage(image);
                // The raw PNG bytes are also offered so applications reading "PNG" keep the
                // original encoding.
                data.SetData("PNG", new System.IO.MemoryStream(bytes));
            }
        }
        Write(data);
    }
    private void Write(DataObject data)
    {
        for (var attempt = 0; ; attempt++)
        {
            // Recording the sequence after our own write stops the resulting update from being
            // captured as a new copy.
            try { System.Windows.Clipboard.SetDataObject(data, true); acknowledged = GetClipboardSequenceNumber(); return; }
            catch (ExternalException) when (attempt < 5) { System.Threading.Thread.Sleep(40*(attempt+1)); }
        }
    }
    internal static string Base64Url(byte[] bytes) => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+','-').Replace('/','_');
    /// <summary>
    /// Restores padding to a multiple of four, e.g. length 10 gets two '=' characters.
    /// </summary>
    internal static byte[] FromBase64Url(string value) { value = value.Replace('-','+').Replace('_','/'); return Convert.FromBase64String(value + new string('=',(4-value.Length%4)%4)); }
    public void Dispose()
    {
        // If the thread never became ready there is no dispatcher or listener to tear down.
        if (ready.Task.IsCompletedSuccessfully)
            ready.Task.Result.BeginInvoke(() =>
            {
                debounce?.Stop();
                if (source != null) RemoveClipboardFormatListener(source.Handle);
                source?.Dispose();
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
            });
    }
    private void RunThread()
    {
        try
        {
            // HWND_MESSAGE makes a message-only window that receives clipboard updates without
            // being shown.
            source = new HwndSource(new HwndSourceParameters("ClipBridge Clipboard Listener") { ParentWindow=new IntPtr(HWND_MESSAGE), WindowStyle=0, Width=0, Height=0 });
            source.AddHook(WindowMessage);
            if (!AddClipboardFormatListener(source.Handle)) throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            debounce = new System.Windows.Threading.DispatcherTimer { Interval=TimeSpan.FromMilliseconds(120) };
            debounce.Tick += (_, _) => Capture();
            // The starting sequence is treated as handled so whatever was on the clipboard at
            // startup is not sent.
            acknowledged = GetClipboardSequenceNumber();
            ready.SetResult(System.Windows.Threading.Dispatcher.CurrentDispatcher);
            System.Windows.Threading.Dispatcher.Run();
        }
        catch (Exception error) { ready.TrySetException(error); }
    }
}
