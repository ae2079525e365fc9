/*
 * One character's record in the game data. The records form an array that starts 8708 bytes past
 * the money value, 452 bytes each and indexed by character ID; a record holds the ID at its start
 * and the five equipment IDs at 76, and the gambit and status effect data at the offsets below.
 * Nothing is cached: every value is read and written through the EditorBase the character was
 * built with, at the moment of the call, so the same code edits a save file and live memory.
 */
namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// The IDs that XML_Characters lists; None marks an empty party slot (ushort.MaxValue).
    /// </summary>
    internal enum CharacterID
    {
        Vaan = 0,
        Balthier = 1,
        Fran = 2,
        Basch = 3,
        Ashe = 4,
        Penelo = 5,
        Reks = 6,
        Vossler = 7,
        Larsa = 8,
        Reddas = 9,
        None = 0xFFFF
    }

    internal class Character
    {
        #region Constants
        // Position of the record array, relative to the money value
        private const int OFFSET_CHARACTER_ARRAY = 8708;
        private const int SIZE_CHARACTER_STRUCT = 452;

        // Positions inside a record
        private const int OFFSET_GAMBIT_FLAGS = 0x5C;           // bit 0: gambits on
        private const int OFFSET_GAMBIT_SLOT_BITS = 0x5E;       // ushort, bit n: slot n on
        private const int OFFSET_GAMBIT_DATA = 0x60;            // 12 × (condition ushort, action ushort)
        private const int OFFSET_PERMANENT_EFFECTS = 0x90;
        private const int OFFSET_NATURAL_EFFECTS = 0x94;
        private const int OFFSET_TEMP_EFFECTS = 0x98;
        private const int OFFSET_TEMP_EFFECT_DURATIONS = 0x9C;  // one int per temporary effect

        /// <summary>
        /// Each kind of status effect has 32 bits, bit n in byte n/8 at mask 1 &lt;&lt; (n%8), the
        /// layout a BitArray built from the bytes uses.
        /// </summary>
        private const int SIZE_EFFECT_BYTES = 4;
        private const int SIZE_GAMBIT_SLOT = 4;
        private const int VALUE_GAMBITS_ENABLED = 0x01;
        #endregion

        #region Private Fields
        private EditorBase m_editor;
        private CharacterID m_id;
        #endregion

        #region Public Constructors
        public Character(EditorBase editor, CharacterID characterID)
        {
            m_editor = editor;
            m_id = characterID;
        }
        #endregion

        #region Properties
        public CharacterID ID
        {
            get { return m_id; }
        }

        public bool AreGambitsEnabled
        {
            get { return (m_editor.ReadByte(RecordOffset + OFFSET_GAMBIT_FLAGS) & VALUE_GAMBITS_ENABLED) != 0; }
            set
            {
                int flags = m_editor.ReadByte(RecordOffset + OFFSET_GAMBIT_FLAGS);
                m_editor.WriteByte(RecordOffset + OFFSET_GAMBIT_FLAGS, (byte)SetBits(flags, VALUE_GAMBITS_ENABLED, value));
            }
        }

        /// <summary>
        /// Start of this character's record; Vaan's (ID 0) is at 8708, Balthier's at 9160.
        /// </summary>
        private int RecordOffset
        {
            get { return OFFSET_CHARACTER_ARRAY + (int)m_id * SIZE_CHARACTER_STRUCT; }
        }
        #endregion

        #region Gambits
        public bool IsGambitSlotEnabled(int gambitSlot)
        {
            return (m_editor.ReadUShort(RecordOffset + OFFSET_GAMBIT_SLOT_BITS) & (1 << gambitSlot)) != 0;
        }

        public void EnableGambitSlot(int gambitSlot, bool enable)
        {
            int bits = m_editor.ReadUShort(RecordOffset + OFFSET_GAMBIT_SLOT_BITS);
            m_editor.WriteUShort(RecordOffset + OFFSET_GAMBIT_SLOT_BITS, (ushort)SetBits(bits, 1 << gambitSlot, enable));
        }

        public int GetGambitCondition(int gambitSlot)
        {
            return m_editor.ReadUShort(GambitSlotOffset(gambitSlot));
        }

        public void SetGambitCondition(int gambitSlot, int conditionID)
        {
            m_editor.WriteUShort(GambitSlotOffset(gambitSlot), (ushort)conditionID);
        }

        public int GetGambitAction(int gambitSlot)
        {
            return m_editor.ReadUShort(GambitSlotOffset(gambitSlot) + 2);
        }

        public void SetGambitAction(int gambitSlot, int actionID)
        {
            m_editor.WriteUShort(GambitSlotOffset(gambitSlot) + 2, (ushort)actionID);
        }

        private int GambitSlotOffset(int gambitSlot)
        {
            return RecordOffset + OFFSET_GAMBIT_DATA + gambitSlot * SIZE_GAMBIT_SLOT;
        }
        #endregion

        #region Status Effects
        public byte[] GetPermanentStatusEffects()
        {
            return m_editor.ReadBytes(RecordOffset + OFFSET_PERMANENT_EFFECTS, SIZE_EFFECT_BYTES);
        }

        public void SetPermanentStatusEffects(byte[] effects)
        {
            m_editor.WriteBytes(RecordOffset + OFFSET_PERMANENT_EFFECTS, effects);
        }

        public void SetSinglePermanentStatusEffect(int effectIndex, bool value)
        {
            SetEffectBit(OFFSET_PERMANENT_EFFECTS, effectIndex, value);
        }

        public byte[] GetNaturalEffects()
        {
            return m_editor.ReadBytes(RecordOffset + OFFSET_NATURAL_EFFECTS, SIZE_EFFECT_BYTES);
        }

        public void SetSingleNaturalEffect(int effectIndex, bool value)
        {
            SetEffectBit(OFFSET_NATURAL_EFFECTS, effectIndex, value);
        }

        /// <summary>
        /// Returns the effect bits; durations gets one value per effect, indexed like the bits.
        /// </summary>
        public byte[] GetTempStatusEffectArrays(out int[] durations)
        {
            durations = m_editor.ReadInt32Array(RecordOffset + OFFSET_TEMP_EFFECT_DURATIONS, SIZE_EFFECT_BYTES * 8);
            return m_editor.ReadBytes(RecordOffset + OFFSET_TEMP_EFFECTS, SIZE_EFFECT_BYTES);
        }

        public bool GetTempStatusEffect(int effectIndex, out int duration)
        {
            duration = m_editor.ReadInt32(DurationOffset(effectIndex));
            int effects = m_editor.ReadByte(RecordOffset + OFFSET_TEMP_EFFECTS + effectIndex / 8);
            return (effects & (1 << (effectIndex % 8))) != 0;
        }

        public void SetTempStatusEffect(int effectIndex, bool value, int duration)
        {
            SetEffectBit(OFFSET_TEMP_EFFECTS, effectIndex, value);
            m_editor.WriteInt32(DurationOffset(effectIndex), duration);
        }

        private int DurationOffset(int effectIndex)
        {
            return RecordOffset + OFFSET_TEMP_EFFECT_DURATIONS + effectIndex * 4;
        }

        private void SetEffectBit(int offsetEffects, int effectIndex, bool value)
        {
            // Example: index 10 changes mask 0x04 of the second byte; the other bits stay.
            int offset = RecordOffset + offsetEffects + effectIndex / 8;
            int effects = m_editor.ReadByte(offset);
            m_editor.WriteByte(offset, (byte)SetBits(effects, 1 << (effectIndex % 8), value));
        }

        /// <summary>
        /// Sets the mask, then XORs it away again when value is false, as Miscellaneous does.
        /// </summary>
        private static int SetBits(int bits, int mask, bool value)
        {
            bits |= mask;
            if (value == false) bits ^= mask;
            return bits;
        }
        #endregion
    }
}
