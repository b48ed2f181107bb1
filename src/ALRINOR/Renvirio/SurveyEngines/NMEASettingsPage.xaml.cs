/*
 * Page that loads its XAML layout and binds it to a new NMEASettingsViewModel when constructed.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    public partial class NMEASettingsPage : ContentPage
    {
        public NMEASettingsPage()
        {
            InitializeComponent();
            BindingContext = new NMEASettingsViewModel();
        }
    }
}
