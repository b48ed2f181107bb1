// Stands in for the Android OS sensor types (Android.Hardware): only what other stand-in types name.
namespace Android.Hardware
{
    public enum SensorStatus { NoContact = -1, Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }
}
