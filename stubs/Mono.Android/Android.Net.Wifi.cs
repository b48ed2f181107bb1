// Stands in for the Android OS Wi-Fi service (Android.Net.Wifi): the stand-in has no Wi-Fi radio.
using System;
using Android.Runtime;

namespace Android.Net.Wifi
{
    [Register("android/net/wifi/WifiManager", DoNotGenerateAcw = true)]
    public partial class WifiManager : Java.Lang.Object
    {
        public WifiManager() { }
        public WifiManager(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// This is fixed at false; nothing in this stub turns Wi-Fi on.
        /// </summary>
        public bool IsWifiEnabled => false;
        /// <summary>Not connected: network id -1, as Android reports it without a Wi-Fi network.</summary>
        public WifiInfo ConnectionInfo => new WifiInfo();
        /// <summary>
        /// It reports success but stores nothing.
        /// </summary>
        public bool SaveConfiguration() => true;
    }

    public partial class WifiInfo : Java.Lang.Object
    {
        public int NetworkId => -1;
        public string SSID => "<unknown ssid>";
        public string BSSID => null;
        public int IpAddress => 0;
    }

    public partial class WifiConfiguration : Java.Lang.Object
    {
        public string Ssid { get; set; }
        public string PreSharedKey { get; set; }
        public int NetworkId { get; set; } = -1;
        public Java.Util.BitSet AllowedKeyManagement { get; } = new Java.Util.BitSet();
        public Java.Util.BitSet AllowedGroupCiphers { get; } = new Java.Util.BitSet();
        public Java.Util.BitSet AllowedAuthAlgorithms { get; } = new Java.Util.BitSet();
        public Java.Util.BitSet AllowedPairwiseCiphers { get; } = new Java.Util.BitSet();
        public Java.Util.BitSet AllowedProtocols { get; } = new Java.Util.BitSet();
    }

    public enum KeyManagementType { None = 0, WpaPsk = 1, WpaEap = 2, IEEE8021X = 3 }
    public enum GroupCipherType { Wep40 = 0, Wep104 = 1, Tkip = 2, Ccmp = 3 }
    public enum AuthAlgorithmType { Open = 0, Shared = 1, Leap = 2 }
}
