/*
 * The small value sets that the editor sections and panels share. ItemType's names double as the
 * Class names of the item XML resources, which the panels filter on through ToString().
 */
using System;

namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// The slot an equipment entry is worn in.
    /// </summary>
    internal enum EquipmentSlot
    {
        武器,
        Off_hand,
        Helm,
        防,
        Accessory,
        None
    }

    /// <summary>
    /// The inventory list a ConsumableItemsCtrl or EquipmentCtrl edits.
    /// </summary>
    internal enum ItemType
    {
        Item,
        Loot,
        武器,
        弹矢,
        防,
        Accessory,
        オリジナル項目
    }

    /// <summary>
    /// The state byte of one bazaar good.
    /// </summary>
    [Flags]
    internal enum BazaarItemStates : byte
    {
        Activated = 0x01,
        Unlocked = 0x02
    }
}
