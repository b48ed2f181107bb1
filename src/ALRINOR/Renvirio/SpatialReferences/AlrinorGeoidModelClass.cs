/*
 * Gives IGeoidModel a concrete type that can be created with new. The parameterless constructor
 * hands the AlrinorGeoidModelClass_CreateInstance export to CreateInstance, so the native
 * SpatialReferences library produces the object.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("64B9828E-5087-497F-BF79-D3F0C6B9DFDB")]
    public class AlrinorGeoidModelClass : IGeoidModel
    {
        #region Public Constructors

        public AlrinorGeoidModelClass()
        {
            CreateInstance<AlrinorGeoidModelClass>(AlrinorGeoidModelClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 AlrinorGeoidModelClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
