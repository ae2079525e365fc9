/*
 * Works on one equipment category's inventory in the save data. Each slot is a ushort: the low
 * byte holds the owned count and the bits from 10 up hold the equipped count. A slot is found at
 * itemID minus VALUE_ITEM_ID_MIN. Acquire must run first, because it reads VALUE_MAX_LIST_LENGTH
 * slots from OFFSET_ITEM_PRESENCE_ARRAY; ApplyChanges writes them back before the base list is
 * saved.
 */
namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// ゲーム中の武器・防具等の所持品リストを操作するためのクラスです。
    /// </summary>
    abstract internal class EquipmentItems : ItemsBase
    {
        protected ushort[] m_quantityPairArray;

        public override void Acquire()
        {
            base.Acquire();
            m_quantityPairArray = m_editor.ReadUShortArray(OFFSET_ITEM_PRESENCE_ARRAY, VALUE_MAX_LIST_LENGTH);
        }

        public override void ApplyChanges()
        {
            m_editor.WriteUShortArray(OFFSET_ITEM_PRESENCE_ARRAY, m_quantityPairArray);
            base.ApplyChanges();
        }

        public override bool Exists(int itemID)
        {
            // The (byte) cast keeps only the owned count, and that count must be above zero.
            return (byte)m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN] > 0 && base.Exists(itemID);
        }

        public int GetQuantity(int itemID)
        {
            return m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN] & 0xFF;
        }

        public void SetQuantity(int itemID, int newQuantity)
        {
            int tmp = m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN];
            // Example: slot 0x0805 holds an owned count of 5 and an equipped count of 2. Calling
            // SetQuantity with 1 lowers the equipped count to 1 and stores 0x0401. Only bits 0–7
            // and the bits from 10 up are rebuilt.
            int equippedQuantity = (tmp >> 8) >> 2;
            if (equippedQuantity > newQuantity) { equippedQuantity = newQuantity; }
            tmp = newQuantity & 0xFF;
            tmp |= (equippedQuantity << 2) << 8;
            m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN] = (ushort)tmp;
        }

        public int GetEquippedQuantity(int itemID)
        {
            return (m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN] >> 8) >> 2;
        }

        public void SetEquippedQuantity(int itemID, int newQuantity)
        {
            int tmp = m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN] & 0xFF;
            // Keeps the owned byte and writes the new equipped count from bit 10 upward.
            tmp |= (newQuantity << 2) << 8;
            m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN] = (ushort)tmp;
        }

        public override void Add(int itemID)
        {
            base.Add(itemID);
            int index = itemID - VALUE_ITEM_ID_MIN;
            int tmp = m_quantityPairArray[index];
            // A new item starts with a count of 1. An existing count above 0x63 (99) is lowered to
            // 99 and the high byte is kept; for example, 0x0470 becomes 0x0463.
            if ((byte)tmp == 0) { tmp++; }
            else { if ((byte)tmp > 0x63) { tmp = (tmp & 0xFF00) + 0x63; } }
            m_quantityPairArray[index] = (ushort)tmp;
        }

        public override void Remove(int itemID)
        {
            // The slot is zeroed before base.Remove.
            m_quantityPairArray[itemID - VALUE_ITEM_ID_MIN] = 0;
            base.Remove(itemID);
        }

        public override void Clear()
        {
            for (int i = 0, length = m_quantityPairArray.Length; i < length; i++)
            {
                m_quantityPairArray[i] = 0;
            }
            base.Clear();
        }
    }
}
