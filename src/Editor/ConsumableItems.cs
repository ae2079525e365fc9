/*
 * Keeps a 16-bit quantity per consumable item beside the presence data kept by ItemsBase. Acquire
 * copies the quantity array from the save at OFFSET_ITEM_PRESENCE_ARRAY, and ApplyChanges writes
 * it back. Every lookup indexes the array by item ID minus VALUE_ITEM_ID_MIN.
 */
using System;
using System.Collections.Generic;

namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// Common base for all consumable item container instance classes
    /// </summary>
    internal abstract class ConsumableItems : ItemsBase
    {
        #region Protected Fields
        protected UInt16[] m_quantityArray;
        #endregion

        #region Public Methods (Overrides)
        public override void Acquire()
        {
            base.Acquire();
            // copy item quantities
            m_quantityArray = m_editor.ReadUShortArray(OFFSET_ITEM_PRESENCE_ARRAY, VALUE_MAX_LIST_LENGTH);
        }

        public override void ApplyChanges()
        {
            m_editor.WriteUShortArray(OFFSET_ITEM_PRESENCE_ARRAY, m_quantityArray);
            base.ApplyChanges();
        }

        public override bool Exists(int itemID)
        {
            // An item exists only when its quantity is nonzero and the base class also reports it.
            return (m_quantityArray[itemID - VALUE_ITEM_ID_MIN] > 0 && base.Exists(itemID));
        }

        public int GetQuantity(int itemID)
        {
            // Only the low byte is returned; a stored 0x0163 reads as 99.
            return m_quantityArray[itemID - VALUE_ITEM_ID_MIN] & 0xFF;
        }

        public void SetQuantity(int itemID, int newQuantity)
        {
            // The new quantity is cut to its low byte, so 300 is stored as 44.
            m_quantityArray[itemID - VALUE_ITEM_ID_MIN] = (UInt16)(newQuantity & 0xFF);
        }

        public override void Add(int itemID)
        {
            base.Add(itemID);
            int index = itemID - VALUE_ITEM_ID_MIN;
            int quantity = m_quantityArray[index];
            // A quantity of 0 becomes 1 and anything above 99 becomes 99; values from 1 to 99 stay
            // as they are.
            if (quantity == 0)
                quantity++;
            else if (quantity > 99)
                quantity = 99;
            m_quantityArray[index] = (UInt16)quantity;
        }

        public override void Remove(int itemID)
        {
            m_quantityArray[itemID - VALUE_ITEM_ID_MIN] = 0;
            base.Remove(itemID);
        }

        public override void Clear()
        {
            for (int i = 0, n = m_quantityArray.Length; i < n; ++i)
                m_quantityArray[i] = 0;
            base.Clear();
        }
        #endregion
    }
}
