/*
 * Builds the form state for editing an existing entry from one api.Get call, plus one api.Reveal
 * call for each secret present: the password, the TOTP secret, and each protected custom field
 * that has a value.
 */
using System;

namespace ClipBridge.Windows.Logic;

/// <summary>Builds the new-entry form's starting state for an existing item.</summary>
public static class EntryDraftLoader
{
	/// <summary>Fetches the entry and reveals every secret it holds.</summary>
	public static EntryDraft Load(VaultApi api, string id)
	{
		EntryDetail detail = api.Get(id);
		var draft = new EntryDraft
		{
			Id = detail.Id,
			GroupId = detail.Summary.GroupId,
			Kind = EntryKinds.Normalize(detail.Summary.Kind),
			Title = detail.Summary.Title,
			Username = detail.Summary.Username,
			Url = detail.Summary.Url,
			Notes = detail.Notes,
			TagsText = string.Join(", ", detail.Summary.Tags),
			ExpiresAt = detail.Summary.ExpiresAt,
		};
		if (detail.HasPassword)
			draft.Password = api.Reveal(id, "password");
		if (detail.Summary.HasTotp)
			draft.Totp = api.Reveal(id, "totp_secret");
		foreach (EntryFieldInfo field in detail.Fields)
		{
			// A protected field with no value becomes "" without a Reveal call, and an unprotected
			// field uses its stored Value directly.
			string value = field.Protected
				? field.HasValue ? api.Reveal(id, DetailRows.FieldKey(field.Name)) : ""
				: field.Value;
			draft.Fields.Add(new DraftField { Name = field.Name, Value = value, Protected = field.Protected });
		}
		return draft;
	}
}
