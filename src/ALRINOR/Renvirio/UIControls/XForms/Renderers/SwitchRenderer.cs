/*
 * Subclasses the stock Forms switch renderer. It detaches a CheckedChange handler on disposal and
 * otherwise defers all behavior to the base renderer.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Xamarin.Forms;
using System.Diagnostics.CodeAnalysis;
using Switch = Xamarin.Forms.Switch;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity")]
    public class SwitchRenderer : Xamarin.Forms.Platform.Android.SwitchRenderer
    {
        public SwitchRenderer(Context context) : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is removed before base disposal, while the native Control is still
            // available.
            Control.CheckedChange -= Control_CheckedChange;
            base.Dispose(disposing);
        }

        private void Control_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var val = Control.Checked;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            base.OnElementChanged(e);
        }

    }
}
