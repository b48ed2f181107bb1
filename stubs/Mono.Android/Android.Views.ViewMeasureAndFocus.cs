// Stands in for View.Measure, View.MeasureSpec, View.SetWillNotDraw, View.NextFocusDownId,
// View.RequestFocus(direction) and View.IOnKeyListener of the Android OS view system (Android.Views):
// a measure pass hands the packed size specs to OnMeasure.
using Android.Runtime;

namespace Android.Views
{
    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }

    public partial class View
    {
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        public bool WillNotDraw { get; private set; }
        public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;
        public int NextFocusDownId { get; set; }
        public bool RequestFocus(Android.Widget.FocusSearchDirection direction) => RequestFocus();

        public partial interface IOnKeyListener : IJavaObject { bool OnKey(View v, Keycode keyCode, KeyEvent e); }

        /// <summary>A size and a mode packed in one int: the mode in the top two bits.</summary>
        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
        }
    }
}
