using System.Windows.Input;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>A frame that runs ClickCommand on a tap and LongClickCommand on a long press, both with its BindingContext (see ButtonFrameRenderer).</summary>
    public class ButtonFrame : Frame
    {
        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(ButtonFrame));
        public static readonly BindableProperty LongClickCommandProperty = BindableProperty.Create(nameof(LongClickCommand), typeof(ICommand), typeof(ButtonFrame));
        public static readonly BindableProperty TouchColorProperty = BindableProperty.Create(nameof(TouchColor), typeof(Color), typeof(ButtonFrame), Color.FromRgba(0, 0, 0, 0.3));

        public ICommand ClickCommand
        {
            get { return (ICommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        public ICommand LongClickCommand
        {
            get { return (ICommand)GetValue(LongClickCommandProperty); }
            set { SetValue(LongClickCommandProperty, value); }
        }

        /// <summary>Background while a finger is down.</summary>
        public Color TouchColor
        {
            get { return (Color)GetValue(TouchColorProperty); }
            set { SetValue(TouchColorProperty, value); }
        }
    }
}
