using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace ClipBridge.Windows.Logic;

/// A note links its attachments as "attachment:" followed by the blob id.
public static class BlobRef
{
    /// Only hex ids of 8 or more characters count: the preview shows the first 8 of an unnamed
    /// one, and the id is used as a file name in the cache.
    private static readonly Regex Href = new("^attachment:([0-9a-f]{8,})$");

    public static bool TryParse(string? href, out string blobId)
    {
        var match = Href.Match(href ?? "");
        blobId = match.Success ? match.Groups[1].Value : "";
        return match.Success;
    }
}

public static class AttachmentPolicy
{
    /// A pasted picture has no name of its own; the time tells two of them apart.
    public static string PastedImageName(DateTimeOffset now) =>
        "粘贴的图片 " + now.ToString("yyyy-MM-dd HH-mm-ss", CultureInfo.InvariantCulture) + ".png";

    /// Attachments come from other devices, so one that Windows would run is asked about first.
    public static bool IsRisky(string name) => FileDisplay.IsExecutable(name);
}

/// What the preview knows of one attachment. CachePath is set only for a picture asked for as one.
public sealed record AttachmentView(string BlobId, string Name, AttachmentState State, bool IsImage,
    string CachePath = "", string ErrorCode = "")
{
    public string Label => FileDisplay.Shorten(Name);

    public static AttachmentView Failure(string blobId, string code = "INTERNAL") =>
        new(blobId, "", AttachmentState.Failed, false, ErrorCode: code);
}

public sealed record AttachmentCopy(string Path);

/// <summary>
/// Finds attachments for the preview and for opening. Pictures are kept under cacheDir by blob id;
/// a file to open is copied under tempDir with its own name, so the default program knows its
/// type. Called from several threads at once, so one lock covers the memory and the files.
/// </summary>
public sealed class AttachmentResolver(NotesApi api, string cacheDir, string tempDir)
{
    private readonly object _gate = new();
    private readonly Dictionary<string, AttachmentView> _known = new();

    /// Missing means not synced to this device yet: the preview waits for it to arrive.
    public AttachmentView Resolve(string blobId, bool wantPicture)
    {
        lock (_gate)
        {
            if (!_known.TryGetValue(blobId, out var view))
            {
                var info = api.AttachmentInfo(blobId);
                if (!info.Present) return new AttachmentView(blobId, info.Name, AttachmentState.Missing, false);
                view = _known[blobId] = new AttachmentView(blobId, info.Name, AttachmentState.Present,
                    info.Mime.StartsWith("image/", StringComparison.OrdinalIgnoreCase));
            }
            if (!wantPicture || !view.IsImage || view.CachePath.Length > 0) return view;
            var path = Path.Combine(cacheDir, blobId);
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(cacheDir);
                api.AttachmentExport(blobId, path);
            }
            return _known[blobId] = view with { CachePath = path };
        }
    }

    public AttachmentCopy ExportForOpening(string blobId)
    {
        lock (_gate)
        {
            // The name comes from another device: keep only a plain file name of it.
            var name = FileDisplay.Sanitize(FileDisplay.FileNameOf(api.AttachmentInfo(blobId).Name));
            name = string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            var dir = Path.Combine(tempDir, blobId);
            var path = Path.Combine(dir, name is "" or "." or ".." ? blobId : name);
            // Blobs are named by their content, so a copy made before is still the same file.
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(dir);
                api.AttachmentExport(blobId, path);
            }
            return new AttachmentCopy(path);
        }
    }

    /// After a cleanup the blobs seen so far may be gone.
    public void Forget()
    {
        lock (_gate) _known.Clear();
    }
}
