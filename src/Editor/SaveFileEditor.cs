/*
 * Holds one save game as a byte array and gives the editor sections typed access to it. The
 * constructor picks the source by file extension, either unwrapping the save from a packed
 * memory-card container or reading the file whole, then rejects data that fails the format check.
 * All Read and Write methods take offsets relative to the editing area, which starts 8 bytes in.
 * Save writes a fresh checksum into the header and trailer, then writes out either the container
 * or the raw bytes. A CRC32 of the whole buffer, taken at load and after each save, drives
 * HasChanges.
 */
using System;
using System.IO;
using System.Text;

namespace FFXII_IZJS_Editor.Editor
{
    internal class SaveFileEditor : EditorBase
    {
        #region Enumerations
        private enum SaveFileType
        {
            Raw,
            Packed
        }
        #endregion

        #region Constants
        /// <summary>
        /// Offset 0 in every Read and Write call maps to byte 8 of the save, just past the checksum
        /// word and the word that must be 1.
        /// </summary>
        private const int OFFSET_EDITING_AREA = 8;
        /// <summary>
        /// The editing area is the file length minus these 16 bytes; a 57,344-byte save gives
        /// 57,328 editable bytes at indexes 8 through 57,335.
        /// </summary>
        private const int SIZE_NON_EDITABLE_BYTES = 16; //8 bytes at the beginning and 8 bytes at the end
        // minimum size data of a standard FF XII International save game
        private const int SIZE_SAVEGAME_MIN = 56 * 1024; // 56 KB
        #endregion

        #region Private Fields
        private int m_editingAreaLength;
        private string m_filename;
        private SaveFileType m_saveFileType;
        /// <summary>
        /// Set only for packed saves; for raw files it stays null and Save writes m_binSaveGame
        /// directly.
        /// </summary>
        private PackedSaveFile m_packedSaveFile;
        private byte[] m_binSaveGame;
        /// <summary>
        /// CRC32 of the whole buffer at load or at the last Save, used as the baseline for
        /// HasChanges.
        /// </summary>
        private uint m_initialChecksum;
        #endregion

        #region Public Constructors
        /// <summary>
        /// Opens a Final Fantasy XII International save file
        /// </summary>
        /// <param name="filename">Path to the save game</param>
        public SaveFileEditor(String filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException(filename);
            m_filename = filename;
            // Extension matching ignores case through ToLower; any other extension, or none, is
            // read as a raw save.
            string extension = Path.GetExtension(m_filename).ToLower();
            switch (extension)
            {
                case ".psu":
                    m_saveFileType = SaveFileType.Packed;
                    m_packedSaveFile = new MemoryLinkerSave(m_filename);
                    m_binSaveGame = m_packedSaveFile.GetSaveGame();
                    break;
                case ".cbs":
                    m_saveFileType = SaveFileType.Packed;
                    m_packedSaveFile = new CodeBreakerSave(m_filename);
                    m_binSaveGame = m_packedSaveFile.GetSaveGame();
                    break;
                case ".max":
                case ".pws":
                    m_saveFileType = SaveFileType.Packed;
                    m_packedSaveFile = new ARMaxSave(m_filename);
                    m_binSaveGame = m_packedSaveFile.GetSaveGame();
                    break;
                default:
                    m_saveFileType = SaveFileType.Raw;
                    m_binSaveGame = File.ReadAllBytes(m_filename);
                    break;
            }
            // Packed saves are checked after extraction, so a container holding anything else is
            // rejected here as well.
            if (!IsData_FFXII_IZJS_SaveGame(m_binSaveGame))
                throw new ArgumentException("文件 \"" + m_filename + "\" 不是最终幻想12国际版存档");
            m_editingAreaLength = m_binSaveGame.Length - SIZE_NON_EDITABLE_BYTES;
            m_initialChecksum = CRC32.Compute(m_binSaveGame);
        }
        #endregion

        #region Properties
        private uint CurrentChecksum
        {
            get { return CRC32.Compute(m_binSaveGame); }
        }

        public bool HasChanges
        {
            // Since the whole buffer is hashed, an edit that is later set back to its old value
            // reports no change.
            get { return m_initialChecksum != this.CurrentChecksum; }
        }

        public string FileName
        {
            get { return m_filename; }
        } 
        #endregion

        #region Public Methods (Overriding Base methods)
        public override byte ReadByte(int offset)
        {
            return m_binSaveGame[OFFSET_EDITING_AREA + offset];
        }

        public void Save(string filename)
        {
            // The checksum must be written before the buffer is copied into the container,
            // otherwise the container would keep the old checksum.
            this.UpdateSaveGameChecksum();
            if (m_saveFileType == SaveFileType.Packed)
            {
                // ReplaceSaveGame demands the original length; m_binSaveGame never changes size,
                // so this holds.
                m_packedSaveFile.ReplaceSaveGame(m_binSaveGame);
                m_packedSaveFile.Save(filename);
            }
            else if (m_saveFileType == SaveFileType.Raw)
                File.WriteAllBytes(filename, m_binSaveGame);
            // Resets the baseline after writing, new checksum bytes included, so HasChanges reads
            // false until the next edit.
            m_initialChecksum = CRC32.Compute(m_binSaveGame);
        }

        public override void WriteByte(int offset, byte value)
        {
            m_binSaveGame[OFFSET_EDITING_AREA + offset] = value;
        }

        public override byte[] ReadBytes(int offset, int length)
        {
            byte[] bytes = new byte[length];
            Buffer.BlockCopy(m_binSaveGame, OFFSET_EDITING_AREA + offset, bytes, 0, length);
            return bytes;
        }

        public override void WriteBytes(int offset, byte[] bytes)
        {
            Buffer.BlockCopy(bytes, 0, m_binSaveGame, OFFSET_EDITING_AREA + offset, bytes.Length);
        }

        public override Int32 ReadInt32(int offset)
        {
            // BitConverter uses the host byte order, which is little-endian on the Windows
            // platforms .NET Framework runs on.
            return BitConverter.ToInt32(m_binSaveGame, OFFSET_EDITING_AREA + offset);
        }

        public override void WriteInt32(int offset, Int32 value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Buffer.BlockCopy(bytes, 0, m_binSaveGame, OFFSET_EDITING_AREA + offset, bytes.Length);
        }

        public override float ReadFloat(int offset)
        {
            return BitConverter.ToSingle(m_binSaveGame, OFFSET_EDITING_AREA + offset);
        }

        public override void WriteFloat(int offset, float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Buffer.BlockCopy(bytes, 0, m_binSaveGame, OFFSET_EDITING_AREA + offset, bytes.Length);
        }

        public override UInt16 ReadUShort(int offset)
        {
            return BitConverter.ToUInt16(m_binSaveGame, OFFSET_EDITING_AREA + offset);
        }

        public override void WriteUShort(int offset, UInt16 value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Buffer.BlockCopy(bytes, 0, m_binSaveGame, OFFSET_EDITING_AREA + offset, bytes.Length);
        }

        public override UInt16[] ReadUShortArray(int offset, int length)
        {
            UInt16[] ushortArray = new UInt16[length];
            offset += OFFSET_EDITING_AREA;
            for (int i = 0; i < length; ++i)
                ushortArray[i] = BitConverter.ToUInt16(m_binSaveGame, offset + i * 2);
            return ushortArray;
        }

        public override void WriteUShortArray(int offset, UInt16[] ushortArray)
        {
            offset += OFFSET_EDITING_AREA;
            for (int i = 0, n = ushortArray.Length; i < n; ++i)
            {
                // Low byte first, matching the little-endian order of ReadUShortArray; 0x1234 is
                // stored as 34 12.
                m_binSaveGame[offset++] = (byte)ushortArray[i];
                m_binSaveGame[offset++] = (byte)(ushortArray[i] >> 8);
            }
        }

        public override Int32[] ReadInt32Array(int offset, int length)
        {
            Int32[] int32Array = new Int32[length];
            offset += OFFSET_EDITING_AREA;
            for (int i = 0; i < length; ++i)
                int32Array[i] = BitConverter.ToInt32(m_binSaveGame, offset + i * 4);
            return int32Array;
        }

        public override void WriteInt32Array(int offset, Int32[] int32Array)
        {
            int value;
            offset += OFFSET_EDITING_AREA;
            for (int i = 0, n = int32Array.Length; i < n; ++i)
            {
                value = int32Array[i];
                for (int j = 0; j < 4; ++j)
                {
                    // Least significant byte first; 258 is stored as 02 01 00 00, and negative
                    // values keep their two's-complement bytes.
                    m_binSaveGame[offset++] = (byte)value;
                    value >>= 8;
                }
            }
        }
        #endregion

        #region Public Methods (Static)
        /// <summary>
        /// 检测存档数据是否为特定数据格式
        /// </summary>
        /// <param name="saveGame">存档数据</param>
        /// <returns>如果数据符合特定的数据格式则为真</returns>
        public static bool IsData_FFXII_IZJS_SaveGame(byte[] saveGame)
        {
            // 检查长度下限
            if (saveGame.Length < SIZE_SAVEGAME_MIN)
                return false;
            // 检查数据格式特有标志
            // 1. 起始 4 字节为校验值且不为 0, 其后 4 字节应为 1
            // 2. 末尾 8 字节前 4 字节应与起始校验值相同, 后 4 字节应为 0
            int checksum = BitConverter.ToInt32(saveGame, 0);
            // The first word holds the checksum and must not be zero; the second must be exactly
            // 1.
            if (checksum == 0 || BitConverter.ToInt32(saveGame, 4) != 1)
                return false;
            // 检查校验值
            int trailerChecksum = BitConverter.ToInt32(saveGame, saveGame.Length - 8);
            int trailerEnd = BitConverter.ToInt32(saveGame, saveGame.Length - 4);
            // A valid save repeats the leading checksum in the first trailer word and ends with a
            // zero word; a file shorter than 57,344 bytes never reaches these reads.
            return checksum == trailerChecksum && trailerEnd == 0;
        }
        #endregion

        #region Private Methods
        private void UpdateSaveGameChecksum()
        {
            //calculate checksum of edited area only:
            byte[] writingarea = new byte[m_editingAreaLength];
            Buffer.BlockCopy(m_binSaveGame, OFFSET_EDITING_AREA, writingarea, 0, m_editingAreaLength);
            // The CRC covers only the bytes between header and trailer, so the checksum words
            // themselves never feed into it.
            uint checksum = CRC32.Compute(writingarea);
            writingarea = BitConverter.GetBytes(checksum);
            // The new value goes into the first word and into the first trailer word, the two
            // places IsData_FFXII_IZJS_SaveGame compares on the next load.
            Buffer.BlockCopy(writingarea, 0, m_binSaveGame, 0, writingarea.Length);
            Buffer.BlockCopy(writingarea, 0, m_binSaveGame, OFFSET_EDITING_AREA + m_editingAreaLength, writingarea.Length);
        } 
        #endregion
    }
}
