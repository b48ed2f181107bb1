/*
 * Contract to search a system's sensors, stop the search, and connect or disconnect.
 */
namespace ALRINOR.Renvirio.Measuring
{
  public interface IMeasuringDeviceManager
  {
    void SearchSensors(IMeasuringSystem system);
    void StopSearch();
    void Connect();
    void Disconnect();
  }
}
