// Stands in for the Android OS package manager (Android.Content.PM): the stand-in device offers no
// optional hardware features unless ANDROID_STANDIN_FEATURES lists them (comma-separated).
using System;
using System.Linq;

namespace Android.Content.PM
{
    public partial class PackageManager : Java.Lang.Object
    {
        public const string FeatureUsbHost = "android.hardware.usb.host";
        public const string FeatureBluetooth = "android.hardware.bluetooth";
        public const string FeatureBluetoothLe = "android.hardware.bluetooth_le";
        public const string FeatureLocationGps = "android.hardware.location.gps";
        public const string FeatureWifi = "android.hardware.wifi";

        /// <summary>
        /// Reads the FEATURES setting, trimming each comma-separated entry and matching case
        /// exactly; real Android answers from the features the device declares.
        /// </summary>
        public bool HasSystemFeature(string name)
            => Android.App.StandInSettings.Get("FEATURES", "").Split(',').Select(s => s.Trim()).Contains(name);
    }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, User = 2, Behind = 3, Sensor = 4, Nosensor = 5, SensorLandscape = 6, SensorPortrait = 7, ReverseLandscape = 8, ReversePortrait = 9, FullSensor = 10, Locked = 14 }

    [Flags]
    public enum ConfigChanges { Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public partial class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int Uid { get; set; }
        public string DataDir { get; set; }
    }
}
