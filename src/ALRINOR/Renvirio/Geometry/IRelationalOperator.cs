/*
 * Asks the native Geometry library how one geometry relates spatially to another: equality,
 * touching, containment, within, disjoint, crossing and overlap. Each test passes this object's
 * interface pointer and the other geometry's pointer, or IntPtr.Zero for null, to an exported
 * function that writes a boolean and returns a status. A negative status becomes a COMException;
 * otherwise the boolean is returned. The explicit casts obtain this interface from envelopes,
 * points, polygons, polylines and point or segment collections through QueryInterface.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
    #region Class IRelationalOperator
    [Guid("1F9FB079-EFA9-4103-B8D4-6E4676E0D1BD")]
    public class IRelationalOperator
        : ComObject<IRelationalOperator>
    {
        #region Methods

        /// <summary>
        /// All seven exports share one shape: the interface pointer, the other geometry's pointer
        /// and an out bool, with the int status returned because of PreserveSig.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IRelationalOperator_Equals( IntPtr ipI, IntPtr ipOther, out bool bEquals );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IRelationalOperator_Touches( IntPtr ipI, IntPtr ipOther, out bool bTouches );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IRelationalOperator_Contains( IntPtr ipI, IntPtr ipOther, out bool bContains );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IRelationalOperator_Within( IntPtr ipI, IntPtr ipOther, out bool bWithin );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IRelationalOperator_Disjoint( IntPtr ipI, IntPtr ipOther, out bool bDisjoint );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IRelationalOperator_Crosses( IntPtr ipI, IntPtr ipOther, out bool bCrosses );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IRelationalOperator_Overlaps( IntPtr ipI, IntPtr ipOther, out bool bOverlaps );

        /// <summary>
        /// Method Equals.
        /// </summary>
	    public bool Equals( IGeometry Geometry )
        {
            // This overload takes an IGeometry, so only arguments typed as IGeometry or a subclass
            // reach it; an argument typed as object goes to the inherited Equals(object) instead.
            bool bEquals;
            // A null argument is passed on as IntPtr.Zero rather than rejected here, so the native
            // call decides what happens.
            int nResult = IRelationalOperator_Equals( m_ip, ( Geometry == null ) ? IntPtr.Zero : Geometry.m_ip, out bEquals );
		    // Failure is any negative status: a status of -1 throws a COMException carrying -1,
		    // while 0 or 1 lets the flag through.
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            // The flag is only read once the status check has passed.
            return bEquals;
        }

        /// <summary>
        /// Method Touches.
        /// </summary>
	    public bool Touches( IGeometry Geometry )
        {
            bool bTouches;
            // Touches follows the same pattern as Equals: null becomes IntPtr.Zero and the other
            // geometry's pointer is passed unchanged.
            int nResult = IRelationalOperator_Touches( m_ip, ( Geometry == null ) ? IntPtr.Zero : Geometry.m_ip, out bTouches );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return bTouches;
        }

        /// <summary>
        /// Method Contains.
        /// </summary>
	    public bool Contains( IGeometry Geometry )
        {
            bool bContains;
            // This object goes first and the argument second, so swapping the two objects changes
            // the question being asked.
            int nResult = IRelationalOperator_Contains( m_ip, ( Geometry == null ) ? IntPtr.Zero : Geometry.m_ip, out bContains );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return bContains;
        }

        /// <summary>
        /// Method Within.
        /// </summary>
	    public bool Within( IGeometry Geometry )
        {
            bool bWithin;
            // Within passes the two pointers in the same order as Contains; only the export called
            // differs.
            int nResult = IRelationalOperator_Within( m_ip, ( Geometry == null ) ? IntPtr.Zero : Geometry.m_ip, out bWithin );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return bWithin;
        }

        /// <summary>
        /// Method Disjoint.
        /// </summary>
	    public bool Disjoint( IGeometry Geometry )
        {
            bool bDisjoint;
            // Disjoint uses the same status rule, so an error is never reported as false.
            int nResult = IRelationalOperator_Disjoint( m_ip, ( Geometry == null ) ? IntPtr.Zero : Geometry.m_ip, out bDisjoint );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return bDisjoint;
        }

        /// <summary>
        /// Method Crosses.
        /// </summary>
	    public bool Crosses( IGeometry Geometry )
        {
            bool bCrosses;
            // Crosses wraps its own export; the boolean is returned unchanged from native code.
            int nResult = IRelationalOperator_Crosses( m_ip, ( Geometry == null ) ? IntPtr.Zero : Geometry.m_ip, out bCrosses );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return bCrosses;
        }

        /// <summary>
        /// Method Overlaps.
        /// </summary>
	    public bool Overlaps( IGeometry Geometry )
        {
            bool bOverlaps;
            int nResult = IRelationalOperator_Overlaps( m_ip, ( Geometry == null ) ? IntPtr.Zero : Geometry.m_ip, out bOverlaps );
		    // No extra check sits between the status test and the return, so a successful call
		    // always yields the native flag.
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );
            return bOverlaps;
        }

        #endregion

        #region Casting methods

        /// <summary>
        /// Explicit cast from <see cref="IGeometry" /> to <see cref="IRelationalOperator" />.
        /// </summary>
	    public static explicit operator IRelationalOperator( IGeometry i )
        {
            // Null casts return null without touching native code; otherwise QueryInterface asks
            // the same object for this interface.
            return ( i != null ) ? i.QueryInterface<IRelationalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IEnvelope" /> to <see cref="IRelationalOperator" />.
        /// </summary>
	    public static explicit operator IRelationalOperator( IEnvelope i )
        {
            // Envelopes reach the relational tests through this cast, e.g.
            // ((IRelationalOperator)envelope).Contains(point).
            return ( i != null ) ? i.QueryInterface<IRelationalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPoint" /> to <see cref="IRelationalOperator" />.
        /// </summary>
	    public static explicit operator IRelationalOperator( IPoint i )
        {
            return ( i != null ) ? i.QueryInterface<IRelationalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolygon" /> to <see cref="IRelationalOperator" />.
        /// </summary>
	    public static explicit operator IRelationalOperator( IPolygon i )
        {
            return ( i != null ) ? i.QueryInterface<IRelationalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolyline" /> to <see cref="IRelationalOperator" />.
        /// </summary>
	    public static explicit operator IRelationalOperator( IPolyline i )
        {
            return ( i != null ) ? i.QueryInterface<IRelationalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPointCollection" /> to <see cref="IRelationalOperator" />.
        /// </summary>
	    public static explicit operator IRelationalOperator( IPointCollection i )
        {
            // Collections of points and segments are converted by the same QueryInterface call as
            // every other source type here.
            return ( i != null ) ? i.QueryInterface<IRelationalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="ISegmentCollection" /> to <see cref="IRelationalOperator" />.
        /// </summary>
	    public static explicit operator IRelationalOperator( ISegmentCollection i )
        {
            return ( i != null ) ? i.QueryInterface<IRelationalOperator>() : null;
        }

        #endregion

    }

    #endregion
}
