/*
 * Concrete IScalarReferenceLinear type. Construction is delegated to the inherited CreateInstance
 * helper, which is handed the native ScalarReferenceLinearClass_CreateInstance function from the
 * SpatialReferences library.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("F16360C2-1264-4BBE-974E-E85EC50AB661")]
    public class ScalarReferenceLinearClass : IScalarReferenceLinear
    {
        #region Public Constructors

        public ScalarReferenceLinearClass()
        {
            CreateInstance<ScalarReferenceLinearClass>(ScalarReferenceLinearClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 ScalarReferenceLinearClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
