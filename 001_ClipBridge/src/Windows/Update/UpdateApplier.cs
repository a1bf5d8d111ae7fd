/*
 * Stages, hands off and applies an in-place update of a portable install. Stage extracts an update
 * zip into a fresh folder under a staging root, rejecting archives with too many entries, too many
 * bytes, entries that resolve outside the folder, or no top-level ClipBridge.exe. LaunchApplier
 * starts the staged executable with the apply flag, the current process id and the target folder,
 * and TryParseApplyArgs reads those same switches back into the pid and target that Apply needs.
 * Apply waits for that pid to exit, moves each existing target file aside as a .old backup, copies
 * the staged file in, and on any failure deletes what it copied and restores the backups. Cleanup
 * afterwards removes the staging root and leftover backups.
 */
using System.Diagnostics;
using System.IO.Compression;

namespace ClipBridge.Windows.Update;

/// <summary>
/// 更新器模式所需参数。
/// </summary>
public sealed record ApplyArgs
{
    public ApplyArgs(int Pid, string Target)
    {
        this.Pid = Pid;
        this.Target = Target;
    }

    /// <summary>要等待退出的进程号。</summary>
    public int Pid { get; init; }

    /// <summary>要覆盖的目录。</summary>
    public string Target { get; init; }

    /// <summary>
    /// Lets callers unpack a parsed result as var (pid, target) = parsed.
    /// </summary>
    public void Deconstruct(out int Pid, out string Target)
    {
        Pid = this.Pid;
        Target = this.Target;
    }
}

/// <summary>
/// 便携版原地更新器。
///
/// <para><b>为什么被运行的程序不能自己覆盖自己</b>：Windows 给正在执行的 EXE 加锁，写不进去。
/// 所以流程是 <c>接住新版本 → 解压 → 起一个「换文件」的子进程 → 子进程等本进程退出 →
/// 原地覆盖 → 重新启动</c>。失败则移除新复制的文件、还原备份。</para>
/// </summary>
public static class UpdateApplier
{
    /// <summary>更新包里、主程序的文件名。也是「这个目录装没装齐」的标志。</summary>
    public const string ExeName = "ClipBridge.exe";

    /// <summary>更新器模式的命令行开关。</summary>
    public const string ApplyFlag = "--apply-update";

    /// <summary>旧文件改名后的后缀。</summary>
    private const string BackupSuffix = ".old";

    /// <summary>解压总量上限，防止超大包把磁盘写满。</summary>
    private const long MaxExtractedBytes = 1024L * 1024 * 1024;

    /// <summary>文件个数上限，防「文件数炸弹」。</summary>
    private const int MaxEntries = 5000;

    /// <summary>解压到全新的临时目录，返回它的绝对路径。</summary>
    public static string Stage(string zipPath, string stagingRoot)
    {
        // The 32-hex-digit GUID gives each run its own empty folder, so extracting with
        // overwrite:false never meets leftovers.
        var staged = Path.Combine(stagingRoot, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(staged);
        try
        {
            using var zip = ZipFile.OpenRead(zipPath);
            // The entry count is checked before anything is written.
            if (zip.Entries.Count > MaxEntries)
            {
                throw new InvalidDataException("update package has too many files");
            }
            long extracted = 0;
            var root = Path.GetFullPath(staged);
            // The trailing separator keeps a sibling folder whose name merely begins with the same
            // GUID from passing the StartsWith check.
            var prefix = root + Path.DirectorySeparatorChar;
            foreach (var entry in zip.Entries)
            {
                // Length is the uncompressed size recorded for the entry, and the total is checked
                // before that entry is written: with the 1 GiB cap, entries of 600 MB and 500 MB
                // fail on the second one before it is extracted.
                extracted += entry.Length;
                if (extracted > MaxExtractedBytes)
                {
                    throw new InvalidDataException("update package is too large");
                }
                // 防 Zip Slip：条目名里不能带 ../, 不能解到 staged 之外
                var dest = Path.GetFullPath(Path.Combine(staged, entry.FullName));
                if (!dest.StartsWith(prefix, StringComparison.Ordinal))
                {
                    throw new InvalidDataException("update package entry escapes the folder: " + entry.FullName);
                }
                // Entry names ending in a slash are directory entries; they get a folder and never
                // reach ExtractToFile.
                if (entry.FullName.EndsWith('/') || entry.FullName.EndsWith('\\'))
                {
                    Directory.CreateDirectory(dest);
                    continue;
                }
                // The parent is created here because an archive need not list its folders as
                // separate entries.
                Directory.CreateDirectory(Path.GetDirectoryName(dest)!);
                // With overwrite:false, two entries with the same name make the second throw,
                // which sends control to the cleanup below.
                entry.ExtractToFile(dest, overwrite: false);
            }
            // Only an exe at the top of the package counts; one inside a subfolder is rejected.
            if (!File.Exists(Path.Combine(staged, ExeName)))
            {
                throw new InvalidDataException("update package does not contain " + ExeName);
            }
            return staged;
        }
        catch
        {
            // Any failure, including the checks above, removes the partly filled folder and
            // rethrows the original exception.
            TryDeleteDirectory(staged);
            throw;
        }
    }

    /// <summary>
    /// 启动更新器子进程。<b>调用方随后必须退出自己</b>，否则文件永远换不过去。
    /// <para>参数走 <see cref="ProcessStartInfo.ArgumentList"/> 传（不拼成一整行），路径里的空格与
    /// 引号都交给运行时处理。</para>
    /// </summary>
    public static Process LaunchApplier(string stagedDir, string targetDir, int pid)
    {
        // The staged copy of the exe is the one started, and its working directory is the staging
        // folder rather than the target that will be overwritten.
        var info = new ProcessStartInfo(Path.Combine(stagedDir, ExeName))
        {
            WorkingDirectory = stagedDir,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(ApplyFlag);
        info.ArgumentList.Add("--pid");
        info.ArgumentList.Add(pid.ToString());
        info.ArgumentList.Add("--target");
        info.ArgumentList.Add(targetDir);
        // Process.Start may return null, which is turned into an exception here.
        return Process.Start(info) ?? throw new InvalidOperationException("could not start the updater");
    }

    /// <summary>解析更新器模式的命令行。不是更新器模式返回 false。</summary>
    public static bool TryParseApplyArgs(string[] args, out ApplyArgs parsed)
    {
        parsed = null!;
        if (!args.Contains(ApplyFlag))
        {
            return false;
        }
        string? pidText = null;
        string? targetText = null;
        // Stopping one short of the end ignores a trailing switch with no value; a repeated switch
        // keeps its last value, e.g. --pid 7 --pid 42 yields 42.
        for (var i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--pid")
            {
                pidText = args[i + 1];
            }
            else if (args[i] == "--target")
            {
                targetText = args[i + 1];
            }
        }
        // int.TryParse returns false for null, so a missing --pid fails like a non-numeric or
        // non-positive one.
        if (!int.TryParse(pidText, out var pid) || pid <= 0 || string.IsNullOrWhiteSpace(targetText))
        {
            return false;
        }
        parsed = new ApplyArgs(pid, targetText);
        return true;
    }

    /// <summary>
    /// 等主程序退出后换文件。全程零 UI；结果写哪儿、要不要重新启动，都由调用方决定。
    /// </summary>
    public static void Apply(string stagedDir, string targetDir, int waitForPid, TimeSpan timeout)
    {
        // Both paths are normalized and stripped of a trailing separator, so C:\App\ and C:\App
        // compare equal.
        if (Path.GetFullPath(stagedDir).TrimEnd(Path.DirectorySeparatorChar)
            == Path.GetFullPath(targetDir).TrimEnd(Path.DirectorySeparatorChar))
        {
            throw new InvalidOperationException("staging and target folders are the same");
        }
        if (!File.Exists(Path.Combine(stagedDir, ExeName)))
        {
            throw new InvalidDataException(ExeName + " missing from the staged update");
        }
        // Nothing in the target is touched until the old process is gone; a timeout throws before
        // any file moves.
        WaitForExit(waitForPid, timeout);
        Directory.CreateDirectory(targetDir);

        // Rollback relies on these lists: a pair is added only after its move succeeds and a path
        // only after its copy succeeds, so the catch undoes just what this run changed.
        var swapped = new List<(string Destination, string Backup)>();
        var copied = new List<string>();
        try
        {
            foreach (var src in Directory.EnumerateFiles(stagedDir, "*", SearchOption.AllDirectories))
            {
                var relative = Path.GetRelativePath(stagedDir, src);
                var dest = Path.Combine(targetDir, relative);
                Directory.CreateDirectory(Path.GetDirectoryName(dest)!);
                if (File.Exists(dest))
                {
                    var backup = dest + BackupSuffix;
                    // Moving instead of deleting keeps the old file for rollback; overwrite:true
                    // replaces a backup left by an earlier run.
                    Retry(() => File.Move(dest, backup, overwrite: true));
                    swapped.Add((dest, backup));
                }
                // dest was just moved away or never existed, so overwrite:false does not collide.
                Retry(() => File.Copy(src, dest, overwrite: false));
                copied.Add(dest);
            }
        }
        catch
        {
            // 倒序回退：删掉新放进去的、把旧文件改名回来。
            foreach (var dest in copied)
            {
                // New files are removed first so each backup can then be moved back under its
                // original name.
                TryDelete(dest);
            }
            foreach (var (dest, backup) in swapped)
            {
                TryDelete(dest);
                // Retried like the copy; one that still fails leaves the rest to be restored and
                // the copy's own error to be thrown.
                try { Retry(() => File.Move(backup, dest, overwrite: true)); }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
            }
            throw;
        }
        // 成功后才清旧文件
        foreach (var (_, backup) in swapped)
        {
            // Backups are deleted only after every file copied; one that cannot be deleted stays
            // for the *.old sweep in Cleanup.
            TryDelete(backup);
        }
    }

    /// <summary>清掉暂存目录与更新残留的 <c>*.old</c>。</summary>
    public static void Cleanup(string stagingRoot, string targetDir)
    {
        // Each deletion here ignores IO and access errors.
        TryDeleteDirectory(stagingRoot);
        try
        {
            // The pattern matches every file ending in .old anywhere under the target; an
            // enumeration error ends the sweep silently.
            foreach (var old in Directory.EnumerateFiles(targetDir, "*" + BackupSuffix, SearchOption.AllDirectories))
            {
                TryDelete(old);
            }
        }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
    }

    private static void WaitForExit(int pid, TimeSpan timeout)
    {
        try
        {
            // GetProcessById throws ArgumentException when no process has that id, which is read
            // as already exited.
            using var proc = Process.GetProcessById(pid);
            if (!proc.WaitForExit(timeout))
            {
                throw new TimeoutException("the running ClipBridge did not exit in time");
            }
        }
        catch (ArgumentException)
        {
            // 进程早已不在——正常情况
        }
    }

    /// <summary>
    /// Runs the action up to 10 times, sleeping 200 ms after each failed try (about 1.8 s in all);
    /// the tenth failure, or any other exception type, propagates.
    /// </summary>
    private static void Retry(Action action)
    {
        const int maxAttempts = 10;
        for (var attempt = 1; ; attempt++)
        {
            try
            {
                action();
                return;
            }
            // 文件可能仍被短暂占用，稍后重试
            catch (Exception ex) when (attempt < maxAttempts && ex is IOException or UnauthorizedAccessException)
            {
                Thread.Sleep(200);
            }
        }
    }

    /// <summary>
    /// Only IO and access errors are swallowed; others propagate.
    /// </summary>
    private static void TryDelete(string path)
    {
        try { File.Delete(path); }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
    }

    private static void TryDeleteDirectory(string path)
    {
        try
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, recursive: true);
            }
        }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
    }
}
