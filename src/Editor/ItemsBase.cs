/*
 * Keeps a working copy of one ID list from the editor's memory: a count plus a fixed-capacity
 * array of ushort IDs, where slots past the count hold 0xFFFF after Clear or a removal. Subclasses
 * set the offset, ID range and capacity fields first. Acquire must then run to load the array.
 * Add, Remove and Clear edit only this local copy, and ApplyChanges writes the array and then the
 * count back.
 */
using System.Collections;

namespace FFXII_IZJS_Editor.Editor
{
    // Partially abstract class
    abstract class ItemsBase
    {
        // Data offsets, which will be different for each queried set of data
        protected int OFFSET_ITEM_LIST_LENGTH;
        protected int OFFSET_ITEM_ID_ARRAY;
        protected int OFFSET_ITEM_PRESENCE_ARRAY;
        protected int VALUE_ITEM_ID_MIN;
        protected int VALUE_ITEM_ID_MAX;
        protected int VALUE_MAX_LIST_LENGTH;

        // Reference to the editor memory access
        public EditorBase m_editor;

        // Local variables
        protected ushort[] m_itemIdArray;
        private int m_count;
        /// <summary>
        /// Number of upcoming single-ID Remove calls that return without doing anything; set only
        /// by Remove(int[]).
        /// </summary>
        private int m_removeSkipNumber;

        // Properties
        public int Count { get { return m_count; } }

        // Methods
        public virtual void Acquire()
        {
            m_count = m_editor.ReadInt32(OFFSET_ITEM_LIST_LENGTH);
            m_itemIdArray = m_editor.ReadUShortArray(OFFSET_ITEM_ID_ARRAY, VALUE_MAX_LIST_LENGTH);
        }
        public virtual void ApplyChanges()
        {
            m_editor.WriteUShortArray(OFFSET_ITEM_ID_ARRAY, m_itemIdArray);
            m_editor.WriteInt32(OFFSET_ITEM_LIST_LENGTH, m_count);
        }

        // Getters
        public int GetID(int index)
        {
            // Reads the raw slot without checking Count, so an index at or beyond Count returns
            // whatever filler is stored there.
            return m_itemIdArray[index];
        }
        public int IndexOf(int itemID)
        {
            for (int i = 0; i < m_count; i++)
            {
                if (itemID == m_itemIdArray[i]) return i;
            }

            return -1;
        }
        public virtual bool Exists(int itemID)
        {
            for (int i = 0; i < m_count; i++)
            {
                if (m_itemIdArray[i] == itemID) return true;
            }
            return false;
        }

        // Setters
        public virtual void Add(int itemID)
        {
            // Avoid Duplicates
            for (int i = 0; i < m_count; i++)
            {
                if (m_itemIdArray[i] == itemID) return;
            }

            // No capacity check here: the new ID goes into slot m_count, which must lie inside the
            // array loaded by Acquire.
            m_itemIdArray[m_count] = (ushort)itemID;
            m_count++;
        }
        public void Add(int[] itemIdArray)
        {
            foreach (int itemID in itemIdArray) Add(itemID);
        }
        public virtual void Remove(int itemID)
        {
            // As a precaution against hell and damnation
            if (m_removeSkipNumber > 0)
            {
                m_removeSkipNumber--;
                return;
            }

            // Keeps every entry that differs from itemID, so all copies of it go, and if nothing
            // matched, the array and count stay untouched. Example: [5,7,5] with 5 removed becomes
            // [7,0xFFFF,0xFFFF] with count 1.
            ArrayList itemIdList = new ArrayList();
            for (int i = 0; i < m_count; i++)
            {
                if (m_itemIdArray[i] != itemID)
                    itemIdList.Add(m_itemIdArray[i]);
            }

            if (itemIdList.Count < m_count)
            {
                // Repopulate
                for (int i = 0; i < m_count; i++)
                {
                    if (i < itemIdList.Count) m_itemIdArray[i] = (ushort)itemIdList[i];
                    else m_itemIdArray[i] = 0xFFFF;
                }

                m_count = itemIdList.Count;
            }
        }
        public void Remove(int[] itemIdArray)
        {
            ArrayList itemIdList = new ArrayList();

            // Count how many to remove so I can guard against Inception level.
            bool unique;
            ushort itemIDToCompare;
            for (int i = 0; i < m_count; i++)
            {
                unique = true;

                foreach (int itemID in itemIdArray)
                {
                    itemIDToCompare = (ushort)itemID;
                    if (m_itemIdArray[i] == itemIDToCompare)
                    {
                        unique = false;
                        break;
                    }
                }

                if (unique)
                    itemIdList.Add(m_itemIdArray[i]);
            }

            if (itemIdList.Count < m_count)
            {
                // Repopulate
                for (int i = 0; i < m_count; i++)
                {
                    if (i < itemIdList.Count) m_itemIdArray[i] = (ushort)itemIdList[i];
                    else m_itemIdArray[i] = 0xFFFF;
                }

                // The array is already compacted here. The per-ID Remove calls below still go
                // through the virtual method, so an override runs for each ID, while the base body
                // returns early for as many calls as entries were removed. For example, removing
                // IDs {3,9} from four entries holding one of each skips both calls.
                m_removeSkipNumber = m_count - itemIdList.Count;
                foreach (int itemID in itemIdArray) Remove(itemID);
                m_removeSkipNumber = 0;

                // m_count changes only after those calls, so during them the base Remove still
                // sees the old count.
                m_count = itemIdList.Count;
            }
        }

        public virtual void Clear()
        {
            // Return everything to "zero" aka 0xFFFF 
            for (int i = 0, len = m_itemIdArray.Length; i < len; i++) m_itemIdArray[i] = 0xFFFF;
            m_count = 0;
        }
    }
}
