/*
 * Creates the native object behind IBursaWolfTransformation when the class is constructed, by
 * giving CreateInstance a factory imported from the SpatialReferences library.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("B030D005-2C17-4546-A939-6ED63D226D9E")]
    public class BursaWolfTransformationClass : IBursaWolfTransformation
    {
        #region Public Constructors

        public BursaWolfTransformationClass()
        {
            CreateInstance<BursaWolfTransformationClass>(BursaWolfTransformationClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        /// <summary>
        /// The Int32 status return and the out IntPtr are the shape CreateInstance is given to
        /// call. The export is bound by name when it is first used.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 BursaWolfTransformationClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
