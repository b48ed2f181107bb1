/*
 * Declares a Bluetooth connection that exposes only its name.
 */
namespace ALRINOR.Renvirio.GNSS.Realtime
{
    public interface IBluetoothConnection
    {
        string Name { get; }
    }
}
