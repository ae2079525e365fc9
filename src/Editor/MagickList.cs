/*
 * Supplies the offsets and ID range that ActivatableItems and its base read, so this list of items
 * is read and written with no code of its own.
 */
namespace FFXII_IZJS_Editor.Editor
{
    internal class MagickList : ActivatableItems
    {
        private const int OFFSET_MAGICK_LENGTH = 0xC9D4;
        private const int OFFSET_MAGICK_ID_ARRAY = 0xC10C;
        private const int OFFSET_MAGICK_BIT_ARRAY = 0x7068;

        /// <summary>
        /// IDs run from 12288 to 12368 inclusive, which is 81 values, matching
        /// VALUE_MAX_LIST_LENGTH; ID 12288 maps to bit 0.
        /// </summary>
        private const int VALUE_MAGICK_ID_MIN = 12288;
        private const int VALUE_MAGICK_ID_MAX = 12368;

        /// <summary>
        /// Create a MagickList object on the specified editor object.
        /// (Note: doesn't matter what editor; data used is for FFXII)
        /// </summary>
        public MagickList(EditorBase editor)
        {
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH = OFFSET_MAGICK_LENGTH;
            OFFSET_ITEM_ID_ARRAY = OFFSET_MAGICK_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_MAGICK_BIT_ARRAY;
            VALUE_ITEM_ID_MIN = VALUE_MAGICK_ID_MIN;
            VALUE_ITEM_ID_MAX = VALUE_MAGICK_ID_MAX;
            // 81 bits round up to 11 bytes for the presence array.
            VALUE_MAX_LIST_LENGTH = 81;
        }
    }
}
