using System.Xml.Serialization;
using ALRINOR.Renvirio.GNSS.Realtime;
using ALRINOR.Renvirio.GNSS.Devices;

namespace ALRINOR.Renvirio.GNSS
{
  public class SurveyUtilities
  {
    #region Static Methods

    /// <summary>
    /// Returns whether a Smart Positioning is supported for the surveying device set.
    /// </summary>
    public static bool IsSmartPositioningSupported(ISurveyDevice surveyDevice)
    {
      IGNSSDeviceConfiguration configRover = surveyDevice as IGNSSDeviceConfiguration;

      if (configRover != null && configRover.HasTiltSensor() && configRover.IsTiltSensorOn())
        return false;

      return (surveyDevice is IGNSSDataLoggingSystem);

    }

    #endregion
  }
}
