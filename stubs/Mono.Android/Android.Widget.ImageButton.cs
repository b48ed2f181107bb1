// Stands in for the layout-inflation constructors of Android.Widget.ImageButton (the Android OS widgets).
using Android.Content;

namespace Android.Widget
{
    public partial class ImageButton
    {
        public ImageButton(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public ImageButton(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs) { }
    }
}
