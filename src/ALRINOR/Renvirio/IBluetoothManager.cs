namespace ALRINOR.Renvirio
{
  /// <summary>
  /// Scans for Bluetooth devices (used by BluetoothDevicesViewModel).
  /// </summary>
  public interface IBluetoothManager
  {
    event OnBluetoothDeviceFoundEventHandler OnBluetoothDeviceFound;
    event OnScanFinishedEventHandler OnScanFinished;

    bool IsScanning();
    void StartScan();
    void StopScan();
  }
}
