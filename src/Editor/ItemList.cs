/*
 * Fills the fields of ConsumableItems with the save-data positions and ID range of the item and
 * loot lists, the way EquipmentLists.cs does for equipment. VALUE_MAX_LIST_LENGTH equals the size
 * of the ID range: items 0x0000–0x003F give 64 and loot 0x2000–0x202F gives 48. The list-length
 * words lie at 0xC9AC and 0xC9B0, just before the weapons' at 0xC9B4. The ID arrays fill 0xBA64 to
 * 0xBB44, between the clan points and the weapon IDs, and the quantity arrays fill 0x211C to
 * 0x21FC, just before the battle menu word.
 */
namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// ゲーム中のアイテムリストを操作するためのクラスです。
    /// </summary>
    internal class ItemList : ConsumableItems
    {
        // アイテムデータの位置
        private const int OFFSET_ITEMS_LENGTH     = 0x0000C9AC; // アイテムリストの長さ
        private const int OFFSET_ITEMS_ID_ARRAY   = 0x0000BA64; // アイテムID配列の開始位置
        private const int OFFSET_ITEMS_QNTY_ARRAY = 0x0000211C; // 所持数配列の開始位置
        private const int VALUE_ITEMS_ID_MIN      = 0x00000000; // アイテムIDの有効範囲
        private const int VALUE_ITEMS_ID_MAX      = 0x0000003F;

        public ItemList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH    = OFFSET_ITEMS_LENGTH;
            OFFSET_ITEM_ID_ARRAY       = OFFSET_ITEMS_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_ITEMS_QNTY_ARRAY;
            VALUE_ITEM_ID_MIN          = VALUE_ITEMS_ID_MIN;
            VALUE_ITEM_ID_MAX          = VALUE_ITEMS_ID_MAX;
            // 0x3F − 0x00 + 1 = 64 slots; the ID array ends at 0xBAE4, where the loot IDs begin.
            VALUE_MAX_LIST_LENGTH      = 64;
        }
    }

    /// <summary>
    /// ゲーム中の戦利品リストを操作するためのクラスです。
    /// </summary>
    internal class LootList : ConsumableItems
    {
        // 戦利品データの位置
        private const int OFFSET_LOOT_LENGTH     = 0x0000C9B0; // 戦利品リストの長さ
        private const int OFFSET_LOOT_ID_ARRAY   = 0x0000BAE4; // 戦利品ID配列の開始位置
        private const int OFFSET_LOOT_QNTY_ARRAY = 0x0000219C; // 所持数配列の開始位置
        private const int VALUE_LOOT_ID_MIN      = 0x00002000; // 戦利品IDの有効範囲
        private const int VALUE_LOOT_ID_MAX      = 0x0000202F;

        public LootList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH    = OFFSET_LOOT_LENGTH;
            OFFSET_ITEM_ID_ARRAY       = OFFSET_LOOT_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_LOOT_QNTY_ARRAY;
            VALUE_ITEM_ID_MIN          = VALUE_LOOT_ID_MIN;
            VALUE_ITEM_ID_MAX          = VALUE_LOOT_ID_MAX;
            // 0x202F − 0x2000 + 1 = 48 slots; the quantities end at 0x21FC.
            VALUE_MAX_LIST_LENGTH      = 48;
        }
    }
}
