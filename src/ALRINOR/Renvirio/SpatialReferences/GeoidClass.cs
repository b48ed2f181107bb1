/*
 * Creates a native geoid object through CreateInstance and the GeoidClass_CreateInstance export.
 * An IGeoid made this way is the kind of argument _IProjectionEngine.SetSecondGeoid accepts.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("7D39EBAD-E029-4045-8690-C726CB557D7A")]
    public class GeoidClass : IGeoid
    {
        #region Public Constructors

        public GeoidClass()
        {
            CreateInstance<GeoidClass>(GeoidClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 GeoidClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
