/*
 * Makes an Image act as a button through a DroidTouchHandler. On a down event the image is dimmed
 * and a translucent black background is shown. On an up event the normal look returns, and the
 * ImageButton's Command runs with a null parameter if it can execute. The handler is attached for
 * the first element and detached when the element is removed.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ImageButton = ALRINOR.Renvirio.XForms.ImageButton;
using DroidTouchEventArgs = Android.Views.View.TouchEventArgs;
using Android.Views;
using System.Diagnostics.CodeAnalysis;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity")]
    public class ImageButtonRenderer : ImageRenderer
    {
        private DroidTouchHandler m_TouchHandler;
        
        public ImageButtonRenderer(Context context) : base(context)
        {
            m_TouchHandler = new DroidTouchHandler(this, 1000);
            
            m_TouchHandler.Down += OnDown;
            m_TouchHandler.Up += OnUp;
        }

        private void OnUp()
        {
            Control.ImageAlpha = 255;
            Element.BackgroundColor = Color.Transparent;
            // Comparing with "== true" makes a missing Command, whose result is null, count as not
            // executable.
            if ((Element as ImageButton).Command?.CanExecute(null) == true)
            {
                (Element as ImageButton)?.Command?.Execute(null);
            }
        }

        private void OnLongPress()
        {
            Control.ImageAlpha = 255;
            Element.BackgroundColor = Color.Transparent;
        }

        private void OnDown()
        {
            // 127 of 255 is roughly half opacity. The background is black at 30% alpha.
            Control.ImageAlpha = 127;
            Element.BackgroundColor = Color.FromRgba(0, 0, 0, 0.3);
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            
            if (e.NewElement == null)
            {
                try
                {
                    // Exceptions from detaching are ignored, so teardown continues.
                    m_TouchHandler.Detach();
                }
                catch
                {

                }
            }
            // Attaches only when there was no previous element, so the handler is not attached
            // twice.
            if (e.OldElement == null)
            {
                m_TouchHandler.Attach();
            }
        }
    }
}
