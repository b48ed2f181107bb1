/*
 * Lets callers create an IScalarReferenceSquare with new. The constructor passes the
 * ScalarReferenceSquareClass_CreateInstance export to CreateInstance, and the native library
 * produces the object and its interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("29DCEB05-F135-404D-8B39-92C03A4F63AA")]
    public class ScalarReferenceSquareClass : IScalarReferenceSquare
    {
        #region Public Constructors

        public ScalarReferenceSquareClass()
        {
            CreateInstance<ScalarReferenceSquareClass>(ScalarReferenceSquareClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 ScalarReferenceSquareClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
