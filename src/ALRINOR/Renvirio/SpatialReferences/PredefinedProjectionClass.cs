/*
 * Creates the native object behind IPredefinedProjection when the class is constructed, through
 * CreateInstance and a SpatialReferences export.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("19D2DE45-1A8B-4C55-8884-2D5353F9AAD9")]
    public class PredefinedProjectionClass : IPredefinedProjection
    {
        #region Public Constructors

        public PredefinedProjectionClass()
        {
            // Instances can be cast to ISpatialReferenceEdit through its IPredefinedProjection
            // operator to assign a Code.
            CreateInstance<PredefinedProjectionClass>(PredefinedProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 PredefinedProjectionClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
