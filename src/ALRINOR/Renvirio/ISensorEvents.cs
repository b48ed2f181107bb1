/*
 * Events raised when a sensor's value or accuracy changes.
 */
namespace ALRINOR.Renvirio
{
  public interface ISensorEvents
  {
    event SensorEvents.ValueChangedEventHandler OnValueChanged;
    event SensorEvents.AccuracyChangedEventHandler OnAccuracyChanged;
  }
}
