/*
 * Runs geometry set operations in the native Geometry library: convex hull, union, difference,
 * intersection and cutting one geometry by another. Each method passes this object's interface
 * pointer, plus the other geometry's pointer or IntPtr.Zero for null, to an exported function.
 * That function returns a status and writes new interface pointers through out parameters. A
 * negative status throws a COMException before any result is wrapped; otherwise every returned
 * pointer is wrapped as an IGeometry by the inherited GetInstance helper. The explicit casts reach
 * this interface from envelopes, points, polygons, polylines and point or segment collections via
 * QueryInterface.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
    #region Class ITopologicalOperator
    [Guid("70C86D0A-E2D9-456E-A1DD-331FF4245169")]
    public class ITopologicalOperator
        : ComObject<ITopologicalOperator>
    {
        #region Methods

        /// <summary>
        /// Result exports return new geometries as raw interface pointers through out parameters;
        /// the wrappers below turn them into managed objects.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITopologicalOperator_CreateConvexHull( IntPtr ipI, out IntPtr ipConvexHull );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITopologicalOperator_Union( IntPtr ipI, IntPtr ipOtherGeometry, out IntPtr ipUnitedGeometry );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITopologicalOperator_Difference( IntPtr ipI, IntPtr ipOtherGeometry, out IntPtr ipDifferenceGeometry );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITopologicalOperator_Intersect( IntPtr ipI, IntPtr ipIntersectGeometry, out IntPtr ipIntersectedGeometry );
        /// <summary>
        /// Cut is the only export with two outputs, one pointer per piece.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITopologicalOperator_Cut( IntPtr ipI, IntPtr ipCuttingGeometry, out IntPtr ipCutGeometry1, out IntPtr ipCutGeometry2 );

        /// <summary>
        /// Method CreateConvexHull.
        /// </summary>
	    public IGeometry CreateConvexHull(  )
        {
            IntPtr ipConvexHull;
            int nResult = ITopologicalOperator_CreateConvexHull( m_ip, out ipConvexHull );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            // The raw pointer is wrapped as IGeometry with the second argument false, the same
            // flag every method here uses.
            return GetInstance<IGeometry>( ipConvexHull, false );
        }

        /// <summary>
        /// Method Union.
        /// </summary>
	    public IGeometry Union( IGeometry OtherGeometry )
        {
            IntPtr ipUnitedGeometry;
            // Only the other geometry's pointer is passed; the union comes back as a separate
            // pointer in ipUnitedGeometry.
            int nResult = ITopologicalOperator_Union( m_ip, ( OtherGeometry == null ) ? IntPtr.Zero : OtherGeometry.m_ip, out ipUnitedGeometry );
		    // Checking first means nothing is wrapped when the call fails: a status of -1 throws
		    // here, while 0 continues.
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return GetInstance<IGeometry>( ipUnitedGeometry, false );
        }

        /// <summary>
        /// Method Difference.
        /// </summary>
	    public IGeometry Difference( IGeometry OtherGeometry )
        {
            IntPtr ipDifferenceGeometry;
            // Difference takes this geometry first and the other second, so swapping the two gives
            // a different result.
            int nResult = ITopologicalOperator_Difference( m_ip, ( OtherGeometry == null ) ? IntPtr.Zero : OtherGeometry.m_ip, out ipDifferenceGeometry );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return GetInstance<IGeometry>( ipDifferenceGeometry, false );
        }

        /// <summary>
        /// Method Intersect.
        /// </summary>
	    public IGeometry Intersect( IGeometry OtherGeometry )
        {
            IntPtr ipIntersectedGeometry;
            // Intersect follows the same pattern; the argument is named OtherGeometry here but
            // maps to the export's ipIntersectGeometry.
            int nResult = ITopologicalOperator_Intersect( m_ip, ( OtherGeometry == null ) ? IntPtr.Zero : OtherGeometry.m_ip, out ipIntersectedGeometry );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            return GetInstance<IGeometry>( ipIntersectedGeometry, false );
        }

        /// <summary>
        /// Method Cut.
        /// </summary>
	    public void Cut( IGeometry CuttingGeometry, out IGeometry CutGeometry1, out IGeometry CutGeometry2 )
        {
            IntPtr ipCutGeometry1;
            IntPtr ipCutGeometry2;
            int nResult = ITopologicalOperator_Cut( m_ip, ( CuttingGeometry == null ) ? IntPtr.Zero : CuttingGeometry.m_ip, out ipCutGeometry1, out ipCutGeometry2 );
		    // On failure neither out argument is assigned by this method, because the throw leaves
		    // before the wrapping below.
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

            // The first and second pieces keep the order the native function wrote them in.
            CutGeometry1 = GetInstance<IGeometry>( ipCutGeometry1, false );
            // Both pieces are wrapped with the same GetInstance call as single results.
            CutGeometry2 = GetInstance<IGeometry>( ipCutGeometry2, false );
        }

        #endregion

        #region Casting methods

        /// <summary>
        /// Explicit cast from <see cref="IGeometry" /> to <see cref="ITopologicalOperator" />.
        /// </summary>
	    public static explicit operator ITopologicalOperator( IGeometry i )
        {
            // A null geometry yields null without a native call; any other is asked for this
            // interface by QueryInterface.
            return ( i != null ) ? i.QueryInterface<ITopologicalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IEnvelope" /> to <see cref="ITopologicalOperator" />.
        /// </summary>
	    public static explicit operator ITopologicalOperator( IEnvelope i )
        {
            return ( i != null ) ? i.QueryInterface<ITopologicalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPoint" /> to <see cref="ITopologicalOperator" />.
        /// </summary>
	    public static explicit operator ITopologicalOperator( IPoint i )
        {
            return ( i != null ) ? i.QueryInterface<ITopologicalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolygon" /> to <see cref="ITopologicalOperator" />.
        /// </summary>
	    public static explicit operator ITopologicalOperator( IPolygon i )
        {
            return ( i != null ) ? i.QueryInterface<ITopologicalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolyline" /> to <see cref="ITopologicalOperator" />.
        /// </summary>
	    public static explicit operator ITopologicalOperator( IPolyline i )
        {
            return ( i != null ) ? i.QueryInterface<ITopologicalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPointCollection" /> to <see cref="ITopologicalOperator" />.
        /// </summary>
	    public static explicit operator ITopologicalOperator( IPointCollection i )
        {
            return ( i != null ) ? i.QueryInterface<ITopologicalOperator>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="ISegmentCollection" /> to <see cref="ITopologicalOperator" />.
        /// </summary>
	    public static explicit operator ITopologicalOperator( ISegmentCollection i )
        {
            return ( i != null ) ? i.QueryInterface<ITopologicalOperator>() : null;
        }

        #endregion

    }

    #endregion
}
