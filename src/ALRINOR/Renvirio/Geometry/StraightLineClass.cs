/*
 * Creates a straight-line object in the native Geometry library; the constructor passes the
 * exported factory to the inherited CreateInstance helper.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class StraightLineClass
    [Guid("5870A10D-131E-4368-AD57-C19E6D27A04D")]
    public class StraightLineClass
        : IStraightLine
    {
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int StraightLineClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public StraightLineClass()
		{
			// Once this returns, the object is reached through the members inherited from
			// IStraightLine.
			CreateInstance<StraightLineClass>( StraightLineClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
