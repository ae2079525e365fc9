/*
 * Gives panels one access point to the save data. Subclasses supply typed read/write pairs at byte
 * offsets. Section objects for characters, key items, magick, technicks, gambits, items, loot,
 * weapons, armor, accessories, ammunition and miscellaneous settings are each built on first
 * request with this editor and then cached. Every section therefore reads and writes through the
 * same primitives and buffer, and each panel works on the same section instance for the editor's
 * lifetime.
 */
using System.Collections.Generic;

namespace FFXII_IZJS_Editor.Editor
{
    internal abstract class EditorBase
    {
        #region ReadByte/WriteByte

        /// <summary>
        /// How an offset maps into the data, and what happens past its end, is up to the subclass.
        /// </summary>
        public abstract byte ReadByte(int offset);
        public abstract void WriteByte(int offset, byte value);

        #endregion

        #region ReadUShort/WriteUShort

        public abstract ushort ReadUShort(int offset);
        public abstract void WriteUShort(int offset, ushort value);

        #endregion

        #region ReadInt32/WriteInt32

        public abstract int ReadInt32(int offset);
        public abstract void WriteInt32(int offset, int value);

        #endregion

        #region ReadBytes/WriteBytes

        /// <summary>
        /// The array forms mirror the single-value pairs; how length is counted and bounds are
        /// checked is left to each subclass.
        /// </summary>
        public abstract byte[] ReadBytes(int offset, int length);
        public abstract void WriteBytes(int offset, byte[] bytes);

        #endregion

        #region ReadUShortArray/WriteUShortArray

        public abstract ushort[] ReadUShortArray(int offset, int length);
        public abstract void WriteUShortArray(int offset, ushort[] ushortArray);

        #endregion

        #region ReadInt32Array/WriteInt32Array

        public abstract int[] ReadInt32Array(int offset, int length);
        public abstract void WriteInt32Array(int offset, int[] int32Array);

        #endregion

        #region ReadFloat/WriteFloat

        public abstract float ReadFloat(int offset);

        public abstract void WriteFloat(int offset, float value);

        #endregion

        #region Characters

        /// <summary>
        /// One Character is kept per ID. The list is only created by the first GetCharacter call
        /// that isn't for None.
        /// </summary>
        private List<Character> m_characterList;

        public Character GetCharacter(CharacterID characterID)
        {
            // None yields null and creates nothing, so callers must handle a null character.
            if (characterID == CharacterID.None) return null;

            // The character has already been loaded.

            if (m_characterList == null) m_characterList = new List<Character>();
            else foreach (var character in m_characterList)
            {
                // The search is linear, and it returns the instance already built, so changes made
                // through one panel show in every other panel holding that character.
                if (character.ID == characterID) return character;
            }

            // Create new character.

            var newCharacter = new Character(this, characterID);
            // For example, two calls with the same ID make one object on the first call and return
            // that same object on the second; the list grows only with distinct IDs.
            m_characterList.Add(newCharacter);
            return newCharacter;
        }

        #endregion

        #region Miscellaneous

        private Miscellaneous m_miscellaneous;

        /// <summary>
        /// Lazy: built once with this editor on first access, then the same object is returned
        /// every time.
        /// </summary>
        public Miscellaneous Miscellaneous
        {
            get
            {
                if (m_miscellaneous == null)
                {
                    m_miscellaneous = new Miscellaneous(this);
                }

                return m_miscellaneous;
            }
        }

        #endregion

        #region KeyItems

        private KeyItemList m_keyItemList;

        /// <summary>
        /// Each list property below follows the same lazy pattern. The list object reads its
        /// entries through this editor.
        /// </summary>
        public KeyItemList KeyItemList
        {
            get
            {
                if (m_keyItemList == null)
                {
                    m_keyItemList = new KeyItemList(this);
                }

                return m_keyItemList;
            }
        }

        #endregion

        #region Magick

        private MagickList m_magickList;

        public MagickList MagickList
        {
            get
            {
                if (m_magickList == null)
                {
                    m_magickList = new MagickList(this);
                }

                return m_magickList;
            }
        }

        #endregion

        #region Technick

        private TechnickList m_technickList;

        /// <summary>
        /// Technicks, gambits and the remaining lists are each built only when a panel first asks
        /// for them.
        /// </summary>
        public TechnickList TechnickList
        {
            get
            {
                if (m_technickList == null)
                {
                    m_technickList = new TechnickList(this);
                }

                return m_technickList;
            }
        }

        #endregion

        #region Gambit

        private GambitList m_gambitList;

        public GambitList GambitList
        {
            get
            {
                if (m_gambitList == null)
                {
                    m_gambitList = new GambitList(this);
                }

                return m_gambitList;
            }
        }

        #endregion

        #region Items

        private ItemList m_itemList;

        /// <summary>
        /// Items, loot and equipment lists are created separately, so touching one doesn't
        /// construct the others.
        /// </summary>
        public ItemList ItemList
        {
            get
            {
                if (m_itemList == null)
                {
                    m_itemList = new ItemList(this);
                }

                return m_itemList;
            }
        }

        #endregion

        #region Loot

        private LootList m_lootList;

        public LootList LootList
        {
            get
            {
                if (m_lootList == null)
                {
                    m_lootList = new LootList(this);
                }

                return m_lootList;
            }
        }

        #endregion

        #region Weapons

        private WeaponList m_weaponList;

        public WeaponList WeaponList
        {
            get
            {
                if (m_weaponList == null)
                {
                    m_weaponList = new WeaponList(this);
                }

                return m_weaponList;
            }
        }

        #endregion

        #region Armor

        private ArmorList m_armorList;

        public ArmorList ArmorList
        {
            get
            {
                if (m_armorList == null)
                {
                    m_armorList = new ArmorList(this);
                }

                return m_armorList;
            }
        }

        #endregion

        #region Accessories

        private AccessoryList m_accessoryList;

        public AccessoryList AccessoryList
        {
            get
            {
                if (m_accessoryList == null)
                {
                    m_accessoryList = new AccessoryList(this);
                }

                return m_accessoryList;
            }
        }

        #endregion

        #region Ammunition

        private AmmunitionList m_ammunitionList;

        /// <summary>
        /// Ammunition is the last cached section and follows the same create-once rule.
        /// </summary>
        public AmmunitionList AmmunitionList
        {
            get
            {
                if (m_ammunitionList == null)
                {
                    m_ammunitionList = new AmmunitionList(this);
                }

                return m_ammunitionList;
            }
        }

        #endregion
    }
}
