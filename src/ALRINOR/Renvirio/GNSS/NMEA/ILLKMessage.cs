/*
 * Declares LLK sentence fields: easting, northing, height, a settable GDOP, fix time, satellites
 * used and a 64-bit quality code.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface ILLKMessage : INMEAMessage
    {
        double   Easting { get; }

        double   Northing { get; }

        double Height     { get; }

        double GDOP       { get; set; }

        DateTime PositionTime { get; }

        int NumUsedSatellites { get; }

        Int64 PositionQuality { get; }
    }
}
