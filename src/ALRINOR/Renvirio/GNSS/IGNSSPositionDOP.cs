using System;
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio.GNSS
{
    /// <summary>
    /// Precision factor (PDOP). A potential PDOP can be used as a rough indication of
    /// the correctness 3D position measurement. The smallest possible value is one,
    /// representing a 3D position that is a located on a straight line between the
    /// position to be determined and the space vehicle as seen from the earth's center.
    /// </summary>
    /// <remarks>
    /// Note  The horizontal, vertical, time and geometric position as well as the
    /// DOP values may be calculated as magnitude or components of the inverse of the matrix A
    /// containing the unit vectors to the different satellites used in the position determination.
    /// See http://en.wikipedia.org/wiki/Dilution_of_precision_%28navigation%29 for a description.
    /// </remarks>
    [ComVisible(true)]
    [Guid("6A1895EF-64AD-4f16-8962-4CD8E5757B7F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IGNSSPositionDOP
    {
        double HDOP { get; set; }

        double PDOP { get; set; }

        double VDOP { get; set; }

        double GDOP { get; set; }

        double TDOP { get; set; }
    }
}
