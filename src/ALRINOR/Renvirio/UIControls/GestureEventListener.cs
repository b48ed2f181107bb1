using System;
using Android.Views;

namespace ALRINOR.Renvirio.UIControls
{
    /// <summary>
    /// Horizontal direction of a fling.
    /// </summary>
    public enum Direction
    {
        LeftToRight,
        RightToLeft
    }

    /// <summary>
    /// Gesture listener that raises events: Fling with its horizontal direction, Scroll and SingleTapUp
    /// with the current motion event.
    /// </summary>
    public class GestureEventListener : GestureDetector.SimpleOnGestureListener
    {
        /// <summary>
        /// Least horizontal travel (px) and speed (px/s) of a fling.
        /// </summary>
        private const int c_iSwipeMinDistance = 120;
        private const int c_iSwipeThresholdVelocity = 200;

        public event EventHandler<Direction> Fling;
        public event EventHandler<MotionEvent> Scroll;
        public event EventHandler<MotionEvent> SingleTapUp;

        /// <summary>
        /// A gesture is followed only when its down event is taken.
        /// </summary>
        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        /// <summary>
        /// A fling counts when it travels mostly sideways, far and fast enough.
        /// </summary>
        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            if (e1 == null || e2 == null)
            {
                return false;
            }

            float dx = e2.GetX() - e1.GetX();
            float dy = e2.GetY() - e1.GetY();
            if (Math.Abs(dx) < c_iSwipeMinDistance || Math.Abs(dx) < Math.Abs(dy) || Math.Abs(velocityX) < c_iSwipeThresholdVelocity)
            {
                return false;
            }

            Fling?.Invoke(this, dx < 0 ? Direction.RightToLeft : Direction.LeftToRight);
            return true;
        }

        public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            Scroll?.Invoke(this, e2);
            return Scroll != null;
        }

        public override bool OnSingleTapUp(MotionEvent e)
        {
            SingleTapUp?.Invoke(this, e);
            return SingleTapUp != null;
        }
    }
}
