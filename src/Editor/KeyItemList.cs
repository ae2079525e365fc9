/*
 * Supplies the offsets and ID range that ActivatableItems and its base read, so this list of items
 * is read and written with no code of its own.
 */
namespace FFXII_IZJS_Editor.Editor
{
    internal class KeyItemList : ActivatableItems
    {
        private const int OFFSET_KEYITEMS_LENGTH = 0xC9D8;
        private const int OFFSET_KEYITEM_ID_ARRAY = 0xC1AE;
        private const int OFFSET_KEYITEM_BIT_ARRAY = 0x7098;

        private const int VALUE_KEYITEM_ID_MIN = 32768;
        /// <summary>
        /// 32792 + 190 is 32982, so IDs 32768 to 32982 give 215 values, matching
        /// VALUE_MAX_LIST_LENGTH.
        /// </summary>
        private const int VALUE_KEYITEM_ID_MAX = 32792 + 190;

        /// <summary>
        /// Create a KeyItemList object on the specified editor object.
        /// (Note: doesn't matter what editor; data used is for FFXII)
        /// </summary>
        public KeyItemList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH = OFFSET_KEYITEMS_LENGTH;
            OFFSET_ITEM_ID_ARRAY = OFFSET_KEYITEM_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_KEYITEM_BIT_ARRAY;
            VALUE_ITEM_ID_MIN = VALUE_KEYITEM_ID_MIN;
            VALUE_ITEM_ID_MAX = VALUE_KEYITEM_ID_MAX;
            // 215 bits round up to 27 bytes for the presence array.
            VALUE_MAX_LIST_LENGTH = 215;
        }
    }
}
