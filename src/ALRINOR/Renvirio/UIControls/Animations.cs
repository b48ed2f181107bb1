/*
 * Builds the four horizontal slide animations used to switch tab content: each one moves a view by
 * whole parent widths along X over 250 ms with acceleration, and the Y axis does not move.
 */
using Android.Views.Animations;

namespace ALRINOR.Renvirio.UIControls
{
    /// <summary>
    /// Slides of a whole view width (relative to the parent), for switching tab contents.
    /// </summary>
    public static class Animations
    {
        /// <summary>
        /// Duration in milliseconds.
        /// </summary>
        private const long c_lDuration = 250;

        public static Animation InFromRightAnimation()
        {
            return Slide(1.0f, 0.0f);
        }

        public static Animation OutToLeftAnimation()
        {
            return Slide(0.0f, -1.0f);
        }

        public static Animation InFromLeftAnimation()
        {
            return Slide(-1.0f, 0.0f);
        }

        public static Animation OutToRightAnimation()
        {
            return Slide(0.0f, 1.0f);
        }

        /// <summary>
        /// The X values are fractions of the parent's width. For example, InFromRight passes 1.0 to
        /// 0.0, which moves the view from one full parent width to the right into its own place.
        /// </summary>
        private static Animation Slide(float fromX, float toX)
        {
            var animation = new TranslateAnimation(
                Dimension.RelativeToParent, fromX, Dimension.RelativeToParent, toX,
                Dimension.RelativeToParent, 0.0f, Dimension.RelativeToParent, 0.0f);
            animation.Duration = c_lDuration;
            // The slide starts slowly and speeds up toward its end.
            animation.Interpolator = new AccelerateInterpolator();
            return animation;
        }
    }
}
