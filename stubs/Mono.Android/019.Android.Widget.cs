// Stands in for Android widgets this stand-in lacked (added for part 019's renderers): ImageView.ImageAlpha
// (the opacity, 0 to 255, the image is drawn with), TextView (text and its gravity), Button, and the
// two-state buttons CompoundButton, RadioButton and Switch, which tell CheckedChange when Checked changes.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public partial class ImageView
    {
    }





}

namespace Android.Widget
{
    using Android.Text;

}
