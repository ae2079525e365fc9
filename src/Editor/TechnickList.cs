/*
 * Supplies the offsets and ID range that ActivatableItems and its base read, so this list of items
 * is read and written with no code of its own.
 */
namespace FFXII_IZJS_Editor.Editor
{
    internal class TechnickList : ActivatableItems
    {
        private const int OFFSET_TECH_LENGTH = 0xC9D0;
        private const int OFFSET_TECH_ID_ARRAY = 0xC0DC;
        private const int OFFSET_TECH_BIT_ARRAY = 0x7074;

        /// <summary>
        /// IDs run from 16384 to 16407 inclusive, which is 24 values, matching
        /// VALUE_MAX_LIST_LENGTH; ID 16384 maps to bit 0.
        /// </summary>
        private const int VALUE_TECH_ID_MIN = 16384;
        private const int VALUE_TECH_ID_MAX = 16407;

        /// <summary>
        /// Create a TechnickList object on the specified editor object.
        /// (Note: doesn't matter what editor; data used is for FFXII)
        /// </summary>
        public TechnickList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH = OFFSET_TECH_LENGTH;
            OFFSET_ITEM_ID_ARRAY = OFFSET_TECH_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_TECH_BIT_ARRAY;
            VALUE_ITEM_ID_MIN = VALUE_TECH_ID_MIN;
            VALUE_ITEM_ID_MAX = VALUE_TECH_ID_MAX;
            // 24 bits fill exactly 3 bytes of the presence array.
            VALUE_MAX_LIST_LENGTH = 24;
        }
    }
}
