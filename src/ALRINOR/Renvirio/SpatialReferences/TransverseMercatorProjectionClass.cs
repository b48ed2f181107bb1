/*
 * Makes ITransverseMercatorProjection constructible with new by handing the
 * TransverseMercatorProjectionClass_CreateInstance export to the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("54B4D9EF-0127-4D4F-BA78-2404794A8421")]
    public class TransverseMercatorProjectionClass : ITransverseMercatorProjection
    {
        #region Public Constructors

        public TransverseMercatorProjectionClass()
        {
            // The object can then be cast to ISpatialReferenceEdit through the
            // ITransverseMercatorProjection operator to set its Code.
            CreateInstance<TransverseMercatorProjectionClass>(TransverseMercatorProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 TransverseMercatorProjectionClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
