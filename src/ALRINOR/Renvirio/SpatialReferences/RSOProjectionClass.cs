/*
 * Creates the native object behind IRSOProjection by passing an imported factory to CreateInstance
 * from the constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("45C9552D-B62B-4F99-BC5F-2BBBEACA1D43")]
    public class RSOProjectionClass : IRSOProjection
    {
        #region Public Constructors

        public RSOProjectionClass()
        {
            CreateInstance<RSOProjectionClass>(RsoProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        /// <summary>
        /// The entry point is spelled RsoProjectionClass_CreateInstance, so the exported name must
        /// match that casing, not the class name.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 RsoProjectionClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
