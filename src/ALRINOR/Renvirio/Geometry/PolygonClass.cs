/*
 * Creates a polygon in the native Geometry library; since it derives from IPolygon, the polygon
 * casts defined there apply to the new object.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;

namespace ALRINOR.Renvirio.Geometry
{

    #region Class PolygonClass
    [Guid("A80A76AC-B050-4E1F-B851-9B4AD5434925")]
    public class PolygonClass
        : IPolygon
    {
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int PolygonClass_CreateInstance( out IntPtr ipInterface );

        #region Instance management

		/// <summary>
		/// Instanciates a new instance.
		/// </summary>
		public PolygonClass()
		{
			// The exported factory is passed as a method group to the inherited helper.
			CreateInstance<PolygonClass>( PolygonClass_CreateInstance );
		}

        #endregion
    }

    #endregion
}
