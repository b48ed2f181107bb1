namespace ALRINOR.Renvirio.Measuring
{
	/// <summary>
	/// Defines all events that a measuring system can raise
	/// </summary>
	public abstract class MeasuringSystemEvents
	{
		public delegate void OnActivatedHandler(IMeasuringSystem measSys);
		public delegate void OnDeactivatedHandler(IMeasuringSystem measSys);
		public delegate void OnValuesChangedHandler(IMeasuringSystem measSys);
	}
}
