namespace ClipBridge.Windows;

/// <summary>
/// UI wording that takes values, one member per message. Split by area into partial files
/// (Strings.cs: shell, devices, pairing, inbox, transfers, updates, tray).
/// </summary>
public static partial class Strings
{
}
