/*
 * Builds the form's section flags from an entry draft: a section shows when the template for the
 * draft's kind turns it on, or when the draft already holds content for it.
 */
namespace ClipBridge.Windows.Logic;

/// <summary>Which form sections are shown.</summary>
public readonly record struct FormVisibility(bool Username, bool Password, bool Url, bool Totp, bool Notes, bool Tags, bool Expiry, bool CustomFields)
{
    public static FormVisibility For(EntryDraft d)
    {
        var t = KindTemplate.For(d.Kind);
        // Lengths are not trimmed, so a value of only spaces still shows its section, and expiry
        // counts as content whenever ExpiresAt is nonzero.
        return new FormVisibility(
            t.Username || d.Username.Length > 0,
            t.Password || d.Password.Length > 0,
            t.Url || d.Url.Length > 0,
            t.Totp || d.Totp.Length > 0,
            t.Notes || d.Notes.Length > 0,
            t.Tags || d.Tags.Count > 0,
            t.Expiry || d.ExpiresAt != 0,
            t.CustomFields || d.Fields.Count > 0);
    }
}
