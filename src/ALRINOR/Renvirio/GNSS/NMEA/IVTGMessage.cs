/*
 * Declares VTG sentence fields: magnetic deviation, speed and course over ground, and solution
 * type.
 */
namespace ALRINOR.Renvirio.GNSS.NMEA
{
    interface IVTGMessage : INMEAMessage
    {
        double MagneticDeviation { get; }

        double SpeedOverGround { get; }

        double CourseOverGround { get; }

        NMEAPosSolutionType PositionSolution { get; }
    }
}
