using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
    #region Class ITransform
    [Guid("319036C0-0FCC-49D4-A66D-A021AEFA84C0")]
    public class ITransform
        : ComObject<ITransform>
    {
        #region Methods

        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITransform_Rotate( IntPtr ipI, IntPtr ipPt, double dAngle );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITransform_Scale( IntPtr ipI, IntPtr ipPt, double dScaleX, double dScaleY );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITransform_Move( IntPtr ipI, double dDeltaX, double dDeltaY );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int ITransform_Transform( IntPtr ipI, alrinorTransformationDirection eDirection, IntPtr ipTransformation );

        /// <summary>
        /// Method Rotate.
        /// </summary>
	    public void Rotate( IPoint Pt, double dAngle )
        {
            int nResult = ITransform_Rotate( m_ip, ( Pt == null ) ? IntPtr.Zero : Pt.m_ip, dAngle );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );
        }

        /// <summary>
        /// Method Scale.
        /// </summary>
	    public void Scale( IPoint Pt, double dScaleX, double dScaleY )
        {
            int nResult = ITransform_Scale( m_ip, ( Pt == null ) ? IntPtr.Zero : Pt.m_ip, dScaleX, dScaleY );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

        }

        /// <summary>
        /// Method Move.
        /// </summary>
	    public void Move( double dDeltaX, double dDeltaY )
        {
            int nResult = ITransform_Move( m_ip, dDeltaX, dDeltaY );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );
        }

        /// <summary>
        /// Method Transform.
        /// </summary>
	    public void Transform( alrinorTransformationDirection eDirection, ITransformation Transformation )
        {
            int nResult = ITransform_Transform( m_ip, eDirection, ( Transformation == null ) ? IntPtr.Zero : Transformation.m_ip );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );
        }

        #endregion

        #region Casting methods

        /// <summary>
        /// Explicit cast from <see cref="IGeometry" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( IGeometry i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPoint" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( IPoint i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IEnvelope" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( IEnvelope i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolyline" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( IPolyline i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPolygon" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( IPolygon i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="ISegment" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( ISegment i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IStraightLine" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( IStraightLine i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="ICircularArc" /> to <see cref="ITransform" />.
        /// </summary>
	    public static explicit operator ITransform( ICircularArc i )
        {
            return ( i != null ) ? i.QueryInterface<ITransform>() : null;
        }

        #endregion

    }

    #endregion
}
