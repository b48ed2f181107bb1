// Stands in for the Android support library's content helpers (Android.Support.V4.Content).
namespace Android.Support.V4.Content
{
    public static partial class ContextCompat
    {
        public static Java.IO.File[] GetExternalFilesDirs(Android.Content.Context context, string type) => context.GetExternalFilesDirs(type);
    }
}
