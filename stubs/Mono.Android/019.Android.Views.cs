// Stands in for Android touch input (Android.Views.MotionEvent, MotionEventActions, View.Touch,
// View.DispatchTouchEvent), which this stand-in lacked (added for part 019's touch handling in its
// renderers). Whoever plays the user delivers a touch with DispatchTouchEvent.
using System;

namespace Android.Views
{

}

namespace Android.Views
{
}

namespace Android.Views
{
    public partial class View
    {
    }
}
