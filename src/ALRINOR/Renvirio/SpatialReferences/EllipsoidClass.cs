/*
 * A concrete IEllipsoid type. Its parameterless constructor obtains a native object by handing
 * CreateInstance the EllipsoidClass_CreateInstance export, which returns an Int32 status and
 * writes the new interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.SpatialReferences
{
    [GuidAttribute("20FEB613-2D46-4867-8680-D54862D50BA1")]
    public class EllipsoidClass : IEllipsoid
    {
        #region Public Constructors

        public EllipsoidClass()
        {
            CreateInstance<EllipsoidClass>(EllipsoidClass_CreateInstance);
        }

        #endregion
        
        #region DLL Import

        [DllImport("SpatialReferences")]
        private static extern Int32 EllipsoidClass_CreateInstance(out IntPtr ipInterface);
        
        #endregion
    }
}
