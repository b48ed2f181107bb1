/*
 * Computes a CRC-32 over a slice of a byte array with the reflected 0xEDB88320 polynomial,
 * deriving each byte's table entry on demand.
 */
using System;

namespace ALRINOR.Renvirio.Utilities
{
    class CRC32
    {
        private const long CRC32_POLYNOMIAL = unchecked(0xEDB88320L);

        public CRC32()
        { }

        private static UInt64 ComputeCRCValue(int i)
        {
            UInt64 r = (ulong)i;
            for (int j = 8; j > 0; j--)
            {
                if ((r & 1) == 1)
                    r = (r >> 1) ^ CRC32_POLYNOMIAL;
                else
                    r >>= 1;
            }
            return r;
        }

        public static UInt64 ComputeCRCValue(byte[] arrData, int nIndex, int nSize)
        {
            // The register starts at zero and no final inversion is applied, so an empty slice
            // returns 0.
            UInt64 r = 0, r1, r2;
            for (int i = nIndex; i < nIndex + nSize; i++)
            {
                r1 = (r >> 8) & 0xFFFFFF;
                r2 = ComputeCRCValue(((int)r ^ arrData[i]) & 0xff);
                r = r1 ^ r2;
            }
            return r;
        }
    }
}
