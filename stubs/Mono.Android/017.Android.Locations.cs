// Stands in for the Android OS location providers (Android.Locations.LocationManager.GetProvider,
// LocationProvider): the phone has a provider when it is a test provider, or for GPS when the
// stand-in has GPS fixes (ANDROID_STANDIN_GPS); else GetProvider gives null as on a phone without it.
using System;
using Android.Runtime;

namespace Android.Locations
{
    public partial class LocationManager
    {
        public LocationProvider GetProvider(string name)
        {
            lock (sync)
                return testProviders.ContainsKey(name) || (name == GpsProvider && Fixes().Count > 0) ? new LocationProvider(name) : null;
        }
    }

    [Register("android/location/LocationProvider", DoNotGenerateAcw = true)]
    public partial class LocationProvider : Java.Lang.Object
    {
        internal LocationProvider(string name) { Name = name; }
        public LocationProvider(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public string Name { get; }
    }
}
