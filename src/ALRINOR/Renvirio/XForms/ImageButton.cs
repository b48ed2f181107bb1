/*
 * Adds a bindable ICommand to Image. The class only stores the command and does not run it itself.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace ALRINOR.Renvirio.XForms
{
    /// <summary>An image that runs Command when released (see ImageButtonRenderer).</summary>
    public class ImageButton : Image
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ImageButton));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
