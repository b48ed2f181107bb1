/*
 * Makes ICassiniSoldnerProjection constructible with new. The constructor delegates creation to
 * the inherited CreateInstance helper, passing the native factory as a method group.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("7ADA6667-D9B5-4816-97EC-8CDF4404A0AA")]
    public class CassiniSoldnerProjectionClass : ICassiniSoldnerProjection
    {
        #region Public Constructors

        public CassiniSoldnerProjectionClass()
        {
            // The result can later be cast to ISpatialReferenceEdit through that class's
            // ICassiniSoldnerProjection operator to set a Code.
            CreateInstance<CassiniSoldnerProjectionClass>(CassiniSoldnerProjectionClass_CreateInstance);
        }

        #endregion

        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 CassiniSoldnerProjectionClass_CreateInstance(out IntPtr ipInterface);

        #endregion
    }
}
