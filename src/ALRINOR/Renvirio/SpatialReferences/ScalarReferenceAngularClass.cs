/*
 * Makes IScalarReferenceAngular constructible with new. The parameterless constructor gives
 * CreateInstance the ScalarReferenceAngularClass_CreateInstance export, which returns an Int32
 * status and writes the new interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("F9AF0FC0-4358-4F06-B064-AEA6ABBC04AB")]
    public class ScalarReferenceAngularClass : IScalarReferenceAngular
    {
        #region Public Constructors

        public ScalarReferenceAngularClass()
        {
            CreateInstance<ScalarReferenceAngularClass>(ScalarReferenceAngularClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 ScalarReferenceAngularClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
