/*
 * Writes text or file lists to the Windows clipboard as DataObjects. Each can be tagged with an
 * entry id under a custom format, so copied content can be traced back to its entry. Text writes
 * can also carry the Windows format that asks clipboard monitors to skip the content. File paths
 * are made absolute, deduplicated and checked for existence, and a single image file also gets
 * Bitmap and PNG forms. Every write goes through SetDataObject, which retries while the clipboard
 * is busy.
 */
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

namespace ClipBridge.Core;

public static class ClipboardWriter
{
    /// <summary>
    /// Custom clipboard format that holds the entry id set by AddOrigin.
    /// </summary>
    public const string OriginFormat = "ClipBridge.EntryId";

    /// <summary>
    /// Clipboard monitors check only for this format's presence, which is why its payload is an
    /// empty string.
    /// </summary>
    public const string ExcludeFromMonitorFormat =
        "ExcludeClipboardContentFromMonitorProcessing";

    public static void SetText(
        string text,
        string? entryId = null,
        bool excludeFromMonitor = false)
    {
        SetDataObject(CreateTextDataObject(text, entryId, excludeFromMonitor));
    }

    /// <summary>
    /// Builds the data object without touching the clipboard; SetText then hands it to
    /// SetDataObject.
    /// </summary>
    internal static DataObject CreateTextDataObject(
        string text,
        string? entryId,
        bool excludeFromMonitor)
    {
        ArgumentNullException.ThrowIfNull(text);

        var data = new DataObject();
        data.SetText(text, TextDataFormat.UnicodeText);
        AddOrigin(data, entryId);

        if (excludeFromMonitor)
            data.SetData(ExcludeFromMonitorFormat, false, string.Empty);

        return data;
    }

    public static void SetFiles(
        IEnumerable<string> paths,
        string? entryId = null)
    {
        ArgumentNullException.ThrowIfNull(paths);

        // GetFullPath resolves relative paths against the current directory, and the
        // case-insensitive Distinct merges "C:\a.png" and "c:\A.PNG" into one entry.
        var normalized = paths
            .Select(Path.GetFullPath)
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToArray();

        if (normalized.Length == 0)
            throw new ArgumentException(
                "At least one file path is required.",
                nameof(paths));

        // Only the first missing path is reported, and nothing is written to the clipboard if any
        // path is missing.
        var missing = normalized.FirstOrDefault(path => !File.Exists(path));

        if (missing is not null)
            throw new FileNotFoundException(
                "Managed clipboard file was not found.",
                missing);

        var fileList = new StringCollection();
        fileList.AddRange(normalized);

        var data = new DataObject();
        data.SetFileDropList(fileList);
        AddOrigin(data, entryId);

        // Make image entries easier to paste into existing Windows image
        // editors, browsers, and chat apps while retaining the CF_HDROP list.
        if (normalized.Length == 1 &&
            FileMediaType.IsImage(FileMediaType.FromFileName(normalized[0])))
        {
            try
            {
                // Image.FromFile throws OutOfMemoryException for data it cannot decode, or
                // ArgumentException, which the catch below turns into a drop-list-only write.
                using var image = Image.FromFile(normalized[0]);
                using var bitmap = new Bitmap(image);
                using var png = new MemoryStream();

                bitmap.Save(
                    png,
                    System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the stream at its end; rewinding it lets readers of the PNG format
                // start at byte 0.
                png.Position = 0;

                data.SetData(DataFormats.Bitmap, true, bitmap);
                data.SetData("PNG", false, png);
                // The early return keeps the drop-list-only write below from running a second
                // time.
                SetDataObject(data);
                return;
            }
            catch (Exception ex) when (ex is ArgumentException or OutOfMemoryException)
            {
                // Fall back to the file drop list alone.
            }
        }

        SetDataObject(data);
    }

    private static void AddOrigin(DataObject data, string? entryId)
    {
        if (!string.IsNullOrWhiteSpace(entryId))
            data.SetData(OriginFormat, false, entryId);
    }

    private static void SetDataObject(DataObject data)
    {
        // Passing true keeps the data on the clipboard after the process exits; a busy clipboard
        // is retried 10 times at 50 ms intervals, about half a second in total.
        Clipboard.SetDataObject(data, true, retryTimes: 10, retryDelay: 50);
    }
}
