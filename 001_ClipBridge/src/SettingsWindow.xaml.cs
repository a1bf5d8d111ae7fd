/*
 * Binds the settings form to a settings engine. Each edit goes into a pending map and is sent as a
 * patch through `saveGate`. Checkboxes and combo boxes save at once, while text waits for a 400 ms
 * pause; pending edits are also flushed on focus loss, on deactivation and on close. Each save
 * carries the active clipboard's profile id, and replies that arrive after the profile has changed
 * are dropped; `ApplyState` reloads the whole form when the engine reports a different active
 * clipboard. `lastSaved` and the in-flight patch let the window drop edits that equal the saved
 * values, and decide whether Ctrl+Z/Y goes to a text box's own undo or to engine-side undo/redo.
 * Other handlers record global shortcuts for the history switcher, reveal the pairing code, run
 * updates and open the received-files folder.
 */
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Automation;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

namespace ClipBridge;

public partial class SettingsWindow : Window
{
    readonly App app;
    /// <summary>
    /// Debounce for typed edits: `QueueChange` stops and restarts it, so a save fires 400 ms after
    /// the last keystroke.
    /// </summary>
    readonly DispatcherTimer autosaveTimer = new() { Interval = TimeSpan.FromMilliseconds(400) };
    /// <summary>
    /// Lets only one `FlushPendingAsync` run at a time; `Closing` also reads `CurrentCount` to tell
    /// whether a save is still running.
    /// </summary>
    readonly SemaphoreSlim saveGate = new(1, 1);
    /// <summary>
    /// Edits not yet sent, keyed by engine setting name; a key is removed again when its value
    /// matches what is saved or in flight.
    /// </summary>
    readonly Dictionary<string, object?> pending = new();
    /// <summary>
    /// Settings object last returned by the engine for the current profile; it has Undefined kind
    /// before the first load, which `MatchesSaved` and `HasTextDraft` treat as no saved value.
    /// </summary>
    JsonElement lastSaved;
    /// <summary>
    /// Patch currently being sent, with the profile it was sent for, so values already on their way
    /// count as saved.
    /// </summary>
    Dictionary<string, object?>? inFlight;
    string inFlightProfile = "";
    string profileId = "";
    ClipboardChoice[] choices = [];
    /// <summary>
    /// `loaded` means the current profile's settings are shown and editable; `applyingState` mutes
    /// change handlers while code writes to controls; `busy` marks an engine call that locks the
    /// form; `allowClose` and `closingAfterSave` drive the deferred close.
    /// </summary>
    bool loaded, applyingState, busy, allowClose, closingAfterSave, canUndo, canRedo;
    /// <summary>
    /// Counters bumped per request so that replies from superseded settings loads and pairing-code
    /// reveals are ignored.
    /// </summary>
    int loadGeneration, codeGeneration;
    /// <summary>
    /// Text box whose last Ctrl+Z was left to its own undo, so a following Ctrl+Y also stays native
    /// while that box can redo.
    /// </summary>
    TextBox? nativeUndoField;
    /// <summary>
    /// Shortcut direction being recorded; while set, every key press in the window is routed to
    /// `RecordShortcut`.
    /// </summary>
    SwitcherDirection? recordingShortcut;
    /// <summary>
    /// Set while `RenderSwitcher` writes to the combo boxes so their `SelectionChanged` handlers do
    /// not send the values back.
    /// </summary>
    bool applyingSwitcher;

    internal SettingsWindow(App application, ResourceDictionary themeResources)
    {
        app = application;
        InitializeComponent();
        Resources.MergedDictionaries.Add(themeResources);
        UpdatePanel.DataContext = app.Updater;
        UpdateChecksSetting.IsChecked = app.Updater.AutomaticChecks;
        UpdateChecksSetting.Checked += UpdateChecks_Changed;
        UpdateChecksSetting.Unchecked += UpdateChecks_Changed;
        // Windows builds from 22000 on follow the system light/dark theme.
        if (OperatingSystem.IsWindowsVersionAtLeast(10, 0, 22000)) ThemeMode = ThemeMode.System;
        WireText(NameSetting, "deviceName");
        WireText(ClipboardNameSetting, "clipboardName");
        // Only the relay URL may be saved empty; empty device or clipboard names are refused in
        // `WireText`.
        WireText(RelaySetting, "relayUrl", true);
        WireNumber(HistorySetting, "historyLimit", 5, 200);
        // Entered in MiB from 1 to 32 and stored in bytes, e.g. 8 becomes 8 × 1,048,576 =
        // 8,388,608.
        WireNumber(LimitSetting, "maxClipboardBytes", 1, 32, 1024 * 1024);
        WireCheck(LoginSetting, "openAtLogin");
        WireCheck(PasteSetting, "autoRequestOnPaste");
        WireCheck(SelectionSetting, "syncClipboardActivation");
        WireCheck(IssuesSetting, "notifyOnIssues");
        WireCheck(BinaryTransfersSetting, "experimentalLanBinaryTransfers");
        WireCheck(TransfersSetting, "notifyOnManualTransfers");
        WireCheck(RecordingSetting, "disableRecordingWhilePaused");
        // The token is queued untrimmed and waits for the debounce timer like text fields; losing
        // focus flushes it.
        TokenSetting.PasswordChanged += (_, _) => QueueChange("relayAuthToken", TokenSetting.Password);
        TokenSetting.LostKeyboardFocus += async (_, _) => await FlushPendingAsync();
        // Index 0 maps to local, any other index to networked; selections save immediately.
        ModeSetting.SelectionChanged += (_, _) => QueueChange("mode", ModeSetting.SelectedIndex == 0 ? "local" : "networked", true);
        PauseSetting.SelectionChanged += (_, _) => QueueChange("pausePolicy", PauseSetting.SelectedIndex == 1 ? "blank" : "preserve", true);
        // Index 0 is discard, 1 is replace, and any other index, including -1 with no selection,
        // is merge.
        ResumeSetting.SelectionChanged += (_, _) => QueueChange("resumePolicy", ResumeSetting.SelectedIndex switch { 0 => "discard", 1 => "replace", _ => "merge" }, true);
        autosaveTimer.Tick += async (_, _) =>
        {
            // Stopped first so each debounce period causes a single flush.
            autosaveTimer.Stop();
            await FlushPendingAsync();
        };
        PreviewKeyDown += async (_, e) =>
        {
            // While a shortcut is being recorded, every key is swallowed here so it neither moves
            // focus nor types into a field.
            if (recordingShortcut.HasValue)
            {
                e.Handled = true;
                RecordShortcut(e);
                return;
            }
            // Escape closes; `Closing` may hold the window open until pending edits are saved.
            if (e.Key == Key.Escape) { Close(); e.Handled = true; return; }
            if (e.Key == Key.OemComma && Keyboard.Modifiers == ModifierKeys.Control) { Activate(); e.Handled = true; return; }
            // Ctrl+Z/Y stays with the focused text box when it holds an unsaved draft, or, for
            // Ctrl+Y, when that box took the previous native undo and can still redo. Any other
            // case consumes the key and runs engine undo/redo.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key is Key.Z or Key.Y)
            {
                if (Keyboard.FocusedElement is TextBox field &&
                    (HasTextDraft(field) ||
                     (e.Key == Key.Y && ReferenceEquals(nativeUndoField, field) && field.CanRedo)))
                {
                    nativeUndoField = field;
                    return;
                }
                nativeUndoField = null;
                e.Handled = true;
                await UndoRedoAsync(e.Key == Key.Y);
            }
        };
        Loaded += (_, _) => FitSelectedTab();
        PreviewMouseDown += async (_, _) =>
        {
            // Only a click outside the clipboard name box while it has focus matters; clearing
            // focus ends the edit and the flush saves it.
            if (!ClipboardNameSetting.IsKeyboardFocusWithin || ClipboardNameSetting.IsMouseOver)
                return;
            Keyboard.ClearFocus();
            FocusManager.SetFocusedElement(this, null);
            await FlushPendingAsync();
        };
        // Leaving the window masks the pairing code, cancels shortcut recording and saves pending
        // edits.
        Deactivated += async (_, _) => { HideCode(); StopRecordingShortcut(); await FlushPendingAsync(); };
        Closing += async (_, e) =>
        {
            HideCode();
            // Closes at once when allowed, or when nothing is pending and no save holds the gate;
            // otherwise the close is cancelled and retried after a successful flush.
            if (allowClose || (pending.Count == 0 && saveGate.CurrentCount > 0)) return;
            e.Cancel = true;
            // A second close request during that flush is cancelled without starting another
            // flush; if the flush fails the window stays open showing the error.
            if (closingAfterSave) return;
            closingAfterSave = true;
            if (await FlushPendingAsync())
            {
                allowClose = true;
                Close();
            }
            closingAfterSave = false;
        };
        // Detaches from the switcher so its `Changed` event no longer calls `RenderSwitcher` on a
        // closed window.
        Closed += (_, _) => { autosaveTimer.Stop(); StopRecordingShortcut(); if (app.Switcher != null) app.Switcher.Changed -= RenderSwitcher; };
        InitializeSwitcher();
    }

    /// <summary>
    /// Fills both delay lists with supported values, each item tagged with its millisecond value,
    /// then either disables the shortcut section when no switcher exists or subscribes to its
    /// changes and renders them.
    /// </summary>
    void InitializeSwitcher()
    {
        foreach (var delay in HistorySwitcherPreferences.SupportedDelays)
        {
            SwitcherDelaySetting.Items.Add(new ComboBoxItem
            {
                Content = HistorySwitcherPreferences.DelayLabel(delay),
                Tag = delay
            });
        }
        foreach (var delay in HistorySwitcherPreferences.SupportedDismissalDelays)
        {
            SwitcherDismissalSetting.Items.Add(new ComboBoxItem
            {
                Content = HistorySwitcherPreferences.DelayLabel(delay),
                Tag = delay
            });
        }
        if (app.Switcher == null)
        {
            SwitcherEnabledSetting.IsEnabled = false;
            SwitcherOptions.IsEnabled = false;
            SwitcherIssue.Text = "Clipboard shortcuts are unavailable on this PC.";
            SwitcherIssue.Visibility = Visibility.Visible;
            return;
        }
        app.Switcher.Changed += RenderSwitcher;
        RenderSwitcher();
    }

    /// <summary>
    /// Pushes the switcher's preferences into the controls under `applyingSwitcher`. A delay
    /// missing from the supported list gives index -1, which leaves the combo box empty.
    /// </summary>
    void RenderSwitcher()
    {
        if (app.Switcher is not { } switcher) return;
        var preferences = switcher.Preferences;
        applyingSwitcher = true;
        SwitcherEnabledSetting.IsChecked = preferences.IsEnabled;
        SwitcherOptions.IsEnabled = preferences.IsEnabled;
        foreach (var (button, direction) in new[] { (OlderShortcutButton, SwitcherDirection.Older), (NewerShortcutButton, SwitcherDirection.Newer) })
        {
            var recording = recordingShortcut == direction;
            var label = preferences[direction].Label;
            // The button being recorded shows a prompt in place of its current label, and its
            // accessible name says so as well.
            button.Content = recording ? "Type shortcut…" : label;
            button.FontWeight = recording ? FontWeights.SemiBold : FontWeights.Normal;
            AutomationProperties.SetName(
                button,
                (direction == SwitcherDirection.Older ? "Older" : "Newer") + " entry shortcut: " +
                (recording ? "recording, type a shortcut or press Escape" : label));
        }
        SwitcherDelaySetting.SelectedIndex = Array.IndexOf(
            HistorySwitcherPreferences.SupportedDelays,
            preferences.DelayMilliseconds);
        SwitcherDismissalSetting.SelectedIndex = Array.IndexOf(
            HistorySwitcherPreferences.SupportedDismissalDelays,
            preferences.DismissalDelayMilliseconds);
        // The defaults button appears only when the preferences differ from a freshly constructed
        // default set.
        SwitcherDefaultsButton.Visibility = preferences != new HistorySwitcherPreferences()
            ? Visibility.Visible : Visibility.Collapsed;
        SwitcherIssue.Text = switcher.ShortcutIssue ?? "";
        SwitcherIssue.Visibility = switcher.ShortcutIssue == null ? Visibility.Collapsed : Visibility.Visible;
        applyingSwitcher = false;
    }

    /// <summary>
    /// Applies a change to the current preferences; `Update` returns an issue text or null, which
    /// the status line shows as an error or as "Saved".
    /// </summary>
    void UpdateSwitcher(Func<HistorySwitcherPreferences, HistorySwitcherPreferences> change)
    {
        if (app.Switcher is not { } switcher) return;
        var issue = switcher.Update(change(switcher.Preferences));
        SettingsResult.Text = issue ?? "Saved";
    }
    /// <summary>
    /// Handles `Click`, which setting `IsChecked` in `RenderSwitcher` does not raise, so this needs
    /// no `applyingSwitcher` guard.
    /// </summary>
    void SwitcherEnabled_Click(object sender, RoutedEventArgs e)
    {
        var enabled = SwitcherEnabledSetting.IsChecked == true;
        StopRecordingShortcut();
        UpdateSwitcher(preferences => preferences with { IsEnabled = enabled });
    }
    void SwitcherDelay_Changed(object sender, SelectionChangedEventArgs e)
    {
        if (applyingSwitcher) return;
        // Ignores a cleared selection or an item without an int tag.
        if (SwitcherDelaySetting.SelectedItem is not ComboBoxItem { Tag: int delay }) return;
        StopRecordingShortcut();
        UpdateSwitcher(preferences => preferences with { DelayMilliseconds = delay });
    }
    void SwitcherDismissal_Changed(object sender, SelectionChangedEventArgs e)
    {
        if (applyingSwitcher) return;
        if (SwitcherDismissalSetting.SelectedItem is not ComboBoxItem { Tag: int delay }) return;
        StopRecordingShortcut();
        UpdateSwitcher(preferences => preferences with { DismissalDelayMilliseconds = delay });
    }
    void SwitcherDefaults_Click(object sender, RoutedEventArgs e)
    {
        StopRecordingShortcut();
        UpdateSwitcher(_ => new());
    }
    void OlderShortcut_Click(object sender, RoutedEventArgs e) => ToggleRecording(SwitcherDirection.Older);
    void NewerShortcut_Click(object sender, RoutedEventArgs e) => ToggleRecording(SwitcherDirection.Newer);
    /// <summary>
    /// Clicking the button already recording cancels; otherwise it starts recording that direction,
    /// hides any earlier error and re-renders the buttons.
    /// </summary>
    void ToggleRecording(SwitcherDirection direction)
    {
        if (app.Switcher == null) return;
        if (recordingShortcut == direction) { StopRecordingShortcut(); return; }
        recordingShortcut = direction;
        ShortcutRecordingIssue.Visibility = Visibility.Collapsed;
        app.Switcher.SetRecording(true);
        RenderSwitcher();
    }
    /// <summary>
    /// Does nothing when not recording, so it can be called freely from deactivation, tab changes
    /// and other settings handlers.
    /// </summary>
    void StopRecordingShortcut()
    {
        if (recordingShortcut == null) return;
        recordingShortcut = null;
        ShortcutRecordingIssue.Visibility = Visibility.Collapsed;
        app.Switcher?.SetRecording(false);
        RenderSwitcher();
    }
    void RecordShortcut(KeyEventArgs e)
    {
        if (recordingShortcut is not { } direction || app.Switcher is not { } switcher) return;
        // With Alt held, WPF reports Key.System and puts the real key in `SystemKey`;
        // IME-processed keys carry theirs in `ImeProcessedKey`.
        var key = e.Key == Key.System ? e.SystemKey :
            e.Key == Key.ImeProcessed ? e.ImeProcessedKey : e.Key;
        if (key == Key.Escape) { StopRecordingShortcut(); return; }
        // A press of only a modifier is ignored, so the user can hold modifiers before pressing
        // the main key.
        if (key is Key.None or Key.LeftCtrl or Key.RightCtrl or Key.LeftAlt or Key.RightAlt or Key.LeftShift or Key.RightShift or Key.LWin or Key.RWin) return;
        var modifiers = Keyboard.Modifiers;
        var value = SwitcherModifiers.None;
        if (modifiers.HasFlag(ModifierKeys.Control)) value |= SwitcherModifiers.Control;
        if (modifiers.HasFlag(ModifierKeys.Alt)) value |= SwitcherModifiers.Alt;
        if (modifiers.HasFlag(ModifierKeys.Shift)) value |= SwitcherModifiers.Shift;
        // Win is also checked via the physical key state, in addition to `Keyboard.Modifiers`.
        if (modifiers.HasFlag(ModifierKeys.Windows) ||
            Keyboard.IsKeyDown(Key.LWin) || Keyboard.IsKeyDown(Key.RWin))
            value |= SwitcherModifiers.Win;
        var virtualKey = (uint)KeyInterop.VirtualKeyFromKey(key);
        var otherDirection = direction == SwitcherDirection.Older ? SwitcherDirection.Newer : SwitcherDirection.Older;
        // `Recording` returns null for combinations it refuses, which is reported as needing Ctrl,
        // Alt or Win.
        var binding = HistorySwitcherBinding.Recording(
            virtualKey,
            value,
            KeyLabel(key, virtualKey));
        string? reason;
        // Checks run in order: a combination that was refused, then one used by the other
        // direction, then one the system will not register. Only a combination passing all three
        // is saved and ends recording.
        if (binding == null)
            reason = "Use Ctrl, Alt or Win together with another key.";
        else if (switcher.Preferences[otherDirection].Matches(binding.VirtualKey, binding.Modifiers))
            reason = "Already used for the " + (otherDirection == SwitcherDirection.Older ? "older" : "newer") + " entry.";
        else if (!switcher.CanRegister(binding))
            reason = binding.Label + " is already used by Windows or another app.";
        else { UpdateSwitcher(preferences => preferences.With(direction, binding)); StopRecordingShortcut(); return; }
        // On refusal, recording continues and the reason stays visible until the next attempt.
        ShortcutRecordingIssue.Text = reason;
        ShortcutRecordingIssue.Visibility = Visibility.Visible;
    }
    /// <summary>
    /// Builds the display label. Digits use their offset, e.g. Key.D7 − Key.D0 gives "7", and
    /// Key.NumPad3 gives "Num 3". Other keys ask Win32 `MapVirtualKey` with map type 2 (virtual key
    /// to character), keep the low 15 bits, and accept only values above 32, i.e. printable,
    /// non-space characters. Anything else gets an empty label.
    /// </summary>
    static string KeyLabel(Key key, uint virtualKey) => key switch
    {
        Key.Left => "Left", Key.Right => "Right", Key.Up => "Up", Key.Down => "Down",
        Key.Space => "Space", Key.Tab => "Tab", Key.Enter => "Enter", Key.Back => "Backspace",
        Key.Delete => "Delete", Key.Insert => "Insert", Key.Home => "Home", Key.End => "End",
        Key.PageUp => "PgUp", Key.PageDown => "PgDn",
        >= Key.A and <= Key.Z => key.ToString(),
        >= Key.NumPad0 and <= Key.NumPad9 => "Num " + ((int)key - (int)Key.NumPad0),
        >= Key.D0 and <= Key.D9 => ((int)key - (int)Key.D0).ToString(System.Globalization.CultureInfo.InvariantCulture),
        >= Key.F1 and <= Key.F24 => key.ToString(),
        _ => MapVirtualKey(virtualKey, 2) is var mapped && (mapped & 0x7fff) > 32
            ? char.ToUpper((char)(mapped & 0x7fff), CultureInfo.CurrentCulture).ToString()
            : ""
    };
    void Tabs_Changed(object sender, SelectionChangedEventArgs e)
    {
        // `SelectionChanged` also bubbles up from combo boxes inside the tabs, so only the tab
        // control's own changes count.
        if (!ReferenceEquals(e.Source, Tabs)) return;
        if (!ReferenceEquals(Tabs.SelectedItem, SwitcherTab)) StopRecordingShortcut();
        // Refitting waits until Loaded priority so the newly selected tab's content has been laid
        // out.
        Dispatcher.BeginInvoke(DispatcherPriority.Loaded, FitSelectedTab);
    }
    /// <summary>
    /// Tells whether a text box holds an edit not yet saved. A pending or in-flight value counts.
    /// Otherwise the text is compared with the saved value formatted the way `ApplyConfig` shows
    /// it; a saved limit of 26,214,400 bytes becomes "25". A field without a saved value returns
    /// false.
    /// </summary>
    bool HasTextDraft(TextBox field)
    {
        var key = ReferenceEquals(field, NameSetting) ? "deviceName" :
            ReferenceEquals(field, ClipboardNameSetting) ? "clipboardName" :
            ReferenceEquals(field, RelaySetting) ? "relayUrl" :
            ReferenceEquals(field, HistorySetting) ? "historyLimit" :
            ReferenceEquals(field, LimitSetting) ? "maxClipboardBytes" : null;
        if (key == null) return false;
        if (pending.ContainsKey(key) || inFlightProfile == profileId && inFlight != null &&
            inFlight.ContainsKey(key)) return true;
        if (lastSaved.ValueKind != JsonValueKind.Object ||
            !lastSaved.TryGetProperty(key, out var saved)) return false;
        var value = saved.ValueKind == JsonValueKind.Number
            ? (saved.GetDouble() / (ReferenceEquals(field, LimitSetting) ? 1024.0 * 1024.0 : 1))
                .ToString(CultureInfo.InvariantCulture)
            : saved.GetString() ?? "";
        return field.Text != value;
    }
    /// <summary>
    /// Only in normal window state: the height is capped at the work area minus 48 (never below
    /// `MinHeight`), and the window resizes to its content.
    /// </summary>
    void FitSelectedTab()
    {
        if (WindowState != WindowState.Normal) return;
        MaxHeight = Math.Max(MinHeight, SystemParameters.WorkArea.Height - 48);
        SizeToContent = SizeToContent.WidthAndHeight;
        InvalidateMeasure();
    }
    void WireText(TextBox field, string key, bool allowEmpty = false)
    {
        field.TextChanged += (_, _) =>
        {
            // Trimmed, so leading or trailing spaces alone count as no change.
            var value = field.Text.Trim();
            // An empty required name drops its pending edit, so the last saved name stays, and the
            // status asks for a name.
            if (loaded && !applyingState && !allowEmpty && value.Length == 0)
            {
                pending.Remove(key);
                SettingsResult.Text = "Enter a name to save this change.";
                return;
            }
            QueueChange(key, value);
        };
        field.LostKeyboardFocus += async (_, _) => await FlushPendingAsync();
    }
    void WireNumber(TextBox field, string key, int minimum, int maximum, int multiplier = 1)
    {
        field.TextChanged += (_, _) =>
        {
            // Ignores changes while not loaded or while code fills the field; `QueueChange` would
            // drop them anyway.
            if (!loaded || applyingState) return;
            // Text that does not parse or is outside the range removes the pending edit, e.g. a
            // history value of 300 against 5–200.
            if (!int.TryParse(field.Text, out var value) || value < minimum || value > maximum)
            {
                pending.Remove(key);
                SettingsResult.Text = $"Enter a value from {minimum} to {maximum}.";
                return;
            }
            QueueChange(key, value * multiplier);
        };
        field.LostKeyboardFocus += async (_, _) => await FlushPendingAsync();
    }
    void WireCheck(CheckBox field, string key)
    {
        field.Checked += (_, _) => QueueChange(key, true, true);
        field.Unchecked += (_, _) => QueueChange(key, false, true);
    }
    /// <summary>
    /// Compares a value with what the engine holds. A patch in flight for this profile takes
    /// precedence; otherwise `lastSaved` is checked by type, ints as JSON numbers. Any other type,
    /// or a missing key, counts as unsaved.
    /// </summary>
    bool MatchesSaved(string key, object? value)
    {
        if (inFlightProfile == profileId && inFlight != null && inFlight.TryGetValue(key, out var expected))
            return Equals(expected, value);
        if (lastSaved.ValueKind != JsonValueKind.Object || !lastSaved.TryGetProperty(key, out var saved))
            return false;
        return value switch
        {
            string text => saved.ValueKind == JsonValueKind.String && saved.GetString() == text,
            bool flag => saved.ValueKind is JsonValueKind.True or JsonValueKind.False && saved.GetBoolean() == flag,
            int integer => saved.ValueKind == JsonValueKind.Number && saved.GetDouble() == integer,
            _ => false
        };
    }
    void QueueChange(string key, object? value, bool immediate = false)
    {
        // Edits made before load, during programmatic updates or while busy are dropped.
        if (!loaded || applyingState || busy) return;
        // Typing a field back to its saved value removes the edit, so no save is sent.
        if (MatchesSaved(key, value)) pending.Remove(key);
        else pending[key] = value;
        autosaveTimer.Stop();
        if (pending.Count == 0) return;
        SettingsResult.Text = "Saving…";
        // Immediate changes start a flush without awaiting it; the gate serialises it against
        // other flushes.
        if (immediate) _ = FlushPendingAsync();
        else autosaveTimer.Start();
    }
    /// <summary>
    /// Returns true when nothing is left to send, false after a failed save. Callers such as close,
    /// undo, clipboard switching and add/remove go ahead only on true.
    /// </summary>
    internal async Task<bool> FlushPendingAsync()
    {
        autosaveTimer.Stop();
        await saveGate.WaitAsync();
        try
        {
            // Loops because new edits can queue while the engine call is awaited; each round takes
            // a snapshot of them and clears the pending map.
            while (loaded && pending.Count > 0)
            {
                var requestedProfile = profileId;
                var patch = new Dictionary<string, object?>(pending);
                pending.Clear();
                // Names the target clipboard in the patch, so the save applies to the profile the
                // edits were made for.
                patch["activeClipboardId"] = requestedProfile;
                inFlight = patch;
                inFlightProfile = requestedProfile;
                try
                {
                    var saved = await app.Engine.CallAsync("saveSettings", patch);
                    // If the active profile changed during the call, the reply is ignored;
                    // `ApplyState` has already cleared the pending map and started a reload.
                    if (requestedProfile != profileId) continue;
                    // Cloned so the element stays usable after the response document is released.
                    lastSaved = saved.Clone();
                    UpdateUndoState(saved);
                    SettingsResult.Text = "Saved";
                }
                catch (Exception error)
                {
                    if (requestedProfile == profileId)
                    {
                        // On failure for the same profile, the sent values are restored; `TryAdd`
                        // keeps any newer edit typed during the call.
                        foreach (var entry in patch.Where(p => p.Key != "activeClipboardId"))
                            pending.TryAdd(entry.Key, entry.Value);
                        SettingsResult.Text = error.Message;
                    }
                    return false;
                }
                finally
                {
                    inFlight = null;
                    inFlightProfile = "";
                }
            }
            return true;
        }
        finally { saveGate.Release(); }
    }
    internal void ShowClipboards() => Tabs.SelectedItem = ClipboardsTab;
    /// <summary>
    /// Opens the network tab and shows the message in the status line.
    /// </summary>
    internal void ShowConfigurationIssue(string mode, string message)
    {
        Tabs.SelectedItem = NetworkTab;
        SettingsResult.Text = message;
    }
    /// <summary>
    /// Applies an engine state. The clipboard list is replaced only when its contents differ, which
    /// avoids resetting the picker on every update.
    /// </summary>
    internal void ApplyState(JsonElement state)
    {
        var active = JsonValue.Text(state, "activeClipboardId");
        // Writing the picker's selection under `applyingState` stops `Clipboard_Changed` from
        // treating it as a user switch.
        applyingState = true;
        if (state.TryGetProperty("clipboards", out var clipboards) &&
            clipboards.ValueKind == JsonValueKind.Array)
        {
            var next = clipboards.EnumerateArray()
                .Select(p => new ClipboardChoice(
                    JsonValue.Text(p, "id"),
                    JsonValue.Text(p, "name"),
                    JsonValue.Text(p, "mode")))
                .ToArray();
            if (!choices.AsSpan().SequenceEqual(next))
            {
                choices = next;
                ClipboardPicker.ItemsSource = choices;
            }
        }
        ClipboardPicker.SelectedValue = active;
        UpdateUndoState(state);
        applyingState = false;
        // A new active profile discards unsent edits, masks the code, disables the form through
        // `SetBusy` with `loaded` false, and forces a reload.
        if (profileId != active)
        {
            profileId = active;
            loaded = false;
            pending.Clear();
            autosaveTimer.Stop();
            HideCode();
            SetBusy(busy);
            _ = LoadSettingsAsync(force: true);
        }
    }
    internal async Task LoadSettingsAsync(bool force = false)
    {
        if (loaded && !force) return;
        // Each load takes a new generation number; a reply from an older load is dropped.
        var generation = ++loadGeneration;
        loaded = false;
        SetBusy(busy);
        try
        {
            var config = await app.Engine.CallAsync("getSettings");
            if (generation != loadGeneration) return;
            // If the engine already reports another active clipboard, the form stays unloaded and
            // disabled.
            if (JsonValue.Text(config, "activeClipboardId") != profileId)
            {
                SettingsResult.Text = "Switching clipboard…";
                return;
            }
            ApplyConfig(config);
        }
        catch (Exception error) { SettingsResult.Text = error.Message; }
    }
    /// <summary>
    /// Writes every control from the engine settings under `applyingState`, so none of the change
    /// handlers queue these values.
    /// </summary>
    void ApplyConfig(JsonElement config)
    {
        applyingState = true;
        lastSaved = config.Clone();
        UpdateChecksSetting.IsChecked = app.Updater.AutomaticChecks;
        NameSetting.Text = JsonValue.Text(config, "deviceName");
        ClipboardNameSetting.Text = JsonValue.Text(config, "clipboardName");
        ModeSetting.SelectedIndex = JsonValue.Text(config, "mode") == "local" ? 0 : 1;
        RelaySetting.Text = JsonValue.Text(config, "relayUrl");
        TokenSetting.Password = JsonValue.Text(config, "relayAuthToken");
        BinaryTransfersSetting.IsChecked = JsonValue.Flag(config, "experimentalLanBinaryTransfers");
        LoginSetting.IsChecked = JsonValue.Flag(config, "openAtLogin");
        PasteSetting.IsChecked = JsonValue.Flag(config, "autoRequestOnPaste");
        SelectionSetting.IsChecked = JsonValue.Flag(config, "syncClipboardActivation");
        IssuesSetting.IsChecked = JsonValue.Flag(config, "notifyOnIssues");
        TransfersSetting.IsChecked = JsonValue.Flag(config, "notifyOnManualTransfers");
        RecordingSetting.IsChecked = JsonValue.Flag(config, "disableRecordingWhilePaused");
        PauseSetting.SelectedIndex = JsonValue.Text(config, "pausePolicy") == "blank" ? 1 : 0;
        ResumeSetting.SelectedIndex = JsonValue.Text(config, "resumePolicy") switch
        {
            "discard" => 0,
            "replace" => 1,
            _ => 2
        };
        HistorySetting.Text = JsonValue.Number(config, "historyLimit", 50)
            .ToString(CultureInfo.InvariantCulture);
        // Integer division for whole MiB: the default 26,214,400 bytes shows 25, and 30,000,000
        // shows 28.
        LimitSetting.Text = (JsonValue.Number(config, "maxClipboardBytes", 26_214_400) / 1024 / 1024)
            .ToString(CultureInfo.InvariantCulture);
        foreach (var field in new[]
             { NameSetting, ClipboardNameSetting, RelaySetting, HistorySetting, LimitSetting })
        {
            // Turning undo off and on clears each box's undo stack, so Ctrl+Z cannot bring back
            // text from before the load.
            field.IsUndoEnabled = false;
            field.IsUndoEnabled = true;
        }
        nativeUndoField = null;
        loaded = true;
        applyingState = false;
        UpdateUndoState(config);
        SetBusy(false);
    }
    /// <summary>
    /// Shows a mode changed outside the window. It applies only when this profile is loaded and the
    /// user has no mode edit pending or in flight.
    /// </summary>
    internal void ApplyExternalMode(JsonElement config, string requestedProfile)
    {
        if (!loaded || profileId != requestedProfile ||
            JsonValue.Text(config, "activeClipboardId") != profileId ||
            pending.ContainsKey("mode") ||
            (inFlightProfile == profileId && inFlight != null && inFlight.ContainsKey("mode"))) return;
        applyingState = true;
        ModeSetting.SelectedIndex = JsonValue.Text(config, "mode") == "local" ? 0 : 1;
        applyingState = false;
        if (lastSaved.ValueKind == JsonValueKind.Object &&
            config.TryGetProperty("mode", out var mode))
        {
            // Rebuilds `lastSaved` with the new mode so `MatchesSaved` compares later mode edits
            // with it.
            var values = lastSaved.EnumerateObject()
                .ToDictionary(p => p.Name, p => p.Value.Clone());
            values["mode"] = mode.Clone();
            lastSaved = JsonSerializer.SerializeToElement(values);
        }
        UpdateUndoState(config);
    }
    /// <summary>
    /// Stores the engine's undo/redo flags; the buttons are enabled only when the form is loaded
    /// and not busy.
    /// </summary>
    void UpdateUndoState(JsonElement config)
    {
        canUndo = JsonValue.Flag(config, "canUndoSettings");
        canRedo = JsonValue.Flag(config, "canRedoSettings");
        UndoButton.IsEnabled = loaded && !busy && canUndo;
        RedoButton.IsEnabled = loaded && !busy && canRedo;
    }
    void SetBusy(bool value)
    {
        busy = value;
        Tabs.IsEnabled = loaded && !value;
        // Removing needs at least two clipboards, so the last one cannot be removed.
        RemoveButton.IsEnabled = choices.Length > 1 && !value;
        UndoButton.IsEnabled = loaded && !value && canUndo;
        RedoButton.IsEnabled = loaded && !value && canRedo;
    }
    /// <summary>
    /// Flushes first so undo/redo acts on the latest saved state, then reloads the form from the
    /// state the engine returns.
    /// </summary>
    async Task UndoRedoAsync(bool redo)
    {
        if (!loaded || busy || !await FlushPendingAsync()) return;
        if (redo ? !canRedo : !canUndo) return;
        var requestedProfile = profileId;
        SetBusy(true);
        try
        {
            var state = await app.Engine.CallAsync(redo ? "redoSettings" : "undoSettings",
                new { profileId = requestedProfile });
            // The engine may return the update-check setting, which the updater stores; it is
            // applied even if the profile changed during the call.
            if (state.TryGetProperty("externalSetting", out var externalSetting) &&
                JsonValue.Text(externalSetting, "key") == "automaticUpdateChecks")
            {
                app.Updater.AutomaticChecks = JsonValue.Flag(externalSetting, "value");
                applyingState = true;
                UpdateChecksSetting.IsChecked = app.Updater.AutomaticChecks;
                applyingState = false;
            }
            // If the profile changed during the call, only the update setting above is applied and
            // the form is left as it is.
            if (profileId != requestedProfile || JsonValue.Text(state, "activeClipboardId") != profileId)
                return;
            pending.Clear();
            ApplyConfig(state);
            SettingsResult.Text = redo ? "Change restored" : "Change undone";
        }
        catch (Exception error) { SettingsResult.Text = error.Message; }
        finally { SetBusy(false); }
    }
    /// <summary>
    /// Automatic update checks belong to the updater, not the engine. Pending edits are flushed,
    /// then the before/after pair is recorded with the engine so undo can reverse it, and only then
    /// is the updater changed.
    /// </summary>
    async void UpdateChecks_Changed(object sender, RoutedEventArgs e)
    {
        if (!loaded || applyingState || busy) return;
        var before = app.Updater.AutomaticChecks;
        var after = UpdateChecksSetting.IsChecked == true;
        if (before == after) return;
        var requestedProfile = profileId;
        SetBusy(true);
        try
        {
            if (!await FlushPendingAsync() || profileId != requestedProfile) return;
            var state = await app.Engine.CallAsync("recordExternalSetting", new
            {
                profileId = requestedProfile,
                setting = "automaticUpdateChecks",
                before,
                after
            });
            app.Updater.AutomaticChecks = after;
            if (profileId == requestedProfile)
            {
                UpdateUndoState(state);
                SettingsResult.Text = "Saved";
            }
        }
        catch (Exception error) { SettingsResult.Text = error.Message; }
        finally
        {
            // Always reset from the updater's actual value, so a failed flush or call puts the
            // checkbox back.
            applyingState = true;
            UpdateChecksSetting.IsChecked = app.Updater.AutomaticChecks;
            applyingState = false;
            SetBusy(false);
        }
    }
    async void Undo_Click(object sender, RoutedEventArgs e) => await UndoRedoAsync(false);
    async void Redo_Click(object sender, RoutedEventArgs e) => await UndoRedoAsync(true);
    async void Clipboard_Changed(object sender, SelectionChangedEventArgs e)
    {
        // Acts only on a user's choice of a different clipboard.
        if (applyingState || busy || ClipboardPicker.SelectedItem is not ClipboardChoice choice || choice.Id == profileId) return;
        // If saving pending edits fails, the picker goes back to the current profile so no edits
        // are lost.
        if (!await FlushPendingAsync()) { applyingState = true; ClipboardPicker.SelectedValue = profileId; applyingState = false; return; }
        SetBusy(true);
        // Only asks the engine to switch; `profileId` changes in `ApplyState`, so the form shows
        // the old clipboard until a state with the new active id arrives.
        try { await app.Engine.CallAsync("selectClipboard", new { id = choice.Id }); }
        catch (Exception error) { SettingsResult.Text = error.Message; }
        finally { SetBusy(false); }
    }
    async void Add_Click(object sender, RoutedEventArgs e)
    {
        if (!loaded || busy || !await FlushPendingAsync()) return;
        // Modal dialog owned by this window and given its resources, so it uses the same theme.
        var window = new NewClipboardWindow(app, Resources) { Owner = this };
        if (window.ShowDialog() == true) { SettingsResult.Text = "Clipboard added"; ShowClipboards(); }
    }
    async void Remove_Click(object sender, RoutedEventArgs e)
    {
        // Removes the active clipboard after saving pending edits and asking for confirmation; the
        // name falls back to "this clipboard" if it is not in the list.
        if (choices.Length < 2 || busy || !await FlushPendingAsync()) return;
        var removedProfileId = profileId;
        var name = choices.FirstOrDefault(choice => choice.Id == removedProfileId)?.Name ?? "this clipboard";
        if (!NativeDialogs.Confirm(this, $"Remove “{name}” from this PC?",
                "Other devices keep this clipboard and its history. To use it on this PC again, you'll need its clipboard code.",
                "Remove Clipboard")) return;
        SetBusy(true);
        try { await app.Engine.CallAsync("removeClipboard", new { id = removedProfileId }); }
        catch (Exception error) { SettingsResult.Text = error.Message; }
        finally { SetBusy(false); }
    }
    async void CopyCode_Click(object sender, RoutedEventArgs e)
    {
        try { await app.Engine.CallAsync("copyPairingCode", new { profileId }); SettingsResult.Text = "Clipboard code copied"; }
        catch (Exception error) { SettingsResult.Text = error.Message; }
    }
    /// <summary>
    /// Fetches the code for the current profile. Either a profile change or a later `HideCode`
    /// discards the reply, e.g. when the pointer leaves before the engine answers.
    /// </summary>
    async Task RevealCodeAsync()
    {
        var requestedProfile = profileId;
        var generation = ++codeGeneration;
        try
        {
            var code = await app.Engine.CallAsync("getPairingCode", new { profileId = requestedProfile });
            if (profileId != requestedProfile || generation != codeGeneration) return;
            PairingCodeDisplay.Text = code.GetString();
        }
        catch (Exception error) { SettingsResult.Text = error.Message; }
    }
    void HideCode()
    {
        // Bumping the counter cancels any reveal still in flight.
        codeGeneration++;
        PairingCodeDisplay.Text = "•••• •••• •••• ••••";
    }
    async void PairingCode_Enter(object sender, MouseEventArgs e) => await RevealCodeAsync();
    void PairingCode_Leave(object sender, MouseEventArgs e) => HideCode();
    async void PairingCode_Focus(object sender, KeyboardFocusChangedEventArgs e) => await RevealCodeAsync();
    void PairingCode_Blur(object sender, KeyboardFocusChangedEventArgs e) => HideCode();
    async void CheckUpdates_Click(object sender, RoutedEventArgs e) =>
        await app.Updater.CheckAsync();
    async void InstallUpdate_Click(object sender, RoutedEventArgs e)
    {
        // Quits only when the install reports success.
        if (await app.Updater.InstallAsync()) app.Quit();
    }
    void Downloads_Click(object sender, RoutedEventArgs e) =>
        OpenFolderOrPage("https://clipbridge.example");
    void OpenFiles_Click(object sender, RoutedEventArgs e)
    {
        if (!loaded) return;
        try
        {
            // The profile named "default" uses the data directory itself. Other profiles must be
            // GUIDs in "D" format and use a subfolder named with the canonical GUID text; any
            // other id reports an error.
            var clipboard = profileId == "default"
                ? app.DataDirectory
                : Guid.TryParseExact(profileId, "D", out var identifier)
                    ? Path.Combine(app.DataDirectory, "clipboards", identifier.ToString("D"))
                    : throw new InvalidOperationException(
                        "The active clipboard is not ready. Reopen Settings and try again.");
            var directory = Path.Combine(clipboard, "Received Files");
            // Creates the folder if it is missing, so opening it succeeds.
            Directory.CreateDirectory(directory);
            OpenFolderOrPage(directory);
        }
        catch (Exception error) { SettingsResult.Text = error.Message; }
    }
    void OpenFolderOrPage(string target)
    {
        // Shell execution opens folders and web pages with their default handlers; errors go to
        // the status line.
        try { Process.Start(new ProcessStartInfo(target) { UseShellExecute = true }); }
        catch (Exception error) { SettingsResult.Text = error.Message; }
    }

    /// <summary>
    /// Win32 call used by `KeyLabel` to get a key's character.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    static extern uint MapVirtualKey(uint code, uint mapType);
}
