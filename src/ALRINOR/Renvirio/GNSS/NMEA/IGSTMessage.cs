/*
 * Declares GST sentence fields: latitude, longitude and height deviations, the error ellipse axes
 * and their orientation, the range-input deviation and the fix time.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IGSTMessage : INMEAMessage
    {
        double StdDevLat { get; }

        double StdDevLon { get; }

        double StdDevHeight { get; }

        double OrientationSemiMajorAxis { get; }

        double StdDevSemiMajorAxis  { get; }

        double StdDevSemiMinorAxis { get; }

        double StdDevRangeInputs  { get; }

        DateTime PositionTime { get; }
    }
}
