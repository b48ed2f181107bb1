/*
 * Creates the native object behind IStereographicProjection on construction, via CreateInstance
 * and an imported factory.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("78A4EC27-99A8-4C6D-86D8-7C70A18A2C75")]
    public class StereographicProjectionClass : IStereographicProjection
    {
        #region Public Constructors

        public StereographicProjectionClass()
        {
            // Castable afterwards to ISpatialReferenceEdit through its IStereographicProjection
            // operator to set a Code.
            CreateInstance<StereographicProjectionClass>(StereographicProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 StereographicProjectionClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
