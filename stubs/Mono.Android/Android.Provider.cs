// Stands in for Android.Provider.Settings.Secure (the system's secure settings), which this stand-in
// lacked (added for the app's SystemInfo.IsLocationEnabled). A setting "name" is read from
// ANDROID_STANDIN_SECURE_<NAME>; location is on (high accuracy, GPS and network) unless the settings say otherwise.
using System;
using Android.Content;

namespace Android.Provider
{
    public enum SecurityLocationMode { Off = 0, SensorsOnly = 1, BatterySaving = 2, HighAccuracy = 3 }

    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";

        /// <summary>The system settings: a setting "name" is read from ANDROID_STANDIN_SYSTEM_&lt;NAME&gt;.</summary>
        public static class System
        {
            public const string AccelerometerRotation = "accelerometer_rotation";
            public static Android.Net.Uri GetUriFor(string name) => Android.Net.Uri.Parse("content://settings/system/" + name);
            /// <summary>
            /// Both readers ignore the resolver and read StandInSettings instead, unlike Android,
            /// which queries the content resolver; an unset or non-numeric value gives def, as on
            /// Android.
            /// </summary>
            public static int GetInt(ContentResolver resolver, string name, int def) =>
                int.TryParse(Android.App.StandInSettings.Get("SYSTEM_" + name.ToUpperInvariant(), null), out var v) ? v : def;
            public static string GetString(ContentResolver resolver, string name) => Android.App.StandInSettings.Get("SYSTEM_" + name.ToUpperInvariant(), null);
        }

        public static class Secure
        {
            public const string LocationMode = "location_mode";
            public const string LocationProvidersAllowed = "location_providers_allowed";
            public const string AndroidId = "android_id";
            public const string AllowMockLocation = "mock_location";

            static string Default(string name) =>
                name == LocationMode ? ((int)SecurityLocationMode.HighAccuracy).ToString() :
                name == LocationProvidersAllowed ? "gps,network" :
                name == AndroidId ? "0123456789abcdef" : null;

            public static string GetString(ContentResolver resolver, string name) =>
                Android.App.StandInSettings.Get("SECURE_" + name.ToUpperInvariant(), Default(name));

            public static int GetInt(ContentResolver resolver, string name)
            {
                var value = GetString(resolver, name);
                int result;
                if (!int.TryParse(value, out result))
                    throw new SettingNotFoundException(name);
                return result;
            }
        }

        public class SettingNotFoundException : Java.Lang.Exception
        {
            public SettingNotFoundException(string msg) : base(msg) { }
        }
    }
}
