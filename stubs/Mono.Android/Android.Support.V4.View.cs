// Stands in for Android.Support.V4.View.GestureDetectorCompat (Android support library, in the Mono.Android
// stand-in): a gesture detector that behaves alike on every Android version; here it hands touches to the
// stand-in's GestureDetector.
using Android.Content;
using Android.Views;

namespace Android.Support.V4.View
{
    public partial class GestureDetectorCompat : Java.Lang.Object
    {
        readonly GestureDetector detector;

        public GestureDetectorCompat(Context context, GestureDetector.IOnGestureListener listener)
        {
            detector = new GestureDetector(context, listener);
        }

        public bool OnTouchEvent(MotionEvent e) => detector.OnTouchEvent(e);
    }
}
