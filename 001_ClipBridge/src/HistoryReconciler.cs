namespace ClipBridge;

// Turns a set of cooperative view models into the desired order without replacing those
// configured by the caller. Repeated keys after the first are skipped.
internal static class HistoryReconciler
{
	/// <summary>
	/// Counts of list changes made by one call, returned to the caller.
	/// </summary>
	internal readonly record struct Result(int Inserted, int Removed, int Moved);

	/// <summary>
	/// Keeps target in the order given by ids, using index to find existing items. Entries whose
	/// key is absent or whose indexed instance differs are removed first, so the second pass only
	/// sees items that index maps to themselves.
	/// </summary>
	public static Result Reconcile<T>(
		IList<T> target,
		Dictionary<string, T> index,
		IReadOnlyList<string> ids,
		Func<T, string> keyOf,
		Func<string, T> create,
		Action<T, int> update,
		Action<int, int> move)
		where T : class
	{
		var retained = new HashSet<string>(ids);
		int removed = 0;
		for(int i=target.Count - 1; i >= 0; i--)
		{
			var key = keyOf(target[i]);
			// Walking backwards lets RemoveAt run without shifting the items still to be checked.
			if(!retained.Contains(key) || !index.TryGetValue(key, out var mapped) || mapped != target[i])
			{
				// The index entry is dropped only when it points at this exact instance, so a
				// newer instance under the same key stays mapped.
				if(index.TryGetValue(key, out var stale) && stale == target[i])
					index.Remove(key);
				target.RemoveAt(i);
				removed++;
			}
		}
		var requested = new HashSet<string>();
		int inserted = 0;
		int movements = 0;
		int position = 0;
		for(int order=0; order < ids.Count; order++)
		{
			var id = ids[order];
			if(!requested.Add(id)) continue; // cooperative callers use one entry per id
			if(!index.TryGetValue(id, out var entry))
			{
				entry = create(id);
				update(entry, order);
				index[id] = entry;
				target.Insert(position, entry);
				inserted++;
				position++;
				continue;
			}
			// position never exceeds target.Count here. Every item still listed is indexed, so an
			// indexed entry not yet placed must sit at or after position.
			if(target[position] != entry)
			{
				int current = -1;
				for(int i=position + 1; i < target.Count; i++)
				{
					// Reference comparison rules out an overridden (record) equality.
					if(ReferenceEquals(target[i], entry)) { current = i; break; }
				}
				// Reaching this means index maps an id to an object that is not in the list past
				// position.
				if(current < 0) throw new InvalidOperationException("History index is out of sync with its list.");
				move(current,position);
				movements++;
			}
			// Reordered or unchanged entries also get their new order. Example: ids [b,a] over
			// list [a,b] moves b from 1 to 0, then updates b with 0 and a with 1.
			update(entry, order);
			position++;
		}
		return new Result(inserted,removed,movements);
	}
}
