/*
 * Drives the vault shell logic through VaultApi over a RecordingCore, checking both the JSON
 * parameters sent and how replies become view state. The cases cover creation and unlock, rate
 * limiting, entry editing and validation, group and list filtering, clipboard clearing, TOTP
 * countdown, field reveal, backup restore, export, master-password change, health report and
 * settings ranges. Replies are queued per method and consumed in call order, so a test that calls
 * one method several times queues a reply for each call. Form checks and views are static helpers
 * tested alongside the calls that feed them.
 */
using System.Text.Json;
using ClipBridge.Windows;
using ClipBridge.Windows.Interop;
using ClipBridge.Windows.Logic;

namespace ClipBridge.Tests;

public class VaultTests
{
    private static readonly DateTimeOffset Now = new(2026, 12, 13, 10, 0, 0, TimeSpan.Zero);
    /// <summary>
    /// Unix seconds for Now, used to build expires_at and backup times relative to the fixed
    /// instant.
    /// </summary>
    private static readonly long T = Now.ToUnixTimeSeconds();

    /// <summary>
    /// Reads a string property from recorded parameters; throws if the property is absent.
    /// </summary>
    private static string? S(JsonElement p, string name) => p.GetProperty(name).GetString();

    [Fact]
    public void Create_then_unlock_through_the_core_and_status_picks_the_screen()
    {
        var core = new RecordingCore().Reply("vault.create", """{"create_ms":900}""")
            .Reply("vault.status", """{"exists":true,"unlocked":false,"autolock_s":300,"clip_clear_s":20,"kdf":"high"}""")
            .Reply("vault.unlock", """{"unlock_ms":4000}""");
        var api = new VaultApi(core);

        // Mismatched passwords give the mismatch error. A matching pair with strength "weak"
        // deconstructs to a null error and true.
        Assert.Equal("两次输入的密码不一致。", CreateVaultForm.Check("pw", "px", "strong").Error);
        Assert.True(CreateVaultForm.Check("pw", "pw", "weak") is (null, true));
        Assert.Equal(900, api.Create(new VaultCreds("pw", [1, 2]), "high"));
        var p = core.Last("vault.create");
        // The key-file bytes [1, 2] are sent base64-encoded as "AQI=".
        Assert.Equal(("pw", "AQI=", "high"), (S(p, "password"), S(p, "key_file_b64"), S(p, "kdf")));

        var status = api.Status();
        // The vault exists but is not unlocked, so the locked screen is chosen.
        Assert.Equal(VaultScreen.Locked, VaultScreens.From(status));
        Assert.Equal((300, 20, "high"), (status.AutolockS, status.ClipClearS, status.Kdf));
        Assert.Equal(4000, api.Unlock(new VaultCreds("pw")));
    }

    [Fact]
    public void Failed_unlock_holds_the_button_only_when_rate_limited()
    {
        VaultResult<long> limited;
        // The core throws RATE_LIMITED with a 12 s retry; the catch turns it into a failed
        // VaultResult holding the code and the wait.
        try { limited = VaultResult<long>.Success(new VaultApi(new RecordingCore().Fail("vault.unlock", "RATE_LIMITED", 12)).Unlock(new("x"))); }
        catch (CoreException ex) { limited = VaultResult<long>.Fail(ex.Code, ex.RetryAfterSeconds); }
        var outcome = UnlockOutcome.FromError(limited.ErrorCode!, limited.RetryAfterSeconds);
        var wrong = UnlockOutcome.FromError("VAULT_WRONG_CREDENTIALS", 0);

        Assert.Equal((false, 0L, Strings.ErrVaultRateLimited(12)), (limited.Ok, limited.Value, limited.Error));
        Assert.Equal((12, false), (outcome.RetryAfterSeconds, outcome.IsWrongCredentials));
        // RATE_LIMITED with a retry of 0 still waits 1 s. Wrong credentials wait 0 and are flagged
        // as such.
        Assert.Equal((1, 0, true), (UnlockOutcome.FromError("RATE_LIMITED", 0).RetryAfterSeconds, wrong.RetryAfterSeconds, wrong.IsWrongCredentials));
        var rate = new RateLimitCountdown();
        rate.Start(outcome.RetryAfterSeconds, Now);
        // 12 − 9.1 = 2.9 s left, shown as 3, so seconds round up; at exactly 12 s the block has
        // ended.
        Assert.Equal((true, 3, false), (rate.IsBlocked(Now), rate.SecondsLeft(Now.AddSeconds(9.1)), rate.IsBlocked(Now.AddSeconds(12))));
    }

    [Fact]
    public void Edited_entry_loads_reveals_validates_and_saves()
    {
        // Three vault.reveal replies are queued in the order the loader asks: password, TOTP
        // secret, then the protected PIN field.
        var core = new RecordingCore().Reply("vault.get", """
            {"id":"e1","title":"Mail","user":"ann","group":"g1","has_totp":true,"tags":["a","b"],
             "has_password":true,"fields":[{"name":"PIN","protected":true,"has_value":true},
             {"name":"Empty","protected":true},{"name":"Note","value":"plain"}]}
            """).Reply("vault.reveal", """{"value":"pw"}""").Reply("vault.reveal", """{"value":"JBSWY3DP"}""")
            .Reply("vault.reveal", """{"value":"1234"}""").Reply("vault.add", """{"id":"e2"}""");
        var api = new VaultApi(core);
        var draft = EntryDraftLoader.Load(api, "e1");
        var before = draft.Clone();
        // "Empty" is protected but has no value, so it is not fetched and loads as "". "Note" is
        // not protected and its inline value is used.
        Assert.Equal(["password", "totp_secret", "field:PIN"],
            core.Calls.Where(c => c.Method == "vault.reveal").Select(c => S(c.Params, "field")));
        Assert.Equal(("ann", "pw", "JBSWY3DP"), (draft.Username, draft.Password, draft.Totp));
        Assert.Equal(["1234", "", "plain"], draft.Fields.Select(f => f.Value));

        // Tags typed with a full-width comma split the same way as the loaded ["a", "b"], so the
        // draft still matches the snapshot.
        draft.TagsText = "a，b";
        Assert.True(draft.SameContentAs(before));
        draft.Password = "new";
        Assert.False(draft.SameContentAs(before));
        Assert.False(EntryValidator.HasErrors(EntryValidator.Validate(draft)));

        api.Update("e1", draft);
        var entry = core.Last("vault.update").GetProperty("entry");
        Assert.Equal(("new", 3, 2), (S(entry, "password"), entry.GetProperty("fields").GetArrayLength(), entry.GetProperty("tags").GetArrayLength()));
        // An update leaves out group_id; an add sends the group the entry was loaded from.
        Assert.False(entry.TryGetProperty("group_id", out _));
        Assert.Equal("e2", api.Add(draft));
        Assert.Equal("g1", S(core.Last("vault.add").GetProperty("entry"), "group_id"));
    }

    [Fact]
    public void Validator_flags_blank_reserved_and_duplicate_field_names_but_skips_blank_rows()
    {
        // Field rows: " pin " and "PIN" clash after trimming and ignoring case. A nameless row
        // with a value needs a name. "Password" and "kph:x" are refused names. A fully empty row
        // is skipped.
        var d = new EntryDraft
        {
            Title = " ",
            Fields = [new() { Name = " pin ", Value = "1" }, new() { Name = "PIN" }, new() { Value = "v" },
                      new() { Name = "Password" }, new() { Name = "kph:x" }, new()],
        };

        var issues = EntryValidator.Validate(d);

        // The duplicate is reported under the later name, "PIN", and messages follow row order
        // after the title error.
        Assert.Equal(["请填写标题。", Strings.ValFieldDuplicate("PIN"), Strings.ValFieldName(""),
            Strings.ValFieldName("Password"), Strings.ValFieldName("kph:x")], issues.Select(i => i.Message));
    }

    [Fact]
    public void List_filters_by_group_subtree_and_expiry_and_hides_the_trash_group()
    {
        // Groups arrive out of order, with the child before its parent; the trash group is
        // expected to be left out of the tree.
        var groups = GroupInfo.ListFromJson(JsonDocument.Parse("""
            {"groups":[{"id":"b","parent_id":"a","name":"B","entries":1},{"id":"r","name":"Root"},
             {"id":"a","parent_id":"r","name":"A","entries":1},{"id":"t","parent_id":"r","name":"Trash","is_trash":true}]}
            """).RootElement);
        var core = new RecordingCore().Reply("vault.list", $$"""
            {"entries":[{"id":"1","title":"zeta","group":"b","expires_at":{{T + 86400}}},{"id":"2","title":"Alpha","group":"r"},
             {"id":"3","title":"beta","group":"a","user":"bo","kind":"apikey","expires_at":{{T - 1}}}]}
            """);
        // The Trash quick filter with text "x" is expected to send query "x" and trash true.
        var entries = new VaultApi(core).List(QuickFilters.ToQuery(QuickFilter.Trash, "x"));

        // Each level of depth adds two full-width spaces before the name.
        Assert.Equal(["Root", "　　A", "　　　　B"], GroupTree.Flatten(groups).Select(n => n.Name));
        Assert.Equal("　　　　B", GroupTree.Choices(groups)[2].ToString());
        // The subtree of a covers a and b, so entries 3 (in a) and 1 (in b) are kept, in that
        // order.
        var inA = QuickFilters.Apply(entries, QuickFilter.All, GroupTree.WithDescendants(groups, "a"), "", Now);
        Assert.Equal(["3", "1"], inA.Select(e => e.Id));
        // The Expiring filter keeps both entries with an expires_at, one due in a day and one
        // already past, even with the text "q".
        Assert.Equal(["1", "3"], QuickFilters.Apply(entries, QuickFilter.Expiring, null, "q", Now).Select(e => e.Id));
        // Entry 3 is an apikey and expired one second before Now, so its row shows the key icon
        // and the expired suffix.
        Assert.Equal("🔑  beta  ·  bo（已过期）", EntryRow.From(inA, Now)[0].ToString());
        Assert.Equal(("x", true), (S(core.Last("vault.list"), "query"), core.Last("vault.list").GetProperty("trash").GetBoolean()));
    }

    [Fact]
    public void Copied_secret_is_cleared_only_while_still_on_the_clipboard()
    {
        var core = new RecordingCore().Reply("vault.copy", """{"value":"pw","clear_after_s":20}""");
        var copy = new VaultApi(core).Copy("e1", "password");
        var guard = new ClipboardClearGuard();
        // The delay armed on the guard comes straight from clear_after_s in the copy reply.
        guard.Arm(7, copy.ClearAfterSeconds);

        Assert.Equal(new CopyResult("pw", 20), copy);
        Assert.Equal(ClearDecision.Clear, guard.OnTimer(7));
        Assert.Equal(ClearDecision.SkipChanged, guard.OnTimer(8));
    }

    [Fact]
    public void Totp_counts_down_locally_and_polls_only_while_the_user_is_around()
    {
        var code = new VaultApi(new RecordingCore().Reply("vault.totp", """{"code":"123456","seconds_left":7}""")).Totp("e1");
        var totp = new TotpCountdown();
        totp.Update(code, Now);

        // seconds_left 7 at Now; 2.5 s later 4.5 s remain, shown as 5. The code is split 3+3 for
        // display.
        Assert.Equal(("123 456", 5, false), (TotpCountdown.Group(totp.Code), totp.SecondsLeft(Now.AddSeconds(2.5)), totp.NeedsRefresh(Now)));
        Assert.Equal((true, 0xFFE8710A), (totp.NeedsRefresh(Now.AddSeconds(7)), TotpCountdown.ColorArgb(totp.SecondsLeft(Now))));
        // Polling continues while the idle time is under the 300 s limit and stops once it reaches
        // it; a limit of 0 never stops it.
        Assert.True(TotpActivityPolicy.ShouldPoll(Now, Now.AddSeconds(299), 300));
        Assert.False(TotpActivityPolicy.ShouldPoll(Now, Now.AddSeconds(300), 300));
        Assert.True(TotpActivityPolicy.ShouldPoll(Now, Now.AddDays(1), 0));
    }

    [Fact]
    public void Revealed_field_hides_itself_and_never_follows_another_entry()
    {
        var detail = EntryDetail.FromJson(JsonDocument.Parse(
            """{"id":"e1","has_password":true,"fields":[{"name":"PIN","protected":true,"has_value":true}]}""").RootElement);
        // Only protected rows with a value become fetchable rows: password first, then field:PIN.
        var rows = DetailRows.Build(detail);
        var reveal = new RevealState();
        reveal.SelectEntry("e1");
        reveal.Reveal("field:PIN", Now);

        Assert.Equal(["password", "field:PIN"], rows.Select(r => r.Key));
        Assert.True(rows.All(DetailRows.NeedsFetch));
        // With no fetched value, a protected row shows a mask.
        Assert.Equal("••••••••", DetailRows.Display(rows[1], null));
        Assert.True(reveal.IsRevealed("field:PIN", Now.AddSeconds(29)));
        // A reveal lasts 30 s. At 30 s Expired reports it once; at 31 s it is gone, so the list is
        // empty.
        Assert.Equal(["field:PIN"], reveal.Expired(Now.AddSeconds(30)));
        Assert.Empty(reveal.Expired(Now.AddSeconds(31)));
        reveal.Reveal("password", Now);
        // Switching entries drops every reveal, so nothing carries over to e2.
        reveal.SelectEntry("e2");
        Assert.False(reveal.IsRevealed("password", Now));
    }

    [Fact]
    public void Backups_list_preview_and_restore_ticked_entries_or_confirmed_replace()
    {
        // Two vault.restore replies are queued: one with stats for the entries restore, and an
        // empty one for the replace.
        var core = new RecordingCore()
            .Reply("vault.backup_list", $$"""{"backups":[{"name":"b1","time":{{T - 3600}},"size":1536,"reason":"restore"}]}""")
            .Reply("vault.restore_preview", """{"only_in_backup":[{"id":"x","title":"X"}],"only_in_current":[{"id":"y"}],"same":4}""")
            .Reply("vault.restore", """{"stats":{"entries_added":1}}""").Reply("vault.restore", "{}");
        var api = new VaultApi(core);

        var row = BackupRow.From(api.BackupList()[0], Now, TimeZoneInfo.Utc);
        // T − 3600 in UTC is 09:00, and 1536 bytes is 1.5 KB.
        Assert.Equal(("09:00", "恢复前", "1.5 KB"), (row.TimeText, row.ReasonText, row.SizeText));

        var sel = new RestoreSelection(api.PreviewRestore("b1", null!));
        // With a null password, no password key is sent in the preview request.
        Assert.False(core.Last("vault.restore_preview").TryGetProperty("password", out _));
        // Entries only in the backup can be ticked; entries only in the current vault cannot.
        Assert.Equal([(DiffSection.OnlyInBackup, true), (DiffSection.OnlyInCurrent, false)], sel.Groups().Select(g => (g.Section, g.Selectable)));
        // Restoring selected entries needs at least one tick; a replace does not.
        Assert.False(sel.CanRestore(RestoreMode.Entries));
        sel.Set("x", true);
        var stats = api.Restore("b1", RestoreModes.Wire(RestoreMode.Entries), sel.SelectedIds, null);
        Assert.Equal(["x"], core.Last("vault.restore").GetProperty("ids").EnumerateArray().Select(i => i.GetString()));
        Assert.Equal("新增 1 个条目。", StatsText.Describe(stats));

        Assert.True(sel.CanRestore(RestoreMode.Replace));
        // Replace needs the confirmation word alone, with surrounding spaces allowed; extra text
        // is refused.
        Assert.True(RestoreModes.ReplaceConfirmed(" 替换 ") && !RestoreModes.ReplaceConfirmed("替换吧"));
        // An empty stats reply is described as no changes.
        Assert.Equal("没有变化。", StatsText.Describe(api.Restore("b1", RestoreModes.Wire(RestoreMode.Replace), null, null)));
        Assert.Equal("replace", S(core.Last("vault.restore"), "mode"));
    }

    [Fact]
    public void Export_checks_the_form_then_sends_both_credential_sets()
    {
        var core = new RecordingCore();

        // The form checks the current master password first, then the new file password against
        // its confirmation.
        Assert.Equal(("请输入当前的主密码。", "两次输入的密码不一致。"), (ExportForm.CheckKdbx("", "f", "f"), ExportForm.CheckKdbx("m", "f", "g")));
        Assert.True(ExportForm.CsvConfirmed(" 明文 ") && ExportForm.CheckCsv("m") is null);
        new VaultApi(core).ExportFile("/x.kdbx", new VaultCreds("m"), new VaultCreds("f"));
        var p = core.Last("vault.export_file");
        // The current master goes as confirm_password and the file's own password as password.
        Assert.Equal(("m", "f"), (S(p, "confirm_password"), S(p, "password")));
    }

    [Fact]
    public void Change_master_nests_the_new_credentials()
    {
        var core = new RecordingCore();

        // Same order of checks as export: current password first, then whether the new pair
        // matches.
        Assert.Equal(("请输入当前的主密码。", "两次输入的密码不一致。"), (ChangeMasterForm.Check("", "n", "n"), ChangeMasterForm.Check("o", "n", "m")));
        new VaultApi(core).ChangeMaster(new VaultCreds("o"), new VaultCreds("n", [9]));
        var p = core.Last("vault.change_master");
        // The new credentials are nested under "new", with the key-file byte 9 encoded as "CQ==".
        Assert.Equal(("o", "n", "CQ=="), (S(p, "password"), S(p.GetProperty("new"), "password"), S(p.GetProperty("new"), "key_file_b64")));
    }

    [Fact]
    public void Health_report_shows_only_sections_with_findings()
    {
        var core = new RecordingCore().Reply("vault.health",
            """{"weak":[{"id":"1","title":"A"}],"expired":[{"id":"2","title":"B","info":"x"},{"id":"1","title":"A"}],"without_totp":3}""");

        var report = new VaultApi(core).Health();

        // without_totp is a plain count and forms no group; only weak and expired appear, with 1
        // and 2 items.
        Assert.Equal([(UiText.Weak, 1), ("已过期", 2)], HealthView.Groups(report).Select(g => (g.Title, g.Items.Count)));
        Assert.Equal("发现 3 处需要注意的地方。", HealthView.Summary(report));
        // A default JsonElement gives a report with no findings and the no-problems summary.
        Assert.Equal((3, "没有发现问题。"), (report.WithoutTotp, HealthView.Summary(HealthReport.FromJson(default))));
    }

    [Fact]
    public void Vault_settings_accept_zero_or_the_stated_ranges()
    {
        // 0 turns the feature off. Other values must lie in the stated range, so 29 s of autolock
        // and 301 s of clipboard clear are refused.
        Assert.Equal((0, 300), (VaultSettingsForm.ParseAutolock(" 0 ").Seconds, VaultSettingsForm.ParseAutolock("300").Seconds));
        Assert.Equal(Strings.VaultAutolockInvalid(0, 86400), VaultSettingsForm.ParseAutolock("29").Error);
        Assert.Equal((0, 5), (VaultSettingsForm.ParseClipClear("0").Seconds, VaultSettingsForm.ParseClipClear("5").Seconds));
        Assert.Equal(Strings.VaultClipClearInvalid(5, 300), VaultSettingsForm.ParseClipClear("301").Error);
    }
}
