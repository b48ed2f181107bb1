// Stands in for the Android OS log and utilities (Android.Util): the log goes to standard error.
using System;

namespace Android.Util
{
    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    public static partial class Log
    {
        static int Write(LogPriority p, string tag, string msg)
        {
            Console.Error.WriteLine($"{p.ToString()[0]}/{tag}: {msg}");
            // Returns the message length in characters, where Android returns the number of bytes
            // written to the log.
            return (msg?.Length ?? 0);
        }
        public static int Verbose(string tag, string msg) => Write(LogPriority.Verbose, tag, msg);
        public static int Debug(string tag, string msg) => Write(LogPriority.Debug, tag, msg);
        public static int Info(string tag, string msg) => Write(LogPriority.Info, tag, msg);
        public static int Warn(string tag, string msg) => Write(LogPriority.Warn, tag, msg);
        public static int Error(string tag, string msg) => Write(LogPriority.Error, tag, msg);
        public static int Verbose(string tag, string format, params object[] args) => Write(LogPriority.Verbose, tag, string.Format(format, args));
        public static int Debug(string tag, string format, params object[] args) => Write(LogPriority.Debug, tag, string.Format(format, args));
        public static int Info(string tag, string format, params object[] args) => Write(LogPriority.Info, tag, string.Format(format, args));
        public static int Warn(string tag, string format, params object[] args) => Write(LogPriority.Warn, tag, string.Format(format, args));
        public static int Error(string tag, string format, params object[] args) => Write(LogPriority.Error, tag, string.Format(format, args));
        public static int WriteLine(LogPriority priority, string tag, string msg) => Write(priority, tag, msg);
        public static int WriteLine(LogPriority priority, string tag, string format, params object[] args) => Write(priority, tag, string.Format(format, args));
        /// <summary>
        /// Always true here; Android by default reports only Info and above as loggable unless a
        /// system property for the tag sets another level.
        /// </summary>
        public static bool IsLoggable(string tag, LogPriority level) => true;
    }

    /// <summary>The attributes of a view in a layout file.</summary>
    public partial interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
    }

    /// <summary>The screen of the stand-in: ANDROID_STANDIN_SCREEN "widthxheight@density" (default 1080x1920@2.625).</summary>
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetrics()
        {
            // Android's constructor leaves every field zero until it is filled from a display;
            // here the fields come from the setting at once.
            var s = Android.App.StandInSettings.Get("SCREEN", "1080x1920@2.625");
            var at = s.Split('@'); var wh = at[0].Split('x');
            WidthPixels = int.Parse(wh[0]); HeightPixels = int.Parse(wh[1]);
            Density = at.Length > 1 ? float.Parse(at[1], System.Globalization.CultureInfo.InvariantCulture) : 1f;
            ScaledDensity = Density; DensityDpi = (int)(Density * 160); Xdpi = Ydpi = DensityDpi;
        }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public int DensityDpi { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public static partial class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Px => value,
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
            ComplexUnitType.In => value * metrics.Xdpi,
            ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
            _ => 0,
        };
    }
}
