// Stands in for FrameRenderer and ViewExtensions of Xamarin.Forms.Platform.Android: the renderer of a
// Xamarin.Forms Frame (an Android view that follows the Frame); ViewExtensions is named by ButtonFrameRenderer only.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public class FrameRenderer : VisualElementRenderer<Frame>
    {
        public FrameRenderer(Context context) : base(context) { }
    }

    public static class ViewExtensions
    {
    }
}
