namespace ClipBridge.Windows.Logic;

/// <summary>Session events that can lock or unlock the app.</summary>
public enum LockTrigger
{
    /// <summary>
    /// Lock events come first; SessionUnlock and Resume are the unlocking events.
    /// </summary>
    SessionLock,
    SessionLogoff,
    UserSwitch,
    RemoteDisconnect,
    Suspend,
    SessionUnlock,
    Resume,
    Other
}

/// <summary>The tray icon's state.</summary>
public enum TrayState
{
    /// <summary>
    /// NoConnection is separate from Warning.
    /// </summary>
    Normal,
    NoConnection,
    Warning
}
