using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// One inbox item. Item state is mutable by design: UI items change state
/// rather than recreating rows.
/// </summary>
public sealed class InboxRow : INotifyPropertyChanged
{
    /// <summary>
    /// Captured at construction, so TimeText compares against this instant and not the time of
    /// rendering.
    /// </summary>
    private readonly DateTimeOffset _now;

    public event PropertyChangedEventHandler? PropertyChanged;

    public string EventId { get; }
    public string FromId { get; }
    public string FromName { get; }
    public string Text { get; }
    public bool Sensitive { get; }
    public string State { get; private set; }
    public long ReceivedAt { get; }
    public bool Revealed { get; private set; }

    public InboxRow(string eventId, string fromId, string fromName, string text,
                    bool sensitive, string state, long receivedAt, DateTimeOffset now)
    {
        EventId = eventId;
        FromId = fromId;
        FromName = fromName;
        Text = text;
        Sensitive = sensitive;
        State = state;
        ReceivedAt = receivedAt;
        _now = now;
    }

    /// <summary>
    /// Every field goes through JsonRead, so a malformed item still builds a row with empty
    /// defaults, and a missing state means "received".
    /// </summary>
    public static InboxRow FromJson(JsonElement i, DateTimeOffset now) => new(
        JsonRead.Str(i, "event_id"),
        JsonRead.Str(i, "from"),
        JsonRead.Str(i, "from_name"),
        JsonRead.Str(i, "text"),
        JsonRead.Bool(i, "sensitive"),
        JsonRead.Str(i, "state", "received"),
        JsonRead.Long(i, "received_at"),
        now);

    /// <summary>Row from a fresh clip-received event: state is 'received', and a
    /// missing timestamp falls back to now.</summary>
    public static InboxRow FromEvent(ClipReceivedEvent e, DateTimeOffset now) => new(
        e.EventId,
        e.From,
        e.FromName,
        e.Text,
        e.Sensitive,
        "received",
        e.ReceivedAt > 0 ? e.ReceivedAt : now.ToUnixTimeSeconds(),
        now);

    /// <summary>Hidden = sensitive and not yet revealed this session.</summary>
    public bool IsHidden => Sensitive && !Revealed;

    public string Preview => IsHidden ? "敏感内容（已隐藏）" : ClipText.Preview(Text, 200);

    /// <summary>
    /// An empty display name falls back to the sender id, so the label is never blank.
    /// </summary>
    public string FromText => Strings.InboxFrom(FromName.Length > 0 ? FromName : FromId);

    public string TimeText => Formatting.Time(ReceivedAt, _now);

    /// <summary>
    /// Unknown states are shown raw rather than being hidden.
    /// </summary>
    public string StateText => State switch
    {
        "received" => "未处理",
        "applied" => "已复制",
        "ignored" => "已忽略",
        "expired" => "已过期",
        "error" => "出错",
        _ => State,
    };

    public bool CanDismiss => State == "received";
    public bool CanCopy => Text.Length > 0;
    public bool CanReveal => Sensitive;

    public string RevealText => Revealed ? "隐藏" : "显示";

    /// <summary>Flips the sensitive reveal state for this row only.</summary>
    public void ToggleReveal()
    {
        Revealed = !Revealed;
        // An empty property name tells bindings that every property may have changed, since
        // Preview, RevealText and IsHidden all depend on Revealed.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
    }

    /// <summary>Updates the state and notifies bindings when it changed.</summary>
    public void SetState(string state)
    {
        // Setting the same state again is a no-op, so bindings are not refreshed for nothing.
        if (State == state)
        {
            return;
        }
        State = state;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
    }

    /// <summary>Builds rows from an "inbox.list" dispatch result; rows without an
    /// event_id are dropped (they could never be dismissed or applied).</summary>
    public static IReadOnlyList<InboxRow> ListFromJson(JsonElement result, DateTimeOffset now) =>
        JsonRead.Arr(result, "items").Select(i => FromJson(i, now))
            .Where(r => r.EventId.Length > 0).ToList();
}
