// Stands in for the Android support library's file provider (Android.Support.V4.Content.FileProvider):
// a content URI under the provider's authority for a file of the app.
namespace Android.Support.V4.Content
{
    public partial class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file)
            => Android.Net.Uri.Parse("content://" + authority + file.AbsolutePath);
    }
}
