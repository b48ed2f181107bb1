/*
 * Runs Bluetooth discovery on the default adapter and reports it through events. StartScan
 * registers this receiver for found-device and discovery-finished broadcasts, then starts
 * discovery. OnReceive turns each found device into a BluetoothDeviceHelper. ScanFinished
 * unregisters the receiver before raising OnScanFinished, and the m_bRegistered flag keeps
 * registration and unregistration paired across repeated scans.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using ALRINOR.SystemUtilities;

namespace ALRINOR.Renvirio.SurveyEngines
{
    /// <summary>
    /// Scans for Bluetooth devices through the Android adapter: each found device and the end of
    /// the scan come back as broadcasts to this receiver.
    /// </summary>
    public class BluetoothManager : BroadcastReceiver, IBluetoothManager
    {
        public event OnBluetoothDeviceFoundEventHandler OnBluetoothDeviceFound;
        public event OnScanFinishedEventHandler OnScanFinished;
        public event OnScanStartedEventHandler OnScanStarted;

        /// <summary>
        /// Set while the receiver is registered. StartScan uses it to skip a second registration,
        /// and ScanFinished uses it to skip unregistering when nothing is registered.
        /// </summary>
        private bool m_bRegistered;

        public bool IsScanning()
        {
            return BluetoothAdapter.DefaultAdapter.IsDiscovering;
        }

        public void StartScan()
        {
            if (!m_bRegistered)
            {
                IntentFilter filter = new IntentFilter(BluetoothDevice.ActionFound);
                filter.AddAction(BluetoothAdapter.ActionDiscoveryFinished);
                Application.Context.RegisterReceiver(this, filter);
                m_bRegistered = true;
            }
            // If the adapter refuses to start discovery, ScanFinished runs at once, so the
            // receiver is still unregistered and listeners still get OnScanFinished.
            if (BluetoothAdapter.DefaultAdapter.StartDiscovery())
                OnScanStarted?.Invoke();
            else
                ScanFinished();
        }

        /// <summary>
        /// This method neither unregisters nor raises OnScanFinished; both are left to the
        /// discovery-finished broadcast handled in OnReceive.
        /// </summary>
        public void StopScan()
        {
            BluetoothAdapter.DefaultAdapter.CancelDiscovery();
        }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == BluetoothDevice.ActionFound)
            {
                BluetoothDevice device = (BluetoothDevice)intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);
                // IsConnected is filled from the bond state, so a bonded device counts as
                // connected here even if no link is open.
                OnBluetoothDeviceFound?.Invoke(new BluetoothDeviceHelper
                {
                    Name = device.Name,
                    Address = SysUtil.ConvertBluetoothAddressToLong(device.Address),
                    IsConnected = device.BondState == Bond.Bonded,
                    DeviceConnection = new GNSS.Realtime.BluetoothConnection { Device = device }
                });
            }
            else if (intent.Action == BluetoothAdapter.ActionDiscoveryFinished)
                ScanFinished();
        }

        private void ScanFinished()
        {
            if (m_bRegistered)
            {
                Application.Context.UnregisterReceiver(this);
                m_bRegistered = false;
            }
            OnScanFinished?.Invoke();
        }
    }
}
