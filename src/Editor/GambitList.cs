namespace FFXII_IZJS_Editor.Editor
{
    class GambitList : ActivatableItems
    {
        // Data offsets
        private const int OFFSET_GAMBIT_LENGTH = 0xC9C8;
        private const int OFFSET_GAMBIT_ID_ARRAY = 0xBEDC;
        private const int OFFSET_GAMBIT_BIT_ARRAY = 0x7078;

        // Special values
        private const int VALUE_GAMBIT_ID_MIN = 0x6000;
        private const int VALUE_GAMBIT_ID_MAX = 0x60FE;

        public GambitList(EditorBase editor)
        {
            // This is a list of ItemsBase which is actually a query
            m_editor = editor;

            OFFSET_ITEM_LIST_LENGTH = OFFSET_GAMBIT_LENGTH;
            OFFSET_ITEM_ID_ARRAY = OFFSET_GAMBIT_ID_ARRAY;
            OFFSET_ITEM_PRESENCE_ARRAY = OFFSET_GAMBIT_BIT_ARRAY;
            VALUE_ITEM_ID_MIN = VALUE_GAMBIT_ID_MIN;
            VALUE_ITEM_ID_MAX = VALUE_GAMBIT_ID_MAX;
            VALUE_MAX_LIST_LENGTH = 255;
        }

        // Methods
        public void ActivateAll()
        {
            // Note: game gives each gambit a unique ID so just setting the index to 1 is suicide (although it worked previously, it no longer does),
            // we need to create a list containing all IDs, fill it, then add it brute force
            int[] fullList = new int[VALUE_MAX_LIST_LENGTH];

            for (int i = 0; i < VALUE_MAX_LIST_LENGTH; i++)
                fullList[i] = VALUE_GAMBIT_ID_MIN + i;

            // Add them
            Add(fullList);
        }
    }
}
