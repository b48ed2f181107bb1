using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlFilePath("XForms\\Pages\\NMEASettingsPage.xaml")]
    public class NMEASettingsPage : ContentPage
    {
        public NMEASettingsPage()
        {
            InitializeComponent();
            BindingContext = new NMEASettingsViewModel();
        }
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(NMEASettingsPage));
        }
    }
}
