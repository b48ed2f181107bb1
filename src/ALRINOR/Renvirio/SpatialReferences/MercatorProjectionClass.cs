/*
 * Creates the native object behind IMercatorProjection on construction, by giving the inherited
 * CreateInstance helper a factory imported from the SpatialReferences library.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("A2A5A3A1-9726-469E-81AD-9D76BD779BCB")]
    public class MercatorProjectionClass : IMercatorProjection
    {
        #region Public Constructors

        public MercatorProjectionClass()
        {
            // Castable afterwards to ISpatialReferenceEdit through the IMercatorProjection
            // operator.
            CreateInstance<MercatorProjectionClass>(MercatorProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 MercatorProjectionClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
