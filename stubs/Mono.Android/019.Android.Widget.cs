// Stands in for ImageView.ImageAlpha (the opacity, 0 to 255, the image is drawn with), which this
// stand-in lacked (added for part 019's ImageButtonRenderer).
namespace Android.Widget
{
    public partial class ImageView
    {
        public int ImageAlpha { get; set; } = 255;
    }
}
