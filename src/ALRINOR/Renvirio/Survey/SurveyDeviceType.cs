/*
 * Kinds of survey device, with Unknown as the zero default.
 */
namespace ALRINOR.Renvirio.Survey
{
    public enum SurveyDeviceType
    {
        Unknown,
        CableLocator,
        Rangefinder
    };
}
