using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
    #region Class IHitTest
    [Guid("E31E082C-4EBC-4C0B-9560-D1C6331ED0F8")]
    public class IHitTest
        : ComObject<IHitTest>
    {
        #region Methods

        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IHitTest_Hit( IntPtr ipI, IntPtr ipQueryPt, double dSearchRadius, out int nIndex, out bool vbHit );

        /// <summary>
        /// Method Hit.
        /// </summary>
	    public bool Hit( IPoint QueryPt, double dSearchRadius, out int nIndex )
        {
            bool vbHit;
            int nResult = IHitTest_Hit( m_ip, ( QueryPt == null ) ? IntPtr.Zero : QueryPt.m_ip, dSearchRadius, out nIndex, out vbHit );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return vbHit;
        }

        #endregion

        #region Casting methods

        /// <summary>
        /// Explicit cast from <see cref="IGeometry" /> to <see cref="IHitTest" />.
        /// </summary>
	    public static explicit operator IHitTest( IGeometry i )
        {
            return ( i != null ) ? i.QueryInterface<IHitTest>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IHitTest" /> to <see cref="IGeometry" />.
        /// </summary>
	    public static explicit operator IGeometry( IHitTest i )
        {
            return ( i != null ) ? i.QueryInterface<IGeometry>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPoint" /> to <see cref="IHitTest" />.
        /// </summary>
	    public static explicit operator IHitTest( IPoint i )
        {
            return ( i != null ) ? i.QueryInterface<IHitTest>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IHitTest" /> to <see cref="IPoint" />.
        /// </summary>
	    public static explicit operator IPoint( IHitTest i )
        {
            return ( i != null ) ? i.QueryInterface<IPoint>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPointCollection" /> to <see cref="IHitTest" />.
        /// </summary>
	    public static explicit operator IHitTest( IPointCollection i )
        {
            return ( i != null ) ? i.QueryInterface<IHitTest>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IHitTest" /> to <see cref="IPointCollection" />.
        /// </summary>
	    public static explicit operator IPointCollection( IHitTest i )
        {
            return ( i != null ) ? i.QueryInterface<IPointCollection>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolycurve" /> to <see cref="IHitTest" />.
        /// </summary>
	    public static explicit operator IHitTest( IPolycurve i )
        {
            return ( i != null ) ? i.QueryInterface<IHitTest>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IHitTest" /> to <see cref="IPolycurve" />.
        /// </summary>
	    public static explicit operator IPolycurve( IHitTest i )
        {
            return ( i != null ) ? i.QueryInterface<IPolycurve>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolyline" /> to <see cref="IHitTest" />.
        /// </summary>
	    public static explicit operator IHitTest( IPolyline i )
        {
            return ( i != null ) ? i.QueryInterface<IHitTest>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IHitTest" /> to <see cref="IPolyline" />.
        /// </summary>
	    public static explicit operator IPolyline( IHitTest i )
        {
            return ( i != null ) ? i.QueryInterface<IPolyline>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolygon" /> to <see cref="IHitTest" />.
        /// </summary>
	    public static explicit operator IHitTest( IPolygon i )
        {
            return ( i != null ) ? i.QueryInterface<IHitTest>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IHitTest" /> to <see cref="IPolygon" />.
        /// </summary>
	    public static explicit operator IPolygon( IHitTest i )
        {
            return ( i != null ) ? i.QueryInterface<IPolygon>() : null;
        }

        #endregion

    }

    #endregion
}
