/*
 * Reads memory-card export containers and locates the game save inside them. Each loader fills
 * m_unpackedData with the container's decoded contents and m_cntntFiles with the name, offset and
 * length of each content file. The save is the content file whose name equals the save directory
 * name. ReplaceSaveGame overwrites that slice in place, and each subclass's Save serializes
 * m_unpackedData again. The PSU form writes it unchanged, while the CodeBreaker form compresses it
 * with zlib, runs it through its XOR stream cipher and prefixes the stored header, and the Action
 * Replay MAX form compresses it with LZARI and stamps the header with its sizes and a CRC32.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Stubs;

namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// 定义 FFXII IZJS 使用的Memory Card存档文件的数据结构
    /// </summary>
    internal abstract class PackedSaveFile
    {
        #region Protected Fields
        protected byte[] m_saveHeader;
        protected byte[] m_unpackedData;
        protected string m_saveDirName;
        protected List<SaveContentFileInfo> m_cntntFiles;
        #endregion

        #region Public Properties
        /// <summary>
        /// 获取保存文件的名称
        /// </summary>
        public string SaveDirectoryName
        {
            get { return m_saveDirName; }
        }

        /// <summary>
        /// 获取保存文件中内容文件的列表
        /// </summary>
        public List<SaveContentFileInfo> ContentFileList
        {
            get { return m_cntntFiles; }
        } 
        #endregion

        #region Public Methods
        public abstract void Save(string filename);

        /// <summary>
        /// 获取文件的内容
        /// </summary>
        /// <param name="fileInfo">指定获取内容的文件信息</param>
        /// <returns>指定文件的内容</returns>
        public byte[] GetFileContent(SaveContentFileInfo fileInfo)
        {
            byte[] temp = new byte[fileInfo.Length];
            // fileInfo.Offset indexes m_unpackedData, not the container file on disk.
            Buffer.BlockCopy(m_unpackedData, fileInfo.Offset, temp, 0, temp.Length);
            return temp;
        }

        /// <summary>
        /// 替换指定文件的内容
        /// </summary>
        /// <param name="fileInfo">替换内容的文件所对应的信息</param>
        /// <param name="newContent">替换的新内容</param>
        public void ReplaceFileContent(SaveContentFileInfo fileInfo, byte[] newContent)
        {
            // The number of bytes written comes from newContent, not fileInfo.Length;
            // ReplaceSaveGame checks that they match.
            Buffer.BlockCopy(newContent, 0, m_unpackedData, fileInfo.Offset, newContent.Length);
        }

        /// <summary>
        /// 获取游戏存档的二进制数据
        /// </summary>
        /// <returns>游戏存档的二进制内容</returns>
        public byte[] GetSaveGame()
        {
            foreach (SaveContentFileInfo fileInfo in m_cntntFiles)
            {
                // Names compare without regard to case, and the first match is returned as a copy.
                if (fileInfo.FileName.Equals(m_saveDirName, StringComparison.CurrentCultureIgnoreCase))
                    return GetFileContent(fileInfo);
            }
            // Reached when no content file carries the directory name.
            throw new Exception("无法提取存档文件");
        }

        /// <summary>
        /// 替换游戏存档的二进制数据
        /// </summary>
        /// <param name="modifiedSaveGame">新的存档的二进制内容</param>
        public void ReplaceSaveGame(byte[] modifiedSaveGame)
        {
            foreach (SaveContentFileInfo fileInfo in m_cntntFiles)
            {
                // Unlike GetSaveGame, this does not stop at the first match; every matching entry
                // is overwritten.
                if (fileInfo.FileName.Equals(m_saveDirName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // The slice is overwritten in place, so a different length would spill into
                    // the neighbouring data or leave stale bytes behind; it is refused instead.
                    if (fileInfo.Length != modifiedSaveGame.Length)
                        throw new ArgumentException("修改的存档文件与原始文件大小不匹配", "modifiedSaveGame");
                    ReplaceFileContent(fileInfo, modifiedSaveGame);
                }
            }
        }
        #endregion

        #region Protected Methods (Utility)
        protected static String GetASCII_String(Byte[] binData, Int32 index, Int32 maxLength)
        {
            // Stops at the first zero byte within maxLength; a name that fills the field has no
            // terminator and is taken at full length.
            int end = index + maxLength;
            int length = maxLength;
            for (int i = index; i < end; i++)
            {
                if (binData[i] == 0)
                {
                    length = i - index;
                    break;
                }
            }
            return Encoding.ASCII.GetString(binData, index, length);
        } 
        #endregion
    }

    /// <summary>
    /// 定义 Memory Card PLUGINS 使用的Memory Card存档文件的数据结构
    /// </summary>
    internal class MemoryLinkerSave : PackedSaveFile
    {
        #region Constants
        /// <summary>
        /// Each PSU entry starts with a 0x200-byte header holding its length at offset 4 and its
        /// name at 0x40, and entry data is padded to 0x400-byte clusters.
        /// </summary>
        private const int OFFSET_FILE_LENGTH = 0x00000004;
        private const int OFFSET_FILE_NAME = 0x00000040;
        private const int SIZE_FILE_NAME = 32;
        private const int SIZE_FILE_HEADER = 0x00000200;
        private const int SIZE_CLUSTER = 0x00000400;
        #endregion

        #region Public Constructors
        public MemoryLinkerSave(string filename)
        {
            LoadPSU(filename);
        } 
        #endregion

        #region Public Methods (Overrides)
        public override void Save(string filename)
        {
            // PSU data is stored unpacked, so the buffer already holds the replaced save and is
            // written back as is.
            File.WriteAllBytes(filename, m_unpackedData);
        } 
        #endregion

        #region Private Methods
        private void LoadPSU(string filename)
        {
            m_unpackedData = File.ReadAllBytes(filename);
            m_saveHeader = new byte[SIZE_FILE_HEADER];
            Buffer.BlockCopy(m_unpackedData, 0, m_saveHeader, 0, SIZE_FILE_HEADER);
            m_saveDirName = GetASCII_String(m_unpackedData, OFFSET_FILE_NAME, SIZE_FILE_NAME);
            // In the first header, the length field holds the number of entries that follow.
            int numFiles = BitConverter.ToInt32(m_unpackedData, OFFSET_FILE_LENGTH);
            int index = 0;
            int total = 0;
            m_cntntFiles = new List<SaveContentFileInfo>();
            for (int i = 1; i <= numFiles; i++)
            {
                // Trace with a first entry of 0x1234 bytes: its header is at 0x200 and its data at
                // 0x400. For the next entry, index becomes 0x400, plus 0x1234 gives 0x1634, and
                // 0x1CC of padding gives 0x1800 for the next header.
                index += SIZE_FILE_HEADER;
                if (total > 0)
                {
                    index += total;
                    if (total % SIZE_CLUSTER != 0)
                        index += (SIZE_CLUSTER - (total % SIZE_CLUSTER)); //data alignment
                }
                total = BitConverter.ToInt32(m_unpackedData, index + OFFSET_FILE_LENGTH);
                // Entries of length 0 are not listed, and because total stays 0, the next header
                // follows them directly with no data skipped.
                if (total > 0)
                    m_cntntFiles.Add(new SaveContentFileInfo(GetASCII_String(m_unpackedData, index + OFFSET_FILE_NAME, 64), index + SIZE_FILE_HEADER, total));
            }
        } 
        #endregion
    }

    /// <summary>
    /// 定义 CodeBreaker 使用的Memory Card存档文件的数据结构
    /// </summary>
    internal class CodeBreakerSave : PackedSaveFile
    {
        #region Constants
        const int Z_BEST_COMPRESSION = 9;

        /// <summary>
        /// The CBS header is 0x128 bytes: signature at 0, data offset at 8 (which must equal the
        /// header size), uncompressed size at 0xC, compressed size at 0x10 and directory name at
        /// 0x14. Inside the unpacked data, each file has a 0x40-byte header with its size at 0x10
        /// and its name at 0x20.
        /// </summary>
        const Int32 OFFSET_CBS_SIG = 0x00000000;
        const Int32 OFFSET_CBS_DATA_OFFSET = 0x00000008;
        const Int32 OFFSET_CBS_UNCOMPRESSED_SIZE = 0x0000000C;
        const Int32 OFFSET_CBS_COMPRESSED_SIZE = 0x00000010;
        const Int32 OFFSET_CBS_DIR_NAME = 0x00000014;
        const int OFFSET_FILE_SIZE = 0x00000010;
        const int OFFSET_FILE_NAME = 0x00000020;
        const Int32 SIZE_CBS_HEADER = 0x00000128;
        const Int32 SIZE_CBS_DIR_NAME = 32;  //max file name of the saved game (XX-XXXXX)
        const int SIZE_FILE_HEADER = 0x00000040;
        const int SIZE_FILE_NAME = 0x00000020;
        const int VALUE_CBS_SIG = 0x005527C3;

        // 256-byte key state followed by two index bytes and padding (placeholder, value to be supplied)
        private static readonly byte[] BIN_CBS_KEY = new byte[260];
        #endregion

        #region PInvoke Declaration
        /// <summary>
        /// zlib1.dll must be found on the DLL search path at run time; in both calls, destLen
        /// passes in the buffer size and comes back as the number of bytes produced.
        /// </summary>
        [DllImport("zlib1.dll", EntryPoint = "compress2", CharSet = CharSet.Auto)]
        private static extern int compress2(byte[] dest, ref int destLen, byte[] source, int sourceLen, int level);
        [DllImport("zlib1.dll", EntryPoint = "uncompress", CharSet = CharSet.Auto)]
        private static extern int uncompress(byte[] dest, ref int destLen, byte[] source, int sourceLen);
        #endregion

        #region Public Constructors
        public CodeBreakerSave(string filename)
        {
            this.LoadCBS(filename);
        }
        #endregion

        #region Public Methods (Overrides)
        public override void Save(string filename)
        {
            // Twice the input plus 8192 bytes is well above zlib's worst-case growth, so the
            // output buffer cannot be too small.
            int destLen = m_unpackedData.Length * 2 + 8192;
            byte[] compressedData = new byte[destLen];
            compress2(compressedData, ref destLen, m_unpackedData, m_unpackedData.Length, Z_BEST_COMPRESSION);
            // Only the destLen bytes that zlib actually produced are encrypted and written.
            EncryptDecryptCbsData(compressedData, 0, destLen);
            // The stored header keeps its uncompressed size, which stays valid because the
            // unpacked buffer never changes length; only the compressed size is patched.
            Buffer.BlockCopy(BitConverter.GetBytes(destLen), 0, m_saveHeader, OFFSET_CBS_COMPRESSED_SIZE, 4);
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                fs.Write(m_saveHeader, 0, m_saveHeader.Length);
                fs.Write(compressedData, 0, destLen);
                fs.Close();
            }
        } 
        #endregion

        #region Private Methods

        private void LoadCBS(string filename)
        {
            byte[] cbsFile = File.ReadAllBytes(filename);
            //Checking if it's a valid CBS file
            if (cbsFile.Length < SIZE_CBS_HEADER || 
                BitConverter.ToInt32(cbsFile, OFFSET_CBS_SIG) != VALUE_CBS_SIG ||
                BitConverter.ToInt32(cbsFile, OFFSET_CBS_DATA_OFFSET) != SIZE_CBS_HEADER)
                throw new Exception("不支持的CodeBreaker存档格式");

            // The header buffer is reused when it already has the right size.
            if (m_saveHeader == null || m_saveHeader.Length != SIZE_CBS_HEADER)
                m_saveHeader = new byte[SIZE_CBS_HEADER];
            Buffer.BlockCopy(cbsFile, 0, m_saveHeader, 0, SIZE_CBS_HEADER);
            m_saveDirName = GetASCII_String(m_saveHeader, OFFSET_CBS_DIR_NAME, SIZE_CBS_DIR_NAME);
            Int32 size = BitConverter.ToInt32(m_saveHeader, OFFSET_CBS_UNCOMPRESSED_SIZE);
            // A negative size is refused before it can reach the array allocation.
            if (size < 0)
                throw new Exception("不支持的CodeBreaker存档格式");
            m_unpackedData = new byte[size];
            byte[] compressedData = new byte[cbsFile.Length - SIZE_CBS_HEADER];
            Buffer.BlockCopy(cbsFile, SIZE_CBS_HEADER, compressedData, 0, compressedData.Length);
            // The whole payload after the header is decrypted in place before it is inflated.
            EncryptDecryptCbsData(compressedData, 0);
            // A zlib error, or fewer bytes than the header's size, means the payload is not a
            // whole save.
            if (uncompress(m_unpackedData, ref size, compressedData, compressedData.Length) != 0 || size != m_unpackedData.Length)
                throw new Exception("不支持的CodeBreaker存档格式");
            m_cntntFiles = new List<SaveContentFileInfo>(3);
            // Files sit back to back with no padding: a 0x10000-byte file at i = 0 has its data at
            // 0x40 and the next header at 0x10040.
            for (int i = 0, n = m_unpackedData.Length; i < n; )
            {
                if (n - i < SIZE_FILE_HEADER)
                    throw new Exception("不支持的CodeBreaker存档格式");
                int fileSize = BitConverter.ToInt32(m_unpackedData, i + OFFSET_FILE_SIZE);
                // Sizes that are negative or run past the end of the buffer throw instead of
                // reading out of range.
                if (fileSize < 0 || fileSize > n - i - SIZE_FILE_HEADER)
                    throw new Exception("不支持的CodeBreaker存档格式");
                m_cntntFiles.Add(new SaveContentFileInfo(
                    GetASCII_String(m_unpackedData, i + OFFSET_FILE_NAME, SIZE_FILE_NAME),
                    i + SIZE_FILE_HEADER,
                    fileSize));
                i += (SIZE_FILE_HEADER + fileSize);
            }
        }

        /// <summary>
        /// Overload covering everything from startIndex to the end of the array.
        /// </summary>
        private static void EncryptDecryptCbsData(byte[] cbsData, int startIndex = 0)
        {
            EncryptDecryptCbsData(cbsData, startIndex, cbsData.Length - startIndex);
        }

        private static void EncryptDecryptCbsData(byte[] cbsData, int startIndex, int count)
        {
            int keyLength = BIN_CBS_KEY.Length;
            byte[] key = new byte[keyLength];
            // The state is copied fresh on every call, so each call starts the keystream from the
            // same point. XORing with the same keystream twice restores the data, which is why one
            // routine both encrypts and decrypts.
            Buffer.BlockCopy(BIN_CBS_KEY, 0, key, 0, keyLength);
            // count now marks the exclusive end index.
            count += startIndex;

            int s;
            int r;
            byte t;

            for (int i = startIndex; i < count; ++i)
            {
                // key[256] and key[257] hold the two running indices. For each byte, this is the
                // RC4 output step: advance the first index, add its state byte to the second, swap
                // the two state bytes, and XOR the data byte with the state byte at the sum of the
                // swapped pair.
                r = (key[256] + 1) & 0xFF;
                t = key[r];
                s = (t + key[257]) & 0xFF;
                key[r] = key[s];
                key[s] = t;
                key[256] = (byte)r;
                key[257] = (byte)s;
                r = (key[r] + t) & 0xFF;
                cbsData[i] ^= key[r];
            }
        } 
        #endregion
    }

    /// <summary>
    /// 定义 Action Replay MAX 使用的Memory Card存档文件的数据结构
    /// </summary>
    internal class ARMaxSave : PackedSaveFile
    {
        #region Constants
        /// <summary>
        /// The MAX header is 0x5C bytes: signature at 0, CRC32 of the whole file (taken with this
        /// field zeroed) at 0xC, directory name at 0x10, icon title at 0x30, compressed size at
        /// 0x50, number of files at 0x54 and uncompressed size at 0x58; the LZARI data follows.
        /// Inside the unpacked data, each file has a 0x24-byte header with its size at 0 and its
        /// name at 4, and the files sit back to back.
        /// </summary>
        const int OFFSET_MAX_SIG = 0x00000000;
        const int OFFSET_MAX_CRC = 0x0000000C;
        const int OFFSET_MAX_DIR_NAME = 0x00000010;
        const int OFFSET_MAX_COMPRESSED_SIZE = 0x00000050;
        const int OFFSET_MAX_NUM_FILES = 0x00000054;
        const int OFFSET_MAX_UNCOMPRESSED_SIZE = 0x00000058;
        const int OFFSET_FILE_SIZE = 0x00000000;
        const int OFFSET_FILE_NAME = 0x00000004;
        const int SIZE_MAX_HEADER = 0x0000005C;
        const int SIZE_MAX_DIR_NAME = 32;
        const int SIZE_FILE_HEADER = 0x00000024;
        const int SIZE_FILE_NAME = 32;
        const string VALUE_MAX_SIG = "Ps2PowerSave";
        #endregion

        #region Public Constructors
        public ARMaxSave(string filename)
        {
            this.LoadMAX(filename);
        }
        #endregion

        #region Public Methods (Overrides)
        public override void Save(string filename)
        {
            byte[] compressedData = Lzari.Compress(m_unpackedData);
            Buffer.BlockCopy(BitConverter.GetBytes(compressedData.Length), 0, m_saveHeader, OFFSET_MAX_COMPRESSED_SIZE, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(m_unpackedData.Length), 0, m_saveHeader, OFFSET_MAX_UNCOMPRESSED_SIZE, 4);
            byte[] maxFile = new byte[SIZE_MAX_HEADER + compressedData.Length];
            Buffer.BlockCopy(m_saveHeader, 0, maxFile, 0, SIZE_MAX_HEADER);
            Buffer.BlockCopy(compressedData, 0, maxFile, SIZE_MAX_HEADER, compressedData.Length);
            // The checksum covers the sizes written above, so it is taken last.
            Buffer.BlockCopy(BitConverter.GetBytes(ComputeMaxChecksum(maxFile)), 0, maxFile, OFFSET_MAX_CRC, 4);
            File.WriteAllBytes(filename, maxFile);
        }
        #endregion

        #region Private Methods
        private void LoadMAX(string filename)
        {
            byte[] maxFile = File.ReadAllBytes(filename);
            //Checking if it's a valid MAX file
            if (maxFile.Length < SIZE_MAX_HEADER ||
                Encoding.ASCII.GetString(maxFile, OFFSET_MAX_SIG, VALUE_MAX_SIG.Length) != VALUE_MAX_SIG)
                throw new Exception("不支持的Action Replay MAX存档格式");
            if (BitConverter.ToUInt32(maxFile, OFFSET_MAX_CRC) != ComputeMaxChecksum(maxFile))
                throw new Exception("Action Replay MAX存档校验值错误");

            m_saveHeader = new byte[SIZE_MAX_HEADER];
            Buffer.BlockCopy(maxFile, 0, m_saveHeader, 0, SIZE_MAX_HEADER);
            m_saveDirName = GetASCII_String(m_saveHeader, OFFSET_MAX_DIR_NAME, SIZE_MAX_DIR_NAME);
            int compressedSize = BitConverter.ToInt32(m_saveHeader, OFFSET_MAX_COMPRESSED_SIZE);
            int size = BitConverter.ToInt32(m_saveHeader, OFFSET_MAX_UNCOMPRESSED_SIZE);
            int numFiles = BitConverter.ToInt32(m_saveHeader, OFFSET_MAX_NUM_FILES);
            if (compressedSize < 0 || compressedSize > maxFile.Length - SIZE_MAX_HEADER || size < 0 || numFiles < 0)
                throw new Exception("不支持的Action Replay MAX存档格式");
            byte[] compressedData = new byte[compressedSize];
            Buffer.BlockCopy(maxFile, SIZE_MAX_HEADER, compressedData, 0, compressedSize);
            m_unpackedData = Lzari.Decompress(compressedData, size);

            m_cntntFiles = new List<SaveContentFileInfo>(numFiles);
            for (int f = 0, i = 0, n = m_unpackedData.Length; f < numFiles; f++)
            {
                if (n - i < SIZE_FILE_HEADER)
                    throw new Exception("不支持的Action Replay MAX存档格式");
                int fileSize = BitConverter.ToInt32(m_unpackedData, i + OFFSET_FILE_SIZE);
                if (fileSize < 0 || fileSize > n - i - SIZE_FILE_HEADER)
                    throw new Exception("不支持的Action Replay MAX存档格式");
                m_cntntFiles.Add(new SaveContentFileInfo(
                    GetASCII_String(m_unpackedData, i + OFFSET_FILE_NAME, SIZE_FILE_NAME),
                    i + SIZE_FILE_HEADER,
                    fileSize));
                i += (SIZE_FILE_HEADER + fileSize);
            }
        }

        /// <summary>
        /// CRC32 of the whole file with its checksum field read as zero.
        /// </summary>
        private static uint ComputeMaxChecksum(byte[] maxFile)
        {
            byte[] temp = (byte[])maxFile.Clone();
            Array.Clear(temp, OFFSET_MAX_CRC, 4);
            return CRC32.Compute(temp);
        }
        #endregion
    }

    /// <summary>
    /// 保存文件中一个内容文件的名称和位置
    /// </summary>
    internal class SaveContentFileInfo
    {
        public SaveContentFileInfo(string fileName, int offset, int length)
        {
            FileName = fileName;
            Offset = offset;
            Length = length;
        }

        public string FileName { get; private set; }
        /// <summary>
        /// Index of the content in the container's unpacked data
        /// </summary>
        public int Offset { get; private set; }
        public int Length { get; private set; }
    }
}
