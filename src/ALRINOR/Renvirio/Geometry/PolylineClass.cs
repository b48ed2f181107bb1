/*
 * Creates a native polyline through the Geometry library's exported factory, which the constructor
 * passes to the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class PolylineClass
    [Guid("9B7D8F89-218D-4930-A410-DC586138AD23")]
    public class PolylineClass
        : IPolyline
    {
        /// <summary>
        /// Status is returned as an int because of PreserveSig; the pointer arrives through the out
        /// parameter.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int PolylineClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public PolylineClass()
		{
			CreateInstance<PolylineClass>( PolylineClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
