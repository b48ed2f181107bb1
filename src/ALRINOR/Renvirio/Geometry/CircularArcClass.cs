/*
 * Creates a circular arc in the native Geometry library; the constructor gives the exported
 * factory to the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class CircularArcClass
    [Guid("4248EF0C-2986-4F0B-B102-221330EC2B77")]
    public class CircularArcClass
        : ICircularArc
    {
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int CircularArcClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public CircularArcClass()
		{
			// The factory is passed as a method group rather than called here directly.
			CreateInstance<CircularArcClass>( CircularArcClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
