/*
 * Computes a 16-bit checksum from two byte-wide running sums over a slice of a byte array.
 */
using System;

namespace ALRINOR.Renvirio.Utilities
{
    class CRC16
    {
        public CRC16()
        { }

        public static UInt16 ComputeCRCValue(byte[] arrData, int nIndex, int nSize)
        {
            byte r1 = 0, r2 = 0;
            for (int i = nIndex; i < nIndex + nSize; i++)
            {
                r1 += arrData[i];
                r2 += r1;
            }
            // For bytes 1 and 2, r1 reaches 3 and r2 reaches 4, giving 0x0403.
            return (ushort)(r2 << 8 | r1);
        }
    }
}
