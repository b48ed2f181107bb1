/*
 * Gives managed code a ray object made by the native Geometry library; the constructor forwards
 * the exported factory to CreateInstance.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class RayClass
    [Guid("E8E2FB07-14EB-4D99-AAB3-B3023AC2410E")]
    public class RayClass
        : IRay
    {
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int RayClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public RayClass()
		{
			// Construction depends on the Geometry native library being loadable at this point.
			CreateInstance<RayClass>( RayClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
