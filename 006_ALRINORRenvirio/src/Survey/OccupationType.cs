namespace ALRINOR.Renvirio.Survey
{
    public enum OccupationType
    {
        Always,
        AccuracyWorseThan,
        NoRealTimeCorrectionsAvailable
    }
}
