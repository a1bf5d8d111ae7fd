/*
 * Manages per-session temporary folders under a root directory for writing preview files.
 * CreateSession creates a random 32-hex-digit folder and records it in the owned set. Write checks
 * that set, then stores bytes in an index subfolder as read-only temporary files. Release and
 * Dispose delete owned trees, while Sweep deletes leftover session-shaped folders this instance
 * does not own. A lock on the owned set guards this shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ClipBridge;

internal sealed class PreviewFileStore : IDisposable
{
    /// <summary>
    /// Matches the Guid "N" names CreateSession produces, so Sweep touches only session-shaped
    /// folders.
    /// </summary>
    private static readonly Regex SessionName = new("^[0-9a-f]{32}$", RegexOptions.CultureInvariant);
    private readonly HashSet<string> owned = new(StringComparer.OrdinalIgnoreCase);
    public string Root { get; }
    public PreviewFileStore(string root)
    {
        Root = Path.GetFullPath(root);
    }

    public string CreateSession()
    {
        Directory.CreateDirectory(Root);
        var session = Path.Combine(Root, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(session);
        lock (owned) owned.Add(session);
        return session;
    }

    public string Write(string session, int index, string portablePath, byte[] bytes)
    {
        lock (owned)
            if (!owned.Contains(session))
                throw new InvalidOperationException("Unknown preview session.");
        // Negative indexes clamp to zero, so index -3 writes under "0".
        var directory = Path.Combine(session, Math.Max(0, index).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Directory.CreateDirectory(directory);
        var name = PreviewNames.SafeFileName(portablePath);
        var path = Path.GetFullPath(Path.Combine(directory, name));
        // The resolved path must stay inside the index folder; the trailing separator stops a
        // sibling such as "0x" from passing as "0".
        if (!path.StartsWith(directory + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            throw new IOException("Invalid preview file name.");
        // CreateNew throws if the file already exists instead of overwriting it.
        using (var file = new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.Read))
            file.Write(bytes);
        File.SetAttributes(path, FileAttributes.ReadOnly | FileAttributes.Temporary);
        return path;
    }

    public bool Release(string session)
    {
        // An unknown session counts as already released.
        lock (owned) if (!owned.Contains(session)) return true;
        var deleted = DeleteTree(session);
        // After a failed delete the session stays owned, so a later Release can retry.
        if (deleted) lock (owned) owned.Remove(session);
        return deleted;
    }

    public int Sweep()
    {
        if (!Directory.Exists(Root)) return 0;
        var deleted = 0;
        foreach (var directory in Directory.EnumerateDirectories(Root))
        {
            if (!SessionName.IsMatch(Path.GetFileName(directory))) continue;
            lock (owned) if (owned.Contains(directory)) continue;
            // Reparse points are skipped rather than deleted through.
            if ((File.GetAttributes(directory) & FileAttributes.ReparsePoint) == 0 && DeleteTree(directory)) deleted++;
        }
        return deleted;
    }

    private static bool DeleteTree(string directory)
    {
        try
        {
            if (!Directory.Exists(directory)) return true;
            foreach (var file in Directory.EnumerateFiles(directory, "*", SearchOption.AllDirectories))
                try { File.SetAttributes(file, FileAttributes.Normal); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            Directory.Delete(directory, recursive: true);
            return true;
        }
        catch (IOException) { return false; }
        catch (UnauthorizedAccessException) { return false; }
    }

    public void Dispose()
    {
        string[] copy;
        // Snapshots the set because Release removes entries while the loop runs.
        lock (owned) copy = owned.ToArray();
        foreach (var session in copy) Release(session);
    }
}
