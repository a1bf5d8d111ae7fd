namespace ClipBridge.Windows.Logic;

/// <summary>Which kind of detail an item shows.</summary>
public enum DetailKind
{
    /// <summary>
    /// Selects the detail layout an item shows.
    /// </summary>
    Text,
    Link,
    Secret,
    Notes
}
