/*
 * Adds one bindable alignment setting to Button, centred by default. The class stores the value
 * and lays nothing out itself.
 */
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>A button whose text the renderer aligns left, centre or right.</summary>
    public class HorizontalAlignedTextButton : Button
    {
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(HorizontalAlignedTextButton), TextAlignment.Center);

        public TextAlignment HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }
    }
}
