/*
 * Declares the fields read from a GGA position sentence: coordinates, height and geoid undulation,
 * HDOP, fix time, satellites used, differential age and station, and solution type.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IGGAMessage : INMEAMessage
    {
        /// <summary>
        /// Longitude
        /// </summary>
        double Longitude  { get; }

        /// <summary>
        /// Latitude
        /// </summary>
        double Latitude   { get; }

        double Height { get; }

        double GeoidUndulation { get; }

        double HDOP       { get; }

        DateTime PositionTime { get; }

        int NumUsedSatellites { get; }

        int AgeOfDifferentialData { get; }

        String ReferenceStationId { get; }

        NMEAPosSolutionType PositionSolution { get; }
    }
}
