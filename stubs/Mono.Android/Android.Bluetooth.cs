// Stands in for the Android OS Bluetooth stack (Android.Bluetooth). The paired devices come from
// ANDROID_STANDIN_BT: "Name|AA:BB:CC:DD:EE:FF|port;..."; an RFCOMM socket to one of them hands on
// to a TCP connection to localhost:port. A discovery finds the paired devices.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Android.Runtime;

namespace Android.Bluetooth
{
    public enum ScanMode { None = 20, Connectable = 21, ConnectableDiscoverable = 23 }
    public enum Bond { None = 10, Bonding = 11, Bonded = 12 }

    [Register("android/bluetooth/BluetoothAdapter", DoNotGenerateAcw = true)]
    public sealed partial class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionRequestDiscoverable = "android.bluetooth.adapter.action.REQUEST_DISCOVERABLE";
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ExtraDiscoverableDuration = "android.bluetooth.adapter.extra.DISCOVERABLE_DURATION";

        static readonly Lazy<BluetoothAdapter> adapter = new Lazy<BluetoothAdapter>(() => new BluetoothAdapter());
        readonly Dictionary<string, (string name, int port)> paired = new Dictionary<string, (string, int)>(StringComparer.OrdinalIgnoreCase);

        BluetoothAdapter()
        {
            foreach (var item in Android.App.StandInSettings.Get("BT", "").Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                var p = item.Split('|');
                if (p.Length == 3 && int.TryParse(p[2], out var port)) paired[p[1].Trim()] = (p[0].Trim(), port);
            }
        }

        public static BluetoothAdapter DefaultAdapter => adapter.Value;
        public bool IsEnabled { get; private set; } = true;
        /// <summary>
        /// Both take effect at once and send no state-changed broadcast, unlike Android, where
        /// enabling and disabling run asynchronously and are reported through ActionStateChanged.
        /// </summary>
        public bool Enable() { IsEnabled = true; return true; }
        public bool Disable() { IsEnabled = false; return true; }
        public bool IsDiscovering { get; private set; }
        /// <summary>Finds the paired devices (the only ones in range): a found broadcast for each, then the finished one.</summary>
        public bool StartDiscovery()
        {
            if (!IsEnabled) return false;
            // No discovery-started broadcast is sent here, unlike Android, which broadcasts one
            // when a discovery begins.
            IsDiscovering = true;
            var main = new Android.OS.Handler(Android.OS.Looper.MainLooper);
            foreach (var device in BondedDevices)
                main.Post(() => { if (IsDiscovering) Android.App.Application.Context.SendBroadcast(new Android.Content.Intent(BluetoothDevice.ActionFound).PutExtra(BluetoothDevice.ExtraDevice, device)); });
            main.Post(() => CancelDiscovery());
            return true;
        }
        public bool CancelDiscovery()
        {
            if (IsDiscovering)
            {
                IsDiscovering = false;
                Android.App.Application.Context.SendBroadcast(new Android.Content.Intent(ActionDiscoveryFinished));
            }
            return true;
        }
        public ScanMode ScanMode => ScanMode.Connectable;
        public string Name => Android.App.StandInSettings.Get("BT_NAME", "stand-in");
        public string Address => "00:00:00:00:00:00";
        public ICollection<BluetoothDevice> BondedDevices => paired.Select(p => new BluetoothDevice(p.Key, p.Value.name, p.Value.port)).ToList();
        public BluetoothDevice GetRemoteDevice(string address)
        {
            if (!BluetoothAdapter.CheckBluetoothAddress(address)) throw new Java.Lang.IllegalArgumentException(address + " is not a valid Bluetooth address");
            return paired.TryGetValue(address, out var d) ? new BluetoothDevice(address.ToUpperInvariant(), d.name, d.port) : new BluetoothDevice(address.ToUpperInvariant(), null, 0);
        }
        /// <summary>
        /// Lowercase hex digits pass this check in the stub, unlike Android, which accepts only
        /// uppercase letters in an address.
        /// </summary>
        public static bool CheckBluetoothAddress(string address)
            => address != null && address.Length == 17 && address.Split(':').All(b => b.Length == 2 && b.All(Uri.IsHexDigit));
        /// <summary>
        /// The name and UUID are ignored, so no service record is registered, unlike Android.
        /// </summary>
        public BluetoothServerSocket ListenUsingRfcommWithServiceRecord(string name, Java.Util.UUID uuid) => new BluetoothServerSocket();
        public BluetoothServerSocket ListenUsingInsecureRfcommWithServiceRecord(string name, Java.Util.UUID uuid) => new BluetoothServerSocket();
    }

    [Register("android/bluetooth/BluetoothDevice", DoNotGenerateAcw = true)]
    public sealed partial class BluetoothDevice : Java.Lang.Object
    {
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ActionAclConnected = "android.bluetooth.device.action.ACL_CONNECTED";
        public const string ActionAclDisconnected = "android.bluetooth.device.action.ACL_DISCONNECTED";
        public const string ActionAclDisconnectRequested = "android.bluetooth.device.action.ACL_DISCONNECT_REQUESTED";
        public const string ActionBondStateChanged = "android.bluetooth.device.action.BOND_STATE_CHANGED";

        internal readonly int Port;
        internal BluetoothDevice(string address, string name, int port) { Address = address; Name = name; Port = port; }
        public BluetoothDevice(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public string Address { get; }
        public string Name { get; }
        public Bond BondState => Port > 0 ? Bond.Bonded : Bond.None;
        /// <summary>
        /// The UUID is ignored in this stub, unlike Android, which uses it to find the matching
        /// service on the remote device.
        /// </summary>
        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this);
        public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this);
        public override string ToString() => Address;
    }

    [Register("android/bluetooth/BluetoothSocket", DoNotGenerateAcw = true)]
    public sealed partial class BluetoothSocket : Java.Lang.Object
    {
        TcpClient client;
        internal BluetoothSocket(BluetoothDevice device) { RemoteDevice = device; }
        public BluetoothDevice RemoteDevice { get; }
        public bool IsConnected => client?.Connected ?? false;
        public void Connect()
        {
            if (RemoteDevice.Port <= 0) throw new Java.IO.IOException("read failed, socket might closed or timeout");
            try { client = new TcpClient("127.0.0.1", RemoteDevice.Port); }
            catch (SocketException e) { throw new Java.IO.IOException(e.Message); }
        }
        public Stream InputStream => client?.GetStream() ?? throw new Java.IO.IOException("socket not connected");
        public Stream OutputStream => client?.GetStream() ?? throw new Java.IO.IOException("socket not connected");
        public void Close() { client?.Close(); client = null; }
        protected override void Dispose(bool disposing) { if (disposing) Close(); }
    }

    /// <summary>No remote device ever connects to the stand-in: Accept waits until closed.</summary>
    [Register("android/bluetooth/BluetoothServerSocket", DoNotGenerateAcw = true)]
    public sealed partial class BluetoothServerSocket : Java.Lang.Object
    {
        readonly System.Threading.ManualResetEventSlim closed = new System.Threading.ManualResetEventSlim();
        public BluetoothSocket Accept() { closed.Wait(); throw new Java.IO.IOException("socket closed"); }
        public BluetoothSocket Accept(int timeout) { closed.Wait(timeout); throw new Java.IO.IOException(closed.IsSet ? "socket closed" : "Try again"); }
        public void Close() => closed.Set();
    }
}
