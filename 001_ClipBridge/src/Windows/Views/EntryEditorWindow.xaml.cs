/*
 * Runs a modal dialog that creates a new vault entry or edits an existing one. ShowAsync builds
 * the window and either fills it from a fresh draft or disables the form while the entry loads
 * through the shell's vault call. It then blocks in ShowDialog and returns the saved id, or null.
 * Collect reads every control into an EntryDraft, and that snapshot drives section visibility, the
 * dirty check against the baseline taken in Fill, and saving. Password strength is debounced by a
 * timer and guarded by a generation counter, and secret-bearing controls are cleared once the
 * window has closed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

public partial class EntryEditorWindow : Window
{
    /// <summary>
    /// One custom-field line in FieldsPanel: its name, value and protection controls, plus Root,
    /// the DockPanel that is removed when the row goes.
    /// </summary>
    private sealed class FieldRow
    {
        public required ComboBox Name { get; init; }
        public required SecretBox Value { get; init; }
        public required CheckBox Protected { get; init; }
        public required UIElement Root { get; init; }

        /// <summary>
        /// An indeterminate checkbox (null IsChecked) counts as unprotected.
        /// </summary>
        public DraftField ToDraft() => new()
        {
            Name = Name.Text,
            Value = Value.Text,
            Protected = Protected.IsChecked ?? false,
        };
    }

    private readonly ShellController _shell;
    private readonly IReadOnlyList<GroupInfo> _groups;
    private readonly string _editId;
    /// <summary>
    /// Rows in display order, which is the order Collect emits fields; removing a row takes it out
    /// of both this list and FieldsPanel.
    /// </summary>
    private readonly List<FieldRow> _rows = [];
    /// <summary>
    /// Each password change restarts this timer, so a burst of typing yields one strength query
    /// after 250 ms of quiet.
    /// </summary>
    private readonly DispatcherTimer _strengthTimer = new() { Interval = TimeSpan.FromMilliseconds(250) };
    /// <summary>
    /// Baseline for IsDirty; Fill replaces it with a Collect snapshot and WipeSecrets resets it to
    /// an empty draft.
    /// </summary>
    private EntryDraft _original = new();
    /// <summary>
    /// Expiry as loaded, kept so that an unchanged picker date gives back this exact value rather
    /// than one rebuilt from the date.
    /// </summary>
    private long _originalExpiry;
    /// <summary>
    /// Bumped by every UpdateStrengthAsync call; a reply whose generation is no longer current is
    /// dropped.
    /// </summary>
    private int _strengthGeneration;
    private bool _loading;
    private bool _saved;
    /// <summary>
    /// Set last so KindBox_SelectionChanged ignores selection events raised while the constructor
    /// is still building controls.
    /// </summary>
    private bool _ready;
    /// <summary>
    /// Checked by Save_Click after its await, because the window may have closed while the vault
    /// call ran.
    /// </summary>
    private bool _closed;
    private string? _savedId;

    private EntryEditorWindow(ShellController shell, IReadOnlyList<GroupInfo> groups, string editId)
    {
        _shell = shell;
        _groups = groups;
        _editId = editId;
        InitializeComponent();

        shell.ProtectDialog(this);
        // The callback sets _saved before closing, so OnClosing lets the window go without the
        // discard prompt.
        VaultUi.Track(this, () => { _saved = true; Close(); });

        // Each item's Tag holds the kind string, which Fill matches against and Collect reads
        // back.
        foreach (var kind in EntryKinds.All)
        {
            KindBox.Items.Add(new ComboBoxItem
            {
                Tag = kind,
                Content = KindTemplate.For(kind).Glyph + "  " + KindTemplate.For(kind).Label,
            });
        }
        GroupCombo.ItemsSource = GroupTree.Choices(groups);

        // Stop then Start resets the interval, which is what makes this a debounce.
        PwdBox.TextChanged += () => { _strengthTimer.Stop(); _strengthTimer.Start(); };
        // The timer stops on its first tick, so it fires once per burst of edits.
        _strengthTimer.Tick += async (_, _) => { _strengthTimer.Stop(); await UpdateStrengthAsync(); };

        // Escape goes through Close, so OnClosing's unsaved-changes check still applies.
        PreviewKeyDown += (_, e) =>
        {
            _shell.NoteVaultActivity();
            if (e.Key == Key.Escape) Close();
        };
        PreviewMouseDown += (_, _) => _shell.NoteVaultActivity();
        Closing += OnClosing;
        // Runs only after Closing was not cancelled, so a dialog kept open keeps its contents.
        Closed += (_, _) => { _closed = true; WipeSecrets(); };
        _ready = true;
    }

    /// <summary>
    /// An empty editId means a new entry. The result is non-null only when Save_Click set
    /// DialogResult to true.
    /// </summary>
    internal static async Task<string?> ShowAsync(Window owner, ShellController shell,
        IReadOnlyList<GroupInfo> groups, string editId, string defaultGroupId, string defaultKind)
    {
        var window = new EntryEditorWindow(shell, groups, editId);
        VaultUi.Place(window, owner);

        if (editId.Length == 0)
        {
            var draft = new EntryDraft { Kind = EntryKinds.Normalize(defaultKind), GroupId = defaultGroupId };
            window.Title = "新建条目";
            window.Fill(draft);
        }
        else
        {
            window.Title = "编辑条目";
            window.SetLoading(true);
            // Not awaited, so ShowDialog can start the modal loop at once; the form stays disabled
            // until LoadAsync calls SetLoading(false).
            _ = window.LoadAsync();
        }

        return window.ShowDialog() == true ? window._savedId : null;
    }

    private void SetLoading(bool loading)
    {
        // While loading, IsDirty reports false, so closing during a load never prompts.
        _loading = loading;
        FormPanel.IsEnabled = !loading;
        SaveButton.IsEnabled = !loading;
        LoadingText.Visibility = loading ? Visibility.Visible : Visibility.Collapsed;
    }

    private async Task LoadAsync()
    {
        var result = await _shell.VaultCallAsync(api => EntryDraftLoader.Load(api, _editId));
        // On failure _saved is set so closing skips the prompt, and because DialogResult stays
        // unset, ShowAsync returns null.
        if (!result.Ok)
        {
            VaultUi.Error(this, result.Error!, "ClipBridge");
            _saved = true;
            Close();
            return;
        }

        Fill(result.Value);
        SetLoading(false);
    }

    private void Fill(EntryDraft d)
    {
        _originalExpiry = d.ExpiresAt;
        TitleBox.Text = d.Title;
        UserBox.Text = d.Username;
        PwdBox.Text = d.Password;
        UrlBox.Text = d.Url;
        TotpBox.Text = d.Totp;
        NotesBox.Text = d.Notes;
        TagsBox.Text = d.TagsText;
        ExpiryPicker.SelectedDate = ExpiryDates.ToDate(d.ExpiresAt);

        FieldsPanel.Children.Clear();
        _rows.Clear();
        // Rows are rebuilt from scratch, one per draft field.
        foreach (var f in d.Fields) AddFieldRow(f);

        // If no tag matches, the selection is left unchanged, and Collect falls back to "login"
        // when nothing is selected.
        foreach (ComboBoxItem item in KindBox.Items)
            if ((string?)item.Tag == d.Kind) KindBox.SelectedItem = item;
        var groups = (IReadOnlyList<GroupNode>)GroupCombo.ItemsSource;
        // A group id absent from the choices falls back to the first choice, or null if the list
        // is empty.
        GroupCombo.SelectedValue = groups.Any(g => g.Id == d.GroupId)
            ? d.GroupId
            : groups.FirstOrDefault()?.Id;

        // The first two assignments are replaced by the Collect below. The baseline ends up as whatever the
        // form itself reports. That covers a fallback group, the kind, dropped blank fields and
        // the expiry, so an untouched form never counts as dirty.
        _original = d.Clone();
        _original.GroupId = GroupCombo.SelectedValue as string ?? d.GroupId;
        _original = Collect();

        UpdateSections();
        // Called directly so the meter reflects the loaded password without waiting for the timer.
        _ = UpdateStrengthAsync();
    }

    /// <summary>
    /// Builds a draft from the live controls. A missing kind becomes "login" and a missing group
    /// becomes an empty string.
    /// </summary>
    private EntryDraft Collect()
    {
        return new EntryDraft
        {
            Id = _editId,
            Kind = (KindBox.SelectedItem as ComboBoxItem)?.Tag as string ?? "login",
            Title = TitleBox.Text,
            GroupId = GroupCombo.SelectedValue as string ?? "",
            Username = UserBox.Text,
            Password = PwdBox.Text,
            Url = UrlBox.Text,
            Totp = TotpBox.Text,
            Notes = NotesBox.Text,
            TagsText = TagsBox.Text,
            Fields = _rows.Select(r => r.ToDraft()).Where(f => f.Name.Trim().Length > 0 || f.Value.Length > 0).ToList(),
            ExpiresAt = ExpiryPicker.SelectedDate is { } picked
                ? (_originalExpiry > 0 && ExpiryDates.ToDate(_originalExpiry) is { } orig && orig == picked.Date
                    ? _originalExpiry
                    : ExpiryDates.FromDate(ExpiryPicker.SelectedDate))
                : 0,
        };
    }

    private bool IsDirty() => !_loading && !Collect().SameContentAs(_original);

    private void WipeSecrets()
    {
        // Only password, TOTP, field values and notes are cleared; title, username, URL and tags
        // stay.
        PwdBox.Clear();
        TotpBox.Clear();
        foreach (var r in _rows) r.Value.Clear();
        NotesBox.Clear();
        _original = new EntryDraft();
    }

    private void KindBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!_ready) return;
        UpdateSections();
    }

    private void UpdateSections()
    {
        // Visibility comes from FormVisibility over the whole draft, not from the kind alone.
        var draft = Collect();
        var template = KindTemplate.For(draft.Kind);
        var vis = FormVisibility.For(draft);
        Section(UserSection, vis.Username);
        Section(PwdSection, vis.Password);
        Section(UrlSection, vis.Url);
        Section(TotpSection, vis.Totp);
        Section(ExpirySection, vis.Expiry);
        Section(TagsSection, vis.Tags);
        Section(NotesSection, vis.Notes);
        Section(FieldsSection, vis.CustomFields);
        PwdLabel.Text = template.PasswordLabel;
        UrlLabel.Text = template.UrlLabel;

        SuggestionPanel.Children.Clear();
        // Suggestion buttons are rebuilt on every kind change, because the panel is cleared first.
        if (template.FieldSuggestions.Count > 0)
        {
            var label = new TextBlock { Text = "常用字段：", VerticalAlignment = VerticalAlignment.Center, Foreground = VaultUi.MutedBrush };
            SuggestionPanel.Children.Add(label);
            foreach (var suggestion in template.FieldSuggestions)
            {
                var button = new Button { Content = suggestion, Padding = new Thickness(8, 2, 8, 2) };
                button.Click += (_, _) =>
                {
                    // A suggestion already naming a row does nothing, compared trimmed and
                    // case-insensitively: an existing " Token " blocks "token".
                    if (_rows.Any(r => string.Equals(r.Name.Text.Trim(), suggestion, StringComparison.OrdinalIgnoreCase)))
                        return;
                    AddFieldRow(new DraftField { Name = suggestion });
                };
                SuggestionPanel.Children.Add(button);
            }
        }

        static void Section(UIElement element, bool visible) =>
            element.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
    }

    private void AddField_Click(object sender, RoutedEventArgs e) => AddFieldRow(new DraftField());

    private void AddFieldRow(DraftField f)
    {
        var nameBox = new ComboBox { IsEditable = true, Text = f.Name, Width = 150, Margin = new Thickness(0, 0, 6, 0) };
        // Every row's name dropdown offers the "apikey" kind's suggestions, whatever the entry's
        // own kind.
        foreach (var s in KindTemplate.For("apikey").FieldSuggestions)
            nameBox.Items.Add(s);

        var value = new SecretBox { Masked = f.Protected, Text = f.Value };
        var prot = new CheckBox { Content = "保护（遮盖）", IsChecked = f.Protected, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(8, 0, 0, 0) };
        // Toggling protection masks or unmasks the value immediately.
        prot.Click += (_, _) => value.Masked = prot.IsChecked ?? false;
        var remove = new Button { Content = "移除" };

        var line = new DockPanel { Margin = new Thickness(0, 4, 0, 0) };
        DockPanel.SetDock(remove, Dock.Right);
        DockPanel.SetDock(prot, Dock.Right);
        DockPanel.SetDock(nameBox, Dock.Left);
        line.Children.Add(remove);
        line.Children.Add(prot);
        line.Children.Add(nameBox);
        // The value box is added last and undocked, so it fills the width left by the docked
        // controls.
        line.Children.Add(value);
        var row = new FieldRow { Name = nameBox, Value = value, Protected = prot, Root = line };
        remove.Click += (_, _) =>
        {
            // The value is cleared before the row is detached.
            value.Clear();
            _rows.Remove(row);
            FieldsPanel.Children.Remove(line);
        };

        _rows.Add(row);
        FieldsPanel.Children.Add(line);
    }

    private async Task UpdateStrengthAsync()
    {
        // The generation is captured before the await so a later call can invalidate this one.
        var gen = ++_strengthGeneration;
        var password = PwdBox.Text;
        // An empty password clears the meter with no vault call, but the generation was still
        // bumped, so any pending reply is discarded.
        if (password.Length == 0)
        {
            PwdStrength.Clear();
            return;
        }
        var result = await _shell.VaultCallAsync(api => api.Strength(password));
        // A stale or failed reply leaves the meter showing its previous result.
        if (gen != _strengthGeneration || !result.Ok) return;
        PwdStrength.Set(result.Value.Label, result.Value.Bits);
    }

    private void Generate_Click(object sender, RoutedEventArgs e)
    {
        var generated = PasswordGeneratorWindow.Ask(this, _shell);
        if (generated != null) PwdBox.Text = generated;
    }

    /// <summary>
    /// Validation errors block the save, while warnings are only displayed.
    /// </summary>
    private async void Save_Click(object sender, RoutedEventArgs e)
    {
        var draft = Collect();
        var issues = EntryValidator.Validate(draft);
        ErrorText.Text = string.Join("\n", issues.Where(i => i.IsError).Select(i => i.Message));
        WarnText.Text = string.Join("\n", issues.Where(i => !i.IsError).Select(i => i.Message));
        if (EntryValidator.HasErrors(issues)) return;

        SaveButton.IsEnabled = false;
        // Compared against the baseline; new entries are added directly with the draft's group.
        var groupChanged = _editId.Length > 0 && draft.GroupId != _original.GroupId;
        var result = await _shell.VaultCallAsync(api =>
        {
            if (_editId.Length == 0)
                return api.Add(draft);
            // Edits update the content first and then move the entry if its group changed, all
            // inside one vault call.
            api.Update(_editId, draft);
            if (groupChanged)
                api.Move(_editId, draft.GroupId);
            return _editId;
        });
        // Escape, Cancel or the lock may have closed the window while the call ran: the entry is
        // saved or not all the same, the vault's change event refreshes the list, and a closed
        // window takes no DialogResult.
        if (_closed) return;
        SaveButton.IsEnabled = true;
        if (!result.Ok)
        {
            ErrorText.Text = result.Error ?? "密码库操作失败。";
            return;
        }

        // _saved is set before DialogResult, whose assignment closes the window, so OnClosing lets
        // it close.
        _saved = true;
        _savedId = result.Value;
        DialogResult = true;
    }

    private void Cancel_Click(object sender, RoutedEventArgs e) => Close();

    private void OnClosing(object? sender, CancelEventArgs e)
    {
        if (_saved || DialogResult == true) return;
        // Cancelling the close keeps the window open with its edits intact.
        if (IsDirty() && !VaultUi.Confirm(this, "这个条目有尚未保存的修改，确定放弃吗？", "放弃修改？", true))
            e.Cancel = true;
    }
}
