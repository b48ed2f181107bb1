/*
 * Concrete IObliqueMercatorProjection type whose parameterless constructor obtains a native object
 * by giving CreateInstance the ObliqueMercatorProjectionClass_CreateInstance export.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("30D72647-8BFD-44AE-A4E9-B8668EF68C88")]
    public class ObliqueMercatorProjectionClass : IObliqueMercatorProjection
    {
        #region Public Constructors

        public ObliqueMercatorProjectionClass()
        {
            // Casting the result through ISpatialReferenceEdit's IObliqueMercatorProjection
            // operator then allows its Code to be set.
            CreateInstance<ObliqueMercatorProjectionClass>(ObliqueMercatorProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 ObliqueMercatorProjectionClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
