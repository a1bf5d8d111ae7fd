/*
 * Checks a signed JSON manifest for a newer Windows release, downloads and verifies its archive
 * into a staging folder beside the app folder, then hands the file swap to an embedded PowerShell
 * script run as a separate process. StartAsync polls every 15 minutes and calls CheckAsync at most
 * once a day when automatic checks are on. CheckAsync sets `available`, which InstallAsync then
 * consumes. One `busy` flag, set at the start and cleared in `finally` by both, keeps a check and
 * an install from overlapping. Each state change raises PropertyChanged with a null name, which
 * tells bindings that every property may have changed.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace ClipBridge;

internal sealed class AppUpdater : INotifyPropertyChanged, IDisposable
{
    private readonly HttpClient client;
    private readonly string support;
    /// <summary>
    /// Immutable record that is replaced through `with` rather than mutated, and each replacement
    /// is followed by Save.
    /// </summary>
    private Preferences preferences;
    private readonly CancellationTokenSource lifetime = new();
    /// <summary>
    /// Release found by the last successful check, or null when up to date or after a failed check;
    /// InstallAsync refuses to run while this is null.
    /// </summary>
    private AppRelease? available;
    private bool busy;
    /// <summary>
    /// Keeps repeated StartAsync calls from starting a second polling loop.
    /// </summary>
    private bool started;
    public event PropertyChangedEventHandler? PropertyChanged;
    public string InstalledVersion { get; }
    public int InstalledBuild { get; }
    public string InstalledLabel => $"Installed version: {InstalledVersion} ({InstalledBuild})";
    public string Status { get; private set; }
    public string LastChecked => preferences.LastChecked is { } time ? $"Last checked: {time.LocalDateTime:g}" : "Not checked yet";
    public bool CanCheck => !busy;
    public bool CanInstall => !busy && available is not null;
    public bool AutomaticChecks
    {
        get => preferences.AutomaticChecks;
        set { preferences = preferences with { AutomaticChecks = value }; Save(); Changed(); }
    }
    public async Task StartAsync()
    {
        if (started) return;
        started = true;
        try { while (!lifetime.IsCancellationRequested) {
            // Throttles on LastAttempt, not LastChecked, so a failed check also waits a day; a
            // null LastAttempt becomes MinValue, so the first pass checks at once.
            if (AutomaticChecks && DateTimeOffset.UtcNow - (preferences.LastAttempt ?? DateTimeOffset.MinValue) >= TimeSpan.FromDays(1)) await CheckAsync();
            // Dispose cancels this delay, and the resulting OperationCanceledException ends the
            // loop quietly.
            await Task.Delay(TimeSpan.FromMinutes(15), lifetime.Token);
        } } catch (OperationCanceledException) { }
    }

    public async Task CheckAsync()
    {
        if (busy) return;
        busy = true; Status = "Checking for updates…"; Changed();
        // Recorded before any network work so that failures count toward the daily throttle too.
        preferences = preferences with { LastAttempt = DateTimeOffset.UtcNow }; Save();
        try {
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(lifetime.Token);
            // The linked token cancels on Dispose or after 30 seconds, whichever comes first.
            timeout.CancelAfter(TimeSpan.FromSeconds(30));
            using var request = new HttpRequestMessage(HttpMethod.Get, "https://clipbridge.example/latest.json");
            request.Headers.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true, NoStore = true };
            using var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, timeout.Token);
            response.EnsureSuccessStatusCode();
            using var body = new MemoryStream();
            // Caps the manifest at 64 KiB; a larger body throws, and the catch turns it into a
            // failed check.
            await CopyBounded(await response.Content.ReadAsStreamAsync(timeout.Token), body, 65_536, timeout.Token);
            // A throw from verification or the platform lookup also lands in the catch, which
            // clears `available`.
            var release = UpdateManifest.Verify(body.ToArray(), UpdateManifest.PublicKeyDER).Platforms["windows"];
            available = release.IsNewer(InstalledVersion, InstalledBuild) ? release : null;
            preferences = preferences with { LastChecked = DateTimeOffset.UtcNow }; Save();
            Status = available is null ? "You’re up to date." : $"ClipBridge {available.Version} ({available.Build}) is available.";
        } catch { available = null; Status = "Couldn’t check for updates. Check your connection and try again."; }
        finally { busy = false; Changed(); }
    }

    public async Task<bool> InstallAsync()
    {
        // Returns false without changing Status when busy or when no newer release is known.
        if (busy || available is not { } release) return false;
        busy = true; Status = "Downloading update…"; Changed();
        // A non-null value tells `finally` to delete the folder; it is nulled once the helper
        // process owns it.
        string? staging = null;
        try
        {
            // BaseDirectory ends with a separator, and without trimming GetDirectoryName would
            // return the app folder itself instead of its parent.
            var target = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
            var parent = Path.GetDirectoryName(target) ?? throw new IOException();
            staging = Path.Combine(parent, ".clipbridge-update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(staging);
            var archive = Path.Combine(staging, "update.zip");
            using (var response = await client.GetAsync(release.Url, HttpCompletionOption.ResponseHeadersRead, lifetime.Token))
            {
                response.EnsureSuccessStatusCode();
                using var output = new FileStream(archive, FileMode.CreateNew, FileAccess.Write, FileShare.None, 65_536, true);
                // The expected size is the cap here; a short download is caught later by Prepare's
                // length check.
                await CopyBounded(await response.Content.ReadAsStreamAsync(lifetime.Token), output, release.Size, lifetime.Token);
            }
            Status = "Verifying update…"; Changed();
            // Hashing and extraction block, so they run on the thread pool.
            var extracted = await Task.Run(() => Prepare(archive, staging, release), lifetime.Token);
            var helper = Path.Combine(staging, "install.ps1");
            using (var source = typeof(AppUpdater).Assembly.GetManifestResourceStream("ClipBridge.InstallUpdate.ps1")!)
            using (var output = File.Create(helper)) await source.CopyToAsync(output, lifetime.Token);
            var backup = Path.Combine(parent, ".ClipBridge-previous-" + Guid.NewGuid().ToString("N"));
            var script = $"& {Quote(helper)} -ParentId {Environment.ProcessId} -Target {Quote(target)} -Staged {Quote(extracted)} -Backup {Quote(backup)} -Result {Quote(Path.Combine(support, "result.txt"))}";
            var start = new ProcessStartInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "WindowsPowerShell\\v1.0\\powershell.exe")) { UseShellExecute = false, CreateNoWindow = true, WorkingDirectory = support };
            // EncodedCommand takes Base64 of UTF-16LE text, which Encoding.Unicode produces, so
            // paths need no command-line escaping beyond Quote.
            foreach (var argument in new[] { "-NoProfile", "-NonInteractive", "-ExecutionPolicy", "Bypass", "-EncodedCommand", Convert.ToBase64String(Encoding.Unicode.GetBytes(script)) }) start.ArgumentList.Add(argument);
            using var process = Process.Start(start) ?? throw new IOException("Unable to start updater.");
            // Ownership of the staging folder passes to the script here, so `finally` must not
            // delete it.
            staging = null;
            Status = "Restarting ClipBridge…";
            return true;
        }
        catch { Status = "Update failed. Check that the ClipBridge folder is writable, then try again. Your installed version is unchanged."; }
        finally { if (staging is not null) try { Directory.Delete(staging, true); } catch { } busy = false; Changed(); }
        // Reached only after the catch has set the failure message.
        return false;
    }

    internal static string Prepare(string archive, string staging, AppRelease release)
    {
        using (var file = File.OpenRead(archive))
        {
            // Compares the length first, then lowercase hex SHA-256, so the manifest hash must be
            // lowercase to match.
            if (file.Length != release.Size || Convert.ToHexString(SHA256.HashData(file)).ToLowerInvariant() != release.Sha256) throw new InvalidOperationException("Update checksum mismatch.");
        }
        using (var package = ZipFile.OpenRead(archive))
        {
            long total = 0;
            foreach (var entry in package.Entries)
            {
                var name = entry.FullName.Replace('\\', '/');
                // Takes the type bits from the high 16 bits of the external attributes; the next
                // line rejects the value 0xA000.
                var linkType = (entry.ExternalAttributes >> 16) & 0xF000;
                // Each entry must sit under ClipBridge/ with no colon or ../ in its path, and the
                // running uncompressed total must stay within 2 GiB, so two 1.5 GiB entries fail
                // on the second.
                if (!name.StartsWith("ClipBridge/", StringComparison.Ordinal) || name.Contains(':') || name.Contains("../", StringComparison.Ordinal) || linkType == 0xA000 || (total += entry.Length) > 2_147_483_648) throw new InvalidOperationException("Invalid update archive.");
            }
        }
        // Entries land in staging/ClipBridge, next to update.zip, because the loop above forced
        // the ClipBridge/ prefix.
        ZipFile.ExtractToDirectory(archive, staging);
        var extracted = Path.Combine(staging, "ClipBridge");
        // Assembly versions have four parts, so Version "2.4.1" with Build 37 must match an
        // assembly version of exactly 2.4.1.37.
        if (!File.Exists(Path.Combine(extracted, "ClipBridge.exe")) || !File.Exists(Path.Combine(extracted, "engine", "node.exe")) || System.Reflection.AssemblyName.GetAssemblyName(Path.Combine(extracted, "ClipBridge.dll")).Version?.ToString() != $"{release.Version}.{release.Build}") throw new InvalidOperationException("Unexpected update application.");
        return extracted;
    }

    private static async Task CopyBounded(Stream input, Stream output, long limit, CancellationToken token)
    {
        using (input)
        {
            var buffer = new byte[65_536]; long size = 0;
            // The size is checked before writing, so an over-limit chunk is never written; the
            // input stream is disposed either way.
            for (int read; (read = await input.ReadAsync(buffer, token)) > 0;) { size += read; if (size > limit) throw new InvalidOperationException("Download larger than expected."); await output.WriteAsync(buffer.AsMemory(0, read), token); }
        }
    }
    /// <summary>
    /// Produces a PowerShell single-quoted literal by doubling embedded quotes, so O'Brien becomes
    /// 'O''Brien'.
    /// </summary>
    private static string Quote(string value) => "'" + value.Replace("'", "''") + "'";
    private void Save()
    {
        // Writing a temp file and then moving it over the target keeps a half-written
        // preferences.json from replacing the old one.
        try { Directory.CreateDirectory(support); var temp = Path.Combine(support, "preferences.json.tmp"); File.WriteAllText(temp, JsonSerializer.Serialize(preferences)); File.Move(temp, Path.Combine(support, "preferences.json"), true); }
        catch { Status = "Update preferences could not be saved."; }
    }
    private void Changed() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
    /// <summary>
    /// Cancels before disposing so that the polling loop and in-flight requests stop first.
    /// </summary>
    public void Dispose() { lifetime.Cancel(); client.Dispose(); lifetime.Dispose(); }
    private sealed record Preferences(bool AutomaticChecks, DateTimeOffset? LastAttempt, DateTimeOffset? LastChecked);
}
