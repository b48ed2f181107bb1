/*
 * Drives a native projection engine through m_ip. Five setters hand it a datum, a second geoid
 * with a pre-project flag, a projection, a spatial reference or a datum transformation, and each
 * sends IntPtr.Zero for null. Project and Transform pass only point-type codes, a direction code
 * in Transform's case, and the coordinate arrays. The reference objects they work with are
 * therefore those given to the engine earlier. Both array methods marshal input and output to
 * native safe arrays, call the export, copy the output back on success, free both arrays in
 * finally and throw last.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("15B4289F-B871-4BEE-BFE5-EA4D0BA6C8B0")]
    public class _IProjectionEngine : ComObject<_IProjectionEngine>
    {
        #region Public Methods

        /// <summary>
        /// Enum values cross as plain ints, so their numeric values must match what the native
        /// export expects.
        /// </summary>
        public void Project(alrinorPointType InPtsType, alrinorPointType OutPtsType, Double[] arrInXYZ, Double[] arrOutXYZ)
        {
            Int32 nRet = 0;
            IntPtr ipInArray = IntPtr.Zero;
            IntPtr ipOutArray = IntPtr.Zero;
            try
            {
                // If marshalling the output array throws, ipInArray is already set and is freed in
                // finally. ipOutArray is still IntPtr.Zero and is skipped.
                ipInArray = SafeArray.Marshal(ref arrInXYZ);
                ipOutArray = SafeArray.Marshal(ref arrOutXYZ);
                nRet = _IProjectionEngine_Project(m_ip, (int)InPtsType, (int)OutPtsType, ipInArray, ipOutArray);
                // On a negative code, arrOutXYZ is not refreshed from native memory before the
                // exception is raised.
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
            // Checked after cleanup, so the safe arrays never outlive a failed call.
            if (nRet < 0)
                throw new COMException("Method call failed", nRet);
        }

        public void SetDatum(IDatum Datum)
        {
            Int32 nRet = _IProjectionEngine_SetDatum(m_ip, (Datum != null) ? Datum.m_ip : IntPtr.Zero);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        public void SetSecondGeoid(IGeoid Geoid, Boolean bPreProject)
        {
            // bPreProject uses the default P/Invoke Boolean mapping, a 4-byte Win32 BOOL, so true
            // arrives as 1 and false as 0.
            Int32 nRet = _IProjectionEngine_SetSecondGeoid(m_ip, (Geoid != null) ? Geoid.m_ip : IntPtr.Zero, bPreProject);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        public void SetProjection(IProjection Prj)
        {
            Int32 nRet = _IProjectionEngine_SetProjection(m_ip, (Prj != null) ? Prj.m_ip : IntPtr.Zero);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        /// <summary>
        /// Accepts null, unlike _IDatumTransformationEngine.SetSpatialReference, which dereferences
        /// its argument directly.
        /// </summary>
        public void SetSpatialReference(ISpatialReference SR)
        {
            Int32 nRet = _IProjectionEngine_SetSpatialReference(m_ip, (SR != null) ? SR.m_ip : IntPtr.Zero);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        public void SetTransformation(IDatumTransformation Trf)
        {
            Int32 nRet = _IProjectionEngine_SetTransformation(m_ip, (Trf != null) ? Trf.m_ip : IntPtr.Zero);
            if (nRet < 0)
                throw new COMException("Failed to call method.", nRet);
        }

        /// <summary>
        /// Differs from Project only by the TrfDirection code, which is cast to int and sent
        /// between the point types and the arrays. The marshal, call, copy-back and free steps are
        /// the same.
        /// </summary>
        public void Transform(alrinorPointType InPtsType, alrinorPointType OutPtsType, alrinorTransformationDirection TrfDirection, Double[] arrInXYZ, Double[] arrOutXYZ)
        {
            Int32 nRet = 0;
            IntPtr ipInArray = IntPtr.Zero;
            IntPtr ipOutArray = IntPtr.Zero;
            try
            {
                ipInArray = SafeArray.Marshal(ref arrInXYZ);
                ipOutArray = SafeArray.Marshal(ref arrOutXYZ);
                // The order of arguments must match the import: engine pointer, input type, output
                // type, direction, then input and output safe arrays.
                nRet = _IProjectionEngine_Transform(m_ip, (int)InPtsType, (int)OutPtsType, (int)TrfDirection, ipInArray, ipOutArray);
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
            if (nRet < 0)
                throw new COMException("Method call failed", nRet);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 _IProjectionEngine_SetDatum(IntPtr ipI, IntPtr ipDatum);

        [DllImport("SpatialReferences")]
        private static extern Int32 _IProjectionEngine_SetSecondGeoid(IntPtr ipI, IntPtr ipGeoid, Boolean bPreProject);

        [DllImport("SpatialReferences")]
        private static extern Int32 _IProjectionEngine_SetProjection(IntPtr ipI, IntPtr ipPrj);

        [DllImport("SpatialReferences")]
        private static extern Int32 _IProjectionEngine_SetSpatialReference(IntPtr ipI, IntPtr ipSR);

        [DllImport("SpatialReferences")]
        private static extern Int32 _IProjectionEngine_SetTransformation(IntPtr ipI, IntPtr ipTrf);

        [DllImport("SpatialReferences")]
        private static extern Int32 _IProjectionEngine_Project(IntPtr ipI, int eInPtsType, int eOutPtsType, IntPtr saInXYZ, IntPtr saOutXYZ);

        [DllImport("SpatialReferences")]
        private static extern Int32 _IProjectionEngine_Transform(IntPtr ipI, int eInPtsType, int eOutPtsType, int eTrfDirection, IntPtr saInXYZ, IntPtr saOutXYZ);

        #endregion
    }
}
