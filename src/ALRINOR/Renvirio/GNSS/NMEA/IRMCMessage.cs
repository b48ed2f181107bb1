/*
 * Declares RMC sentence fields: coordinates, fix time, speed and course over ground, magnetic
 * variation and solution type.
 */
using System;

namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IRMCMessage : INMEAMessage
    {
        double Longitude  { get; }

        double Latitude   { get; }

        DateTime PositionTime { get; }

        double SpeedOverGround  { get; }

        double CourseOverGround { get; }

        double MagneticVariation { get; }

        NMEAPosSolutionType PositionSolution { get; }
    }
}
