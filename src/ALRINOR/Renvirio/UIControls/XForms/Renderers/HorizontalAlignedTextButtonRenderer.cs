/*
 * Maps the button's HorizontalTextAlignment onto the native button's Gravity. The mapping is
 * applied when the element is attached and again whenever that property changes. AlignmentHelper
 * does the conversion, and text is always centered vertically.
 */
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ALRINOR.Renvirio.XForms;
using System.Diagnostics.CodeAnalysis;
using GravityFlags = Android.Views.GravityFlags;

namespace ALRINOR.Renvirio.UIControls.XForms.Renderers
{
    [SuppressMessage("Microsoft.Maintainability","CA1502:AvoidExcessiveComplexity")]
    public class HorizontalAlignedTextButtonRenderer : ButtonRenderer
    {
        private HorizontalAlignedTextButton m_Element;

        public HorizontalAlignedTextButtonRenderer(Context context) : base(context)
        {
        }
      
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            
            if (e.NewElement is null) return;
            
            // Stays null if the element is not a HorizontalAlignedTextButton. SetTextAlignment
            // depends on it.
            m_Element = e.NewElement as HorizontalAlignedTextButton;

            SetTextAlignment();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            
            if (e.PropertyName == HorizontalAlignedTextButton.HorizontalTextAlignmentProperty.PropertyName)
            {
                SetTextAlignment();
            }
        }

        /// <summary>
        /// Needs both the native Control and m_Element to be set, so it is only valid after
        /// OnElementChanged.
        /// </summary>
        public void SetTextAlignment()
        {
            Control.Gravity = m_Element.HorizontalTextAlignment.ToHorizontalGravityFlags();
        }

    }
    
    public static class AlignmentHelper
    {
        /// <summary>
        /// Center gives Center on both axes. End gives Right|CenterVertical. Start, and any other
        /// value, falls to Left|CenterVertical.
        /// </summary>
        public static GravityFlags ToHorizontalGravityFlags(this TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Center:
                    return GravityFlags.Center;
                case TextAlignment.End:
                    return GravityFlags.Right | GravityFlags.CenterVertical;
                default:
                    return GravityFlags.Left | GravityFlags.CenterVertical;
            }
        }
    }
}
