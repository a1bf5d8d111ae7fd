namespace ClipBridge.Windows.Logic;

/// <summary>One custom field as the editor holds it.</summary>
public sealed record DraftField
{
    public string Name { get; init; } = "";
    public string Value { get; init; } = "";
    public bool Protected { get; init; }
}

/// <summary>What the entry editor holds: every value in plain text, tags as typed.</summary>
public sealed class EntryDraft
{
    public string Id { get; set; } = "";
    public string GroupId { get; set; } = "";
    public string Kind { get; set; } = EntryKinds.Login;
    public string Title { get; set; } = "";
    public string Username { get; set; } = "";
    public string Password { get; set; } = "";
    public string Url { get; set; } = "";
    public string Totp { get; set; } = "";
    public string Notes { get; set; } = "";
    public string TagsText { get; set; } = "";
    public long ExpiresAt { get; set; }
    public List<DraftField> Fields { get; set; } = [];

    /// <summary>Tags are typed comma-separated; a Chinese IME gives the full-width comma.</summary>
    public IReadOnlyList<string> Tags =>
        TagsText.Split([',', '，'], StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);

    public EntryDraft Clone()
    {
        var c = (EntryDraft)MemberwiseClone();
        c.Fields = [.. Fields];
        return c;
    }

    /// <summary>Id is not content, and tags compare as the list they make.</summary>
    public bool SameContentAs(EntryDraft o) =>
        Kind == o.Kind && GroupId == o.GroupId && Title == o.Title && Username == o.Username &&
        Password == o.Password && Url == o.Url && Totp == o.Totp && Notes == o.Notes &&
        ExpiresAt == o.ExpiresAt && Tags.SequenceEqual(o.Tags) && Fields.SequenceEqual(o.Fields);

    public Dictionary<string, object> ToParams(bool isNew)
    {
        var p = new Dictionary<string, object>
        {
            ["kind"] = Kind, ["title"] = Title, ["username"] = Username, ["password"] = Password,
            ["url"] = Url, ["totp_secret"] = Totp, ["notes"] = Notes, ["tags"] = Tags,
            ["expires_at"] = ExpiresAt,
            ["fields"] = Fields.Select(f => new { name = f.Name.Trim(), value = f.Value, @protected = f.Protected }).ToList(),
        };
        // An existing entry changes group through vault.move, so only a new one names its group.
        if (isNew) p["group_id"] = GroupId;
        return p;
    }
}

/// <summary>One line of the detail pane. Key names the value for reveal state and for the core.</summary>
public sealed record DetailRow(string Label, DetailKind Kind, string RevealField, string KnownValue, bool Concealed, bool CanCopy)
{
    public string Key => RevealField;
}

public static class DetailRows
{
    public static string FieldKey(string name) => "field:" + name;

    /// <summary>Standard values show only when set; custom fields always show, as the user made them.</summary>
    public static IReadOnlyList<DetailRow> Build(EntryDetail d)
    {
        var t = KindTemplate.For(d.Summary.Kind);
        var rows = new List<DetailRow>();
        if (d.Summary.Username.Length > 0)
            rows.Add(new DetailRow("用户名", DetailKind.Text, "username", d.Summary.Username, false, true));
        if (d.HasPassword)
            rows.Add(new DetailRow(t.PasswordLabel, DetailKind.Secret, "password", "", true, true));
        if (d.Summary.Url.Length > 0)
            rows.Add(new DetailRow(t.UrlLabel, DetailKind.Link, "url", d.Summary.Url, false, true));
        foreach (var f in d.Fields)
        {
            var has = f.Protected ? f.HasValue : f.Value.Length > 0;
            rows.Add(new DetailRow(f.Name, f.Protected ? DetailKind.Secret : DetailKind.Text, FieldKey(f.Name),
                f.Protected ? "" : f.Value, f.Protected && has, has));
        }
        if (d.Notes.Length > 0)
            rows.Add(new DetailRow("备注", DetailKind.Notes, "notes", d.Notes, false, true));
        return rows;
    }

    /// <summary>A concealed row shows its value only once revealed (shown); nothing is fetched here.</summary>
    public static string Display(DetailRow row, string? shown) =>
        row.Concealed ? shown ?? "••••••••" : row.KnownValue.Length > 0 ? row.KnownValue : "（空）";

    /// <summary>Only concealed values are missing from vault.get.</summary>
    public static bool NeedsFetch(DetailRow row) => row.Concealed;
}

/// <summary>Which concealed values of the open entry are shown, each for a short while.</summary>
public sealed class RevealState
{
    public static readonly TimeSpan ShowFor = TimeSpan.FromSeconds(30);
    private readonly Dictionary<string, DateTimeOffset> _until = new();
    private string? _entryId;

    public void Clear() { _until.Clear(); _entryId = null; }

    /// <summary>Another entry's reveals never carry over.</summary>
    public void SelectEntry(string id)
    {
        if (id != _entryId) _until.Clear();
        _entryId = id;
    }

    public void Reveal(string key, DateTimeOffset now) => _until[key] = now + ShowFor;
    public void Hide(string key) => _until.Remove(key);
    public bool IsRevealed(string key, DateTimeOffset now) => _until.TryGetValue(key, out var t) && now < t;

    /// <summary>The keys whose time ran out; they are forgotten here, so each is reported once.</summary>
    public IReadOnlyList<string> Expired(DateTimeOffset now)
    {
        var gone = _until.Where(kv => now >= kv.Value).Select(kv => kv.Key).ToList();
        foreach (var k in gone) _until.Remove(k);
        return gone;
    }
}

/// <summary>The current TOTP code and how long it has left, counted locally between core calls.</summary>
public sealed class TotpCountdown
{
    // The core reports only the seconds left, so the ring assumes the usual 30 s window.
    private const int Period = 30;
    private DateTimeOffset _until;

    public string Code { get; private set; } = "";
    public bool HasCode => Code.Length > 0;

    public void Clear() { Code = ""; _until = default; }

    public void Update(TotpCode code, DateTimeOffset now)
    {
        Code = code.Code;
        _until = now.AddSeconds(code.SecondsLeft);
    }

    public int SecondsLeft(DateTimeOffset now) =>
        HasCode ? Math.Max(0, (int)Math.Ceiling((_until - now).TotalSeconds)) : 0;

    public bool NeedsRefresh(DateTimeOffset now) => SecondsLeft(now) == 0;

    public double Fraction(DateTimeOffset now) => SecondsLeft(now) / (double)Period;

    /// <summary>"123456" reads as "123 456".</summary>
    public static string Group(string code) => code.Insert(code.Length / 2, " ");

    public static uint ColorArgb(int secondsLeft) =>
        secondsLeft > 10 ? 0xFF1E8E3E : secondsLeft > 5 ? 0xFFE8710A : 0xFFD93025;
}

public static class TotpActivityPolicy
{
    /// <summary>
    /// Every vault call restarts the core's idle clock, so polling for codes must stop once the
    /// user has been away for the auto-lock time, or the vault would never lock (0 = never locks).
    /// </summary>
    public static bool ShouldPoll(DateTimeOffset lastActivity, DateTimeOffset now, int autolockSeconds) =>
        autolockSeconds <= 0 || now - lastActivity < TimeSpan.FromSeconds(autolockSeconds);
}
