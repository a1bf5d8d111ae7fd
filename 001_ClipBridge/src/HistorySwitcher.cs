/*
 * Registers two global shortcuts through a hidden message-only window and, while their modifiers
 * stay held, steps a selection through the main window's history entries, copying the chosen entry
 * once a 30 ms poll sees the modifiers released. A press continues the current session when the
 * clipboard scope and sequence number still match, and otherwise starts a new one. A generation
 * counter, raised by every new session and every Dismiss, lets awaited copies notice that they
 * were superseded. Preferences are read from and written to one file, and recording mode drops the
 * live shortcuts so that CanRegister can probe candidate bindings.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

namespace ClipBridge;

// Global shortcuts that step through the clipboard history while their modifiers are held
// and copy the selected entry once the modifiers are released.
internal sealed class HistorySwitcher : IDisposable
{
	const int WmHotKey = 0x0312; const int OlderId = 0x0A01; const int NewerId = 0x0A02;
	const int CancelId = 0x0A03; const int ProbeId = 0x0A04;
	/// <summary>
	/// The snapshot taken when a session starts: the scope, the clipboard sequence number, whether
	/// a copy was in flight, the held modifiers and the entry that was active.
	/// </summary>
	sealed record Session(string ClipboardId, uint Sequence, bool AfterCopy, SwitcherModifiers Modifiers, string OriginalId);
	struct Input { public uint Type; public InputUnion Data; }
	/// <summary>
	/// Both members share offset zero, so Input takes the size of the larger member, and that size
	/// is passed to SendInput through Marshal.SizeOf.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)] struct InputUnion { [FieldOffset(0)] public KeyInput Key; [FieldOffset(0)] public MouseInput Mouse; }
	struct KeyInput { public ushort Key; public ushort Scan; public uint Flags; public uint Time; public nuint Extra; }
	struct MouseInput { public int X; public int Y; public uint Data; public uint Flags; public uint Time; public nuint Extra; }
	[DllImport("user32.dll", SetLastError=true)]static extern bool RegisterHotKey(nint window,int id,uint modifiers,uint key);
	[DllImport("user32.dll")]static extern bool UnregisterHotKey(nint window,int id);
	[DllImport("user32.dll")]static extern short GetAsyncKeyState(int key);
	[DllImport("user32.dll")]static extern uint GetClipboardSequenceNumber();
	[DllImport("user32.dll", SetLastError=true)]static extern uint SendInput(uint count, Input[] input, int size);

	readonly MainWindow main;
	readonly string preferencesPath;
	readonly HwndSource hotKeyWindow;
	readonly DispatcherTimer releaseTimer=new(DispatcherPriority.Input){Interval=TimeSpan.FromMilliseconds(30)};
	readonly DispatcherTimer showTimer=new(DispatcherPriority.Input);
	readonly DispatcherTimer hideTimer=new(DispatcherPriority.Input);
	HistorySwitcherWindow window; HistorySwitcherSelection<HistoryEntry> selection;
	string status="";
	/// <summary>
	/// generation is compared before and after awaits in FinishAsync, so a Dismiss or a new session
	/// during a copy stops the older finish.
	/// </summary>
	Session session; bool registered, recording, disposed; int generation;
	/// <summary>
	/// These track the last copy this class started. A session begun while that copy is running can
	/// then accept the clipboard change the copy causes.
	/// </summary>
	Task<bool> copying; string copiedId; uint copiedSequence;
	public HistorySwitcherPreferences Preferences { get; private set; }
	public string ShortcutIssue { get; private set; }
	public event Action Changed;

	public HistorySwitcher(MainWindow owner,string preferencesPath)
	{
		main=owner; this.preferencesPath=preferencesPath; Preferences=Load(preferencesPath);
		hotKeyWindow=new(new("ClipBridge Clipboard Switcher") { Width=0,Height=0,WindowStyle=0,ParentWindow=new(-3) });
		hotKeyWindow.AddHook(WindowMessage);
		releaseTimer.Tick+=(_,_)=>CheckRelease();
		showTimer.Tick+=(_,_)=>{ showTimer.Stop(); if(session is not null && Held(session.Modifiers)) ShowPanel(); };
		hideTimer.Tick+=(_,_)=>HidePanel();
		Refresh();
	}

	static HistorySwitcherPreferences Load(string path)
	{
		// A missing file, an unreadable file or a parse failure all yield default preferences.
		try { return File.Exists(path) ? HistorySwitcherPreferences.Parse(File.ReadAllText(path)) : new(); }
		catch(Exception) { return new(); }
	}

	public string Update(HistorySwitcherPreferences preferences)
	{
		var previous=Preferences; Preferences=preferences;
		string saveIssue=null;
		try { File.WriteAllText(preferencesPath,preferences.Serialize()); }
		catch(Exception error) { saveIssue="Couldn't save the switcher settings. "+error.Message; }
		// Refresh returns early while registered, so unregistering first is what makes new
		// bindings take effect. A change to only the delays keeps the current registration.
		if(!preferences.IsEnabled || previous.Older!=preferences.Older || previous.Newer!=preferences.Newer || previous.IsEnabled!=preferences.IsEnabled)
		{
			UnregisterShortcuts(); Refresh();
		}
		Changed?.Invoke();
		return saveIssue;
	}

	public void SetRecording(bool value)
	{
		if(recording==value) return;
		recording=value;
		if(value) UnregisterShortcuts(); else Refresh();
	}

	public bool CanRegister(HistorySwitcherBinding binding)
	{
		// The probe uses its own id and is released at once. It runs only in recording mode, when
		// the live shortcuts are unregistered and so cannot block it.
		if(disposed || !recording || !RegisterHotKey(hotKeyWindow.Handle,ProbeId,(uint)binding.Modifiers,binding.VirtualKey)) return false;
		UnregisterHotKey(hotKeyWindow.Handle,ProbeId); return true;
	}

	void Refresh()
	{
		if(disposed || recording || registered) return;
		if(!Preferences.IsEnabled) { SetIssue(null); return; }
		bool older=RegisterHotKey(hotKeyWindow.Handle,OlderId,(uint)Preferences.Older.Modifiers,Preferences.Older.VirtualKey);
		bool newer=RegisterHotKey(hotKeyWindow.Handle,NewerId,(uint)Preferences.Newer.Modifiers,Preferences.Newer.VirtualKey);
		// Registration is all or nothing: if either binding fails, both are released and the issue
		// message is set.
		if(older && newer) { registered=true; SetIssue(null); return; }
		UnregisterHotKey(hotKeyWindow.Handle,OlderId); UnregisterHotKey(hotKeyWindow.Handle,NewerId);
		SetIssue("Another app is already using these shortcuts. Choose different ones.");
	}

	void SetIssue(string issue)
	{
		// Changed is raised only when the text actually changes.
		if(ShortcutIssue==issue) return;
		ShortcutIssue=issue; Changed?.Invoke();
	}

	void UnregisterShortcuts()
	{
		if(registered)
		{
			UnregisterHotKey(hotKeyWindow.Handle,OlderId); UnregisterHotKey(hotKeyWindow.Handle,NewerId);
			registered=false;
		}
		Dismiss();
	}

	nint WindowMessage(nint hwnd,int message,nint wParam,nint lParam,ref bool handled)
	{
		if(message != WmHotKey) return 0;
		switch(wParam.ToInt32())
		{
		case OlderId: handled=true; Handle(SwitcherDirection.Older); break;
		case NewerId: handled=true; Handle(SwitcherDirection.Newer); break;
		case CancelId: handled=true; Dismiss(); break;
		}
		return 0;
	}

	void Handle(SwitcherDirection direction)
	{
		if(recording || !registered) return;
		var scope=main.SwitcherScope;
		if(scope is null) { Dismiss(); return; }
		var modifiers=Preferences[direction].Modifiers;
		SuppressMenuActivation(modifiers);
		uint sequence=GetClipboardSequenceNumber();
		var current=session;
		// A repeated press only moves the selection if the scope is the same and the clipboard has
		// not changed since the session began.
		if(current is not null && current.ClipboardId==scope && ClipboardUnchanged(current))
		{
			if(current.Modifiers!=modifiers)
			{
				// Switching to the other direction's binding with different modifiers updates the
				// session, so release checks and the Escape cancel follow the new modifiers.
				session=current with { Modifiers=modifiers };
				RegisterCancel(modifiers);
			}
			if(selection is not null)
			{
				selection.Move(direction);
				window?.Render(selection,status,window.IsVisible);
			}
			return;
		}
		if(session is not null) Dismiss();
		// Raising generation here makes any FinishAsync still awaiting a copy from the previous
		// session return without acting.
		hideTimer.Stop(); generation++;
		var entries=main.SwitcherEntries();
		// While a copy is in flight, or the clipboard still carries the sequence recorded after
		// it, the copied entry counts as active in place of the entry flagged IsActive.
		string activeId=copiedId is not null && (copying is not null || sequence == copiedSequence) ? copiedId : entries.FirstOrDefault(entry => entry.IsActive)?.Id;
		selection=HistorySwitcherSelection<HistoryEntry>.Create(entries,entry => entry.Id==activeId,direction);
		session=new(scope,sequence,copying is not null,modifiers,activeId);
		status="Release to copy"; RegisterCancel(modifiers); releaseTimer.Start();
		// The panel appears at once when there is no delay or when it is still visible. Otherwise
		// showTimer shows it later, but only if the modifiers are still held.
		if(Preferences.DelayMilliseconds==0 || window?.IsVisible==true) ShowPanel();
		else { showTimer.Interval=TimeSpan.FromMilliseconds(Preferences.DelayMilliseconds); showTimer.Start(); }
	}

	static void SuppressMenuActivation(SwitcherModifiers modifiers)
	{
		if((modifiers & (SwitcherModifiers.Alt|SwitcherModifiers.Win))==0) return;
		// A synthetic press of an unassigned key keeps the released Alt or Win key from
		// activating a menu in the focused app.
		SendInput(2,[ HistoryAltGuard(false),HistoryAltGuard(true) ],Marshal.SizeOf<Input>());
	}

	/// <summary>
	/// Type 1 selects keyboard input and flag 2 marks key-up, so the two inputs form one press and
	/// release.
	/// </summary>
	static Input HistoryAltGuard(bool up)=> new() { Type=1,Data=new() { Key=new() { Key=0xe8,Flags=up ? 2u : 0 } } };

	void RegisterCancel(SwitcherModifiers modifiers)
	{
		UnregisterHotKey(hotKeyWindow.Handle,CancelId);
		// Escape together with the session's modifiers cancels the session through CancelId.
		RegisterHotKey(hotKeyWindow.Handle,CancelId,(uint)modifiers,(uint)KeyInterop.VirtualKeyFromKey(Key.Escape));
	}

	bool ClipboardUnchanged(Session current)
	{
		uint sequence=GetClipboardSequenceNumber();
		// A session started during a copy stays valid after that copy changes the clipboard, as
		// long as the copy is still running or the new sequence equals copiedSequence.
		return sequence==current.Sequence || current.AfterCopy && (copying is not null || sequence==copiedSequence);
	}

	/// <summary>
	/// The high bit of GetAsyncKeyState is set while the key is down.
	/// </summary>
	static bool Down(int key)=>(GetAsyncKeyState(key)&0x8000)!=0;
	static bool Held(SwitcherModifiers modifiers)
	{
		// Every required modifier must be down, and extra ones are ignored. For example,
		// Control|Win is satisfied by Control plus either Windows key.
		return (!modifiers.HasFlag(SwitcherModifiers.Control)||Down(0x11)) &&
			(!modifiers.HasFlag(SwitcherModifiers.Alt)||Down(0x12)) &&
			(!modifiers.HasFlag(SwitcherModifiers.Shift)||Down(0x10)) &&
			(!modifiers.HasFlag(SwitcherModifiers.Win)||Down(0x5B)||Down(0x5C));
	}

	void CheckRelease()
	{
		var current=session;
		if(current is null) { releaseTimer.Stop(); return; }
		if(main.SwitcherScope!=current.ClipboardId) { Dismiss(); return; }
		if(!Held(current.Modifiers)) _ = FinishAsync();
	}

	async Task FinishAsync()
	{
		var current=session; if(current is null) return;
		// The selection is read before EndSession clears the session, and later timer ticks then
		// find no session, so one release finishes only once.
		var chosen=selection?.Selected; EndSession();
		if(window?.IsVisible==true && Preferences.DismissalDelayMilliseconds>0) ScheduleHide(Preferences.DismissalDelayMilliseconds);
		else HidePanel();
		if(chosen is null) return;
		int finishing=generation; var pending=copying;
		if(pending is not null)
		{
			await pending;
			// A Dismiss, a new session or disposal during the wait abandons this finish.
			if(finishing!=generation || disposed) return;
		}
		// The scope and clipboard are checked again because either may have changed while the
		// panel was shown or a copy was awaited.
		if(main.SwitcherScope!=current.ClipboardId || !ClipboardUnchanged(current)) { Dismiss(); return; }
		if(!main.IsListed(chosen) || !main.IsSwitcherAvailable(chosen)) { Dismiss(); return; }
		// Choosing the entry that was already active copies nothing.
		if(chosen.Id==current.OriginalId) { SetStatus("Current entry"); return; }
		bool copied=await CopyAsync(chosen);
		if(finishing!=generation || disposed) return;
		SetStatus(copied ? "Copied" : "Couldn't copy");
		if(!copied && window?.IsVisible!=true) main.ShowIssue("Couldn't copy the selected clipboard entry.");
	}

	async Task<bool> CopyAsync(HistoryEntry chosen)
	{
		copiedId=chosen.Id;
		var operation=main.ActivateFromSwitcher(chosen); copying=operation;
		bool copied=await operation;
		// The field is cleared only if no later copy has replaced it.
		if(copying==operation) copying=null;
		// The post-copy sequence number lets ClipboardUnchanged and the next session recognise
		// this change as the switcher's own.
		if(copied) copiedSequence=GetClipboardSequenceNumber();
		else if(copiedId==chosen.Id) copiedId=null;
		return copied;
	}

	void SetStatus(string value)
	{
		status=value;
		// A hidden panel is not rendered. The status is still kept for when the panel is shown.
		if(selection is not null && window?.IsVisible==true) window.Render(selection,status,false);
	}

	void EndSession()
	{
		session=null; releaseTimer.Stop(); showTimer.Stop(); UnregisterHotKey(hotKeyWindow.Handle,CancelId);
	}

	public void Dismiss()
	{
		// Raising generation invalidates any pending FinishAsync.
		EndSession(); generation++; HidePanel();
	}

	void HidePanel()
	{
		hideTimer.Stop(); window?.Hide(); window?.Clear(); selection=null;
	}

	void ScheduleHide(int milliseconds)
	{
		hideTimer.Stop(); hideTimer.Interval=TimeSpan.FromMilliseconds(milliseconds); hideTimer.Start();
	}

	void ShowPanel()
	{
		// One panel window is created on first use and then reused for later sessions.
		window ??= new HistorySwitcherWindow(main);
		if(window.IsVisible) window.ClipboardName=main.ActiveClipboardName;
		else window.Present(main.ActiveClipboardName);
		if(selection is not null) window.Render(selection,status,false);
		else window.ShowEmpty();
	}

	public void Dispose()
	{
		if(disposed) return;
		Dismiss();
		if(registered) { UnregisterHotKey(hotKeyWindow.Handle,OlderId); UnregisterHotKey(hotKeyWindow.Handle,NewerId); registered=false; }
		// Setting disposed lets a FinishAsync that is still awaiting a copy return without
		// touching the closed window.
		disposed=true;
		hotKeyWindow.RemoveHook(WindowMessage);
		hotKeyWindow.Dispose();
		window?.Close();
	}
}
