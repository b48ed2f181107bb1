/*
 * Lets callers create an IMolodenskyBadekasTransformation with new. The constructor delegates to
 * CreateInstance with the native MolodenskyBadekasTransformationClass_CreateInstance export.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("D2B2B38E-E09D-4E01-8E2B-4E412C6F31CB")]
    public class MolodenskyBadekasTransformationClass : IMolodenskyBadekasTransformation
    {
        #region Public Constructors

        public MolodenskyBadekasTransformationClass()
        {
            CreateInstance<MolodenskyBadekasTransformationClass>(MolodenskyBadekasTransformationClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        /// <summary>
        /// The export returns an Int32 status and writes the new interface pointer to ipInterface.
        /// It is bound by name from the SpatialReferences library on first use.
        /// </summary>
        [DllImport("SpatialReferences")]
        private static extern Int32 MolodenskyBadekasTransformationClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
