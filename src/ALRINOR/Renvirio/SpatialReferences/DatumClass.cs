/*
 * Lets callers create a datum with new DatumClass(). Construction is delegated to CreateInstance
 * with the DatumClass_CreateInstance export, and the result can be cast to ISpatialReferenceEdit
 * or passed to _IProjectionEngine.SetDatum.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("682EA64D-5750-4836-9EE9-35EE8F4EBE56")]
    public class DatumClass : IDatum
    {
        #region Public Constructors

        public DatumClass()
        {
            CreateInstance<DatumClass>(DatumClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 DatumClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
