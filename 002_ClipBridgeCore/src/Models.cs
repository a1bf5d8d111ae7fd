/*
 * Defines the stored clipboard entry and the segment type that snapshots a textual entry. Segments
 * nest through Composition, and Restore turns a segment back into a text-only entry. The derived
 * flags are marked JsonIgnore, so they are recomputed rather than serialized.
 */
using System.Linq;
using System.Text.Json.Serialization;

namespace ClipBridge.Core;

public sealed record ClipEntry(
    string Id,
    ClipEntryKind Kind,
    string Title,
    string? Text,
    string? StoredFileName,
    string? OriginalFileName,
    string? MediaType,
    string? ContentHash,
    long StoredLength,
    DateTimeOffset CreatedAt,
    DateTimeOffset LastUsedAt,
    bool IsPinned)
{
    /// <summary>
    /// Defaults to an empty list, so Composition is never null unless an initializer sets it to
    /// null.
    /// </summary>
    public IReadOnlyList<ClipSegment> Composition { get; init; } = [];

    [JsonIgnore]
    public bool IsTextual => Kind is ClipEntryKind.Text or ClipEntryKind.Template;

    /// <summary>
    /// A file entry with no stored file name is not counted as managed.
    /// </summary>
    [JsonIgnore]
    public bool IsManagedFile => Kind == ClipEntryKind.File && StoredFileName is not null;
}

public sealed record ClipSegment(
    string OriginalId,
    ClipEntryKind Kind,
    string Title,
    string Text,
    DateTimeOffset CreatedAt,
    DateTimeOffset LastUsedAt,
    bool IsPinned)
{
    public IReadOnlyList<ClipSegment> Composition { get; init; } = [];

    public static ClipSegment FromEntry(ClipEntry entry)
    {
        ArgumentNullException.ThrowIfNull(entry);

        // File entries throw here; only Text and Template kinds can become segments.
        if (!entry.IsTextual)
            throw new InvalidOperationException(
                "Only textual entries can become composition segments.");

        return new ClipSegment(
            entry.Id,
            entry.Kind,
            entry.Title,
            entry.Text ?? string.Empty,
            entry.CreatedAt,
            entry.LastUsedAt,
            entry.IsPinned)
        {
            Composition = entry.Composition.ToArray()
        };
    }

    public ClipEntry Restore()
    {
        // The restored entry has no file fields, hash or stored length, and its media type is
        // forced to text/plain, so these values from the original entry are lost.
        return new ClipEntry(
            OriginalId,
            Kind,
            Title,
            Text,
            StoredFileName: null,
            OriginalFileName: null,
            MediaType: "text/plain",
            ContentHash: null,
            StoredLength: 0,
            CreatedAt,
            LastUsedAt,
            IsPinned)
        {
            Composition = Composition.ToArray()
        };
    }
}
