using System.IO;

namespace ClipBridge.Windows.Logic;

/// Export and import of every note, against the local core.
public static class NotesTransfer
{
    /// The file name a save is offered under, dated the day the archive is made.
    public static string DefaultExportName(DateTimeOffset now) =>
        Strings.NotesExportFileName(now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

    /// Export into a staging file and move it over the destination only when the
    /// core succeeded. A core that fails part way through or errors outright then
    /// never leaves a truncated archive under the name the person chose.
    public static NoteExportResult ExportTo(NotesApi api, string path, bool includeTrash)
    {
        RequireAbsolute(path);
        // The random suffix keeps two exports to the same place from sharing a staging file.
        var work = path + "." + Guid.NewGuid().ToString("N")[..8] + ".part";
        try
        {
            var result = api.Export(work, includeTrash);
            // The move runs only after Export returns; if it throws, the finally removes the
            // staging file.
            File.Move(work, path, overwrite: true);
            return result with { Path = path };
        }
        finally
        {
            // Cleanup failure is swallowed so it cannot hide the export's own exception or
            // success.
            try { if (File.Exists(work)) File.Delete(work); }
            catch (IOException) { }
        }
    }

    public static NoteImportResult Import(NotesApi api, string path)
    {
        RequireAbsolute(path);
        return api.Import(path);
    }

    private static void RequireAbsolute(string path)
    {
        // A relative path would be resolved against the core's own working directory
        // rather than the folder the person was shown.
        if (string.IsNullOrWhiteSpace(path) || !Path.IsPathFullyQualified(path))
            throw new Interop.CoreException("INVALID", "the path has to be absolute");
    }
}
