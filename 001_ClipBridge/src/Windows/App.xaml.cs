using System.Diagnostics;
using System.Windows;
using ClipBridge.Windows.Interop;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;
using ClipBridge.Windows.Update;

namespace ClipBridge.Windows;

public partial class App : Application
{
    public static string DataDir { get; } =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ClipBridge");

    /// <summary>Where downloaded updates are unpacked; wiped on every normal start.</summary>
    public static string StagingDir => Path.Combine(DataDir, "update-staging");

    private ShellController? _shell;

    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        if (UpdateApplier.TryParseApplyArgs(e.Args, out var apply))
        {
            ApplyUpdate(apply);
            return;
        }
        UpdateApplier.Cleanup(StagingDir, AppContext.BaseDirectory);

        var options = StartupOptions.Parse(e.Args);
        _shell = new ShellController(Dispatcher);
        try
        {
            await _shell.StartAsync();
        }
        catch (Exception ex) when (ex is CoreException or DevKeyException or DllNotFoundException)
        {
            // The app stays up without the core: the tray shows the warning state and the pages
            // say the core is not running.
            AppLog.Error("core start", ex);
            var text = ex switch
            {
                CoreException core => ErrorMessages.ForCode(core.Code),
                DevKeyException => ErrorMessages.ForCode("KEY_INVALID") + "\n\n" + ex.Message,
                _ => ErrorMessages.ForCode("INIT_FAILED") + "\n\n" + ex.Message,
            };
            MessageBox.Show(text, "ClipBridge 无法启动核心", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        await _shell.RunFirstRunIfNeededAsync(options.Minimized);
        if (!options.Minimized) _shell.ShowMainWindow();
    }

    /// <summary>
    /// Updater mode: this copy runs from the staging folder, waits for the old process to exit,
    /// copies itself over the install and starts the installed exe again. A failed copy has
    /// already been rolled back, so the restart brings back the old version.
    /// </summary>
    private void ApplyUpdate(ApplyArgs args)
    {
        try
        {
            UpdateApplier.Apply(AppContext.BaseDirectory, args.Target, args.Pid, TimeSpan.FromSeconds(60));
        }
        catch (Exception ex)
        {
            AppLog.Init();
            AppLog.Error("update apply", ex);
        }
        // Not started inside the staging folder, which the next start deletes.
        Process.Start(new ProcessStartInfo(Path.Combine(args.Target, UpdateApplier.ExeName))
        {
            UseShellExecute = false,
            WorkingDirectory = args.Target,
        });
        Shutdown();
    }

    protected override void OnExit(ExitEventArgs e)
    {
        _shell?.Dispose();
        base.OnExit(e);
    }
}
