/*
 * Wraps creation of a native point: calling the constructor invokes the Geometry library's factory
 * through the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class PointClass
    [Guid("9A168747-587D-471D-9779-6193A36385B9")]
    public class PointClass
        : IPoint
    {
        /// <summary>
        /// The native factory writes the new interface pointer to ipInterface and returns a status
        /// code.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int PointClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public PointClass()
		{
			CreateInstance<PointClass>( PointClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
