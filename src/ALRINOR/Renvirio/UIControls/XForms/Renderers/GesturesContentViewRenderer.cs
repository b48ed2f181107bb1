/*
 * Drives a GesturesContentView's click and long-click commands from a DroidTouchHandler instead of
 * Forms gesture recognizers. The handler is attached when the first element arrives and detached
 * when the element goes away. Its Up and LongPress events run the matching command with the
 * element's BindingContext.
 */
using Android.Content;
using Android.Views;
using AView = Android.Views.View;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using GesturesContentView = ALRINOR.Renvirio.XForms.GesturesContentView;
using System.Diagnostics.CodeAnalysis;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity")]
    public class GesturesContentViewRenderer : ViewRenderer<GesturesContentView, AView>
    {
        private DroidTouchHandler m_TouchHandler;
        
        public GesturesContentViewRenderer(Context context) : base(context)
        {
            m_TouchHandler = new DroidTouchHandler(this, 1000);
            
            m_TouchHandler.LongPress += OnLongPress;
            m_TouchHandler.Up += OnUp;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<GesturesContentView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
            {
                // Detaches when the element is removed. With both elements null, execution
                // continues past the next check.
                m_TouchHandler.Detach();
            }
            
            // Setup runs only for the first element, so the handler is never attached twice.
            if (e.OldElement != null) return;
            
            // Removes the element's Forms gesture recognizers before the native touch handler is
            // attached.
            Element.GestureRecognizers.Clear();

            m_TouchHandler.Attach();
        }

        private void OnLongPress()
        {
            // A command runs only if it exists and CanExecute accepts the BindingContext.
            if (Element.LongClickCommand is null || !(Element.LongClickCommand.CanExecute(Element.BindingContext)))
            {
                return;
            }

            Element.LongClickCommand.Execute(Element.BindingContext);
        }

        private void OnUp()
        {
            if (Element.ClickCommand is null || !(Element.ClickCommand.CanExecute(Element.BindingContext)))
            {
                return;
            }

            Element.ClickCommand.Execute(Element.BindingContext);
        }
    }
}
