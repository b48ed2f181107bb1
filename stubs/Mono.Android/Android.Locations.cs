// Stands in for the Android OS location service (Android.Locations). The phone's own GPS fixes come
// from the file named by ANDROID_STANDIN_GPS: one fix a line, "latitude longitude [altitude
// [accuracy]]" in degrees and metres ('#' starts a comment). Each listener gets the next fix every
// minTime milliseconds (at least one second) on its looper; after the last line the last fix repeats.
// Test providers (mock locations) deliver what SetTestProviderLocation is given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
    public enum Power { Low = 1, Medium = 2, High = 3 }

    public partial interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
    }

    [Register("android/location/Location", DoNotGenerateAcw = true)]
    public partial class Location : Java.Lang.Object
    {
        double altitude; float accuracy;
        public Location(string provider) { Provider = provider; }
        public Location(Location l)
        {
            Provider = l.Provider; Latitude = l.Latitude; Longitude = l.Longitude;
            if (l.HasAltitude) Altitude = l.Altitude;
            if (l.HasAccuracy) Accuracy = l.Accuracy;
            VerticalAccuracyMeters = l.VerticalAccuracyMeters; Speed = l.Speed; Bearing = l.Bearing; Time = l.Time;
            ElapsedRealtimeNanos = l.ElapsedRealtimeNanos; Extras = l.Extras; IsFromMockProvider = l.IsFromMockProvider;
        }
        public Location(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public string Provider { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get => altitude; set { altitude = value; HasAltitude = true; } }
        public bool HasAltitude { get; private set; }
        public float Accuracy { get => accuracy; set { accuracy = value; HasAccuracy = true; } }
        public bool HasAccuracy { get; private set; }
        public float VerticalAccuracyMeters { get; set; }
        public float Speed { get; set; }
        public float Bearing { get; set; }
        /// <summary>UTC time of the fix in milliseconds since 1970.</summary>
        public long Time { get; set; }
        public long ElapsedRealtimeNanos { get; set; }
        public Bundle Extras { get; set; }
        public bool IsFromMockProvider { get; internal set; }
    }

    [Register("android/location/LocationManager", DoNotGenerateAcw = true)]
    public partial class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";
        public const string ProvidersChangedAction = "android.location.PROVIDERS_CHANGED";

        readonly object sync = new object();
        readonly List<(ILocationListener listener, string provider, Timer timer)> listeners = new List<(ILocationListener, string, Timer)>();
        readonly Dictionary<string, bool> testProviders = new Dictionary<string, bool>();
        readonly Dictionary<string, Location> last = new Dictionary<string, Location>();
        List<(double lat, double lon, double? alt, float? acc)> fixes;
        int next;

        public LocationManager() { }
        public LocationManager(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        List<(double, double, double?, float?)> Fixes()
        {
            if (fixes != null) return fixes;
            fixes = new List<(double, double, double?, float?)>();
            var file = Android.App.StandInSettings.Get("GPS", null);
            if (file != null && File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    var t = line.Split('#')[0].Split(new[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (t.Length < 2) continue;
                    double P(int i) => double.Parse(t[i], CultureInfo.InvariantCulture);
                    fixes.Add((P(0), P(1), t.Length > 2 ? P(2) : (double?)null, t.Length > 3 ? (float)P(3) : (float?)null));
                }
            return fixes;
        }

        public bool IsProviderEnabled(string provider)
        {
            // Without a test provider, only gps can be enabled, and only when the fixes file gave
            // at least one line; network and passive always report disabled here.
            lock (sync)
                return testProviders.TryGetValue(provider, out var on) ? on : provider == GpsProvider && Fixes().Count > 0;
        }

        /// <summary>The provider of the name: gps, network and passive exist on the stand-in phone, and the test providers added.</summary>
        public LocationProvider GetProvider(string name)
        {
            lock (sync)
                return name == GpsProvider || name == NetworkProvider || name == PassiveProvider || testProviders.ContainsKey(name) ? new LocationProvider(name) : null;
        }
        public Location GetLastKnownLocation(string provider) { lock (sync) return last.TryGetValue(provider, out var l) ? l : null; }

        /// <summary>
        /// Unlike Android, minDistance is ignored, an unknown provider throws nothing (its timer
        /// just never delivers), intervals under one second are raised to one, and registering a
        /// listener again adds a second timer instead of replacing the first.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener, Looper looper)
        {
            var handler = new Handler(looper ?? Looper.MainLooper);
            var timer = new Timer(_ =>
            {
                Location loc = null;
                lock (sync)
                {
                    if (testProviders.ContainsKey(provider)) return;   // a test provider delivers when it is given a location
                    if (provider != GpsProvider || Fixes().Count == 0) return;
                    // All listeners share one cursor, so two gps listeners split the lines between
                    // them, whereas on Android every listener sees the same current position.
                    var f = fixes[Math.Min(next, fixes.Count - 1)];
                    if (next < fixes.Count) next++;
                    loc = new Location(provider) { Latitude = f.lat, Longitude = f.lon, Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ElapsedRealtimeNanos = SystemClock.ElapsedRealtime() * 1000000 };
                    if (f.alt.HasValue) loc.Altitude = f.alt.Value;
                    if (f.acc.HasValue) loc.Accuracy = f.acc.Value;
                    last[provider] = loc;
                }
                handler.Post(() => listener.OnLocationChanged(loc));
            });
            lock (sync) listeners.Add((listener, provider, timer));
            timer.Change(0, Math.Max(1000, minTime));
        }

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
            => RequestLocationUpdates(provider, minTime, minDistance, listener, Looper.MainLooper);

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (sync)
            {
                foreach (var l in listeners.Where(l => l.listener == listener).ToList()) { l.timer.Dispose(); listeners.Remove(l); }
            }
        }

        public void AddTestProvider(string name, bool requiresNetwork, bool requiresSatellite, bool requiresCell, bool hasMonetaryCost,
            bool supportsAltitude, bool supportsSpeed, bool supportsBearing, Power powerRequirement, Android.Hardware.SensorStatus accuracy)
        {
            lock (sync) testProviders[name] = false;
        }

        public void SetTestProviderEnabled(string provider, bool enabled) { lock (sync) testProviders[provider] = enabled; }
        public void SetTestProviderStatus(string provider, Availability status, Bundle extras, long updateTime) { }
        public void RemoveTestProvider(string provider) { lock (sync) testProviders.Remove(provider); }

        public void SetTestProviderLocation(string provider, Location loc)
        {
            List<ILocationListener> targets;
            lock (sync)
            {
                if (!testProviders.ContainsKey(provider)) throw new Java.Lang.IllegalArgumentException("Provider \"" + provider + "\" unknown");
                // The caller's own Location object is marked and stored. It is delivered even
                // while the test provider is set disabled, which Android does not do.
                loc.IsFromMockProvider = true;
                last[provider] = loc;
                targets = listeners.Where(l => l.provider == provider).Select(l => l.listener).ToList();
            }
            foreach (var l in targets) new Handler(Looper.MainLooper).Post(() => l.OnLocationChanged(loc));
        }
    }

    public partial class LocationProvider : Java.Lang.Object
    {
        internal LocationProvider(string name) { Name = name; }
        public string Name { get; }
    }
}
