using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ALRINOR.Renvirio.SurveyEngines
{
    [XamlFilePath("XForms\\Pages\\RadioProfilePropertiesPage.xaml")]
    public class RadioProfilePropertiesPage : ContentPage
    {
        public RadioProfilePropertiesPage()
        {
            InitializeComponent();
            BindingContext = new RadioProfilePropertiesViewModel();
        }
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(RadioProfilePropertiesPage));
        }
    }
}
