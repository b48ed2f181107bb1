namespace ALRINOR.Renvirio.Survey
{
    /// <summary>
    /// The survey data of a geo-database (points, devices, offsets).
    /// </summary>
    public interface ISurveyDataset
    {
    }
}
