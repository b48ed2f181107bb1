using System.Windows.Input;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>A content view that runs ClickCommand on a tap and LongClickCommand on a long press, both with its BindingContext (see GesturesContentViewRenderer).</summary>
    public class GesturesContentView : ContentView
    {
        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(GesturesContentView));
        public static readonly BindableProperty LongClickCommandProperty = BindableProperty.Create(nameof(LongClickCommand), typeof(ICommand), typeof(GesturesContentView));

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
    }
}
