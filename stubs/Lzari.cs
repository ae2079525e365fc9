/*
 * Stand-in for the LZARI codec of the Action Replay MAX save format, which no package serves. It
 * is not LZARI: it keeps the data with Deflate (System.IO.Compression), so ARMaxSave loads and
 * saves the .max files that this program writes, while .max files made by the device itself do
 * not decode here. Only the two calls that ARMaxSave makes are given.
 */
using System.IO;
using System.IO.Compression;

namespace Stubs
{
    internal static class Lzari
    {
        public static byte[] Compress(byte[] data)
        {
            MemoryStream packed = new MemoryStream();
            using (DeflateStream deflate = new DeflateStream(packed, CompressionMode.Compress))
                deflate.Write(data, 0, data.Length);
            return packed.ToArray();
        }

        /// <summary>
        /// Unpacks exactly length bytes; data that ends before that is refused.
        /// </summary>
        public static byte[] Decompress(byte[] data, int length)
        {
            byte[] unpacked = new byte[length];
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                for (int done = 0, n; done < length; done += n)
                {
                    n = inflate.Read(unpacked, done, length - done);
                    if (n == 0)
                        throw new InvalidDataException("压缩数据不完整");
                }
            }
            return unpacked;
        }
    }
}
