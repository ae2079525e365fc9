/*
 * Scans the memory of another process for the block that holds the player's money. It looks for a
 * fixed byte signature inside a character record and then checks the array of character records
 * around it. The public FindGilAddress walks the address space with VirtualQueryEx and keeps only
 * large, committed, read-write regions that are not image-backed. The private overload reads each
 * kept region whole and passes it to FindGilOffset, whose offset becomes an absolute address once
 * the region base is added. The two validation methods check a given address instead of searching.
 */
using System.Runtime.InteropServices;
using System.Collections;

namespace FFXII_IZJS_Editor.Editor
{
    internal static class GilAddressSearcher
    {
        //****************************************************
        const int PAGE_EXECUTE = 0x10;
        const int PAGE_EXECUTE_READ = 0x20;
        const int PAGE_EXECUTE_READWRITE = 0x40;
        const int PAGE_EXECUTE_WRITECOPY = 0x80;
        const int PAGE_NOACCESS = 0x01;
        const int PAGE_READONLY = 0x02;
        const int PAGE_READWRITE = 0x04;
        const int PAGE_WRITECOPY = 0x08;
        const int PAGE_GUARD = 0x100;
        const int PAGE_NOCACHE = 0x200;
        const int PAGE_WRITECOMBINE = 0x400;

        const int MEM_COMMIT = 0x1000;
        const int MEM_FREE = 0x10000;
        const int MEM_RESERVE = 0x2000;

        const int MEM_IMAGE = 0x1000000;
        const int MEM_MAPPED = 0x40000;
        const int MEM_PRIVATE = 0x20000;

        /// <summary>
        /// Distance from the start of a character record to its signature bytes.
        /// </summary>
        const int OFFSET_CHARACTER_EQUIPMENT    = 76;
        /// <summary>
        /// Distance from the money address to the first character record.
        /// </summary>
        const int OFFSET_CHARACTER_ARRAY        = 8708;

        /// <summary>
        /// Each character record is 452 bytes long and begins with its character ID; the IDs run
        /// from 0 to 39.
        /// </summary>
        const int SIZE_CHARACTER_STRUCT         = 452;
        /// <summary>
        /// Only regions of at least 16 MiB are searched.
        /// </summary>
        const int SIZE_MIN_REGION               = 0x1000000;
        const int SIZE_VERIFY_REGION            = 0x8000;
        const int VALUE_LAST_CHARACTER_ID       = 39;

        struct SearchRange
        {
            public int searchAddress;
            public int size;

            public SearchRange(int searchAddress, int size)
            {
                this.searchAddress = searchAddress;
                this.size = size;
            }
        }

        /// <summary>
        /// A 32-bit layout of the structure VirtualQueryEx fills, with addresses and sizes held in
        /// int fields.
        /// </summary>
        struct MEMORY_BASIC_INFORMATION
        {
            public int BaseAddress;
            public int AllocationBase;
            public int AllocationProtect;
            public int RegionSize;
            public int State;
            public int Protect;
            public int Type;
        }


        struct SYSTEM_INFO
        {
            public int dwOemId;
            public int dwPageSize;
            public int lpMinimumApplicationAddress;
            public int lpMaximumApplicationAddress;
            public int dwActiveProcessorMask;
            public int dwNumberOfProcessors;
            public int dwProcessorType;
            public int dwAllocationGranularity;
            public short wProcessorLevel;
            public short wProcessorRevision;
        }

        [DllImport("KERNEL32.DLL")]
        static extern uint VirtualQueryEx(nint hProcess, int lpAddress, out MEMORY_BASIC_INFORMATION lpBuffer, int dwLength);

        [DllImport("KERNEL32.DLL")]
        static extern void GetSystemInfo(out SYSTEM_INFO lpSystemInfo);

        //****************************************************
        public static int FindGilAddress(ProcessMemory processMemory)
        {
            // Get system info
            SYSTEM_INFO systemInfo = new SYSTEM_INFO();
            GetSystemInfo(out systemInfo);
            // Get memory basic information
            MEMORY_BASIC_INFORMATION memoryInfo = new MEMORY_BASIC_INFORMATION();
            int memoryInfoSize = Marshal.SizeOf(typeof(MEMORY_BASIC_INFORMATION));

            // Now walk the memory
            int address = systemInfo.lpMinimumApplicationAddress;
            ArrayList searchRanges = new ArrayList();
            // Each step queries the region that starts just past the previous one. On the first
            // pass memoryInfo is all zero, so the query starts at address 0. A zero return from
            // VirtualQueryEx ends the walk.
            while (address <= systemInfo.lpMaximumApplicationAddress)
            {
                // Add the Region size to walk the next "page"
                address = memoryInfo.BaseAddress + memoryInfo.RegionSize;
                if (VirtualQueryEx(processMemory.ProcessHandle, address, out memoryInfo, memoryInfoSize) == 0)
                    break;

                // Add the region as a search range
                if (memoryInfo.RegionSize >= SIZE_MIN_REGION)
                {
                    // Keeps committed regions whose protection includes the PAGE_READWRITE bit and
                    // that are not mapped from an executable image.
                    if ((memoryInfo.Protect & PAGE_READWRITE) != 0 &&
                        memoryInfo.State == MEM_COMMIT && memoryInfo.Type != MEM_IMAGE)
                    {
                        searchRanges.Add(new SearchRange(memoryInfo.BaseAddress, memoryInfo.RegionSize));
                    }
                }
            }

            // Do our search
            if (searchRanges.Count > 0)
                return FindGilAddress((SearchRange[])searchRanges.ToArray(typeof(SearchRange)), processMemory);
            else
                return -1;
        }

        public static bool ValidateGilAddress(ProcessMemory processMemory, int gilAddress)
        {
            // Reads 0x8000 bytes starting at the address and accepts it only if the scan puts the
            // money at offset 0, that is, at the address itself.
            int gilOffset = FindGilOffset(MemoryEditor.ReadBytes(processMemory.ProcessHandle, gilAddress, SIZE_VERIFY_REGION));
            return (gilOffset == 0);
        }

        public static bool ValidateCharacterArray(ProcessMemory processMemory, int gilAddress)
        {
            // Covers records 0 through 39: 452 × 39 + 1 = 17629 bytes, so the last byte checked,
            // at index 17628, is the first byte of record 39.
            const int PLAYER_INFO = (SIZE_CHARACTER_STRUCT * VALUE_LAST_CHARACTER_ID) + 1;
            byte[] playerInfo = MemoryEditor.ReadBytes(processMemory.ProcessHandle, gilAddress + OFFSET_CHARACTER_ARRAY, PLAYER_INFO);
            for (int i = 0; i <= VALUE_LAST_CHARACTER_ID; i++)
            {
                // Each record must start with its own index: 0 at byte 0, 1 at byte 452, and so
                // on.
                if (playerInfo[SIZE_CHARACTER_STRUCT * i] != i)
                    return false;
            }
            return true;
        }


        //****************************************************
        static int FindGilAddress(SearchRange[] searchRanges, ProcessMemory processMemory)
        {
            // Regions are tried in the order the walk found them, and the first hit is returned.
            foreach (SearchRange seachRange in searchRanges)
            {
                int gilOffset = FindGilOffset(MemoryEditor.ReadBytes(processMemory.ProcessHandle, seachRange.searchAddress, seachRange.size));
                if (gilOffset != -1)
                    return seachRange.searchAddress + gilOffset;
            }
            return -1;
        }
        static int FindGilOffset(byte[] byteArray)
        {
            // Search for the pierced equipment signature "0xA5 0x10 0xE5 0x11 0x14 0x11 0x50 0x11 0x6B 0x11" in the array
            int searchSignatureLength = VALUE_SEARCH_SIGNATURE.Length;
            int signatureMatch = 0;
            // At each start position, the inner loop compares the signature byte by byte and stops
            // at the first mismatch; a full run of matches leaves signatureMatch equal to the
            // signature length.
            for (int byteIndex = 0, byteLength = byteArray.Length; byteIndex < byteLength; byteIndex++)
            {
                for (int byteIndex2 = 0, searchIndex = byteIndex; byteIndex2 < searchSignatureLength && searchIndex < byteLength; byteIndex2++)
                {
                    if (VALUE_SEARCH_SIGNATURE[byteIndex2] == byteArray[searchIndex])
                    {
                        signatureMatch++;
                        searchIndex++;
                    }
                    else
                    {
                        signatureMatch = 0;
                        break;
                    }
                }

                // If there's a match then get the offset
                if (signatureMatch == searchSignatureLength)
                {
                    // Example: a match at index 100076 gives a record start of 100000; if that
                    // byte is 5, the record for ID 39 lies 34 × 452 = 15368 bytes further on, at
                    // 115368.
                    int characterOffset = byteIndex - OFFSET_CHARACTER_EQUIPMENT;
                    // A hit too near the start of the buffer has no record start in it; the
                    // next hit is tried.
                    if (characterOffset < 0)
                        continue;
                    // Check for maximum character number
                    int characterNumber = byteArray[characterOffset];
                    if (characterNumber <= VALUE_LAST_CHARACTER_ID)
                    {
                        // Move the read buffer to the last character and check if the correct value
                        characterOffset += (VALUE_LAST_CHARACTER_ID - characterNumber) * SIZE_CHARACTER_STRUCT;
                        if (characterOffset < byteArray.Length && byteArray[characterOffset] == VALUE_LAST_CHARACTER_ID)
                        {
                            // 17628 is 39 × 452, which steps back to record 0, and subtracting
                            // 8708 gives the money offset; in the example, 115368 − 17628 − 8708 =
                            // 89032.
                            return characterOffset - 17628 - OFFSET_CHARACTER_ARRAY;
                        }
                    }
                }
            }
            // -1 means that no signature hit passed the character-ID checks.
            return -1;
        }
        //****************************************************
        static byte[] VALUE_SEARCH_SIGNATURE = new byte[] { 0xA5, 0x10, 0xE5, 0x11, 0x14, 0x11, 0x50, 0x11, 0x6B, 0x11 };
    }
}
