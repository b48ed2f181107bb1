/*
 * Adds GNSS settings and the device driver factory to the engine.
 */
namespace ALRINOR.Renvirio
{
  public interface ISurveyEngine3 : ISurveyEngine2, ISurveyEngine
  {
    IGNSSSettings Settings { get; }
    ISurveyDeviceDriverFactory DeviceDriverFactory { get; }
  }
}
