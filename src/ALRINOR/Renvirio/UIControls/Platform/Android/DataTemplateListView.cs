/*
 * Gives an MvvmCross list view a DataTemplateSelector adapter, so each row picks its template from
 * its bound item's runtime type.
 */
namespace ALRINOR.Renvirio.UIControls.Platform.Android
{
    using global::Android.Content;

    using MvvmCross.Binding.Droid.Views;

    public class DataTemplateListView : MvxListView
    {
        public DataTemplateListView(Context context, global::Android.Util.IAttributeSet attrs)
            : base(context, attrs, new DataTemplateSelector(context))
        {
        }
    }
}
