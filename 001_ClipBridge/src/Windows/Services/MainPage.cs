namespace ClipBridge.Windows.Services;

/// <summary>The main window's pages.</summary>
public enum MainPage
{
    /// <summary>
    /// One value per page of the main window.
    /// </summary>
    Devices,
    Inbox,
    Transfers,
    Vault,
    Notes,
    Settings,
    Diagnostics
}
