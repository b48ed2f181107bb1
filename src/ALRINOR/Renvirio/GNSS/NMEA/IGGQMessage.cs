/*
 * Declares GGQ sentence fields: coordinates, height, a settable 3D standard deviation, fix time,
 * satellites used and solution type.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IGGQMessage : INMEAMessage
    {
        double Longitude  { get; }

        double Latitude   { get; }

        double Height { get; }

        double StdDev3D { get; set; }

        DateTime PositionTime { get; }

        int NumUsedSatellites { get; }

        NMEAPosSolutionType PositionSolution { get; }
    }
}
