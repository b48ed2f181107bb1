/*
 * Builds a spline in the native Geometry library; its sole constructor hands the exported factory
 * to the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class SplineClass
    [Guid("F0A7A8C3-91A0-40AD-B7FC-1F347D43A535")]
    public class SplineClass
        : ISpline
    {
        /// <summary>
        /// The entry point name is resolved in the Geometry library when this factory is first
        /// called.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int SplineClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public SplineClass()
		{
			CreateInstance<SplineClass>( SplineClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
