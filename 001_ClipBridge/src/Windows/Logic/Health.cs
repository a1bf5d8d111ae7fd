namespace ClipBridge.Windows.Logic;

/// <summary>Whether a credential has a usable expiry.</summary>
public enum ExpiryState
{
    /// <summary>
    /// None means the credential has no usable expiry, so it falls outside Soon and Expired.
    /// </summary>
    None,
    Ok,
    Soon,
    Expired
}

/// <summary>One health section of the summary card.</summary>
public enum HealthSection
{
    /// <summary>
    /// Each value names one section of the health summary card.
    /// </summary>
    Weak,
    Reused,
    Old,
    Expired
}
