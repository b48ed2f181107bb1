/*
 * Builds and reads one-dimensional arrays of doubles laid out as a Windows SAFEARRAY, using
 * CoTaskMem. The first Marshal allocates a data block and a header and returns the header pointer.
 * The second copies data from a header back into an existing array. Free must be given that header
 * pointer to release both blocks.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
    public struct SafeArray
    {
        public ushort cDims;
        public ushort fFeatures;
        public uint cbElements;
        public uint cLocks;
        public IntPtr pvData;
        public uint cElements;                  // The number of elements.
        public int lLbound;                     // The starting index in the whole array.

        //*--------------------------------------*
        // method: Marshal
        //*--------------------------------------*
        public static IntPtr Marshal(ref Double[] arrObj)
        {
            SafeArray ssa = new SafeArray();
            ssa.cDims = 1;
            ssa.cLocks = 0;
            ssa.lLbound = 0;
            ssa.fFeatures = 0;
            // For example, 3 doubles give cElements 3 and cbElements 8, so the data block below is
            // 24 bytes.
            ssa.cElements = (uint)arrObj.Length;
            ssa.cbElements = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Double));
            ssa.pvData = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(arrObj.Length * (int)ssa.cbElements);
            System.Runtime.InteropServices.Marshal.Copy(arrObj, 0, ssa.pvData, arrObj.Length);
            var ipSafeArray = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(typeof(SafeArray)));
            // fDeleteOld is false because the target memory is newly allocated and holds nothing
            // to release.
            System.Runtime.InteropServices.Marshal.StructureToPtr(ssa, ipSafeArray, false);
            return ipSafeArray;
        }

        public static void Marshal(ref IntPtr ip, ref Double[] arrObj)
        {
            SafeArray ssa = (SafeArray)System.Runtime.InteropServices.Marshal.PtrToStructure(ip, typeof(SafeArray));
            // The length of arrObj, not the stored cElements, sets how many values are read, so
            // arrObj must be no longer than the stored count.
            System.Runtime.InteropServices.Marshal.Copy(ssa.pvData, arrObj, 0, arrObj.Length);
        }

        //*--------------------------------------*
        // method: Free
        //*--------------------------------------*
        public static void Free(IntPtr ipSafeArray)
        {
            SafeArray ssa = (SafeArray)System.Runtime.InteropServices.Marshal.PtrToStructure(ipSafeArray, typeof(SafeArray));
            // The data pointer comes from the header, so it is read and freed before the header
            // itself is released.
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ssa.pvData);
            System.Runtime.InteropServices.Marshal.DestroyStructure(ipSafeArray, typeof(SafeArray));
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ipSafeArray);
        }
    }

}
