using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS
{
    [ComVisible(true)]
    [Guid("E2A04979-25D6-490b-932F-3576B38F7209")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSPositionQuality
    {
        /// <summary>
        /// Standard deviation in longitude [m].
        /// </summary>
        double StdDevLongitude { get; set; }

        /// <summary>
        /// Standard deviation in latitude [m].
        /// </summary>
        double StdDevLatitude { get; set; }

        /// <summary>
        /// Standard deviation in height [m].
        /// </summary>
        double StdDevHeight { get; set; }

        /// <summary>
        /// Standard deviation of 2D position [m] horizontal.
        /// </summary>
        double StdDevPos2D { get; }

        /// <summary>
        /// Standard deviation of 3D position [m]
        /// </summary>
        double StdDevPos3D { get; }
    }
}
