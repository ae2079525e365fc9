/*
 * Adds to ItemsBase an activation bit per item that is kept in game memory. Each derived list sets
 * the offsets and the ID range. Acquire reads the bits after the base data; Add and Remove change
 * the base data and the bit for the same ID; ApplyChanges writes the bits before the base data.
 * Acquire must come before any other call, because the bit array is created there.
 */
using System;
using System.Collections;

namespace FFXII_IZJS_Editor.Editor
{
    internal abstract class ActivatableItems : ItemsBase
    {
        #region Protected Variables

        // Holds non-zero values for activated items, used to verify activation
        protected BitArray m_bitArray;

        #endregion Protected Variables

        #region Public Methods

        public override void Acquire()
        {
            base.Acquire();
            // A BitArray built from bytes has eight bits per byte and maps bit i to byte i/8, bit
            // i%8 from the low end; for MagickList's 81 items, 11 bytes are read, giving 88 bits.
            m_bitArray = new BitArray(m_editor.ReadBytes(OFFSET_ITEM_PRESENCE_ARRAY,
                                                  BitLength_To_ByteLength(VALUE_MAX_LIST_LENGTH)));
        }

        public override void ApplyChanges()
        {
            byte[] byteArray = new byte[BitLength_To_ByteLength(VALUE_MAX_LIST_LENGTH)];
            // CopyTo lays the bits out in the same order, so the bytes written match the layout
            // read in Acquire.
            m_bitArray.CopyTo(byteArray, 0);
            m_editor.WriteBytes(OFFSET_ITEM_PRESENCE_ARRAY, byteArray);

            base.ApplyChanges();
        }

        public override bool Exists(int itemID)
        {
            // An item counts as present only when its bit is set and the base data also holds it;
            // for example, MagickList ID 12290 checks bit 2.
            return (m_bitArray[itemID - VALUE_ITEM_ID_MIN] && base.Exists(itemID));
        }

        public override void Add(int itemID)
        {
            base.Add(itemID);

            // Set the ACTIVATION BIT.
            // Subtract VALUE_ITEM_ID_MIN to get a ZERO BASED index.
            int index = itemID - VALUE_ITEM_ID_MIN;
            m_bitArray[index] = true;
        }

        public override void Remove(int itemID)
        {
            // Unset the ACTIVATION BIT.
            // Subtract VALUE_ITEM_ID_MIN to get a ZERO BASED index.
            int index = itemID - VALUE_ITEM_ID_MIN;
            m_bitArray[index] = false;

            base.Remove(itemID);
        }

        public override void Clear()
        {
            // Clears only the first VALUE_MAX_LIST_LENGTH bits; padding bits beyond that, such as
            // bits 81 to 87 for MagickList, keep the values that were read.
            for (int i = 0; i < VALUE_MAX_LIST_LENGTH; i++)
                m_bitArray[i] = false;

            base.Clear();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// <para>Returns Byte Length of the bit length.<para></para></para>
        /// <para>8 bits are in a byte. 9 bits would thus be 2 bytes. 17 bits would be 3.<para></para></para>
        /// </summary>
        /// <param name="bitLength">The number of bits requested</param>
        /// <returns>Length rounded up to nearest Byte</returns>
        public static int BitLength_To_ByteLength(int bitLength)
        {
            // Example: 81 bits gives 10 with remainder 1, so 11 bytes, while 24 bits gives exactly
            // 3.
            int byteLength = bitLength / 8;
            if ((bitLength % 8) > 0)
                byteLength++;

            return byteLength;
        }

        #endregion Private Methods
    }
}
