/*
 * Minimized is set when any argument equals --minimized, case-insensitively, as in the autostart
 * command line.
 */
namespace ClipBridge.Windows.Logic;

public sealed record StartupOptions(bool Minimized)
{
    public const string MinimizedFlag = "--minimized";
    public static StartupOptions Parse(string[] args) =>
        new(args.Any(a => string.Equals(a, MinimizedFlag, StringComparison.OrdinalIgnoreCase)));
}
