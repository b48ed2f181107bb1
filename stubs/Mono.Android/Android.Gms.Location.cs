// Stands in for Google Play services location (Android.Gms.Location, a library beside Mono.Android that no
// registry serves for this target): the fused location client in mock mode keeps the mock fixes the app
// pushes; the last one is what the fused provider reports.
using Android.Content;

namespace Android.Gms.Location
{
    public static partial class LocationServices
    {
        public static FusedLocationProviderClient GetFusedLocationProviderClient(Context context) => FusedLocationProviderClient.Instance;
    }

    public partial class FusedLocationProviderClient : Java.Lang.Object
    {
        internal static readonly FusedLocationProviderClient Instance = new FusedLocationProviderClient();
        readonly object sync = new object();
        Android.Locations.Location last;
        public bool MockMode { get; private set; }
        public void SetMockMode(bool isMockMode) { lock (sync) MockMode = isMockMode; }
        /// <summary>Taken only in mock mode (else ignored, as the fused provider refuses it).</summary>
        public void SetMockLocation(Android.Locations.Location mockLocation)
        {
            lock (sync)
            {
                if (!MockMode) return;
                last = new Android.Locations.Location(mockLocation) { Provider = "fused" };
                last.IsFromMockProvider = true;
            }
        }
        public Android.Locations.Location LastLocation { get { lock (sync) return last; } }
    }
}
