// Stands in for FrameRenderer and ViewExtensions of Xamarin.Forms.Platform.Android: the renderer of a
// Xamarin.Forms Frame (an Android view that follows the Frame), and setting an Android view's background.
using Android.Content;
using Android.Graphics.Drawables;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public class FrameRenderer : VisualElementRenderer<Frame>
    {
        public FrameRenderer(Context context) : base(context) { }
    }

    public static class ViewExtensions
    {
        public static void SetBackground(this AView view, Drawable drawable) => view.Background = drawable;
    }
}
