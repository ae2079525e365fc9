/*
 * The standard CRC-32 (reflected polynomial 0xEDB88320, the one zlib and PNG use), which the save
 * data and the Action Replay MAX container carry as their checksums. The work is handed on to the
 * System.IO.Hashing package.
 */
using System.IO.Hashing;

namespace FFXII_IZJS_Editor.Editor
{
    internal static class CRC32
    {
        /// <summary>
        /// For example, the ASCII bytes of "123456789" give 0xCBF43926.
        /// </summary>
        public static uint Compute(byte[] data)
        {
            return Crc32.HashToUInt32(data);
        }
    }
}
