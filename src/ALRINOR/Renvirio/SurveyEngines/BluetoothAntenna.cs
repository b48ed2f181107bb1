namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// A Bluetooth device found for a measuring system (name, address, channel, bond state).
    /// </summary>
    public class BluetoothAntenna : BluetoothDeviceHelper
    {
    }
}
