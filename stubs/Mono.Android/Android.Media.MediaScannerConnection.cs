// Stands in for Android.Media.MediaScannerConnection of the Android OS: there is no media store here,
// so a scan only tells the listener, for each path, that it is done.
using Android.Content;

namespace Android.Media
{
    public partial class MediaScannerConnection : Java.Lang.Object
    {
        public static void ScanFile(Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
            if (callback == null || paths == null)
                return;
            foreach (string path in paths)
                callback.OnScanCompleted(path, Android.Net.Uri.FromFile(new Java.IO.File(path)));
        }

        public partial interface IOnScanCompletedListener : Android.Runtime.IJavaObject
        {
            void OnScanCompleted(string path, Android.Net.Uri uri);
        }
    }
}
