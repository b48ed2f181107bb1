/*
 * Constructs a native path object; the parameterless constructor hands the exported factory below
 * to the base CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class PathClass
    [Guid("D82BD4E1-7618-4BD2-B864-01076A1248EC")]
    public class PathClass
        : IPath
    {
        /// <summary>
        /// PreserveSig leaves the factory's int status as a plain return value for the caller to
        /// check.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int PathClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public PathClass()
		{
			CreateInstance<PathClass>( PathClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
