/*
 * Reads and writes single game values at fixed offsets in the editor's memory: gil, steps, play
 * time, clan points, flag bits, bestiary kill counts, bazaar states, teleports and the party
 * layout. The properties and methods go straight through EditorBase with no local cache. Numeric
 * setters clamp their input, and flag setters change one bit while keeping the rest.
 * SetCharacterIdAtSlot edits two parallel nine-slot party arrays together, where slots 0 to 3 are
 * the active party and 4 to 8 the reserve, then corrects the leader through FixPartyLeader.
 */
namespace FFXII_IZJS_Editor.Editor
{
    class Miscellaneous
    {
        //Offsets for memory information
        private const int OFFSET_GIL = 0x00;
        private const int OFFSET_STEPS_TAKEN = 0x04;
        private const int OFFSET_GAME_TIME = 0x08;
        private const int OFFSET_GAME_DSPL_HOURS = 0x10;
        private const int OFFSET_GAME_DSPL_MINS = 0x12;
        private const int OFFSET_GAME_DSPL_SECS = 0x13;
        /// <summary>
        /// Second copy of the play time; the GameTime setter writes the same value here and at
        /// OFFSET_GAME_TIME so both stay equal.
        /// </summary>
        private const int OFFSET_GAME_TIME_SYNC = 0xC9E0;
        /// <summary>
        /// Read and written as a ushort, so it spans 0x21FC and 0x21FD, the byte WeakMode uses.
        /// </summary>
        private const int OFFSET_BATTLE_MENU = 0x21FC;
        private const int OFFSET_WEAKMODE = 0x21FD;
        private const int OFFSET_QCKNG_AND_ESPERS = 0x70D8;
        private const int OFFSET_TELEPORT_LIST = 0xDEA;
        private const int OFFSET_BESTIARY = 0xB5FC;
        private const int OFFSET_CLAN_POINTS = 0xBA60;
        private const int OFFSET_SKY_PIRATES_DEN = 0xBA3C;
        private const int OFFSET_BAZAAR_GOODS = 0x7B20;
        private const int OFFSET_PARTY_LEADER = 0x7BFC;
        private const int OFFSET_PARTY_SLOT1_START = 0x7BA0;
        private const int OFFSET_PARTY_SLOT2_START = 0x7BD6;

        //Known values
        private const int VALUE_WEAKMODE = 0x40;
        private const int VALUE_FULL_BATTLE_MENU = 0x1FF;
        /// <summary>
        /// Written as one block of 25 ushorts from OFFSET_TELEPORT_LIST, in this order, replacing
        /// whatever was there.
        /// </summary>
        private static ushort[] VALUE_TELEPORT_LIST = new ushort[] {
                                                                32832,
                                                                32834,
                                                                32842,
                                                                32855,
                                                                32856,
                                                                32858,
                                                                32844,
                                                                32852,
                                                                32853,
                                                                32841,
                                                                32846,
                                                                32854,
                                                                32849,
                                                                32857,
                                                                32836,
                                                                32859,
                                                                32860,
                                                                32840,
                                                                32839,
                                                                32850,
                                                                32848,
                                                                32851,
                                                                32835,
                                                                32843,
                                                                32837
                                                        };

        // Reference to the editor memory access
        public EditorBase m_editor;
        public Miscellaneous(EditorBase editor) { m_editor = editor; }

        // Gil
        public int Gil
        {
            get { return m_editor.ReadInt32(OFFSET_GIL); }
            set 
            { 
                int gil = value;
                // Clamped to 0..99999999 before writing, e.g. 123456789 is stored as 99999999 and
                // -5 as 0.
                if (gil > 99999999) gil = 99999999;
                else if (gil < 0) gil = 0;

                m_editor.WriteInt32(OFFSET_GIL, gil); 
            }
        }
        public int StepsTaken { get { return m_editor.ReadInt32(OFFSET_STEPS_TAKEN); } }
        public int GameTime 
        { 
            get { return m_editor.ReadInt32(OFFSET_GAME_TIME); }
            set
            {
                // No range check; both copies receive the value unchanged.
                m_editor.WriteInt32(OFFSET_GAME_TIME, value);
                m_editor.WriteInt32(OFFSET_GAME_TIME_SYNC, value);
            }
        }
        public int ClanPoints 
        { 
            get { return m_editor.ReadInt32(OFFSET_CLAN_POINTS); }
            set
            {
                int clanPoints = value;
                // Same 0..99999999 clamp as Gil.
                if (clanPoints > 99999999) clanPoints = 99999999;
                else if (clanPoints < 0) clanPoints = 0;

                m_editor.WriteInt32(OFFSET_CLAN_POINTS, clanPoints); 
            }
        }

        public bool WeakMode
        {
            get 
            {
                byte value = m_editor.ReadByte(OFFSET_WEAKMODE);
                return ((value & VALUE_WEAKMODE) != 0);
            }
            set 
            {
                byte writeValue = m_editor.ReadByte(OFFSET_WEAKMODE);
                // OR then XOR clears exactly the 0x40 bit when value is false and sets it when
                // true, keeping the rest: 0x41 with false gives 0x41, then 0x01.
                writeValue |= VALUE_WEAKMODE;
                if (value == false) writeValue ^= VALUE_WEAKMODE;

                m_editor.WriteByte(OFFSET_WEAKMODE, writeValue); 
            }
        }

        public bool GetQuickeningEsperBit(int bitIndex)
        {
            int value = m_editor.ReadInt32(OFFSET_QCKNG_AND_ESPERS);
            // bitIndex picks one bit of the 32-bit word; C# masks int shift counts to five bits,
            // so 32 acts as 0.
            int bitWiseIndex = 0x01 << bitIndex;
            return ((value & bitWiseIndex) != 0);
        }
        public void SetQuickeningEsperBit(int bitIndex, bool enable)
        {
            int value = m_editor.ReadInt32(OFFSET_QCKNG_AND_ESPERS);
            int bitWiseIndex = 0x01 << bitIndex;
            // Same set-then-toggle pattern as WeakMode on a whole Int32, so only the chosen bit
            // changes.
            value |= bitWiseIndex;
            if (enable == false) value ^= bitWiseIndex;

            m_editor.WriteInt32(OFFSET_QCKNG_AND_ESPERS, value);
        }

        public byte GetFoeKilledCount(int index)
        {
            // Emulator adds 1 to the value
            int killedCount = m_editor.ReadByte(OFFSET_BESTIARY + index);
            // Non-zero counts are stored one higher: stored 6 reads as 5, and stored 0 or 1 both
            // read as 0.
            return (byte)( killedCount > 1 ? killedCount - 1 : 0);

        }
        public void SetFoeKilledCount(int index, int killedCount)
        {
            // Emulator adds 1 to the value
            if (killedCount > 0) killedCount += 1;
            else if (killedCount < 0) killedCount = 0;

            if (killedCount > 255) killedCount = 255;

            m_editor.WriteByte(OFFSET_BESTIARY + index, (byte)killedCount);
        }

        public bool GetSkyPiratesDenItem(int index)
        {
            // Same single-bit layout as the quickening bits, in a separate Int32; the index
            // parameter is reused as the mask.
            int value = m_editor.ReadInt32(OFFSET_SKY_PIRATES_DEN);
            index = 0x01 << index;
            return ((value & index) != 0);
        }
        public void SetSkyPiratesDenItem(int index, bool value)
        {
            int writeValue = m_editor.ReadInt32(OFFSET_SKY_PIRATES_DEN);
            index = 0x01 << index;
            writeValue |= index;
            if (value == false) writeValue ^= index;

            m_editor.WriteInt32(OFFSET_SKY_PIRATES_DEN, writeValue);
        }

        // Setters
        public void ActivateFullBattleMenu()
        {
            int value = m_editor.ReadUShort(OFFSET_BATTLE_MENU);
            // OR only sets the low nine bits and clears nothing, so every other bit in both bytes
            // keeps its value.
            value |= VALUE_FULL_BATTLE_MENU;

            m_editor.WriteUShort(OFFSET_BATTLE_MENU, (ushort)value);
        }
        public void ActivateAllTeleports()
        {
            m_editor.WriteUShortArray(OFFSET_TELEPORT_LIST, VALUE_TELEPORT_LIST);
        }

        public int PartyLeaderID
        {
            // Read and written as a 32-bit value, while the party slots hold 16-bit IDs.
            get { return m_editor.ReadInt32(OFFSET_PARTY_LEADER); }
            set { m_editor.WriteInt32(OFFSET_PARTY_LEADER, value); }
        }
        public int GetCharacterIdAtSlot(int slotIndex)
        {
            // Slot n is the ushort at OFFSET_PARTY_SLOT1_START + 2n; only the first of the two
            // slot arrays is read.
            return m_editor.ReadUShort(OFFSET_PARTY_SLOT1_START + (slotIndex * 2));
        }

        public BazaarItemStates GetBazaarItemStates(int index)
        {
            // One byte per bazaar entry at OFFSET_BAZAAR_GOODS + index, cast directly to
            // BazaarItemStates.
            return (BazaarItemStates)m_editor.ReadByte(OFFSET_BAZAAR_GOODS + index);
        }
        public void SetBazaarItemStates(int index, BazaarItemStates bazaarItemStates)
        {
            m_editor.WriteByte(OFFSET_BAZAAR_GOODS + index, (byte)bazaarItemStates);
        }

        // normalize will attempt to keep the other party members in their slots
        public void SetCharacterIdAtSlot(int slotIndex, int characterID, bool normalize)
        {
            // Don't check against the length of the array since the respective GetStuff queries automatically adjust (or crash if not)
            ushort[] partySlots1 = m_editor.ReadUShortArray(OFFSET_PARTY_SLOT1_START, 9);
            // Both nine-entry copies are edited in step, with each write to a slot going to both,
            // so every slot this call touches ends up equal in them.
            ushort[] partySlots2 = m_editor.ReadUShortArray(OFFSET_PARTY_SLOT2_START, 9);

            if (normalize)
            {
                // Removal: an occupied active slot (0 to 3) is emptied only if the active slots
                // hold at least two members. Its character then moves to the first free reserve
                // slot, or leaves the party when none is free. Removing from a reserve or empty
                // slot just writes None.
                if (characterID == (int)CharacterID.None)
                {
                    if (partySlots1[slotIndex] != (int)CharacterID.None && slotIndex < 4)
                    {
                        // With fewer than two active members the method returns here without
                        // writing either array or touching the leader.
                        if (GetPartyActiveMembersCount(partySlots1) < 2) // If 2 members, and they remove one, it doesn't moves the other member down.....
                            return;

                        // Find a first, free reserve slot and fill it up
                        int freeIndex = GetFirstFreePartyReserveSlotIndex(partySlots1);
                        if (freeIndex >= 0)
                        {
                            partySlots1[freeIndex] = partySlots1[slotIndex];
                            partySlots2[freeIndex] = partySlots1[slotIndex];
                        }
                    }
                    
                    partySlots1[slotIndex] = (int)CharacterID.None;
                    partySlots2[slotIndex] = (int)CharacterID.None;
                }
                else if (partySlots1[slotIndex] == characterID)
                {
                    // The same character is already in the slot, so only the second copy is
                    // brought in line with the first.
                    partySlots2[slotIndex] = (ushort)characterID;
                }
                else
                {
                    // Otherwise swap: if characterID already sits in another slot (0 to 8), the
                    // slot's previous occupant, possibly None, moves there. Example: [A,B,C,...]
                    // with C put at slot 0 gives [C,B,A,...]. A character not yet in the party
                    // just replaces the occupant, who leaves the party.
                    ushort swapCharacterID = partySlots1[slotIndex];
                    int primaryIndex = GetCharacterPartySlotIndex(characterID, partySlots1);
                    partySlots1[slotIndex] = (ushort)characterID;
                    partySlots2[slotIndex] = (ushort)characterID;

                    if (primaryIndex >= 0)
                    {
                        partySlots1[primaryIndex] = swapCharacterID;
                        partySlots2[primaryIndex] = swapCharacterID;
                    }
                }

                // To avoid any duplicates in the party regardless of what happens, although, this will never run since we swap
                UniquelizePartyMembers(partySlots1, partySlots2);

                // If every slot is None after the edits, slot 0 of both copies gets ID 0.
                if (GetTotalPartyMembersCount(partySlots1) < 1)
                {
                    partySlots1[0] = 0;
                    partySlots2[0] = 0;
                }
            }
            else
            {
                // Without normalize the ID is written as given: no swap, no duplicate check and no
                // minimum party size.
                partySlots1[slotIndex] = (ushort)characterID;
                partySlots2[slotIndex] = (ushort)characterID;
            }

            // And write the values now
            m_editor.WriteUShortArray(OFFSET_PARTY_SLOT1_START, partySlots1);
            m_editor.WriteUShortArray(OFFSET_PARTY_SLOT2_START, partySlots2);

            // Be safe and check if the leader is still within active members, if not we move to the first valid slot value
            FixPartyLeader(partySlots1);
        }

        private static int GetFirstFreePartyReserveSlotIndex(ushort[] partySlots)
        {
            // Reserve slots are 4 to 8; returns -1 when all five are taken.
            for (int i = 4; i < 9; i++)
            {
                if (partySlots[i] == (int)CharacterID.None)
                    return i;
            }

            return -1;
        }
        private static int GetCharacterPartySlotIndex(int characterID, ushort[] partySlots)
        {
            // Searches all nine slots, active and reserve.
            for (int i = 0; i < 9; i++)
            {
                if (partySlots[i] == characterID)
                    return i;
            }

            return -1;
        }
        private static int GetPartyActiveMembersCount(ushort[] partySlots)
        {
            int result = 0;

            // Counts only the four active slots.
            for (int i = 0; i < 4; i++)
            {
                if (partySlots[i] != (int)CharacterID.None)
                    result++;
            }

            return result;
        }
        private static int GetTotalPartyMembersCount(ushort[] partySlots)
        {
            int result = 0;
            for (int i = 0; i < 9; i++)
            {
                if (partySlots[i] != (int)CharacterID.None)
                    result++;
            }

            return result;
        }
        private static void UniquelizePartyMembers(ushort[] partySlots1, ushort[] partySlots2)
        {
            // Keeps the first occurrence of each non-None ID in partySlots1 and blanks later ones
            // in both copies; the second copy is not searched. Example: [A,B,A] becomes
            // [A,B,None].
            for (int i = 0, len = partySlots1.Length; i < len; i++)
            {
                if (partySlots1[i] != (int)CharacterID.None)
                {
                    for (int j = i + 1; j < len; j++)
                    {
                        if (partySlots1[j] == partySlots1[i])
                        {
                            partySlots1[j] = (ushort)CharacterID.None;
                            partySlots2[j] = (ushort)CharacterID.None;
                        }
                    }
                }
            }
        }
        public void FixPartyLeader(ushort[] partySlots)
        {
            // Only active slots 0 to 3 are checked. The stored leader is kept if it is among them;
            // otherwise it becomes the first non-None active ID, or 0 when all four are None.
            // Example: active [None,B,C,None] with leader A gives leader B.
            int leaderID = PartyLeaderID;
            bool leaderExists = false;
            int firstValidID = (int)CharacterID.None;

            for (int i = 0; i < 4; i++)
            {
                if (partySlots[i] != (int)CharacterID.None)
                {
                    if (firstValidID == (int)CharacterID.None)
                        firstValidID = partySlots[i];

                    if (partySlots[i] == leaderID)
                    {
                        leaderExists = true;
                        break;
                    }
                }
            }

            if (leaderExists == false)
            {
                PartyLeaderID = firstValidID != (int)CharacterID.None ? firstValidID : 0;
            }
        }
    }
}
