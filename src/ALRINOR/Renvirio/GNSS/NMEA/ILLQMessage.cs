/*
 * Declares LLQ sentence fields: easting, northing, height, a settable 3D deviation, fix time,
 * satellites used and a 64-bit quality code.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface ILLQMessage : INMEAMessage
    {
        double   Easting { get; }

        double   Northing { get; }

        double Height     { get; }

        double StdDev3D { get; set; }

        DateTime PositionTime { get; }

        int NumUsedSatellites { get; }

        Int64 PositionQuality { get; }
    }
}
