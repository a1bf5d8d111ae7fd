/*
 * Keeps a clamped cursor over a fixed list. Create starts at the first item isActive accepts and
 * steps once toward the direction, or stays at 0 if none is active. Move adds the direction's
 * integer value and clamps to the list's bounds.
 */
namespace ClipBridge;

using System;
using System.Collections.Generic;

sealed class HistorySwitcherSelection<T> {
    public IReadOnlyList<T> Items { get; }
    public int Index { get; private set; }
    HistorySwitcherSelection(IReadOnlyList<T> items, int index) => (Items, Index) = (items, index);

    public static HistorySwitcherSelection<T>? Create(IReadOnlyList<T> items, Func<T, bool> isActive, SwitcherDirection direction) {
        // Returning null for an empty list keeps Selected from indexing into it.
        if (items.Count == 0) return null;
        var selection = new HistorySwitcherSelection<T>(items, 0);
        for (var index = 0; index < items.Count; index++) {
            if (!isActive(items[index])) continue;
            selection.Index = index;
            selection.Move(direction);
            break;
        }
        return selection;
    }

    public T Selected => Items[Index];
    /// <summary>
    /// The end is exclusive: index 5 of 20 items gives (2, 9).
    /// </summary>
    public (int First, int Last) AnimationRange =>
        (Math.Max(0, Index - 3), Math.Min(Items.Count, Index + 4));

    public void Move(SwitcherDirection direction) =>
        Index = Math.Clamp(Index + (int)direction, 0, Items.Count - 1);
}
