// Stands in for the Android OS Bluetooth adapter (Android.Bluetooth): the broadcast that ends a device discovery.
namespace Android.Bluetooth
{
    public sealed partial class BluetoothAdapter
    {
        public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";
    }
}
