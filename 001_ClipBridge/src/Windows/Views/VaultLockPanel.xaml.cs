/*
 * Runs the vault's lock screen, switching between an unlock pane and a create pane that share one
 * busy flag and one clearing routine. Unlocking and creating both go through the shell's
 * VaultCallAsync and raise Succeeded with whether a vault was made. Attach must run first, since
 * every vault call dereferences the shell without a check. A failed unlock can carry a retry
 * delay, which a RateLimitCountdown and a one-second timer turn into a disabled button that counts
 * down. Typing a new password restarts a 250 ms debounce, and its strength verdict feeds both the
 * meter and the create form's check.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ClipBridge.Windows.Logic;
using ClipBridge.Windows.Services;

namespace ClipBridge.Windows.Views;

public partial class VaultLockPanel : UserControl
{
    /// <summary>
    /// Null until Attach; any unlock, create or strength check before then throws, because each
    /// uses the null-forgiving operator.
    /// </summary>
    private ShellController? _shell;
    private readonly RateLimitCountdown _rate = new();
    private readonly System.Windows.Threading.DispatcherTimer _tick = new() { Interval = TimeSpan.FromSeconds(1) };
    private readonly System.Windows.Threading.DispatcherTimer _strengthTimer = new() { Interval = TimeSpan.FromMilliseconds(250) };
    /// <summary>
    /// Bumped on every strength check; a reply whose captured generation no longer matches belongs
    /// to an older password and is dropped.
    /// </summary>
    private int _strengthGeneration;
    /// <summary>
    /// Verdict for the password now in the create box, or null when that box is empty or the check
    /// failed; Create_Click passes it to the form check.
    /// </summary>
    private string? _strengthLabel;
    private bool _busy;

    /// <summary>Raised on success; true when a new vault was created, false after an unlock.</summary>
    public event Action<bool>? Succeeded;

    public VaultLockPanel()
    {
        InitializeComponent();
        _tick.Tick += (_, _) => OnTick();
        _strengthTimer.Tick += async (_, _) => { _strengthTimer.Stop(); await UpdateStrengthAsync(); };

        // Enter in the unlock box acts like the button; Unlock_Click repeats the busy and
        // countdown guards because this path skips the button's enabled state.
        UnlockCreds.Submit += () => Unlock_Click(this, new RoutedEventArgs());

        CreateConfirm.Caption = "再输入一次";
        CreateConfirm.ShowKeyFile = false;
        CreateConfirm.Submit += () => Create_Click(this, new RoutedEventArgs());
        // Enter in the first create box moves to the confirmation box instead of submitting.
        CreateCreds.Submit += () => CreateConfirm.FocusPassword();
        // Each change restarts the timer, so a check runs only after 250 ms with no further
        // typing.
        CreateCreds.PasswordChanged += () => { _strengthTimer.Stop(); _strengthTimer.Start(); };

        KdfBox.DisplayMemberPath = "Value";
        KdfBox.SelectedValuePath = "Key";
        // Items pair each KDF key with its label; SelectedValue yields the key, and Create_Click
        // falls back to "standard" when nothing is selected.
        KdfBox.ItemsSource = CreateVaultForm.KdfChoices.Select(k => new KeyValuePair<string, string>(k, CreateVaultForm.KdfLabel(k)));
        KdfBox.SelectedValue = "standard";
    }

    internal void Attach(ShellController shell) => _shell = shell;

    public void ShowLocked(string note = "", int retryAfterSeconds = 0)
    {
        CreatePane.Visibility = Visibility.Collapsed;
        UnlockPane.Visibility = Visibility.Visible;
        // Clearing first stops any earlier countdown, so only the retryAfterSeconds passed here
        // can start a new one.
        ClearAll();
        LockedNote.Text = note;
        LockedNote.Visibility = note.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        UnlockStatus.Text = "";
        UnlockCreds.ShowError(null);
        SetBusy(false);
        if (retryAfterSeconds > 0) StartWait(retryAfterSeconds);
        UnlockCreds.FocusPassword();
    }

    public void ShowCreate()
    {
        UnlockPane.Visibility = Visibility.Collapsed;
        CreatePane.Visibility = Visibility.Visible;
        ClearAll();
        CreateError.Visibility = Visibility.Collapsed;
        CreateWeak.Visibility = Visibility.Collapsed;
        CreateStatus.Text = "";
        CreateStrength.Clear();
        CreateButton.IsEnabled = true;
        CreateCreds.FocusPassword();
    }

    public void ClearAll()
    {
        UnlockCreds.Clear();
        CreateCreds.Clear();
        CreateConfirm.Clear(keyFileToo: true);
        _tick.Stop();
        _rate.Clear();
        UnlockButton.Content = "解锁";
    }

    private async void Unlock_Click(object sender, RoutedEventArgs e)
    {
        if (_busy || _rate.IsBlocked(DateTimeOffset.UtcNow)) return;
        if (UnlockCreds.Password.Length == 0) { UnlockCreds.FocusPassword(); return; }

        // Captured before the call, because the fields are wiped as soon as the call returns.
        var creds = UnlockCreds.Creds;
        SetBusy(true);
        UnlockStatus.Foreground = System.Windows.SystemColors.ControlTextBrush;
        UnlockStatus.Text = "正在解锁…（密钥派生可能需要几秒钟）";
        UnlockCreds.ShowError(null);

        var result = await _shell!.VaultCallAsync(api => api.Unlock(creds));
        // Unlock is the one deliberately-slow call, so a slow machine is reported even though
        // it succeeded.
        UnlockCreds.Clear(keyFileToo: true);
        SetBusy(false);

        if (result.Ok)
        {
            UnlockStatus.Text = "";
            // A value above 3000 marks the machine as slow; exactly 3000 does not.
            bool slow = result.Value > 3000;
            UnlockCreds.Clear();
            Succeeded?.Invoke(false);
            if (slow) _shell.ShowStatus("这台电脑解锁较慢。可以在“设置”里改用较低的加密强度（更改主密码时选择）。");
            return;
        }

        // A missing error code is passed as an empty string; the outcome supplies both the message
        // and any retry delay.
        var outcome = UnlockOutcome.FromError(result.ErrorCode ?? "", result.RetryAfterSeconds);
        UnlockStatus.Text = "";
        UnlockCreds.ShowError(outcome.Message);
        // StartWait runs after SetBusy(false), so the countdown leaves the button disabled.
        if (outcome.RetryAfterSeconds > 0) StartWait(outcome.RetryAfterSeconds);
        else UnlockCreds.FocusPassword();
    }

    private void SetBusy(bool busy)
    {
        _busy = busy;
        // The countdown owns the button while it is running; busy only governs a live attempt.
        UnlockButton.IsEnabled = !busy && !_rate.IsBlocked(DateTimeOffset.UtcNow);
    }

    private void StartWait(int seconds)
    {
        _rate.Start(seconds, DateTimeOffset.UtcNow);
        UnlockButton.IsEnabled = false;
        UnlockButton.Content = Strings.UnlockWait(seconds);
        _tick.Start();
    }

    private void OnTick()
    {
        // The timer keeps refreshing the label and error text while seconds remain; at zero it
        // stops and re-enables the button only if no unlock is running.
        int secs = _rate.SecondsLeft(DateTimeOffset.UtcNow);
        if (secs > 0)
        {
            UnlockButton.Content = Strings.UnlockWait(secs);
            UnlockCreds.ShowError(Strings.ErrVaultRateLimited(secs));
            return;
        }
        _tick.Stop();
        UnlockButton.Content = "解锁";
        UnlockButton.IsEnabled = !_busy;
        UnlockCreds.ShowError(null);
        UnlockCreds.FocusPassword();
    }

    private async Task UpdateStrengthAsync()
    {
        // Bumped before the empty check, so clearing the box also voids any check still in flight.
        int gen = ++_strengthGeneration;
        string password = CreateCreds.Password;
        if (password.Length == 0)
        {
            _strengthLabel = null;
            CreateStrength.Clear();
            CreateWeak.Visibility = Visibility.Collapsed;
            return;
        }

        var result = await _shell!.VaultCallAsync(api => api.Strength(password));
        if (gen != _strengthGeneration) return;
        // A failed check leaves this password without a verdict, not with the previous one's.
        if (result.Ok is false) { _strengthLabel = null; CreateStrength.Clear(); CreateWeak.Visibility = Visibility.Collapsed; return; }

        _strengthLabel = result.Value!.Label;
        CreateStrength.Set(result.Value.Label, result.Value.Bits);
        CreateWeak.Visibility = StrengthDisplay.IsWeak(result.Value.Label) ? Visibility.Visible : Visibility.Collapsed;
    }

    private async void Create_Click(object sender, RoutedEventArgs e)
    {
        if (_busy) return;
        // The soft gate is bound to what the meter reports.
        var error = CreateVaultForm.Check(CreateCreds.Password, CreateConfirm.Password, _strengthLabel).Error;
        if (error != null) { CreateError.Text = error; CreateError.Visibility = Visibility.Visible; return; }
        CreateError.Visibility = Visibility.Collapsed;

        var creds = CreateCreds.Creds;
        // Falls back to "standard" when the selection is missing or not a string.
        string kdf = KdfBox.SelectedValue as string ?? "standard";
        _busy = true;
        CreateButton.IsEnabled = false;
        CreateStatus.Text = "正在创建…";

        var result = await _shell!.VaultCallAsync(api => api.Create(creds, kdf));
        // Reset on success and failure alike; on failure the fields keep their text so the user
        // can try again.
        _busy = false;
        CreateStatus.Text = "";
        CreateButton.IsEnabled = true;

        if (!result.Ok)
        {
            CreateError.Text = result.Error ?? "密码库操作失败。"; CreateError.Visibility = Visibility.Visible;
            return;
        }
        // The fields are wiped only after a successful create, just before Succeeded fires.
        CreateCreds.Clear();
        CreateConfirm.Clear(keyFileToo: true);
        Succeeded?.Invoke(true);
    }
}
