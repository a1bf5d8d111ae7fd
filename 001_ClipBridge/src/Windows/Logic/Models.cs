/*
 * Turns JSON objects from the storage engine into immutable records for the GUI. EntryDetail
 * parses its summary from the same element, so one detail object carries the summary keys plus
 * notes, fields, attachments, history and strength. GroupList builds the group nodes and an
 * optional selected node the same way. CategoryNode turns its weak and reused counts into a badge
 * count and label.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

// ---- entry summary (entry.rs::EntrySummary::to_json) ----

public sealed record EntrySummary(
    string Id,
    string Uuid,
    string Title,
    string Username,
    string GroupId,
    string CategoryPath,
    long ModifiedAt,
    bool InTrash,
    IReadOnlyList<string> Tags,
    IReadOnlyList<string> AutoTypeSeqs,
    string Url,
    string Kind,
    bool HasTotp,
    long ExpiresAt)
{
    /// <summary>
    /// Several JSON keys differ from the property names: user gives Username, group gives GroupId,
    /// updated_at gives ModifiedAt and deleted gives InTrash.
    /// </summary>
    public static EntrySummary FromJson(JsonElement e) => new(
        JsonRead.Str(e, "id"),
        JsonRead.Str(e, "uuid"),
        JsonRead.Str(e, "title"),
        JsonRead.Str(e, "user"),
        JsonRead.Str(e, "group"),
        JsonRead.Str(e, "category_path"),
        JsonRead.Long(e, "updated_at"),
        JsonRead.Bool(e, "deleted"),
        JsonRead.StrArr(e, "tags"),
        JsonRead.StrArr(e, "autotype_seqs"),
        JsonRead.Str(e, "url"),
        JsonRead.Str(e, "kind"),
        JsonRead.Bool(e, "has_totp"),
        JsonRead.Long(e, "expires_at"));

    /// <summary>
    /// ToList materializes the parsed summaries, so the result no longer enumerates the
    /// JsonElement.
    /// </summary>
    public static IReadOnlyList<EntrySummary> ListFromJson(JsonElement r) =>
        JsonRead.Arr(r, "entries").Select(FromJson).ToList();
}

public sealed record EntryDetail(
    EntrySummary Summary,
    string Notes,
    IReadOnlyList<EntryFieldInfo> Fields,
    bool HasPassword,
    IReadOnlyList<AttachmentInfo> Attachments,
    int History,
    long CreatedAt,
    PasswordStrength Strength)
{
    public string Id => Summary.Id;

    /// <summary>
    /// history is read as long and cast to int, and password_strength is handed to PasswordStrength
    /// as a nested object.
    /// </summary>
    public static EntryDetail FromJson(JsonElement e) => new(
        EntrySummary.FromJson(e),
        JsonRead.Str(e, "notes"),
        JsonRead.Arr(e, "fields").Select(f => new EntryFieldInfo(
                JsonRead.Str(f, "name"), JsonRead.Str(f, "value"),
                JsonRead.Bool(f, "protected"), JsonRead.Bool(f, "has_value")))
            .ToList(),
        JsonRead.Bool(e, "has_password"),
        JsonRead.Arr(e, "attachments").Select(a => new AttachmentInfo(
                JsonRead.Str(a, "name"), JsonRead.Long(a, "size")))
            .ToList(),
        (int)JsonRead.Long(e, "history"),
        JsonRead.Long(e, "created_at"),
        PasswordStrength.FromJson(JsonRead.Obj(e, "password_strength")));
}

public sealed record GroupNode(string Id, string Name, int Depth, string Parent, int Entries)
{
    /// <summary>
    /// Formatting or displaying a node shows only its name.
    /// </summary>
    public override string ToString() => Name;
}

public sealed record GroupList(GroupNode? Selected, IReadOnlyList<GroupNode> Groups)
{
    public static GroupList FromJson(JsonElement e)
    {
        // id and parent pass through a uint cast before ToString, so in the default unchecked
        // context -1 becomes "4294967295". The Entries value comes from own_count.
        var groups = JsonRead.Arr(e, "groups").Select(g => new GroupNode(
                ((uint)JsonRead.Long(g, "id")).ToString(),
                JsonRead.Str(g, "name"),
                (int)JsonRead.Long(g, "depth"),
                ((uint)JsonRead.Long(g, "parent")).ToString(),
                (int)JsonRead.Long(g, "own_count"))).ToList();
        GroupNode? selected = null;
        // The ValueKind check keeps Has from running on a non-object element, and selected stays
        // null when the key is absent.
        if (e.ValueKind == JsonValueKind.Object && JsonRead.Has(e, "selected"))
        {
            var s = JsonRead.Obj(e, "selected");
            // The selected node is built separately rather than looked up in groups, but record
            // value equality still makes it equal to a list node with the same fields.
            selected = new GroupNode(
                ((uint)JsonRead.Long(s, "id")).ToString(),
                JsonRead.Str(s, "name"),
                (int)JsonRead.Long(s, "depth"),
                ((uint)JsonRead.Long(s, "parent")).ToString(),
                (int)JsonRead.Long(s, "own_count"));
        }
        return new GroupList(selected, groups);
    }
}

public sealed record CategoryNode(string Path, string Name, int Depth, int Count, int Weak, int Reused)
{
    /// <summary>Attention count shown on the left nav row badge.</summary>
    public int AttentionCount => Weak + Reused;

    public bool HasAttention => AttentionCount > 0;

    public string AttentionLabel => FormatAttention(Weak, Reused);

    /// <summary>
    /// Switching on the constant 1 only lets the when guards pick a case. With weak 0 and reused 3,
    /// only the reused label and 3 appear. With weak 2 and reused 3, both parts appear, joined by a
    /// middle dot.
    /// </summary>
    private static string FormatAttention(int weak, int reused) => 1 switch
    {
        _ when weak == 0 && reused == 0 => "",
        _ when weak == 0 => $"{UiText.Reused} {reused}",
        _ when reused == 0 => $"{UiText.Weak} {weak}",
        _ => $"{UiText.Weak} {weak} · {UiText.Reused} {reused}"
    };
}

/// <summary>One field of an entry detail. Protected values stay masked until revealed.</summary>
public sealed record EntryFieldInfo(string Name, string Value, bool Protected, bool HasValue);

/// <summary>A single attachment name and stored (ciphertext) size in bytes.</summary>
public sealed record AttachmentInfo(string Name, long Size);
