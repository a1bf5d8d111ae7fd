/*
 * Loads or creates a 32-byte database key kept in devkey.dpapi, where it is encrypted through the
 * injected IKeyProtector, and returns it as base64 in a KeyLoadResult that records where it came
 * from. LoadOrCreate tries three paths in order: an existing protected file, migration of a legacy
 * base64 plaintext file, or new random bytes. Every write goes through WriteProtected, so the
 * final file appears only after it has been decrypted back and checked. A file that exists but
 * cannot be read, decrypted or parsed raises DevKeyException instead of being replaced, because a
 * new key would leave the existing database unopenable.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ClipBridge.Windows.Interop;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// Owns devkey.dpapi for the dev clip key. Pure of toast/shell calls — binding
/// errors throw DevKeyException and the caller decides how to tell the user.
/// </summary>
public sealed class DpapiKeyStore
{
    public const string FileName = "devkey.dpapi";
    private const string TempSuffix = ".tmp";
    /// <summary>
    /// Every read, write and generated key must be exactly this many bytes; any other size is
    /// rejected.
    /// </summary>
    private const int KeyMaterialLength = 32;

    private readonly IKeyProtector _protector;
    /// <summary>
    /// The injectable generator is still length-checked before use in LoadOrCreate.
    /// </summary>
    private readonly Func<byte[]> _random;

    public DpapiKeyStore(IKeyProtector protector, Func<byte[]>? random = null)
    {
        _protector = protector;
        _random = random ?? (() => RandomNumberGenerator.GetBytes(KeyMaterialLength));
    }

    public KeyLoadResult LoadOrCreate(string dataDir)
    {
        Directory.CreateDirectory(dataDir);
        string path = Path.Combine(dataDir, FileName);
        string legacyPath = Path.Combine(dataDir, "devkey.b64");

        if (File.Exists(path))
        {
            // Any failure here is a DevKeyException that propagates, so the legacy cleanup below
            // runs only after the protected key has loaded.
            byte[] key = ReadProtected(path);
            // Only clean the plaintext up once the DPAPI copy is known to load.
            try
            {
                if (File.Exists(legacyPath))
                {
                    byte[]? legacy = TryReadPlain(legacyPath);
                    if (legacy is not null)
                    {
                        // The plaintext file is deleted only if it holds the same bytes; a
                        // mismatching or malformed legacy file stays on disk.
                        if (CryptographicOperations.FixedTimeEquals(legacy, key))
                            File.Delete(legacyPath);
                        CryptographicOperations.ZeroMemory(legacy);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // A stray plaintext file we cannot delete is not worth failing over.
            }
            // Done zeroes key after encoding it, so key must not be used after this call.
            return Done(key, KeySource.Dpapi, warning: null);
        }

        if (File.Exists(legacyPath))
        {
            // An invalid legacy file throws DevKeyException here, outside the try, so it stops the
            // load instead of falling back.
            byte[] plaintext = ReadPlain(legacyPath);
            try
            {
                WriteProtected(path, plaintext);
                // If this delete fails, the next launch takes the protected-file branch and
                // removes the plaintext once it matches.
                try { File.Delete(legacyPath); }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
                return Done(plaintext, KeySource.Migrated, warning: null);
            }
            catch (Exception ex) when (ex is not DevKeyException)
            {
                // A locked or read-only data dir is not worth losing the app for;
                // keep using the key we already have and surface the situation.
                SafeDelete(path + TempSuffix);
                // The key stays usable from plaintext, and the warning names only the exception
                // type, never the key.
                return Done(plaintext, KeySource.PlaintextFallback,
                    $"数据库密钥尚未迁移到 DPAPI，已暂时继续使用旧的密钥文件。 ({ex.GetType().Name})");
            }
        }

        byte[] fresh = _random();
        try
        {
            // Rejecting a wrong-length generator result here becomes DevKeyException, which the
            // outer filter lets pass unchanged.
            if (fresh.Length != KeyMaterialLength)
                throw new DevKeyException("internal: wrong key size");
            try
            {
                WriteProtected(path, fresh);
            }
            catch (IOException) when (File.Exists(path))
            {
                // A concurrent launch won the creation race; load what it wrote.
                return Done(ReadProtected(path), KeySource.Dpapi, warning: null);
            }
            return Done(fresh, KeySource.Created, warning: null);
        }
        catch (Exception ex) when (ex is not DevKeyException)
        {
            SafeDelete(path + TempSuffix);
            throw new DevKeyException(
                "Cannot protect the new database key with Windows DPAPI: " + ex.Message);
        }
    }

    /// <summary>
    /// Encodes the key to base64 and then zeroes the caller's array, so only the returned string
    /// keeps the key.
    /// </summary>
    private static KeyLoadResult Done(byte[] key, KeySource source, string? warning)
    {
        string b64 = Convert.ToBase64String(key);
        CryptographicOperations.ZeroMemory(key);
        return new KeyLoadResult(b64, source, warning);
    }

    private byte[] ReadProtected(string path)
    {
        byte[] blob;
        try { blob = File.ReadAllBytes(path); }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            throw new DevKeyException(
                $"{path} cannot be read ({ex.Message}); refusing to replace it.");
        }

        byte[] plain;
        try
        {
            // Every Unprotect failure, whatever its type, is treated as a key that cannot be
            // recovered for this user.
            plain = _protector.Unprotect(blob);
        }
        catch (Exception ex)
        {
            throw new DevKeyException(
                $"{path} cannot be decrypted for this Windows user ({ex.GetType().Name}); " +
                "refusing to replace it because the existing database could no longer be opened.");
        }

        if (plain.Length != KeyMaterialLength)
        {
            // A decrypted blob of the wrong size is wiped before the exception is thrown.
            CryptographicOperations.ZeroMemory(plain);
            throw new DevKeyException(
                $"{path} does not contain a {KeyMaterialLength}-byte key; refusing to replace it.");
        }
        return plain;
    }

    /// <summary>
    /// Temp file, read back and compare, then a move over the final name, so a
    /// half-written blob is never mistaken for the real thing.
    /// </summary>
    private void WriteProtected(string path, byte[] key)
    {
        string tmp = path + TempSuffix;
        byte[] blob = _protector.Protect(key);
        // WriteAllBytes overwrites a leftover temp file from an earlier failed attempt.
        File.WriteAllBytes(tmp, blob);
        // Reading the blob back from disk, rather than reusing it from memory, checks what was
        // actually stored.
        byte[] back = _protector.Unprotect(File.ReadAllBytes(tmp));
        bool same = CryptographicOperations.FixedTimeEquals(back, key);
        CryptographicOperations.ZeroMemory(back);
        if (!same)
            throw new CryptographicException("DPAPI round trip returned a different key");
        // Because overwrite is false, an existing final file is never replaced; the temp file
        // stays behind on failure for callers to delete.
        File.Move(tmp, path, overwrite: false);
    }

    private static byte[] ReadPlain(string path)
    {
        // Trim allows surrounding whitespace or a trailing newline in the legacy file.
        string b64 = File.ReadAllText(path).Trim();
        byte[] raw;
        try { raw = Convert.FromBase64String(b64); }
        catch (FormatException) { throw Corrupt(path); }
        if (raw.Length != KeyMaterialLength)
            throw Corrupt(path);
        return raw;
    }

    /// <summary>
    /// Returns null only for malformed content; read errors still throw, and the caller catches
    /// them.
    /// </summary>
    private static byte[]? TryReadPlain(string path)
    {
        try { return ReadPlain(path); }
        catch (DevKeyException) { return null; }
    }

    private static void SafeDelete(string path)
    {
        try { File.Delete(path); }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
    }

    private static DevKeyException Corrupt(string path) =>
        new(path + " is not a valid " + KeyMaterialLength +
            "-byte base64 key; refusing to replace it " +
            "because the existing database could no longer be opened.");
}
