using System.Globalization;

namespace ClipBridge.Windows.Logic;

/// <summary>The vault list's left-hand filters: the core filters kind, trash and search; the rest is done here.</summary>
public static class QuickFilters
{
    public const int SoonDays = 30;

    public static readonly IReadOnlyList<QuickFilter> All = Enum.GetValues<QuickFilter>();

    public static string Label(QuickFilter f) => f switch
    {
        QuickFilter.All => "全部",
        QuickFilter.Expiring => "即将到期",
        QuickFilter.Trash => "回收站",
        _ => KindTemplate.For(KindOf(f)).Label,
    };

    /// <summary>The entry kind a filter stands for ("" for none), also the kind a new entry starts as.</summary>
    public static string KindOf(QuickFilter f) => f switch
    {
        QuickFilter.Logins => EntryKinds.Login,
        QuickFilter.ApiKeys => EntryKinds.ApiKey,
        QuickFilter.Secrets => EntryKinds.Secret,
        QuickFilter.Notes => EntryKinds.Note,
        _ => "",
    };

    public static VaultQuery ToQuery(QuickFilter f, string search) =>
        new(Query: search, Kind: KindOf(f), OnlyTrash: f == QuickFilter.Trash);

    /// <summary>
    /// Expiry and the group scope (a group and its descendants; null = all) are applied here.
    /// A search keeps the core's ranking; otherwise the list reads by title.
    /// </summary>
    public static IReadOnlyList<EntrySummary> Apply(IEnumerable<EntrySummary> entries, QuickFilter f,
        IReadOnlySet<string>? scope, string search, DateTimeOffset now)
    {
        var rows = entries.Where(e => (scope is null || scope.Contains(e.GroupId)) &&
            (f != QuickFilter.Expiring || Expiry(e.ExpiresAt, now) is ExpiryState.Soon or ExpiryState.Expired));
        return (search.Length > 0 ? rows : rows.OrderBy(e => e.Title, StringComparer.CurrentCultureIgnoreCase)).ToList();
    }

    public static ExpiryState Expiry(long expiresAt, DateTimeOffset now) =>
        expiresAt <= 0 ? ExpiryState.None
        : expiresAt <= now.ToUnixTimeSeconds() ? ExpiryState.Expired
        : expiresAt <= now.AddDays(SoonDays).ToUnixTimeSeconds() ? ExpiryState.Soon
        : ExpiryState.Ok;
}

/// <summary>The group list as a tree laid out flat: each group right after its parent.</summary>
public static class GroupTree
{
    /// <summary>Names are indented by depth. The trash group is left out: it has its own quick filter.</summary>
    public static IReadOnlyList<GroupNode> Flatten(IReadOnlyList<GroupInfo> groups, string indent = "　　")
    {
        var ids = groups.Select(g => g.Id).ToHashSet();
        var list = new List<GroupNode>();
        void Add(Func<GroupInfo, bool> under, int depth)
        {
            foreach (var g in groups.Where(g => !g.IsTrash && under(g)))
            {
                list.Add(new GroupNode(g.Id, string.Concat(Enumerable.Repeat(indent, depth)) + g.Name, depth, g.ParentId, g.Entries));
                Add(c => c.ParentId == g.Id, depth + 1);
            }
        }
        Add(g => !ids.Contains(g.ParentId), 0);
        return list;
    }

    /// <summary>For a drop-down, where indentation is the only sign of nesting.</summary>
    public static IReadOnlyList<GroupNode> Choices(IReadOnlyList<GroupInfo> groups) => Flatten(groups, "　　");

    public static IReadOnlySet<string> WithDescendants(IReadOnlyList<GroupInfo> groups, string id)
    {
        var set = new HashSet<string> { id };
        // Repeat until no group joins: children may come before their parents in the list.
        while (groups.Where(g => set.Contains(g.ParentId)).Count(g => set.Add(g.Id)) > 0) { }
        return set;
    }
}

/// <summary>One row of the entry list.</summary>
public sealed record EntryRow(string Id, string Text)
{
    public override string ToString() => Text;

    public static IReadOnlyList<EntryRow> From(IEnumerable<EntrySummary> entries, DateTimeOffset now) =>
        entries.Select(e => new EntryRow(e.Id,
            KindTemplate.GlyphFor(e.Kind) + "  " + (e.Title.Length > 0 ? e.Title : "（无标题）")
            + (e.Username.Length > 0 ? "  ·  " + e.Username : "")
            + QuickFilters.Expiry(e.ExpiresAt, now) switch
            {
                ExpiryState.Expired => "（已过期）",
                ExpiryState.Soon => "（即将到期）",
                _ => "",
            })).ToList();
}

public static class ListTexts
{
    public static string Count(int n) => $"{n} 个条目";

    public static string Empty(QuickFilter f, bool searching) => searching ? "没有找到匹配的条目。" : f switch
    {
        QuickFilter.All => "密码库里还没有条目。点“新建”添加第一个。",
        QuickFilter.Trash => "回收站是空的。",
        QuickFilter.Expiring => "没有即将到期的条目。",
        _ => "这一类还没有条目。",
    };
}

/// <summary>Which toolbar buttons work: in the trash, delete is permanent and restore takes over from edit.</summary>
public readonly record struct ToolbarState(bool CanEdit, bool CanDelete, string DeleteLabel, bool CanRestore, bool CanEmptyTrash)
{
    public static ToolbarState For(QuickFilter f, bool hasSelection) => f == QuickFilter.Trash
        ? new(false, hasSelection, "永久删除", hasSelection, true)
        : new(hasSelection, hasSelection, "删除", false, false);
}

public static class GroupNames
{
    /// <summary>Trimmed name, or null when it is empty or longer than 64 characters.</summary>
    public static string? Normalize(string name)
    {
        var n = name.Trim();
        return n.Length is > 0 and <= 64 ? n : null;
    }
}

/// <summary>Unix seconds as local date text; 0 means no time and gives "".</summary>
public static class StampText
{
    public static string Local(long unix, TimeZoneInfo? zone = null) => Format(unix, zone, "yyyy-MM-dd HH:mm");
    public static string DateOnly(long unix, TimeZoneInfo? zone = null) => Format(unix, zone, "yyyy-MM-dd");

    private static string Format(long unix, TimeZoneInfo? zone, string format) => unix <= 0 ? "" :
        TimeZoneInfo.ConvertTime(DateTimeOffset.FromUnixTimeSeconds(unix), zone ?? TimeZoneInfo.Local)
            .ToString(format, CultureInfo.InvariantCulture);
}
