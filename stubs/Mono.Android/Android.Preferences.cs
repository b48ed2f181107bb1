// Stands in for the Android OS preference manager (Android.Preferences).
namespace Android.Preferences
{
    public static partial class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
            => context.GetSharedPreferences(context.PackageName + "_preferences", Android.Content.FileCreationMode.Private);
    }
}
