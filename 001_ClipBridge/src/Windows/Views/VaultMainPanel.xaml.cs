/*
 * Runs the unlocked vault page: a quick-filter and group column, an entry list and an in-place
 * detail pane. Every filter, group or search change ends in ReloadAsync. It fetches entries and
 * groups from the shell at the same time and drops results that a newer reload has overtaken. It
 * then hands off to ApplyListAsync, which narrows the list locally, restores the selection and
 * updates the detail pane. The _suppress flag keeps code-driven selection and text changes from
 * re-entering those handlers. Attach must run before any reload, because _shell is dereferenced
 * with !.
 */
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

/// 窗口内的密码库主页：左栏筛选 + 中列表 + 右详情，就地编辑
public partial class VaultMainPanel : UserControl
{
    /// <summary>
    /// Debounce for search: each keystroke restarts the timer, so typing "abc" quickly produces one
    /// reload 250 ms after the last key.
    /// </summary>
    private readonly System.Windows.Threading.DispatcherTimer _searchTimer = new()
    {
        Interval = TimeSpan.FromMilliseconds(250),
    };

    /// <summary>
    /// Set by Attach; handlers below dereference it with ! and assume Attach has run.
    /// </summary>
    private ShellController? _shell;
    /// <summary>
    /// Last list returned for the server-side query; ApplyListAsync narrows it again by group
    /// scope, filter and search.
    /// </summary>
    private IReadOnlyList<EntrySummary> _entries = Array.Empty<EntrySummary>();
    private IReadOnlyList<GroupInfo> _groups = Array.Empty<GroupInfo>();
    private QuickFilter _filter = QuickFilter.All;
    /// <summary>
    /// Empty string means no group scope; otherwise the id of the selected group.
    /// </summary>
    private string _groupId = "";
    /// <summary>
    /// Ordering token: each ReloadAsync takes the next value, and Reset bumps it too. If reload A
    /// holds 5 and reload B holds 6, A sees 5 != 6 when it finishes and discards its results.
    /// </summary>
    private int _loadGeneration;
    /// <summary>
    /// True while the code itself changes selections or the search box, so the SelectionChanged and
    /// TextChanged handlers ignore those changes instead of starting another reload.
    /// </summary>
    private bool _suppress;

    /// 解锁态上的"密码库失联"信号：外部写入或守护进程重启把解锁失效了
    public event Action? LockedDetected;

    /// 子页里设置/密码改变了自动锁定：窗口外壳跟着刷一下标题的锁定提示
    public event Action<int>? AutolockChanged;

    public VaultMainPanel()
    {
        InitializeComponent();
        // Suppressed so that selecting the first filter during construction does not reach
        // FilterList_SelectionChanged and start a reload.
        _suppress = true;
        foreach (var filter in QuickFilters.All)
        {
            FilterList.Items.Add(new ListBoxItem
            {
                Tag = filter,
                Content = QuickFilters.Label(filter),
                Padding = new Thickness(8, 5, 6, 5),
            });
        }
        FilterList.SelectedIndex = 0;
        _suppress = false;
        // Stops before reloading so each pause in typing fires one reload.
        _searchTimer.Tick += async (_, _) => { _searchTimer.Stop(); await ReloadAsync(); };
        // 操作即活跃：任何鼠标/键盘动作都刷新自动锁定的计时
        PreviewMouseMove += (_, _) => NoteActivity();
        PreviewMouseDown += (_, _) => NoteActivity();
        PreviewKeyDown += (_, _) => NoteActivity();
        UpdateToolbar();
    }

    internal void Attach(ShellController shell)
    {
        _shell = shell;
        Detail.Attach(shell);
        // Edits made inside the detail pane refresh the list; the returned task is deliberately
        // discarded.
        Detail.DataChanged += () => _ = ReloadAsync();
    }

    private Window OwnerWindow => Window.GetWindow(this)!;

    private void NoteActivity()
    {
        Detail.MarkActivity();
        _shell?.NoteVaultActivity();
    }

    /// 登录/创建成功后调用
    public async Task OnUnlockedAsync(VaultStatus status)
    {
        // Both the detail pane and the shell need the vault's autolock value.
        Detail.AutolockSeconds = status.AutolockS;
        _shell!.VaultAutolockSeconds = status.AutolockS;
        ResetFilters();
        await ReloadAsync();
    }

    /// 锁定/离开时清空界面
    public void Reset()
    {
        // Bumping the generation makes any reload still in flight discard its result instead of
        // repopulating a locked page.
        _loadGeneration++;
        _searchTimer.Stop();
        Detail.Clear();
        _entries = Array.Empty<EntrySummary>();
        _groups = Array.Empty<GroupInfo>();
        // Suppressed so clearing the search box does not restart the debounce timer.
        _suppress = true;
        EntryList.ItemsSource = null;
        GroupList.ItemsSource = null;
        SearchBox.Clear();
        _suppress = false;
        ResetFilters();
        CountText.Text = "";
        EmptyText.Visibility = Visibility.Collapsed;
        UpdateToolbar();
    }

    private void ResetFilters()
    {
        _filter = QuickFilter.All;
        _groupId = "";
        _suppress = true;
        FilterList.SelectedIndex = 0;
        GroupList.SelectedItem = null;
        SearchBox.Clear();
        _suppress = false;
    }

    /// <summary>
    /// Normalised once and used in three places: the server query, the local filter and the
    /// empty-list message.
    /// </summary>
    private string SearchText => SearchInput.Normalize(SearchBox.Text);

    public async Task ReloadAsync(string? selectId = null)
    {
        // Captures this reload's generation before any await.
        var gen = ++_loadGeneration;
        var query = QuickFilters.ToQuery(_filter, SearchText);
        // Both calls start before either is awaited, so the list and group requests run
        // concurrently.
        var listTask = _shell!.VaultCallAsync(api => api.List(query));
        var groupsTask = _shell.VaultCallAsync(api => api.Groups());
        var list = await listTask;
        var groups = await groupsTask;
        if (gen != _loadGeneration)
        {
            return; // 中间发生了更新的刷新
        }

        if (!list.Ok)
        {
            // A locked vault is reported through LockedDetected rather than as a status message.
            // On any failure the previous _entries stay in place.
            if (list.ErrorCode == "VAULT_LOCKED")
            {
                LockedDetected?.Invoke();
            }
            else
            {
                _shell.ShowStatus(list.Error ?? "密码库操作失败。");
            }
            return;
        }
        _entries = list.Value!;
        // A failed groups call keeps the previous group list while the entries still refresh.
        if (groups.Ok)
        {
            _groups = groups.Value!;
            _suppress = true;
            var nodes = GroupTree.Flatten(_groups);
            GroupList.ItemsSource = nodes;
            // Reselects the node whose id matches _groupId; null when there is none.
            GroupList.SelectedItem = nodes.FirstOrDefault(n => n.Id == _groupId);
            _suppress = false;
        }
        // Without an explicit id, the entry already open in the detail pane stays selected.
        await ApplyListAsync(selectId ?? Detail.CurrentId);
    }

    private async Task ApplyListAsync(string? selectId)
    {
        // One timestamp feeds both Apply and From, so filtering and row text agree on the current
        // time.
        var now = DateTimeOffset.UtcNow;
        // Scope is null without a group; otherwise it covers the group and all its descendants, so
        // a parent group also lists entries from its subgroups.
        var scope = _groupId.Length == 0 ? null : GroupTree.WithDescendants(_groups, _groupId);
        var rows = EntryRow.From(QuickFilters.Apply(_entries, _filter, scope, SearchText, now), now);
        _suppress = true;
        EntryList.ItemsSource = rows;
        // If the wanted id is not among the filtered rows, the selection is cleared and the detail
        // pane emptied below.
        var match = selectId == null ? null : rows.FirstOrDefault(r => r.Id == selectId);
        EntryList.SelectedItem = match;
        _suppress = false;
        CountText.Text = ListTexts.Count(rows.Count);
        EmptyText.Text = ListTexts.Empty(_filter, SearchText.Length > 0);
        EmptyText.Visibility = rows.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        UpdateToolbar();
        // ShowAsync runs only when the detail would change; if the same entry stays selected, the
        // detail pane is not reloaded.
        if (match == null)
        {
            await Detail.ShowAsync(null);
        }
        else if (Detail.CurrentId != match.Id)
        {
            await Detail.ShowAsync(match.Id);
        }
    }

    private string? SelectedId => (EntryList.SelectedItem as EntryRow)?.Id;

    private void UpdateToolbar()
    {
        var toolbar = ToolbarState.For(_filter, SelectedId != null);
        EditButton.IsEnabled = toolbar.CanEdit;
        DeleteButton.IsEnabled = toolbar.CanDelete;
        DeleteButton.Content = toolbar.DeleteLabel;
        RestoreButton.IsEnabled = toolbar.CanRestore;
        // Restore and Empty Trash appear only in the Trash filter, where New is disabled.
        RestoreButton.Visibility = _filter == QuickFilter.Trash ? Visibility.Visible : Visibility.Collapsed;
        EmptyTrashButton.Visibility = _filter == QuickFilter.Trash ? Visibility.Visible : Visibility.Collapsed;
        EmptyTrashButton.IsEnabled = toolbar.CanEmptyTrash;
        NewButton.IsEnabled = _filter != QuickFilter.Trash;
        // Group rename and delete need a group node selected in the list.
        var isGroup = GroupList.SelectedItem is GroupNode;
        RenameGroupButton.IsEnabled = isGroup;
        DeleteGroupButton.IsEnabled = isGroup;
    }

    /// 跳转到指定条目：清空筛选与搜索后选中它。
    public async Task JumpToAsync(string id)
    {
        // Clears every filter first so the target entry cannot be hidden by the current filter,
        // group or search.
        _filter = QuickFilter.All;
        _groupId = "";
        _suppress = true;
        FilterList.SelectedIndex = 0;
        GroupList.SelectedItem = null;
        SearchBox.Clear();
        _suppress = false;
        await ReloadAsync(selectId: id);
    }

    // ----- 事件 -----

    private async void FilterList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_suppress && FilterList.SelectedItem is ListBoxItem { Tag: QuickFilter filter })
        {
            _filter = filter;
            // A quick filter replaces any group scope; the group deselection is suppressed so it
            // does not trigger a second reload.
            _groupId = "";
            _suppress = true;
            GroupList.SelectedItem = null;
            _suppress = false;
            await ReloadAsync();
        }
    }

    private async void GroupList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_suppress)
        {
            return;
        }
        // Deselecting a group only refreshes the toolbar; it leaves _groupId and the list as they
        // are.
        if (GroupList.SelectedItem is not GroupNode node)
        {
            UpdateToolbar();
            return;
        }
        _groupId = node.Id;
        // Choosing a group resets the quick filter to All, so the two selections never combine.
        _filter = QuickFilter.All;
        _suppress = true;
        FilterList.SelectedIndex = 0;
        _suppress = false;
        await ReloadAsync();
    }

    private async void EntryList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_suppress)
        {
            return;
        }
        UpdateToolbar();
        await Detail.ShowAsync(SelectedId);
    }

    private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The hint is updated before the suppress check, so a programmatic clear still shows it.
        SearchHint.Visibility = SearchBox.Text.Length == 0 ? Visibility.Visible : Visibility.Collapsed;
        if (_suppress)
        {
            return;
        }
        _searchTimer.Stop();
        _searchTimer.Start();
    }

    // ----- 工具栏与删除 -----

    private async void New_Click(object sender, RoutedEventArgs e)
    {
        // The current group and the kind derived from the filter become defaults for the new
        // entry. The editor returns the saved id, or null on cancel.
        var id = await EntryEditorWindow.ShowAsync(OwnerWindow, _shell!, _groups, "", _groupId, QuickFilters.KindOf(_filter));
        if (id == null)
        {
            return;
        }
        await JumpToAsync(id);
        _shell!.ShowStatus("已保存");
    }

    private async void Edit_Click(object sender, RoutedEventArgs e)
    {
        if (SelectedId is not { } id)
        {
            _shell!.ShowStatus("请先选择一个条目。");
            return;
        }
        var saved = await EntryEditorWindow.ShowAsync(OwnerWindow, _shell!, _groups, id, "", "");
        if (saved == null)
        {
            return;
        }
        // Clearing first matters because ApplyListAsync calls ShowAsync only when Detail.CurrentId
        // differs from the matched row.
        Detail.Clear();
        await ReloadAsync(selectId: saved);
        _shell!.ShowStatus("已保存");
    }

    private async void Delete_Click(object sender, RoutedEventArgs e)
    {
        if (SelectedId is not { } id)
        {
            _shell!.ShowStatus("请先选择一个条目。");
            return;
        }
        // In the Trash view, delete is permanent, so the warning text and the confirm style both
        // change.
        var permanent = _filter == QuickFilter.Trash;
        var message = permanent
            ? "永久删除这个条目？这无法撤销（只有备份里还留有旧文件）。"
            : "把这个条目移入回收站？之后还可以从回收站还原。";
        if (!VaultUi.Confirm(OwnerWindow, message, "ClipBridge", permanent))
        {
            return;
        }
        var result = await _shell!.VaultCallAsync(api => api.Delete(id));
        if (!result.Ok)
        {
            VaultUi.Error(OwnerWindow, result.Error, "ClipBridge");
            return;
        }
        Detail.Clear();
        await ReloadAsync();
        // The Delete result is true when the entry was removed permanently and false when it went
        // to the trash.
        _shell.ShowStatus(result.Value ? "已永久删除" : "已移入回收站");
    }

    private async void RestoreEntry_Click(object sender, RoutedEventArgs e)
    {
        if (SelectedId is not { } id)
        {
            _shell!.ShowStatus("请先选择一个条目。");
            return;
        }
        var result = await _shell!.VaultCallAsync(api => api.RestoreEntry(id));
        if (!result.Ok)
        {
            VaultUi.Error(OwnerWindow, result.Error, "ClipBridge");
            return;
        }
        Detail.Clear();
        await ReloadAsync();
        _shell.ShowStatus("已还原");
    }

    private async void EmptyTrash_Click(object sender, RoutedEventArgs e)
    {
        // Counts the trash with a separate query, because _entries reflects the current filter. If
        // that query fails, the count falls back to _entries.Count.
        var countResult = await _shell!.VaultCallAsync(api => api.List(new VaultQuery("", "", "", "", true, false)));
        var count = countResult.Ok ? countResult.Value!.Count : _entries.Count;
        if (count == 0)
        {
            _shell.ShowStatus("回收站已经是空的。");
            return;
        }
        if (!VaultUi.Confirm(OwnerWindow, Strings.EmptyTrashConfirm(count), "ClipBridge", true))
        {
            return;
        }
        var result = await _shell.VaultCallAsync(api => api.EmptyTrash());
        if (!result.Ok)
        {
            VaultUi.Error(OwnerWindow, result.Error, "ClipBridge");
            return;
        }
        Detail.Clear();
        await ReloadAsync();
        _shell.ShowStatus(Strings.TrashEmptied(result.Value));
    }

    private async void NewGroup_Click(object sender, RoutedEventArgs e)
    {
        var name = InputWindow.Ask(OwnerWindow, "新建分组", "分组名称：", "", GroupNames.Normalize);
        if (name == null)
        {
            return;
        }
        // The new group is created under the currently scoped group, or at top level when _groupId
        // is empty.
        var parent = _groupId;
        var result = await _shell!.VaultCallAsync(api => api.GroupAdd(parent, name));
        if (!result.Ok)
        {
            VaultUi.Error(OwnerWindow, result.Error, "ClipBridge");
            return;
        }
        await ReloadAsync();
    }

    private async void RenameGroup_Click(object sender, RoutedEventArgs e)
    {
        if (GroupList.SelectedItem is not GroupNode node)
        {
            return;
        }
        var name = InputWindow.Ask(OwnerWindow, "重命名", "分组名称：", node.Name, GroupNames.Normalize);
        if (name == null)
        {
            return;
        }
        var result = await _shell!.VaultCallAsync(api => api.GroupRename(node.Id, name));
        if (!result.Ok)
        {
            VaultUi.Error(OwnerWindow, result.Error, "ClipBridge");
            return;
        }
        await ReloadAsync();
    }

    private async void DeleteGroup_Click(object sender, RoutedEventArgs e)
    {
        if (GroupList.SelectedItem is not GroupNode node)
        {
            return;
        }
        // Only empty groups may be deleted. The check is local: no entries counted on the node and
        // no group whose ParentId points at it.
        if (node.Entries > 0 || _groups.Any(g => g.ParentId == node.Id))
        {
            VaultUi.Info(OwnerWindow, "只能删除空分组。请先把里面的条目删除（进入回收站）。", "ClipBridge");
            return;
        }
        if (!VaultUi.Confirm(OwnerWindow, "删除分组：" + node.Name + "？", "ClipBridge", false))
        {
            return;
        }
        var result = await _shell!.VaultCallAsync(api => api.GroupDelete(node.Id));
        if (!result.Ok)
        {
            VaultUi.Error(OwnerWindow, result.Error, "ClipBridge");
            return;
        }
        // The scope is cleared because the group it pointed at no longer exists.
        _groupId = "";
        await ReloadAsync();
    }

    private async void Lock_Click(object sender, RoutedEventArgs e)
    {
        await _shell!.LockVaultAsync();
    }

    private async void Health_Click(object sender, RoutedEventArgs e)
    {
        // Pick returns the id of an entry to open, or null to stay put.
        var id = HealthWindow.Pick(OwnerWindow, _shell!);
        if (id != null)
        {
            await JumpToAsync(id);
        }
    }

    private async void Backups_Click(object sender, RoutedEventArgs e)
    {
        // Reloads only when the backups window reports true.
        if (BackupsWindow.Show(OwnerWindow, _shell!))
        {
            Detail.Clear();
            await ReloadAsync();
        }
    }

    private void More_Click(object sender, RoutedEventArgs e)
    {
        MoreMenu.PlacementTarget = MoreButton;
        MoreMenu.IsOpen = true;
    }

    private async void Import_Click(object sender, RoutedEventArgs e)
    {
        if (ImportWindow.Show(OwnerWindow, _shell!))
        {
            Detail.Clear();
            await ReloadAsync();
        }
    }

    private void Export_Click(object sender, RoutedEventArgs e)
    {
        ExportWindow.Show(OwnerWindow, _shell!, true);
    }

    private void ChangeMaster_Click(object sender, RoutedEventArgs e)
    {
        ChangeMasterWindow.Show(OwnerWindow, _shell!);
    }

    /// <summary>
    /// After Show returns, the status is read again and its autolock value is pushed to the detail
    /// pane, the shell and AutolockChanged. This happens whether or not the value changed.
    /// </summary>
    private async void Settings_Click(object sender, RoutedEventArgs e)
    {
        VaultSettingsWindow.Show(OwnerWindow, _shell!);
        var status = await _shell!.VaultCallAsync(api => api.Status());
        if (status.Ok)
        {
            Detail.AutolockSeconds = status.Value!.AutolockS;
            _shell.VaultAutolockSeconds = status.Value.AutolockS;
            AutolockChanged?.Invoke(status.Value.AutolockS);
        }
    }
}
