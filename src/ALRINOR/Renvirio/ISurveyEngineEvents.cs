/*
 * COM-visible dual interface with events for a survey device connecting, disconnecting or being
 * changed, each typed by its own delegate in SurveyEngineEvents.
 */
using System.Runtime.InteropServices;

namespace ALRINOR.Renvirio
{
  [ComVisibleAttribute(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [GuidAttribute("DF89F953-024B-4326-93F9-4C550C43295C")]
  public interface ISurveyEngineEvents
  {
    event SurveyEngineEvents.OnSurveyDeviceConnectedEventHandler OnSurveyDeviceConnected;
    event SurveyEngineEvents.OnSurveyDeviceDisconnectedEventHandler OnSurveyDeviceDisconnected;
    event SurveyEngineEvents.OnSurveyDeviceChangedEventHandler OnSurveyDeviceChanged;
  }
}
