namespace ALRINOR.Renvirio
{
	public abstract class SurveyDeviceEvents
	{
		public delegate void OnConnectEventHandler();

		public delegate void OnConnectedEventHandler();

		public delegate void OnConnectionLostEventHandler();

		public delegate void OnDisconnectEventHandler();

		public delegate void OnDisconnectedEventHandler();

	}
}
