/*
 * Handler shapes for sensor accuracy changes and for values reported with their accuracy.
 */
namespace ALRINOR.Renvirio
{
	public abstract class SensorEvents
	{
		public delegate void AccuracyChangedEventHandler(SensorAccuracy Accuracy);
        public delegate void ValueChangedEventHandler(SensorAccuracy Accuracy, double Value);
	}
}
