namespace ClipBridge.Windows.Logic;

/// <summary>One row of the backup list.</summary>
public sealed record BackupRow(string Name, string TimeText, string ReasonText, string SizeText)
{
    public static BackupRow From(BackupInfo b, DateTimeOffset now, TimeZoneInfo? zone = null) => new(
        b.Name, Formatting.Time(b.Time, now, zone), Reason(b.Reason), Formatting.Bytes(b.Size));

    /// <summary>Snapshots are taken before each change; an unknown reason never shows its raw code.</summary>
    private static string Reason(string r) => r switch
    {
        "manual" => "手动备份",
        "save" => "保存前",
        "delete" => "删除前",
        "import" => "导入前",
        "restore" => "恢复前",
        "change_master" => "改主密码前",
        "daily" => "每日",
        "weekly" => "每周",
        _ => "自动快照",
    };
}

public sealed record RestoreGroup(DiffSection Section, string Title, string Hint, IReadOnlyList<DiffItem> Items, bool Selectable);

/// <summary>
/// The ticks of a restore preview. Only entries that the backup can bring back are tickable, and
/// none is ticked at first: restoring entries is something the user picks one by one.
/// </summary>
public sealed class RestoreSelection(RestorePreview preview)
{
    private readonly HashSet<string> _selected = new();

    public bool IsEmpty => preview.OnlyInBackup.Count + preview.OnlyInCurrent.Count + preview.Changed.Count == 0;

    public string Summary =>
        $"和当前库相比：只在备份里 {preview.OnlyInBackup.Count} 个，内容不同 {preview.Changed.Count} 个，" +
        $"只在当前库里 {preview.OnlyInCurrent.Count} 个，相同 {preview.Same} 个。";

    public IReadOnlyList<RestoreGroup> Groups() => new[]
    {
        new RestoreGroup(DiffSection.OnlyInBackup, "只在备份里", "当前库里已经没有了（可能被删除）。勾选的会从备份里找回。", preview.OnlyInBackup, true),
        new RestoreGroup(DiffSection.Changed, "内容不同", "两边都有但内容不一样。勾选的会换回备份里的版本，当前内容存进历史。", preview.Changed, true),
        new RestoreGroup(DiffSection.OnlyInCurrent, "只在当前库里", "备份之后才有的条目。按条目恢复不会动它们，整库替换会删掉它们。", preview.OnlyInCurrent, false),
    }.Where(g => g.Items.Count > 0).ToList();

    public bool IsSelected(string id) => _selected.Contains(id);

    public void Set(string id, bool on)
    {
        if (on) _selected.Add(id); else _selected.Remove(id);
    }

    /// <summary>A copy, since the restore runs off the UI thread while ticks can still change.</summary>
    public IReadOnlyCollection<string> SelectedIds => _selected.ToList();

    public bool CanRestore(RestoreMode mode) => mode != RestoreMode.Entries || _selected.Count > 0;
}

public static class RestoreModes
{
    public const string ReplaceWord = "替换";

    public static string Label(RestoreMode m) => m switch
    {
        RestoreMode.Entries => "只恢复勾选的条目",
        RestoreMode.Merge => "合并",
        _ => "整库替换",
    };

    public static string Describe(RestoreMode m) => m switch
    {
        RestoreMode.Entries => "只把勾选的条目换回备份里的样子，其他内容不动。",
        RestoreMode.Merge => "把备份里的内容合并进当前库：两边的改动都会保留。",
        _ => "用备份完全替换当前库：备份之后的新增和修改都会丢掉。",
    };

    public static bool ReplaceConfirmed(string typed) => string.Equals(typed.Trim(), ReplaceWord, StringComparison.Ordinal);

    public static string Wire(RestoreMode m) => m switch
    {
        RestoreMode.Entries => "entries",
        RestoreMode.Merge => "merge",
        _ => "replace",
    };
}

public static class StatsText
{
    /// <summary>Only what changed is named.</summary>
    public static string Describe(MergeStats s)
    {
        var parts = new (int N, string Text)[]
        {
            (s.EntriesAdded, "新增 {0} 个条目"), (s.EntriesUpdated, "更新 {0} 个条目"),
            (s.EntriesRemoved, "删除 {0} 个条目"), (s.EntriesMoved, "移动 {0} 个条目"),
            (s.GroupsAdded, "新增 {0} 个分组"), (s.GroupsRemoved, "删除 {0} 个分组"),
        }.Where(p => p.N != 0).Select(p => string.Format(p.Text, p.N)).ToList();
        return parts.Count == 0 ? "没有变化。" : string.Join("，", parts) + "。";
    }
}
