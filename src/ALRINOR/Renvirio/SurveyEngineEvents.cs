/*
 * Handler shapes for survey device replacement, connection and disconnection; only replacement
 * passes the new device.
 */
namespace ALRINOR.Renvirio
{
	public abstract class SurveyEngineEvents
	{
		public delegate void OnSurveyDeviceChangedEventHandler(ISurveyDevice NewDevice);
		public delegate void OnSurveyDeviceConnectedEventHandler();
        public delegate void OnSurveyDeviceDisconnectedEventHandler();
	}
}
