/*
 * Survey settings: an antenna height value and a flag for whether the compass is active.
 */
namespace ALRINOR.Renvirio.Framework
{
    public interface ISurveySettings
    {
        double AntennaHeight { get; set; }
        bool IsCompassActive { get; set; }
    }
}
