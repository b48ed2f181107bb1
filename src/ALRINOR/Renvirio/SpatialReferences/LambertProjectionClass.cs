/*
 * Makes ILambertProjection constructible with new. The constructor passes the
 * LambertProjectionClass_CreateInstance export to CreateInstance, and the object can later be cast
 * to ISpatialReferenceEdit to set its Code.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("3E059398-FC46-40CC-B84E-51C9BC33B4AF")]
    public class LambertProjectionClass : ILambertProjection
    {
        #region Public Constructors

        public LambertProjectionClass()
        {
            CreateInstance<LambertProjectionClass>(LambertProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 LambertProjectionClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
