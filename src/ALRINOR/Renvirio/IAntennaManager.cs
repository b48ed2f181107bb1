namespace ALRINOR.Renvirio
{
  /// <summary>
  /// Searches for GNSS antennas over Bluetooth (used by AntennaSearchViewModel).
  /// </summary>
  public interface IAntennaManager
  {
    event OnSearchFinishedEventHandler OnSearchFinished;
    event OnSurveyDeviceFoundEventHandler OnSurveyDeviceFound;

    bool IsBluetoothOn();
    void SwitchBluetoothOn();
    void SwitchBluetoothOff();
    void StartSearch();
    void StopSearch();
  }
}
