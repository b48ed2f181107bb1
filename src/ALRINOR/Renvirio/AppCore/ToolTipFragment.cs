using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;

namespace ALRINOR.Renvirio.AppCore
{
    /// <summary>
    /// The tooltip of a tool: a dialog of the given size with the tool's name as title, its
    /// bitmap and its tooltip text.
    /// </summary>
    public class ToolTipFragment : DialogFragment
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string Text { get; set; }
        public string Name { get; set; }
        public Bitmap Bitmap { get; set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            ImageView image = new ImageView(Activity);
            image.SetImageBitmap(Bitmap);

            Dialog dlg = new AlertDialog.Builder(Activity)
                .SetTitle(Name)
                .SetMessage(Text)
                .SetView(image)
                .Create();
            dlg.Window.SetLayout(Width, Height);
            return dlg;
        }
    }
}
