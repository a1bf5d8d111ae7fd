using System;
using System.Collections.Generic;

namespace ClipBridge.Windows.Logic;

/// <summary>
/// One decoded notification from the core, as a typed record so UI code consumes
/// notifications without raw <c>JsonElement</c> parsing.
/// </summary>
public abstract record CoreEvent
{
    /// <summary>
    /// Type defaults to empty, so LogLine is never null even when the decoder sets nothing.
    /// </summary>
    public string Type { get; init; } = "";

    /// <summary>
    /// Id has no default and may be null; LogLine treats null and empty alike and then logs only
    /// the type.
    /// </summary>
    public string Id { get; init; }

    /// <summary>
    /// One line for the shell's event log: the event type, plus the <c>Id</c> when
    /// the event carries one.
    /// </summary>
    public string LogLine => string.IsNullOrEmpty(Id) ? Type : $"{Type} {Id}";
}

/// <summary>
/// Each derived record adds its own fields to the shared Type and Id; record equality compares
/// those fields as well.
/// </summary>
public sealed record CoreStartedEvent : CoreEvent
{
    public string DeviceId { get; init; } = "";
}

public sealed record CoreListeningEvent : CoreEvent
{
    /// <summary>
    /// Addrs defaults to an empty array so consumers can enumerate it without a null check.
    /// </summary>
    public IReadOnlyList<string> Addrs { get; init; } = Array.Empty<string>();

    public int Port { get; init; }
}

public sealed record CoreWarningEvent : CoreEvent
{
    public string Code { get; init; } = "";
}

public sealed record PeerStateEvent : CoreEvent
{
    public string DeviceId { get; init; } = "";

    public string State { get; init; } = "";
}

/// <summary>
/// <c>peer.introduced</c>: the core learned of a device through a trusted member
/// (<c>ViaName</c>).</summary>
public sealed record PeerIntroducedEvent : CoreEvent
{
    public string DeviceId { get; init; } = "";

    public string Name { get; init; } = "";

    public string ViaName { get; init; } = "";
}
