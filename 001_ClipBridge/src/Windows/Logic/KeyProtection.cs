namespace ClipBridge.Windows.Logic;

/// <summary>Wraps and unwraps key material.</summary>
public interface IKeyProtector
{
    /// <summary>
    /// Unprotect takes a blob returned by Protect.
    /// </summary>
    byte[] Protect(byte[] plain);

    byte[] Unprotect(byte[] protectedBlob);
}

/// <summary>Where the database key came from.</summary>
public enum KeySource
{
    /// <summary>
    /// PlaintextFallback is a separate source from the protected Dpapi key.
    /// </summary>
    Dpapi,
    Created,
    Migrated,
    PlaintextFallback
}
