/*
 * Each vault.* core method gets one thin wrapper here that builds its parameters and sends them
 * through the injected ICoreCaller. Parameters are either a dictionary that VaultCreds.AddTo and
 * the optional fields are written into, or an anonymous object whose member names become the
 * parameter keys. The reply is either handed whole to a result type's FromJson or reduced to one
 * field with JsonRead. VaultApi keeps no state of its own beyond the caller, so its methods can be
 * called in any order the core accepts.
 */
using System.Text.Json;
using ClipBridge.Windows.Interop;

namespace ClipBridge.Windows.Logic;

/// <summary>密码库列表的查询条件：搜索、分组、类型、标签、回收站。</summary>
public sealed record VaultQuery(
    string Query = "", string GroupId = "", string Kind = "", string Tag = "",
    bool OnlyTrash = false, bool IncludeTrash = false)
{
    /// <summary>
    /// Only non-empty strings and true flags become keys, so a default VaultQuery produces an empty
    /// dictionary. For example, Query "bank" with OnlyTrash true gives
    /// {"query":"bank","trash":true}.
    /// </summary>
    public Dictionary<string, object> ToParams()
    {
        var p = new Dictionary<string, object>();
        if (Query.Length > 0) p["query"] = Query;
        if (GroupId.Length > 0) p["group_id"] = GroupId;
        if (Kind.Length > 0) p["kind"] = Kind;
        if (Tag.Length > 0) p["tag"] = Tag;
        if (OnlyTrash) p["trash"] = true;
        // 默认排除回收站；回收站视图单独请求。
        if (IncludeTrash) p["include_trash"] = true;
        return p;
    }
}

/// <summary>
/// 密码库的每一个内核操作（vault.*）。页面不该自己去拼 method 名字。
///
/// 这里返回原始 JsonElement，只管「调哪个 method、带什么 params」；读字段留给
/// ViewModel。`core` 可以是任何 ICoreCaller。
/// </summary>
public sealed class VaultApi(ICoreCaller core)
{
    // --- 解锁状态 ---

    public VaultStatus Status() => VaultStatus.FromJson(core.Call("vault.status"));

    /// <summary>
    /// The credentials are added first, then kdf only when it is non-empty, so an empty kdf sends
    /// no kdf key at all; the result is the create_ms field of the reply.
    /// </summary>
    public long Create(VaultCreds creds, string kdf = "")
    {
        var p = new Dictionary<string, object>();
        creds.AddTo(p);
        if (kdf.Length > 0) p["kdf"] = kdf;
        return JsonRead.Long(core.Call("vault.create", p), "create_ms");
    }

    /// <summary>
    /// Only the credentials are sent here, with no kdf; the caller gets the unlock_ms field of the
    /// reply.
    /// </summary>
    public long Unlock(VaultCreds creds)
    {
        var p = new Dictionary<string, object>();
        creds.AddTo(p);
        return JsonRead.Long(core.Call("vault.unlock", p), "unlock_ms");
    }

    /// <summary>锁上；返回「之前是不是开着」。</summary>
    public bool Lock() => JsonRead.Bool(core.Call("vault.lock"), "was_unlocked");

    /// <summary>
    /// 确认你输入的密码就是这把锁的主密码。
    /// </summary>
    public void VerifyMaster(VaultCreds creds)
    {
        // The reply is never read; the credentials go out under the same keys AddTo writes for
        // create and unlock.
        var p = new Dictionary<string, object>();
        creds.AddTo(p);
        core.Call("vault.verify_master", p);
    }

    /// <summary>
    /// The current credentials sit at the top level, while the new ones are written into a separate
    /// dictionary nested under "new", so both sets can use the same AddTo keys without overwriting
    /// each other.
    /// </summary>
    public void ChangeMaster(VaultCreds current, VaultCreds next, string kdf = "")
    {
        var p = new Dictionary<string, object>();
        current.AddTo(p);
        var nextP = new Dictionary<string, object>();
        next.AddTo(nextP);
        p["new"] = nextP;
        if (kdf.Length > 0) p["kdf"] = kdf;
        core.Call("vault.change_master", p);
    }

    // --- 生成 ---

    public PasswordStrength Strength(string password) =>
        PasswordStrength.FromJson(core.Call("vault.strength", new { password }));

    public GeneratedSecret Generate(GeneratorOptions options)
    {
        // The generator options supply every parameter; the reply's nested "strength" object is
        // parsed next to the generated value.
        var o = core.Call("vault.generate", options.ToParams());
        return new GeneratedSecret(JsonRead.Str(o, "value"),
            PasswordStrength.FromJson(JsonRead.Obj(o, "strength")));
    }

    // --- 健康 ---

    public HealthReport Health() => HealthReport.FromJson(core.Call("vault.health"));

    // --- 条目 ---

    /// <summary>搜索 + 分组 + 类型 + 标签 + 回收站 视图。</summary>
    public IReadOnlyList<EntrySummary> List(VaultQuery query) =>
        EntrySummary.ListFromJson(core.Call("vault.list", query.ToParams()));

    public EntryDetail Get(string id) => EntryDetail.FromJson(core.Call("vault.get", new { id }));

    /// <summary>看明文（password/totp-secret/note）。</summary>
    public string Reveal(string id, string field) =>
        JsonRead.Str(core.Call("vault.reveal", new { id, field }), "value");

    /// <summary>复制明文；同时返回剪贴板多少秒后清除。</summary>
    public CopyResult Copy(string id, string field)
    {
        // clear_after_s is read as a long and narrowed to int for CopyResult.
        var o = core.Call("vault.copy", new { id, field });
        return new CopyResult(JsonRead.Str(o, "value"), (int)JsonRead.Long(o, "clear_after_s"));
    }

    /// <summary>当前的一次性验证码和剩余秒数。</summary>
    public TotpCode Totp(string id)
    {
        var o = core.Call("vault.totp", new { id });
        return new TotpCode(JsonRead.Str(o, "code"), (int)JsonRead.Long(o, "seconds_left"));
    }

    /// <summary>
    /// The draft is nested under "entry"; Add serialises it with ToParams(true) and Update with
    /// ToParams(false), and that flag is the only difference between the two here.
    /// </summary>
    public string Add(EntryDraft draft) =>
        JsonRead.Str(core.Call("vault.add", new { entry = draft.ToParams(true) }), "id");

    public void Update(string id, EntryDraft draft) =>
        core.Call("vault.update", new { id, entry = draft.ToParams(false) });

    /// <summary>删除：返回是不是永久删除。</summary>
    public bool Delete(string id) => JsonRead.Bool(core.Call("vault.delete", new { id }), "permanent");

    /// <summary>从回收站还原整个条目。</summary>
    public void RestoreEntry(string id) => core.Call("vault.restore_entry", new { id });

    /// <summary>清空回收站；返回永久删掉的条目数。</summary>
    public int EmptyTrash() => (int)JsonRead.Long(core.Call("vault.empty_trash"), "removed");

    /// <summary>
    /// The anonymous member group_id is what fixes the snake_case key the core receives.
    /// </summary>
    public void Move(string id, string groupId) => core.Call("vault.move", new { id, group_id = groupId });

    // --- 历史 ---

    public IReadOnlyList<VersionInfo> History(string id) =>
        VersionInfo.ListFromJson(core.Call("vault.history", new { id }));

    public void HistoryRestore(string id, int index) =>
        core.Call("vault.history_restore", new { id, index });

    // --- 分组 ---

    public IReadOnlyList<GroupInfo> Groups() => GroupInfo.ListFromJson(core.Call("vault.groups"));

    /// <summary>在 parentId 下新建分组；返回新分组的 id。</summary>
    public string GroupAdd(string parentId, string name) =>
        JsonRead.Str(core.Call("vault.group_add", new { parent_id = parentId, name }), "id");

    public void GroupRename(string id, string name) => core.Call("vault.group_rename", new { id, name });

    public void GroupDelete(string id) => core.Call("vault.group_delete", new { id });

    // --- 附件 ---

    public void AttachAdd(string id, string name, string path) =>
        core.Call("vault.attach_add", new { id, name, path });

    /// <summary>
    /// This sends vault.attach_get with path as the destination and returns the reply's size field.
    /// </summary>
    public long AttachSave(string id, string name, string path) =>
        JsonRead.Long(core.Call("vault.attach_get", new { id, name, path }), "size");

    public void AttachRemove(string id, string name) => core.Call("vault.attach_remove", new { id, name });

    // --- 备份 ---

    public IReadOnlyList<BackupInfo> BackupList() => BackupInfo.ListFromJson(core.Call("vault.backup_list"));

    public BackupInfo BackupNow() => BackupInfo.FromJson(core.Call("vault.backup_now"));

    /// <summary>恢复前先核对：用凭据开这个快照，数数里面有什么。</summary>
    public BackupCheck BackupVerify(string name, VaultCreds creds)
    {
        // The snapshot name is put in first and the credentials are added after it, into the same
        // flat dictionary.
        var p = new Dictionary<string, object> { ["name"] = name };
        creds.AddTo(p);
        return BackupCheck.FromJson(core.Call("vault.backup_verify", p));
    }

    /// <summary>不写入，只预演恢复会带来什么。</summary>
    public RestorePreview PreviewRestore(string name, VaultCreds creds)
    {
        var p = new Dictionary<string, object> { ["name"] = name };
        // With null credentials only "name" is sent.
        creds?.AddTo(p);
        return RestorePreview.FromJson(core.Call("vault.restore_preview", p));
    }

    /// <summary>从备份恢复；<paramref name="ids"/> 选了就只恢复这些条目。</summary>
    public MergeStats Restore(string name, string mode, IReadOnlyCollection<string>? ids,
        VaultCreds? creds)
    {
        var p = new Dictionary<string, object> { ["name"] = name, ["mode"] = mode };
        // A null or empty id set sends no "ids" key, which means the whole backup is restored as
        // the summary describes.
        if (ids is { Count: > 0 }) p["ids"] = ids;
        creds?.AddTo(p);
        return MergeStats.FromJson(core.Call("vault.restore", p));
    }

    // --- 导出导入 ---

    public MergeStats ImportFile(string path, VaultCreds creds)
    {
        var p = new Dictionary<string, object> { ["path"] = path };
        creds.AddTo(p);
        return MergeStats.FromJson(core.Call("vault.import_file", p));
    }

    /// <summary>第三方 CSV 只认明文，不收密钥文件。</summary>
    public (int Added, int Skipped) ImportCsv(string path)
    {
        // No credentials are sent; the added and skipped counts are narrowed from long to int.
        var o = core.Call("vault.import_csv", new { path });
        return ((int)JsonRead.Long(o, "added"), (int)JsonRead.Long(o, "skipped"));
    }

    public void ExportFile(string path, VaultCreds master, VaultCreds fileCreds, string kdf = "")
    {
        var p = new Dictionary<string, object> { ["path"] = path };
        // The master credentials go under the confirm_* keys, so fileCreds can use AddTo's default
        // keys without a clash.
        master.AddTo(p, "confirm_password", "confirm_key_file_b64");
        fileCreds.AddTo(p);
        if (kdf.Length > 0) p["kdf"] = kdf;
        core.Call("vault.export_file", p);
    }

    public void ExportCsv(string path, VaultCreds master)
    {
        var p = new Dictionary<string, object> { ["path"] = path };
        // As in ExportFile, the master credentials are sent under the confirm_* keys; CSV export
        // takes no file credentials or kdf.
        master.AddTo(p, "confirm_password", "confirm_key_file_b64");
        core.Call("vault.export_csv", p);
    }
}
