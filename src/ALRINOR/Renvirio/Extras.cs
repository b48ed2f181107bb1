/*
 * String keys under which extra GNSS and realtime location data are stored and read, kept in one
 * place so the code that writes a value and the code that reads it use identical key text.
 */
namespace ALRINOR.Renvirio
{
    /// <summary>
    /// Being const, these values are copied into every place that uses them when that code is
    /// compiled.
    /// </summary>
    internal class Extras
    {
        public const string NMEA = "ALRINOR.Renvirio.GNSS.Nmea";
        public const string HEIGHT = "ALRINOR.Renvirio.GNSS.Height";
        public const string LATITUDE = "ALRINOR.Renvirio.GNSS.Latitude";
        public const string LONGITUDE = "ALRINOR.Renvirio.GNSS.Longitude";
        public const string SENSOR_TYPE = "ALRINOR.Renvirio.GNSS.SensorType";
        public const string POSITION_TYPE = "ALRINOR.Renvirio.GNSS.PositionType";
        public const string TRACKED_SATELLITES = "ALRINOR.Renvirio.GNSS.TrackedSats";
        public const string SATELLITE_SYSTEM = "ALRINOR.Renvirio.GNSS.SatelliteSystem";
        public const string POSITION_ACCURACY = "ALRINOR.Renvirio.GNSS.PositionAccuracy";
        public const string SATELLITES_PER_SYSTEM = "ALRINOR.Renvirio.GNSS.TrackedSatsPerSystem";
        public const string PROFILE_TYPE = "ALRINOR.Renvirio.Realtime.ProfileType";
    }
}
