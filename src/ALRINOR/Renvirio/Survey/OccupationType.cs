/*
 * Three occupation values; Time and Measured alias Always, Tolerance and Averaged alias
 * AccuracyWorseThan.
 */
namespace ALRINOR.Renvirio.Survey
{
    public enum OccupationType
    {
        Always,
        AccuracyWorseThan,
        NoRealTimeCorrectionsAvailable,
        Time = Always,
        Measured = Always,
        Tolerance = AccuracyWorseThan,
        Averaged = AccuracyWorseThan
    }
}
