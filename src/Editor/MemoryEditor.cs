/*
 * Reads and writes typed values in another process's memory through kernel32's ReadProcessMemory
 * and WriteProcessMemory. Each instance override of EditorBase takes an offset and adds it to the
 * base address fixed at construction. It then passes that absolute address, with the ProcessMemory
 * handle, to the public static helper of the same name. Each static helper sizes or fills a buffer
 * in bytes, calls the matching P/Invoke overload and converts the buffer back to the requested
 * type. Nothing is cached, so every read goes to the target process at the moment of the call.
 */
using System;
using System.Runtime.InteropServices;

namespace FFXII_IZJS_Editor.Editor
{
    /// <summary>
    /// Every offset given to the overrides is relative to the gilAddress passed to the constructor,
    /// so offset 0 addresses that base and other fields are reached by positive or negative offsets
    /// from it.
    /// </summary>
    internal class MemoryEditor : EditorBase
    {
        /// <summary>
        /// Read again on every call for its ProcessHandle, so the editor always uses whatever
        /// handle ProcessMemory reports at that moment.
        /// </summary>
        private ProcessMemory m_processMemory;
        /// <summary>
        /// Base for all offsets; the sum base plus offset is int arithmetic done before the cast to
        /// IntPtr, so it must fit in a signed 32-bit value.
        /// </summary>
        private int m_gilAddress;

        public MemoryEditor(ProcessMemory processMemory, int gilAddress)
        {
            // A null argument and a ProcessMemory that reports it cannot read and write memory are
            // both rejected with the same ArgumentNullException, so an editor never exists without
            // that access.
            if (processMemory == null || !processMemory.CanReadWriteMemory)
            {
                throw new ArgumentNullException("processMemory");
            }

            m_processMemory = processMemory;
            m_gilAddress = gilAddress;
        }

        public override byte ReadByte(int offset)
        {
            // Example: with gilAddress 0x2000 and offset 4 the byte is read at absolute address
            // 0x2004; every override below maps offsets in the same way.
            return ReadByte(m_processMemory.ProcessHandle, (m_gilAddress + offset));
        }

        public override void WriteByte(int offset, byte value)
        {
            WriteByte(m_processMemory.ProcessHandle, (m_gilAddress + offset), value);
        }

        public override ushort ReadUShort(int offset)
        {
            return ReadUShort(m_processMemory.ProcessHandle, (m_gilAddress + offset));
        }

        public override void WriteUShort(int offset, ushort value)
        {
            WriteUShort(m_processMemory.ProcessHandle, (m_gilAddress + offset), value);
        }

        public override int ReadInt32(int offset)
        {
            return ReadInt32(m_processMemory.ProcessHandle, (m_gilAddress + offset));
        }

        public override void WriteInt32(int offset, int value)
        {
            WriteInt32(m_processMemory.ProcessHandle, (m_gilAddress + offset), value);
        }

        public override byte[] ReadBytes(int offset, int length)
        {
            return ReadBytes(m_processMemory.ProcessHandle, (m_gilAddress + offset), length);
        }

        public override void WriteBytes(int offset, byte[] bytes)
        {
            WriteBytes(m_processMemory.ProcessHandle, (m_gilAddress + offset), bytes);
        }

        public override ushort[] ReadUShortArray(int offset, int length)
        {
            return ReadUShortArray(m_processMemory.ProcessHandle, (m_gilAddress + offset), length);
        }

        public override void WriteUShortArray(int offset, ushort[] ushortArray)
        {
            WriteUShortArray(m_processMemory.ProcessHandle, (m_gilAddress + offset), ushortArray);
        }

        public override int[] ReadInt32Array(int offset, int length)
        {
            return ReadInt32Array(m_processMemory.ProcessHandle, (m_gilAddress + offset), length);
        }

        public override void WriteInt32Array(int offset, int[] int32Array)
        {
            WriteInt32Array(m_processMemory.ProcessHandle, (m_gilAddress + offset), int32Array);
        }

        public override float ReadFloat(int offset)
        {
            return ReadFloat(m_processMemory.ProcessHandle, (m_gilAddress + offset));
        }

        public override void WriteFloat(int offset, float value)
        {
            WriteFloat(m_processMemory.ProcessHandle, (m_gilAddress + offset), value);
        }

        #region  External

        /// <summary>
        /// The same kernel32 entry point is declared for byte, ushort and int buffers so typed
        /// arrays can be passed directly; nSize is always a byte count, never an element count, the
        /// int result is the API's success flag and the out value is the number of bytes moved.
        /// </summary>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "ReadProcessMemory")]
        private static extern int ReadProcessMemory(
            IntPtr hProcess,        // Process Handle
            IntPtr lpBaseAddress,   // Offset in hProcess
            [Out] byte[] lpBuffer,  // Ref byte[buffer] 
            int nSize,              // # of bytes to read
            out IntPtr lpNumberOfBytesRead    // Number of bytes read from target 
        );

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "WriteProcessMemory")]
        private static extern int WriteProcessMemory(
            IntPtr hProcess,        // Process Handle
            IntPtr lpBaseAddress,   // Offset in hProcess
            [In] byte[] lpBuffer,   // Ref byte[buffer] 
            int nSize,              // # of bytes to write
            out IntPtr lpNumberOfBytesWritten  // Number of bytes written to target 
        );

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "ReadProcessMemory")]
        private static extern int ReadProcessMemory(
            IntPtr hProcess,        // Process Handle
            IntPtr lpBaseAddress,   // Offset in hProcess
            [Out] ushort[] lpBuffer,// Ref ushort[buffer] 
            int nSize,              // # of bytes to read
            out IntPtr lpNumberOfBytesRead  // Number of bytes read from target 
        );

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "WriteProcessMemory")]
        private static extern int WriteProcessMemory(
            IntPtr hProcess,        // Process Handle
            IntPtr lpBaseAddress,   // Offset in hProcess
            [In] ushort[] lpBuffer, // Ref ushort[buffer] 
            int nSize,              // # of bytes to write
            out IntPtr lpNumberOfBytesWritten  // Number of bytes written to target 
        );

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "ReadProcessMemory")]
        private static extern int ReadProcessMemory(
            IntPtr hProcess,        // Process Handle
            IntPtr lpBaseAddress,   // Offset in hProcess
            [Out] int[] lpBuffer,   // Ref int[buffer] 
            int nSize,              // # of bytes to read
            out IntPtr lpNumberOfBytesRead    // Number of bytes read from target 
        );

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, EntryPoint = "WriteProcessMemory")]
        private static extern int WriteProcessMemory(
            IntPtr hProcess,        // Process Handle
            IntPtr lpBaseAddress,   // Offset in hProcess
            [In] int[] lpBuffer,    // Ref int[buffer]  
            int nSize,              // # of bytes to write
            out IntPtr lpNumberOfBytesWritten  // Number of bytes written to target 
        );

        /// <summary>
        /// The static helpers take an absolute address and any process handle; none looks at the
        /// success flag or the byte count, so a read returns its buffer as the call left it and a
        /// write reports nothing back to its caller.
        /// </summary>
        public static byte ReadByte(IntPtr hProcess, int address)
        {
            byte[] bytes = new byte[1];
            IntPtr bytesReaded;

            ReadProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                bytes.Length,
                out bytesReaded
            );

            return bytes[0];
        }

        public static void WriteByte(IntPtr hProcess, int address, byte value)
        {
            byte[] bytes = new byte[1];
            IntPtr bytesWritten;
            bytes[0] = value;

            WriteProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                bytes.Length,
                out bytesWritten
            );
        }

        public static ushort ReadUShort(IntPtr hProcess, int address)
        {
            ushort[] bytes = new ushort[1];
            IntPtr bytesReaded;

            // The ushort overload is given a byte count of 2, the size of one element, so exactly
            // the single element of the buffer is filled.
            ReadProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                2,
                out bytesReaded
            );

            return bytes[0];
        }

        public static void WriteUShort(IntPtr hProcess, int address, ushort value)
        {
            ushort[] bytes = new ushort[1];
            IntPtr bytesWritten;
            bytes[0] = value;

            WriteProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                2,
                out bytesWritten
            );
        }

        /// <summary>
        /// Reads four raw bytes and assembles them with BitConverter in the machine's byte order,
        /// little-endian on x86 Windows: bytes 0x10 0x27 0x00 0x00 give 10000.
        /// </summary>
        public static int ReadInt32(IntPtr hProcess, int address)
        {
            byte[] bytes = new byte[4];
            IntPtr bytesReaded;

            ReadProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                bytes.Length,
                out bytesReaded
            );

            return BitConverter.ToInt32(bytes, 0);
        }

        public static void WriteInt32(IntPtr hProcess, int address, int value)
        {
            // GetBytes yields the same machine byte order that ReadInt32 expects, so a value
            // written here reads back unchanged.
            byte[] bytes = BitConverter.GetBytes(value);
            IntPtr bytesWritten;

            WriteProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                bytes.Length,
                out bytesWritten
            );
        }

        /// <summary>
        /// length is a byte count; a negative length makes the array allocation throw before
        /// anything reaches the process, and zero returns an empty array.
        /// </summary>
        public static byte[] ReadBytes(IntPtr hProcess, int address, int length)
        {
            byte[] bytes = new byte[length];
            IntPtr bytesReaded;

            ReadProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                length,
                out bytesReaded
            );

            return bytes;
        }

        /// <summary>
        /// The whole array is written in one call; an empty array writes zero bytes and a null
        /// array throws at bytes.Length before kernel32 is called.
        /// </summary>
        public static void WriteBytes(IntPtr hProcess, int address, byte[] bytes)
        {
            IntPtr bytesWritten;

            WriteProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                bytes.Length,
                out bytesWritten
            );
        }

        public static ushort[] ReadUShortArray(IntPtr hProcess, int address, int length)
        {
            ushort[] ushortArray = new ushort[length];
            IntPtr bytesReaded;

            // length counts elements, so the byte size is length * 2: a length of 3 reads 6 bytes
            // into three ushorts, in machine byte order.
            ReadProcessMemory(
                hProcess,
                (IntPtr)address,
                ushortArray,
                (length * 2),
                out bytesReaded
            );

            return ushortArray;
        }

        public static void WriteUShortArray(IntPtr hProcess, int address, ushort[] ushortArray)
        {
            IntPtr bytesWritten;

            // The byte count is taken from the array itself, so exactly every element is written
            // and none beyond it.
            WriteProcessMemory(
                hProcess,
                (IntPtr)address,
                ushortArray,
                (ushortArray.Length * 2),
                out bytesWritten
            );
        }

        public static int[] ReadInt32Array(IntPtr hProcess, int address, int length)
        {
            int[] int32Array = new int[length];
            IntPtr bytesReaded;

            // Four bytes per element: a length of 5 reads 20 bytes. The multiplication is
            // unchecked int arithmetic, so very large lengths wrap before they reach kernel32.
            ReadProcessMemory(
                hProcess,
                (IntPtr)address,
                int32Array,
                (length * 4),
                out bytesReaded
            );

            return int32Array;
        }

        public static void WriteInt32Array(IntPtr hProcess, int address, int[] int32Array)
        {
            IntPtr bytesWritten;

            WriteProcessMemory(
                hProcess,
                (IntPtr)address,
                int32Array,
                (int32Array.Length * 4),
                out bytesWritten
            );
        }

        public static float ReadFloat(IntPtr hProcess, int address)
        {
            byte[] bytes = new byte[4];
            IntPtr bytesReaded;

            ReadProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                bytes.Length,
                out bytesReaded
            );

            // The four bytes are reinterpreted as an IEEE 754 single in machine byte order; no
            // numeric conversion from an integer takes place.
            return BitConverter.ToSingle(bytes, 0);
        }

        public static void WriteFloat(IntPtr hProcess, int address, float value)
        {
            // Writes the raw four-byte single layout, the exact inverse of ReadFloat.
            byte[] bytes = BitConverter.GetBytes(value);
            IntPtr bytesWritten;

            WriteProcessMemory(
                hProcess,
                (IntPtr)address,
                bytes,
                bytes.Length,
                out bytesWritten
            );
        }

        #endregion  //External
    }
}
