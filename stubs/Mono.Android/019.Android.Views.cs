// Stands in for Android touch input (Android.Views.MotionEvent, MotionEventActions, View.Touch,
// View.DispatchTouchEvent), which this stand-in lacked (added for part 019's touch handling in its
// renderers). Whoever plays the user delivers a touch with DispatchTouchEvent.
using System;

namespace Android.Views
{
    [Flags]
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, Mask = 255 }

    public sealed class MotionEvent : Java.Lang.Object
    {
        MotionEvent(MotionEventActions action, float x, float y, long eventTime) { Action = action; RawX = x; RawY = y; EventTime = eventTime; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent(action, x, y, eventTime);

        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public long EventTime { get; }
        public float RawX { get; }
        public float RawY { get; }
        public float GetX() => RawX;
        public float GetY() => RawY;
    }

    public partial class View
    {
        public event EventHandler<TouchEventArgs> Touch;

        /// <summary>Hands a touch to the view: its Touch listeners, which handle it unless they say otherwise.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            var handler = Touch;
            if (handler == null)
                return false;
            var args = new TouchEventArgs(true, e);
            handler(this, args);
            return args.Handled;
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }
}

namespace Android.Views
{
    // Stands in for Android.Views.GravityFlags (where a view places its content), added for part 019.
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Top = 48, Bottom = 80,
        Center = 17, Start = 8388611, End = 8388613,
    }
}
