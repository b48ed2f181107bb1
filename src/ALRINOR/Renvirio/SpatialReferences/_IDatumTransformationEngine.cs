/*
 * Runs coordinate arrays through a native datum transformation engine. Project copies both managed
 * arrays into native safe arrays and calls the export with the spatial reference, an optional
 * datum transformation and the two point-type codes. It copies results back on success and frees
 * the native arrays before reporting any failure. SetSpatialReference hands a spatial reference to
 * the engine.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("ACA4A8B4-A37B-4447-90B3-E784598180B3")]
    public class _IDatumTransformationEngine : ComObject<_IDatumTransformationEngine>
    {
        #region Public Methods

        public void Project(ISpatialReference pSpatialRef, IDatumTransformation DatumTrf, alrinorPointType InPtsType, alrinorPointType OutPtsType, Double[] arrInXYZ, Double[] arrOutXYZ)
        {
            Int32 nRet = 0;
            IntPtr ipInArray = IntPtr.Zero;
            IntPtr ipOutArray = IntPtr.Zero;
            try
            {
                ipInArray = SafeArray.Marshal(ref arrInXYZ);
                ipOutArray = SafeArray.Marshal(ref arrOutXYZ);
                // pSpatialRef is dereferenced without a null check. A null argument therefore
                // throws NullReferenceException here, after both arrays have been marshalled, and
                // the finally block still frees them. A null DatumTrf is sent as IntPtr.Zero.
                nRet = _IDatumTransformationEngine_Project(m_ip, pSpatialRef.m_ip, (DatumTrf != null) ? DatumTrf.m_ip : IntPtr.Zero, (int)InPtsType, (int)OutPtsType, ipInArray, ipOutArray);
                // The copy-back into arrOutXYZ runs only when nRet is non-negative.
                if (nRet >= 0)
                    SafeArray.Marshal(ref ipOutArray, ref arrOutXYZ);
            }
            finally
            {
                if (ipInArray != IntPtr.Zero)
                    SafeArray.Free(ipInArray);
                if (ipOutArray != IntPtr.Zero)
                    SafeArray.Free(ipOutArray);
            }
            // Thrown after the finally block, so both native arrays are released before the
            // exception leaves.
            if (nRet < 0)
                throw new COMException("Method call failed", nRet);
        }

        public void SetSpatialReference(ISpatialReference SpatialRef)
        {
            // SpatialRef is dereferenced directly, so a null argument raises
            // NullReferenceException before the native call.
            Int32 nRet = _IDatumTransformationEngine_SetSpatialReference(m_ip, SpatialRef.m_ip);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 _IDatumTransformationEngine_SetSpatialReference(IntPtr ipI, IntPtr ipSpatialRef);

        [DllImport("SpatialReferences")]
        private static extern Int32 _IDatumTransformationEngine_Project(IntPtr ipI, IntPtr ipSpatialRef, IntPtr ipDatumTrf, int eInPtsType, int eOutPtsType, IntPtr saInXYZ, IntPtr saOutXYZ);

        #endregion
    }
}
