/*
 * Sensor reading made of a double value and its SensorAccuracy level.
 */
#region

#endregion

namespace ALRINOR.Renvirio
{
  public interface ISensor
  {
    double Value { get; }
    SensorAccuracy Accuracy { get; }
  }
}
