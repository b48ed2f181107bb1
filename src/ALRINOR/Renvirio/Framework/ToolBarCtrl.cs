using Android.Content;
using Android.Widget;

namespace ALRINOR.Renvirio.Framework
{
    /// <summary>
    /// The scrolling tool bar that holds the tool buttons (a ToolGroupCtrl's Parent.Parent).
    /// </summary>
    public class ToolBarCtrl : HorizontalScrollView
    {
        public ToolBarCtrl(Context context)
            : base(context)
        {
        }
    }
}
