/*
 * Reads and writes the positional standard deviations of a native geometry through flat functions
 * exported by the Geometry library. Each property pairs a put and a get export and routes them
 * through the inherited GetProperty and SetProperty helpers. The two methods move the X, Y and Z
 * values in one call each and throw a COMException when the returned status is negative. The
 * explicit casts switch between this interface and IGeometry or IPoint on the same native object
 * by QueryInterface, so a point's quality is reached by casting the point first.
 */
using System;
using System.Runtime.InteropServices;
using ALRINOR.Renvirio;
using ALRINOR.Renvirio.SpatialReferences;

namespace ALRINOR.Renvirio.Geometry
{
    #region Class IPositionQuality
    [Guid("12A46E83-4887-477F-B51D-2037DE434828")]
    public class IPositionQuality
        : ComObject<IPositionQuality>
    {
        #region Properties

        /// <summary>
        /// Each put export takes the interface pointer first and the new value by value;
        /// PreserveSig keeps the int status as the return value.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_put_StdDevX( IntPtr ipI, double dStdDevX );
        /// <summary>
        /// Getters report the value through an out double and return only the status.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_get_StdDevX( IntPtr ipI, out double dStdDevX );
        /// <summary>
        /// Property StdDevX.
        /// </summary>
        public double StdDevX
        {
            get
            {
                // The getter export is handed to GetProperty as a delegate rather than called
                // here.
                return GetProperty( IPositionQuality_get_StdDevX );
            }
            set
            {
                SetProperty( IPositionQuality_put_StdDevX, (double)value );
            }
        }

        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_put_StdDevY( IntPtr ipI, double dStdDevY );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_get_StdDevY( IntPtr ipI, out double dStdDevY );
        /// <summary>
        /// Property StdDevY.
        /// </summary>
        public double StdDevY
        {
            get
            {
                return GetProperty( IPositionQuality_get_StdDevY );
            }
            set
            {
                SetProperty( IPositionQuality_put_StdDevY, (double)value );
            }
        }

        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_put_StdDevZ( IntPtr ipI, double dStdDevZ );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_get_StdDevZ( IntPtr ipI, out double dStdDevZ );
        /// <summary>
        /// Property StdDevZ.
        /// </summary>
        public double StdDevZ
        {
            get
            {
                return GetProperty( IPositionQuality_get_StdDevZ );
            }
            set
            {
                SetProperty( IPositionQuality_put_StdDevZ, (double)value );
            }
        }

        /// <summary>
        /// StdDev2D and StdDev3D are set and read on their own, apart from SetStandardDeviations,
        /// which covers only X, Y and Z.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_put_StdDev2D( IntPtr ipI, double dStdDev2D );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_get_StdDev2D( IntPtr ipI, out double dStdDev2D );
        /// <summary>
        /// Property StdDev2D.
        /// </summary>
        public double StdDev2D
        {
            get
            {
                return GetProperty( IPositionQuality_get_StdDev2D );
            }
            set
            {
                SetProperty( IPositionQuality_put_StdDev2D, (double)value );
            }
        }

        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_put_StdDev3D( IntPtr ipI, double dStdDev3D );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_get_StdDev3D( IntPtr ipI, out double dStdDev3D );
        /// <summary>
        /// Property StdDev3D.
        /// </summary>
        public double StdDev3D
        {
            get
            {
                return GetProperty( IPositionQuality_get_StdDev3D );
            }
            set
            {
                SetProperty( IPositionQuality_put_StdDev3D, (double)value );
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes all three deviations in X, Y, Z order; because all three are doubles, swapped
        /// arguments would be stored on the wrong axes without any error.
        /// </summary>
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_SetStandardDeviations( IntPtr ipI, double dStdDevX, double dStdDevY, double dStdDevZ );
        [DllImport("Geometry", CharSet=CharSet.Unicode, PreserveSig=true)]
	    private static extern int IPositionQuality_GetStandardDeviations( IntPtr ipI, out double dStdDevX, out double dStdDevY, out double dStdDevZ );

        /// <summary>
        /// Method SetStandardDeviations.
        /// </summary>
	    public void SetStandardDeviations( double dStdDevX, double dStdDevY, double dStdDevZ )
        {
            // One native call sets X, Y and Z together instead of three separate property writes.
            int nResult = IPositionQuality_SetStandardDeviations( m_ip, dStdDevX, dStdDevY, dStdDevZ );
		    // A negative status means failure, as with COM HRESULTs; zero and positive codes such
		    // as 1 pass, while a code like -2147467259 raises a COMException carrying it.
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );

        }

        /// <summary>
        /// Method GetStandardDeviations.
        /// </summary>
	    public void GetStandardDeviations( out double dStdDevX, out double dStdDevY, out double dStdDevZ )
        {
            // The out arguments are filled straight from the native call; on failure the exception
            // below keeps the caller from reading them.
            int nResult = IPositionQuality_GetStandardDeviations( m_ip, out dStdDevX, out dStdDevY, out dStdDevZ );
		    if ( nResult < 0 ) throw new COMException( "Failed to call method.", nResult );
        }
        #endregion

        #region Casting methods

        /// <summary>
        /// Explicit cast from <see cref="IGeometry" /> to <see cref="IPositionQuality" />.
        /// </summary>
	    public static explicit operator IPositionQuality( IGeometry i )
        {
            // A null geometry gives null without a native call; otherwise the same native object
            // is asked for this interface.
            return ( i != null ) ? i.QueryInterface<IPositionQuality>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IPositionQuality" /> to <see cref="IGeometry" />.
        /// </summary>
	    public static explicit operator IGeometry( IPositionQuality i )
        {
            // Goes back from the quality view to the general geometry interface of the same
            // object.
            return ( i != null ) ? i.QueryInterface<IGeometry>() : null;
        }

        /// <summary>
        /// Explicit cast from <see cref="IPoint" /> to <see cref="IPositionQuality" />.
        /// </summary>
	    public static explicit operator IPositionQuality( IPoint i )
        {
            // Points are converted the same way, letting callers write (IPositionQuality)point.
            return ( i != null ) ? i.QueryInterface<IPositionQuality>() : null;
        }


        /// <summary>
        /// Explicit cast from <see cref="IPositionQuality" /> to <see cref="IPoint" />.
        /// </summary>
	    public static explicit operator IPoint( IPositionQuality i )
        {
            return ( i != null ) ? i.QueryInterface<IPoint>() : null;
        }

        #endregion

    }

    #endregion
}
