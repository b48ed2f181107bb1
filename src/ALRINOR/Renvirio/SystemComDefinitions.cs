/*
 * Explicit-layout LARGE_INTEGER and ULARGE_INTEGER structs in which LowPart and HighPart overlay
 * the two 32-bit halves of QuadPart. Each can be built from a 64-bit value and turned back into
 * one.
 */
using System;
using System.Runtime.InteropServices;

//*-------------------------------*
// field: LargeInteger
//*-------------------------------*

namespace ALRINOR.Renvirio
{
    // Definition LargeInteger struct.
    [StructLayout(LayoutKind.Explicit)]
    public struct LARGE_INTEGER
    {
        /// <summary>
        /// LowPart at offset 0 and HighPart at offset 4 share the same eight bytes as QuadPart.
        /// </summary>
        [FieldOffset(0)]
        public int LowPart;

        [FieldOffset(4)]
        public int HighPart;

        [FieldOffset(0)]
        public long QuadPart;

        public LARGE_INTEGER(long nVal)
        {
            // Every field must be assigned before the constructor returns; writing QuadPart
            // afterwards overwrites both zeroed halves.
            LowPart = 0;
            HighPart = 0;
            QuadPart = nVal;
        }
        /// <summary>
        /// The value is rebuilt in machine byte order. On little-endian, QuadPart 0x100000002 gives
        /// LowPart 2 and HighPart 1, and the result is 4294967298.
        /// </summary>
        public long ToInt64()
        {
            byte[] buffer = new byte[8];
            Buffer.BlockCopy(BitConverter.GetBytes(LowPart), 0, buffer, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(HighPart), 0, buffer, 4, 4);
            return BitConverter.ToInt64(buffer, 0);
        }
    }

    // Definition ULargeInteger struct.
    [StructLayout(LayoutKind.Explicit)]
    public struct ULARGE_INTEGER
    {
        [FieldOffset(0)]
        public int LowPart;

        [FieldOffset(4)]
        public int HighPart;

        [FieldOffset(0)]
        public ulong QuadPart;

        public ULARGE_INTEGER(ulong nVal)
        {
            LowPart = 0;
            HighPart = 0;
            QuadPart = nVal;
        }
        /// <summary>
        /// HighPart is a signed int, but its raw bytes are copied, so a high bit set in it still
        /// gives the full unsigned result.
        /// </summary>
        public ulong ToUInt64()
        {
            byte[] buffer = new byte[8];
            Buffer.BlockCopy(BitConverter.GetBytes(LowPart), 0, buffer, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(HighPart), 0, buffer, 4, 4);
            return BitConverter.ToUInt64(buffer, 0);
        }

    }

}
