/*
 * Wraps a native enumerator over spatial reference sets. Reset and Next each pass the held pointer
 * m_ip to an export of the SpatialReferences library and turn a negative HRESULT into a
 * COMException. Callers call Next repeatedly, optionally after Reset, and each result comes back
 * wrapped as an ISpatialReferenceSet.
 */
using System;

using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("1AF44481-BD61-4ECE-A2E1-7F0A3A2D077B")]
    public class IEnumSpatialReferenceSet : ComObject<IEnumSpatialReferenceSet>
    {
        [DllImport("SpatialReferences", EntryPoint = "IEnumSpatialReferenceSet_Reset")]
        private static extern int IEnumSpatialReferenceSet_Reset(IntPtr ipI);


        public void Reset()
        {
            int hr;
            hr = IEnumSpatialReferenceSet_Reset(m_ip);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }
        }


        [DllImport("SpatialReferences", EntryPoint = "IEnumSpatialReferenceSet_Next")]
        private static extern int IEnumSpatialReferenceSet_Next(IntPtr ipI, out IntPtr ipSpatialRefSet);


        public ISpatialReferenceSet Next()
        {
            IntPtr ipSpatialRefSet;
            int hr;
            // No end-of-sequence test is made here: whatever pointer the native call writes after
            // a non-negative result, zero included, goes to GetInstance unchanged.
            hr = IEnumSpatialReferenceSet_Next(m_ip, out ipSpatialRefSet);
            if (hr < 0)
            {
                throw new COMException("Failed to call method.", hr);
            }

            return GetInstance<ISpatialReferenceSet>(ipSpatialRefSet, false);
        }
    }
}
