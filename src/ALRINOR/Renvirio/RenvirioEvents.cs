/*
 * Event delegates in which scan and search start or finish take no arguments, while the
 * found-device delegates pass the device object.
 */
namespace ALRINOR.Renvirio
{
  public delegate void OnScanStartedEventHandler();

  public delegate void OnScanFinishedEventHandler();

  public delegate void OnBluetoothDeviceFoundEventHandler(BluetoothDeviceHelper Device);

  public delegate void OnSearchFinishedEventHandler();

  public delegate void OnSurveyDeviceFoundEventHandler(ConnectableDeviceViewModelBase device);
}
