// Stands in for Android touch input (Android.Views.MotionEvent, MotionEventActions, View.Touch,
// View.DispatchTouchEvent), which this stand-in lacked (added for part 019's touch handling in its
// renderers). Whoever plays the user delivers a touch with DispatchTouchEvent.
using System;

namespace Android.Views
{

}

namespace Android.Views
{
    // Stands in for Android.Views.GravityFlags (where a view places its content), added for part 019.
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Top = 48, Bottom = 80,
        Center = 17, FillHorizontal = 7, FillVertical = 112, Fill = 119, Start = 8388611, End = 8388613,
    }
}

namespace Android.Views
{
    public partial class View
    {
        // Added for part 019: whether the view shows its scroll bars.
        public bool HorizontalScrollBarEnabled { get; set; }
        public bool VerticalScrollBarEnabled { get; set; }
    }
}
