using System;
using System.IO;
using System.Security.Cryptography;

namespace ClipBridge.Windows.Interop;

/// <summary>The development-mode 32-byte DB key: created once on first
/// start and reused afterwards.
///
/// Deliberately plain base64 text rather than an OS-protected blob - it
/// is a *development* key. Returned as base64, the form in which it is
/// stored.</summary>
public static class DevKey
{
    /// <summary>
    /// The file name is joined to the data directory, so each data directory has its own key.
    /// </summary>
    public const string FileName = "devkey.b64";
    /// <summary>
    /// 32 bytes encode to 44 base64 characters, padding included.
    /// </summary>
    public const int KeyBytes = 32;

    /// <summary>The key's base64 text, creating the file already
    /// holding one if it does not exist.</summary>
    /// <exception cref="DevKeyException">The existing file is not a
    /// usable key. The caller must stop rather than carry on with
    /// another key: a replacement would leave every table in the
    /// existing database unreadable with no way back, because the
    /// database itself still holds the data.</exception>
    public static string LoadOrCreate(string dataDir)
    {
        // Creating the directory first lets the existence check and CreateNew work on a fresh data
        // directory.
        Directory.CreateDirectory(dataDir);
        var path = Path.Combine(dataDir, FileName);
        if (!File.Exists(path))
        {
            var fresh = Convert.ToBase64String(
                RandomNumberGenerator.GetBytes(KeyBytes));
            try
            {
                // CreateNew, not Create: if another fresh install
                // wrote the file first, both must come away with the
                // same key or one of them could never open the
                // other's store.
                using var stream = new FileStream(
                    path, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                using var writer = new StreamWriter(stream);
                writer.Write(fresh);
            }
            catch (IOException) when (File.Exists(path))
            {
                // Lost the race above: use whatever the winner wrote.
            }
        }
        // Trim drops a trailing newline or spaces an editor may have added, which would otherwise
        // fail decoding.
        var encoded = File.ReadAllText(path).Trim();
        // Refuse a corrupt file rather than handing it on. See the
        // summary above for why this must never be silently replaced
        // with another key.
        try
        {
            // A well-formed base64 string of the wrong length is refused the same way as one that
            // does not decode.
            if (Convert.FromBase64String(encoded).Length == KeyBytes)
            {
                return encoded;
            }
        }
        catch (FormatException)
        {
            // Handled below as the same refusal.
        }
        // Reached both for a bad length and for text that is not base64.
        throw Corrupt(path);
    }

    private static DevKeyException Corrupt(string path) => new DevKeyException(
        $"{path} is not a valid {KeyBytes}-byte base64 key; refusing to replace it " +
        "because the existing database could no longer be opened.");
}

public sealed class DevKeyException(string message) : Exception(message);
