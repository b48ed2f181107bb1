namespace ALRINOR.Renvirio.Measuring
{
	/// <summary>
	/// Defines all events that a measuring device can raise
	/// </summary>
	public abstract class MeasuringDeviceEvents
	{
		public delegate void OnConnectedHandler();
		public delegate void OnDisconnectedHandler();
		public delegate void OnValueChangedHandler(IReadingDefinition oldValue, IReadingDefinition newValue);
		public delegate void OnValuesChangedHandler();
	}
}
