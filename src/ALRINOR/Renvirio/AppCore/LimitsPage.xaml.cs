/*
 * Code-behind for the accuracy-limits page; it only loads the compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.AppCore
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LimitsPage : ContentPage
    {
        public LimitsPage()
        {
            InitializeComponent();
        }
    }
}
