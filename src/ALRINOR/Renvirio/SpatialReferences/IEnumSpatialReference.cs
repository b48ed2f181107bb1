/*
 * Walks a native list of spatial references one item at a time. Reset and Next each call the
 * matching SpatialReferences export on m_ip, and each raises a COMException when the returned code
 * is negative.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("9692AE92-1230-44F5-B897-FA662E3838DB")]
    public class IEnumSpatialReference : ComObject<IEnumSpatialReference>
    {
        #region Public Methods

        public void Reset()
        {
            Int32 nRet = IEnumSpatialReference_Reset(m_ip);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        public ISpatialReference Next()
        {
            IntPtr ipSpatialRef;
            Int32 nRet = IEnumSpatialReference_Next(m_ip, out ipSpatialRef);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
            // Each successful call wraps a fresh pointer in an ISpatialReference through
            // GetInstance. The exact non-negative code is discarded, so success codes are not told
            // apart.
            return GetInstance<ISpatialReference>(ipSpatialRef, false);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 IEnumSpatialReference_Reset(IntPtr ipI);

        [DllImport("SpatialReferences")]
        private static extern Int32 IEnumSpatialReference_Next(IntPtr ipI, out IntPtr ipSpatialRef);

        #endregion
    }
}
