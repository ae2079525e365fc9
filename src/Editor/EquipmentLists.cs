/*
 * Fills the fields of EquipmentItems with each category's save-data positions and ID range.
 * VALUE_MAX_LIST_LENGTH equals the size of the ID range: weapons 0x1001–0x10C7 give 199, armour
 * 0x10C8–0x1153 gives 140, accessories 0x1154–0x1183 give 48, and ammunition 0x1184–0x11A3 gives
 * 32. The ID ranges follow one another without gaps. Each quantity array starts where the one
 * before it ends: 0x6922 plus 199×2 bytes is 0x6AB0 (armour), plus 140×2 is 0x6BC8 (accessories),
 * and plus 48×2 is 0x6C28 (ammunition). The four list-length fields lie 4 bytes apart, from 0xC9B4
 * to 0xC9C0.
 */
namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// ゲーム中の武器アイテムリストを操作するためのクラスです。
    /// </summary>
    internal class WeaponList : EquipmentItems
    {
        // Equipmentファイル中の、武器データの位置
        private const int OFFSET_WEAPONS_LENGTH   = 0x0000C9B4; // 武器リストの長さ(バイト)
        private const int OFFSET_WEAPON_ID_ARRAY  = 0x0000BB44; // 武器ID配列の開始位置
        private const int OFFSET_WEAPON_QNTY_ARRAY= 0x00006922; // 装備数・所持数配列の開始位置
        private const int VALUE_WEAPON_ID_MIN     = 0x00001001; // 武器IDの有効範囲
        private const int VALUE_WEAPON_ID_MAX     = 0x000010C7;

        public WeaponList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH    = OFFSET_WEAPONS_LENGTH;
            OFFSET_ITEM_ID_ARRAY       = OFFSET_WEAPON_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_WEAPON_QNTY_ARRAY;
            VALUE_ITEM_ID_MIN          = VALUE_WEAPON_ID_MIN;
            VALUE_ITEM_ID_MAX          = VALUE_WEAPON_ID_MAX;
            // Matches the 199 IDs from 0x1001 to 0x10C7, so each ID has exactly one quantity slot.
            VALUE_MAX_LIST_LENGTH      = 199;
        }
    }

    /// <summary>
    /// ゲーム中の弾矢アイテムリストを操作するためのクラスです。
    /// </summary>
    internal class AmmunitionList : EquipmentItems
    {
        // Equipmentファイル中の、弾矢データの位置
        private const int OFFSET_AMMU_LENGTH     = 0xC9C0; // 弾矢リストの長さ(バイト)
        private const int OFFSET_AMMU_ID_ARRAY   = 0xBE4C; // 弾矢ID配列の開始位置
        private const int OFFSET_AMMU_QNTY_ARRAY = 0x6C28; // 装備数・所持数配列の開始位置
        private const int VALUE_AMMU_ID_MIN      = 0x00001184; // 弾矢IDの有効範囲
        private const int VALUE_AMMU_ID_MAX      = 0x000011A3;

        public AmmunitionList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH    = OFFSET_AMMU_LENGTH;
            OFFSET_ITEM_ID_ARRAY       = OFFSET_AMMU_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_AMMU_QNTY_ARRAY;
            VALUE_ITEM_ID_MIN          = VALUE_AMMU_ID_MIN;
            VALUE_ITEM_ID_MAX          = VALUE_AMMU_ID_MAX;
            // 0x11A3 − 0x1184 + 1 = 32 slots.
            VALUE_MAX_LIST_LENGTH      = 32;
        }
    }

    /// <summary>
    /// ゲーム中の防具アイテムリストを操作するためのクラスです。
    /// </summary>
    internal class ArmorList : EquipmentItems
    {
        // Equipmentファイル中の、防具データの位置
        private const int OFFSET_ARMOR_LENGTH    = 0x0000C9B8; // 防具リストの長さ(バイト)
        private const int OFFSET_ARMOR_ID_ARRAY  = 0x0000BCD4; // 防具ID配列の開始位置
        private const int OFFSET_ARMOR_QNTY_ARRAY= 0x00006AB0; // 装備数・所持数配列の開始位置
        private const int VALUE_ARMOR_ID_MIN     = 0x000010C8; // 防具IDの有効範囲
        private const int VALUE_ARMOR_ID_MAX      = 0x00001153;

        public ArmorList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH    = OFFSET_ARMOR_LENGTH;
            OFFSET_ITEM_ID_ARRAY       = OFFSET_ARMOR_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_ARMOR_QNTY_ARRAY;
            VALUE_ITEM_ID_MIN          = VALUE_ARMOR_ID_MIN;
            VALUE_ITEM_ID_MAX          = VALUE_ARMOR_ID_MAX;
            // 0x1153 − 0x10C8 + 1 = 140 slots.
            VALUE_MAX_LIST_LENGTH      = 140;
        }
    }

    /// <summary>
    /// ゲーム中のアクセサリーアイテムリストを操作するためのクラスです。
    /// </summary>
    internal class AccessoryList : EquipmentItems
    {
        // Equipmentファイル中の、アクセサリーデータの位置
        private const int OFFSET_ACSRY_LENGTH    = 0x0000C9BC; // アクセサリーリストの長さ(バイト)
        private const int OFFSET_ACSRY_ID_ARRAY  = 0x0000BDEC; // アクセサリーID配列の開始位置
        private const int OFFSET_ACSRY_QNTY_ARRAY= 0x00006BC8; // 装備数・所持数配列の開始位置
        private const int VALUE_ACSRY_ID_MIN     = 0x00001154; // アクセサリーIDの有効範囲
        private const int VALUE_ACSRY_ID_MAX     = 0x00001183;

        public AccessoryList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH    = OFFSET_ACSRY_LENGTH;
            OFFSET_ITEM_ID_ARRAY       = OFFSET_ACSRY_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_ACSRY_QNTY_ARRAY;
            VALUE_ITEM_ID_MIN          = VALUE_ACSRY_ID_MIN;
            VALUE_ITEM_ID_MAX          = VALUE_ACSRY_ID_MAX;
            // 0x1183 − 0x1154 + 1 = 48 slots.
            VALUE_MAX_LIST_LENGTH      = 48;
        }
    }
}
