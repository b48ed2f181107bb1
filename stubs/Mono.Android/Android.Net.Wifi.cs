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
        public bool IsWifiEnabled => false;
    }
}
