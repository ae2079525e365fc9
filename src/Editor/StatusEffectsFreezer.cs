/*
 * Keeps chosen status effects fixed for party members by rewriting their permanent status bytes.
 * Freeze settings live in a dictionary keyed by character ID. The indexer creates entries on
 * demand, so the UI and the update loop share one FreezeEffectItems per character.
 * UpdateStatusEffects is meant to be called again and again: it walks the four party slots, turns
 * each member's status bytes into bits, lets that character's settings change the bits, and writes
 * the bytes back.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// Class to make it possible to freeze the status effects of the characters.
    /// </summary>
    class StatusEffectsFreezer
    {
        private Dictionary<int, FreezeEffectItems> m_charFreezeInfos;

        public StatusEffectsFreezer()
        {
            m_charFreezeInfos = new Dictionary<int, FreezeEffectItems>();
        }

        /// <summary>
        /// Indexer: Get the freeze effect items of a character by its character ID.
        /// </summary>
        /// <param name="characterID">character ID</param>
        /// <returns>freeze effect items</returns>
        public FreezeEffectItems this[int characterID]
        {
            // Never returns null: an unknown ID gets a new FreezeEffectItems that is stored, so
            // later settings and updates for that ID use the same object.
            get
            {
                // Get/Create the freeze info. The info keepts the state of the fetures.
                FreezeEffectItems itemsForChar;
                if (!m_charFreezeInfos.TryGetValue(characterID, out itemsForChar))
                {
                    itemsForChar = new FreezeEffectItems();
                    m_charFreezeInfos.Add(characterID, itemsForChar);
                }
                return itemsForChar;
            }
        }

        /// <summary>
        /// Updates the character status effects.
        /// </summary>
        /// <param name="memoryEditor">memory editor</param>
        public void UpdateStatusEffects(MemoryEditor memoryEditor)
        {
            for (int slot = 0; slot < 4; slot++)
            {
                int characterID = memoryEditor.Miscellaneous.GetCharacterIdAtSlot(slot);
                // ushort.MaxValue marks an empty party slot, which is skipped.
                if (characterID != ushort.MaxValue)
                {
                    Character character = memoryEditor.GetCharacter((CharacterID)characterID);
                    if (character == null)
                    {
                        continue;
                    }

                    byte[] charEffects = character.GetPermanentStatusEffects();
                    // BitArray maps bit n to byte n/8, bit n%8, lowest bit first; for example bit
                    // 10 is byte 1, bit 2. CopyTo then writes back with the same layout.
                    BitArray bitChar = new BitArray(charEffects);
                    this[characterID].UpdateEffects(bitChar);
                    bitChar.CopyTo(charEffects, 0);
                    // The changed bits only reach the game through this call; the step before only
                    // rewrote the local array.
                    character.SetPermanentStatusEffects(charEffects);
                }
            }
        }
    }
}
