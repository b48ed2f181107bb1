// Stands in for the Android OS location fix (Android.Locations.Location): the distance between two fixes.
using System;

namespace Android.Locations
{
    public partial class Location
    {
        /// <summary>Great-circle distance in metres from this fix to dest (mean earth radius).</summary>
        public float DistanceTo(Location dest)
        {
            const double R = 6371008.8, D = Math.PI / 180;
            double dLat = (dest.Latitude - Latitude) * D, dLon = (dest.Longitude - Longitude) * D;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Latitude * D) * Math.Cos(dest.Latitude * D) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return (float)(2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a))));
        }
    }
}
