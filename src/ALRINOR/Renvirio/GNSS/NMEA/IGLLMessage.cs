/*
 * Declares GLL sentence fields: latitude, longitude, fix time and solution type.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IGLLMessage : INMEAMessage
    {
        double Longitude  { get; }

        double Latitude   { get; }

        DateTime PositionTime { get; }

        NMEAPosSolutionType PositionSolution { get; }
    }
}
