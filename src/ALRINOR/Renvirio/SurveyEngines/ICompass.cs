namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// The phone's compass: heading and accuracy with their change events, started and stopped by its users.
    /// </summary>
    public interface ICompass : ISensor, ISensorEvents
    {
        bool HasCompass { get; }

        void Start();
        void Stop();
    }
}
